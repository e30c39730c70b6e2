using DevComponents.DotNetBar;

namespace CorrelationMatrixControls
{
	partial class CorrelationMatrixControl
	{
		/// <summary>
		/// Designer supported field of component.
		/// </summary>
		DevComponents.DotNetBar.PanelEx panelEx1;
	}
}
