using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Search.UI.SimpleDesign;
using ToolTip = System.Windows.Forms.ToolTip;

namespace SearchPanels
{
	partial class SearchResultsPanel
	{
		private Label lbl1;
		private PanelEx panelEx1;
		private ToolTip toolTip1;
		private CtlSimpleResultsList.ResultsLayoutControls cp;
	}
}
