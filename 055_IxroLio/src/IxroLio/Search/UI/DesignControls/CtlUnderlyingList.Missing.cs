// Used by the underlying list CtlUnderlyingList (and the conversion search that shows it): its designer's parts
// holder, which no file holds, and the proxy wrappers its pieces call and no file holds, each in the class the call
// names; only the members called. The trailing key arguments of the wrappers are obfuscation and are ignored, except
// where one wrapper stands for two settings: there the call's key pair picks the setting (the designer sets a grid
// panel's properties in the order of their names, which pins each pair).
using System;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using IxroLio.Search.Engine;

namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlUnderlyingList
    {
        // The controls its designer creates, typed as it creates them.
        internal struct DesignerParts
        {
            internal beeUI.beeSuperGrid grid;
            internal ContextMenuStrip contextMenu;
            internal ToolStripMenuItem addMenuItem;
            internal ToolStripMenuItem removeMenuItem;
            internal ToolStripMenuItem displayMenuItem;
            internal ToolStripSeparator menuSeparator;
            internal ToolStripMenuItem settingsMenuItem;
            internal PanelEx panel;
        }

        private DesignerParts designControls;
    }

    internal partial class CtlDesigner
    {
        internal static void SetColumnAutoSizeMode<T0>(T0 panel, ColumnAutoSizeMode mode, char key1, char key2) where T0 : GridPanel => panel.ColumnAutoSizeMode = mode;
        internal static void SetExpandButtonType<T0>(T0 panel, ExpandButtonType type, int key1, int key2) where T0 : GridPanel => panel.ExpandButtonType = type;
    }
}

namespace IxroLio.Search.UI.AutoBrief
{
    public partial class CtlAutoBriefRunning
    {
        internal static string GetResourceText<T0, T1>(T0 resources, T1 name, int key1, char key2) where T0 : ResourceManager where T1 : class => resources.GetString(name as string);
        internal static IDataFeed GetDataFeed(string name, int key1, int key2) => AvailableDataFeeds.GetByName(name);
    }

    public partial class CtlAutoBriefItemEditor
    {
        internal static void SetDefaultRowHeight<T0>(T0 panel, int height, int key1, int key2) where T0 : GridPanel => panel.DefaultRowHeight = height;
        internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, int key1, char key2) where T0 : GridPanel => panel.GroupByRow;
        internal static void SetMultiSelect<T0>(T0 panel, bool value, char key1, char key2) where T0 : GridPanel => panel.MultiSelect = value;
    }
}

namespace IxroLio.Search.UI.AutoBrief2
{
    internal partial class CtlCollectionEditor
    {
        internal static void SetGridFilterLevel<T0>(T0 panel, FilterLevel level, char key1, int key2) where T0 : GridPanel => panel.FilterLevel = level;
        internal static GridTitle GetGridTitle<T0>(T0 panel, int key1, int key2) where T0 : GridPanel => panel.Title;
    }
}

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class CtlSimpleResultsList
    {
        internal sealed partial class ResultItem
        {
            internal static void SetShowCheckBox<T0>(T0 container, bool value, char key1, int key2) where T0 : GridContainer => container.ShowCheckBox = value;
        }
    }
}

namespace SearchPanels
{
    internal partial class SearchMainForm
    {
        internal static void SetRowText<T0, T1>(T1 row, T0 text, int key1, int key2) where T0 : class where T1 : GridTextRow => row.Text = text as string;
    }

    internal sealed partial class SearchWizardPanel
    {
        internal static GridCaption GetGridCaption<T0>(T0 panel, char key1, int key2) where T0 : GridPanel => panel.Caption;
        internal static void SetRowHeight<T0>(T0 header, int height, int key1, int key2) where T0 : GridColumnHeader => header.RowHeight = height;
    }

    internal sealed partial class StrategyEditorControl
    {
        internal static GridFooter GetGridFooter<T0>(T0 panel, int key1, int key2) where T0 : GridPanel => panel.Footer;
        internal static void SetGroupByWatermark<T0, T1>(T1 row, T0 text, char key1, int key2) where T0 : class where T1 : GridGroupByRow => row.WatermarkText = text as string;
    }

    internal partial class ImagePreviewControl
    {
        internal static GridHeader GetGridHeader<T0>(T0 panel, int key1, char key2) where T0 : GridPanel => panel.Header;
    }

    internal sealed partial class AutoBriefPanel2
    {
        internal static void SetRowHeaderOffset<T0>(T0 panel, int offset, int key1, int key2) where T0 : GridPanel => panel.RowHeaderIndexOffset = offset;
    }

    internal sealed partial class SearchEditorPanel
    {
        internal static void SetLicenseKey<T0, T1>(T0 grid, T1 key, int key1, char key2) where T0 : SuperGridControl where T1 : class => grid.LicenseKey = key as string;
    }

    internal partial class SymbolSelectorPanel
    {
        // As 060's frmCustomFilterStrikes.CompareSymbols does it.
        internal static int CompareSymbols<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : SymbolSelection where T1 : SymbolSelection => first.CompareForRealtime(second);
    }

    internal sealed partial class SearchLegEditor
    {
        internal static bool AreNotEqual(SymbolSelection left, SymbolSelection right, int key1, int key2) => left != right;
    }
}

// Classes the decoders take as key types (typeof) only. LegEditorControl3's two are declared with bodies in
// LegEditorControl3.5.cs (left out), so here they are empty. The others are in no file.
namespace SearchPanels
{
    internal partial class StrategyEditorControl2
    {
        internal sealed class EditLegHandler { }
    }

    internal partial class SearchResultsView
    {
        internal sealed class StrategyPartNames { }
    }

    internal sealed partial class LegEditorControl3
    {
        internal sealed class NewLegState { }
        internal sealed class LegSelectors { }
    }

    internal sealed partial class LegEditorControl2
    {
        internal sealed class ReferenceExpiry1Handlers { }
    }

    internal sealed class SearchListPanel { }
}


namespace IxroLio.Search.UI.Resources
{
    internal sealed partial class SearchUI
    {
        // Their own bodies stand in SearchUI.2.Designer.cs (left out), whose resource keys come from decoders with no
        // table; so they give no text here too. They go when that file comes in.
        internal static string LoadPromptText() => "";
        internal static string LoadSimpleDesignText() => "";
    }
}

namespace SearchPanels
{
    // Bodies not pinned by any caller: the conversion search's results handler reads the finished engine's error text,
    // and no file gives the search engine one (033's twin call, RibbonNew.GetErrorMessage, is in no file either).
    internal partial class CheckBoxHelper
    {
        internal static string GetErrorMessage<T0>(T0 engine, int key1, int key2) where T0 : SearchEngine => null;
    }
}
