namespace App.Grids
{
	using System.Drawing;
	using System.Windows.Forms;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.SuperGrid;
	using beeUI;

	internal sealed partial class AssetActionsGridView : UserControl
	{
		private RealMarketSettingsForm.PanelState assetModel;
		private GridRow selectedRow;
		private beeSuperGrid grid;

		internal sealed class LayoutControls
		{
			internal Color backColor;

			internal Color borderColor;

			internal Label titleLabel;

			internal Label valueLabel;

			internal PanelEx headerPanel;

			internal Label captionLabel;

			internal Label statusLabel;

			internal Label hintLabel;

			internal StyleManagerAmbient ambient;

			internal LayoutControls()
			{
			}
		}
	}
}
