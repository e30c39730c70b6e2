using System.ComponentModel;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace StrategyPanels
{
	internal sealed partial class SecuritySelectionForm
	{
		private IContainer components;

		private ButtonX addButton;

		private ButtonX addAllButton;

		private ButtonX okButton;

		private PanelEx mainPanel;

		private beeTableLayoutPanel tableLayoutPanel;

		private GridColumn addColumn;

		private GridColumn symbolColumn;

		private GridColumn quantityColumn;

		private Label messageLabel;

		private beeSuperGrid grid;
	}
}
