// Not in the source: the classes and proxy wrappers the results list CtlSearchResultsList calls and no file holds,
// each in the class the call names; only the members called. The trailing key arguments of the wrappers are obfuscation
// and are ignored, except for the key-switched CtlCollectionEditor.ConfigureGridPanel (see there).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.DesignControls;

namespace SearchPanels
{
    // The string table of this decoder is not in the source: it gives no text.
    internal partial class TableLayoutHelper
    {
        internal static string GetText(object o, int id, int key) => "";
    }

    // The string table of this decoder is not in the source: it gives no text.
    internal partial class SearchResultsGrid
    {
        internal static string LookupString(int key, object o, int id) => "";
    }

    internal partial class StrategyEditorControl2
    {
        // The string table of this decoder is not in the source: it gives no text.
        internal static string DecodeStringEntry(int key, Type salt, object o, int id) => "";
        // A colour proxy whose keys no call site pins: it gives no colour.
        internal static Color PickColor(char key1, int key2) => Color.Empty;
    }

    // Classes the decoders above take as key types (typeof) only.
    internal sealed partial class LegStrikesEditor { }
    internal sealed partial class SearchBriefPanel : UserControl { }
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed class DockItemMatcher { }
    }

    internal sealed partial class SymbolSelectionForm
    {
        // Guess: the property is not named by the call; read from the designers' property order (between the no-rows text
        // and RowHeaderIndexOffset, a flag set to true): ReadOnly.
        internal static void SetContainerOption<T0>(T0 container, bool value, char key1, int key2) where T0 : GridContainer => container.ReadOnly = value;
    }

    internal sealed partial class LegEditorControl2 : UserControl
    {
        internal static MetroColorGeneratorParameters BuildMetroColorParameters(int key1, char key2) => StyleManager.MetroColorGeneratorParameters;
    }

    internal sealed partial class LegEditorControl : UserControl
    {
        internal static void SetExpandButtonType<T0>(T0 grid, ExpandButtonType type, int key1, int key2) where T0 : SuperGridControl => grid.PrimaryGrid.ExpandButtonType = type;
    }

    internal sealed partial class SearchResultSortControl : UserControl
    {
        // An empty old value leaves the text as it is (the decoders give "" here, and String.Replace refuses "").
        internal static string ReplaceText<T0, T1, T2>(T0 text, T1 oldValue, T2 newValue, char key1, int key2) where T0 : class where T1 : class where T2 : class
            => string.IsNullOrEmpty(oldValue as string) ? text as string : (text as string).Replace(oldValue as string, newValue as string);
    }

    internal static partial class ControlHelpers
    {
        internal static string StripHtmlText(string text, int key1, char key2) => Regex.Replace(text, "<.*?>", string.Empty);
    }

    internal sealed partial class StrategyEditorControl
    {
        // Guess: the property is not named by the call; read from the designers' property order (after ShowCheckBox, a flag
        // set to false): ShowDropShadow.
        internal static void ConfigureGridPanel<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel => panel.ShowDropShadow = value;
    }

    internal partial class StrategyPanel
    {
        // Guess: the property is not named by the call; read from the designers' property order (before ShowTreeButton, a
        // flag set to true): ShowRowGridIndex.
        internal static void ConfigureGridPanel<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel => panel.ShowRowGridIndex = value;
    }

    internal sealed partial class ReferenceLegEditor : UserControl
    {
        // Which row height is read from the designers' property order (the last panel property, after ShowTreeButton).
        internal static void SetGridRowHeight<T0>(T0 panel, int height, int key1, char key2) where T0 : GridPanel => panel.VirtualRowHeight = height;
    }

    internal partial class ImagePreviewControl : UserControl
    {
        // The results list's parts and settings, set under one name and read under another in places.
        internal sealed class ControlSet
        {
            public beeUI.beeSuperGrid Grid;
            public beeUI.beeSuperGrid dataGridView1 => Grid;
            public ContextMenuStrip ResultsContextMenu;
            public ToolStripMenuItem PreferencesMenuItem;
            public ToolStripMenuItem ChooseColumnsMenuItem => PreferencesMenuItem;
            public ToolStripMenuItem ExportMenuItem;
            public ToolStripMenuItem SaveLayoutMenuItem => ExportMenuItem;
            public PanelEx BottomPanel;
            public ExpandableSplitter Splitter;
            public CtlPayoffResultPreview PayoffPreview;
            public CtlPayoffResultPreview ResultView => PayoffPreview;
            public int HeightPercent;
            public Color BackColor;
            // Guess: NegativeColor is read and never set; BackColor and CommonInfoForegroundColor are set (with the theme's
            // text colour) and never read; which of the two it is, nothing pins.
            public Color NegativeColor => BackColor;
            public Color CommonInfoForegroundColor;
            public int PropertyListWidth;
            public galdaLio.Misc.GenericComparer ResultsComparer;
            public IComparer<object> Comparer => ResultsComparer;
            public SortedDictionary<string, beeUI.ComboItem> NumericProperties;
        }
    }

    // The results list's detail view (DetailView, beside the payoff preview): no file holds it or its layout, and
    // nothing says which of the result's values it shows, so it shows nothing of the result it is given.
    internal partial class CheckBoxHelper : UserControl
    {
        public void ShowResult(SearchResultStrategyInfo result) { }
        public void SetResult(SearchResultStrategyInfo result) { }
    }

    internal partial class MoneynessRangePanel
    {
        // The error of the last failed load or save of calneVo.LoadSave, which the results lists' layout save shows
        // after SaveToFile answered false.
        internal static object GetLastLoadError() => calneVo.LoadSave.GetLastException();
    }
}

