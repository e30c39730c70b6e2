// Stand-in for System.Windows.Forms.DataVisualization: a point's label back colour (053's rate rows set it on the points
// they label).
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public partial class DataPointCustomProperties
	{
		public Color LabelBackColor { get; set; } = Color.Empty;
	}
}
