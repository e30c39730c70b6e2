// Used by the conversion search (CtlConversionStrategySearch.cs): the parts holder it keeps its controls and its
// search objects in, which no file holds; only the members it uses, typed as it creates and assigns them. A struct: the
// search never creates it, it sets its members through its field.
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IxroLio.Search.Engine;

namespace IxroLio.Search.UI.DesignControls
{
    internal partial class CtlDesigner
    {
        internal struct DesignerParts
        {
            internal PanelEx SidePanel;
            internal GroupPanel LeftGroup;
            internal GroupPanel RightGroup;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal SplitContainer SplitView;
            internal Label StatusLabel;
            internal IntegerInput QuantityInput;
            internal SearchPanels.ImagePreviewControl TemplateList;
            internal SearchParameters Parameters;
            internal SearchMasterStrategy Strategy;
            internal IxroLio.Search.UI.Controls.CtlSearchInProgress InProgressView;
            internal IxroLio.Search.UI.Controls.CtlSearchResultsList ResultsView;
        }
    }
}