namespace IxroLio.Search.UI.AutoBrief
{
    public partial class CtlAutoBriefItemEditor : UserControl
    {
        // Key types (typeof) of the decoders only.
        internal sealed class ComponentMatcher { }
        internal sealed class BriefRunWorker { }
    }

    internal partial class CtlAutoBriefCollectionEditor
    {
        internal sealed class ComponentMenuHandler { }
        internal static int GetColorLuminance(Color color, char key1, int key2) => (int)(0.299 * color.R + 0.587 * color.G + 0.114 * color.B);
    }
}

namespace IxroLio.Search.UI.AutoBrief2
{
    internal partial class CtlCollectionEditor
    {
        // The string table of this decoder is not in the source: it gives no text.
        internal static string ResolveText(Type salt, int id, object o, int key) => "";

        // Key-switched (its sites give key1 xor key2 = 41, 42 or 43, the scheme of 002 ctlTwitterStatus.ApplyGridPanelOptions).
        // 42 is AllowRowHeaderResize (the designers' order AllowEdit, AllowRowHeaderResize, AllowRowResize); 41 and 43 are
        // not pinned by any call site and do nothing.
        internal static void ConfigureGridPanel<T0>(T0 panel, bool value, int key1, char key2) where T0 : GridPanel
        {
            if ((key1 ^ key2) == 42)
                panel.AllowRowHeaderResize = value;
        }
    }
}

namespace IxroLio.Search.UI.DesignControls
{
    internal partial class CtlDesigner
    {
        // The string table of this decoder is not in the source: it gives no text.
        internal static string DecodeStringTable(long key, Type salt, int id, int key2) => "";
    }

    public partial class CtlPayoffResultPreview
    {
        // Guess: the property is not named by the call; read from the designers' property order (after AllowRowHeaderResize,
        // see CtlCollectionEditor.ConfigureGridPanel): AllowRowResize.
        internal static void SetGridPanelOptions<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel => panel.AllowRowResize = value;
    }
}

namespace IxroLio.Search.UI.Resources
{
    internal sealed partial class SearchUI
    {
        // Its own body stands in SearchUI.2.Designer.cs (left out), whose resource key comes from a decoder with no table;
        // so it gives no text here too. It goes when that file comes in.
        internal static string LoadResultsListText() => "";

        internal static Color ResolveCanvasColor(ref MetroColorGeneratorParameters p, int key1, int key2) => p.CanvasColor;
    }
}

namespace IxroLio.Search.UI.Controls
{
    using galdaLio.Strategies;

    public partial class CtlSearchResultsList
    {
        internal static void CreateControlHandle<T0>(T0 control, int key1, int key2) where T0 : Control => control.CreateControl();

        // The compiler's closure class of SortResults: the sorted column's property read from a result.
        internal sealed class ColumnSortKeys
        {
            public StrategyContext.Properties PropertyKey;
            internal object FindPropertyValue(SearchResultStrategyInfo info) => info.StrategyProperties.TryGetValue(PropertyKey, out object v) ? v : null;
            internal object FindPropertyOrDefault(SearchResultStrategyInfo info) => info.StrategyProperties.TryGetValue(PropertyKey, out object v) ? v : null;
            internal object ReadPropertyChecked(SearchResultStrategyInfo info) => info.StrategyProperties.TryGetValue(PropertyKey, out object v) ? v : null;
            internal object TryGetPropertyValue(SearchResultStrategyInfo info) => info.StrategyProperties.TryGetValue(PropertyKey, out object v) ? v : null;
        }

        // The compiler's cache class of SortResults' base ordering: the results' own index, as the simple results
        // list's same step orders them (CtlSimpleResultsList's SortCache.GetSortKey).
        private sealed class SearchResultCache
        {
            public static readonly SearchResultCache Instance = new SearchResultCache();
            internal int SelectStrategyValue(SearchResultStrategyInfo info) => info.ResultIndex;
        }
    }
}
