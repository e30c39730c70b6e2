// Not in the source: what the simple results list CtlSimpleResultsList uses and no file holds: its designer
// (InitializeComponent, in its plainest form: the controls its pieces name created and added, Dock/Name only, besides
// what the pieces need: the results grid virtual, the filter grid's five columns and its menu, whose items load and save
// the filter rows), its parts holder (AutoBriefPanel.ControlHolder), its filter column keys (ResultColumn) and the proxy
// wrappers and decoder key types it calls, each in the class the call names; only the members called. The trailing key
// arguments of the wrappers are obfuscation and are ignored.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.DesignControls;

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class CtlSimpleResultsList
    {
        // The filter grid's columns, in the order its rows take their values (RebuildFilterRows).
        internal enum ResultColumn { Property, Operator, Exact, Threshold, Active }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new PanelEx();
            this.viewState.HeaderPanel = new PanelEx();
            this.headerPanel = new Panel();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.countLabel = new Label();
            this.statusLabel = new Label();
            this.viewState.ResultsGrid = new beeUI.beeSuperGrid();
            this.bottomPanel = new PanelEx();
            this.footerPanel = new Panel();
            this.viewState.tileHeader = new SuperTabControl();
            this.resultsTab = new SuperTabItem();
            this.viewState.BriefControl = new CtlPayoffResultPreview();
            this.viewState.ResultDetails = new SearchPanels.CheckBoxHelper();
            this.viewState.Splitter = new ExpandableSplitter();
            this.viewState.FiltersGrid = new beeUI.beeSuperGrid();
            this.nameColumn = new GridColumn();
            this.viewState.Using_ColOperator = new GridColumn();
            this.strategyColumn = new GridColumn();
            this.dateColumn = new GridColumn();
            this.gridColumn = new GridColumn();
            this.contextMenu = new ContextMenuStrip(this.components);
            this.copyMenuItem = new ToolStripMenuItem();
            this.loadLayoutMenuItem = new ToolStripMenuItem();
            this.contextMenuItem = new ToolStripMenuItem();
            this.SuspendLayout();
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.Controls.Add(this.countLabel);
            this.layoutPanel.Controls.Add(this.statusLabel);
            this.countLabel.Name = "countLabel";
            this.statusLabel.Name = "statusLabel";
            this.headerPanel.Dock = DockStyle.Fill;
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Controls.Add(this.layoutPanel);
            this.viewState.HeaderPanel.Dock = DockStyle.Top;
            this.viewState.HeaderPanel.Name = "HeaderPanel";
            this.viewState.HeaderPanel.Controls.Add(this.headerPanel);
            this.viewState.ResultsGrid.Dock = DockStyle.Top;
            this.viewState.ResultsGrid.Name = "ResultsGrid";
            // The pieces fill this grid's rows on demand (LoadVirtualRow, VirtualRowCount): a virtual grid, as its twin
            // CtlSearchResultsList sets its results grid.
            this.viewState.ResultsGrid.PrimaryGrid.VirtualMode = true;
            this.viewState.tileHeader.Dock = DockStyle.Fill;
            this.viewState.tileHeader.Name = "tileHeader";
            this.viewState.tileHeader.Tabs.Add(this.resultsTab);
            this.resultsTab.Name = "resultsTab";
            this.viewState.BriefControl.Dock = DockStyle.Fill;
            this.viewState.BriefControl.Name = "BriefControl";
            this.viewState.ResultDetails.Dock = DockStyle.Bottom;
            this.viewState.ResultDetails.Name = "ResultDetails";
            this.viewState.tileHeader.Controls.Add(this.viewState.BriefControl);
            this.viewState.tileHeader.Controls.Add(this.viewState.ResultDetails);
            this.footerPanel.Dock = DockStyle.Left;
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Controls.Add(this.viewState.tileHeader);
            this.viewState.Splitter.Dock = DockStyle.Left;
            this.viewState.Splitter.Name = "Splitter";
            this.nameColumn.Name = "nameColumn";
            this.viewState.Using_ColOperator.Name = "ColOperator";
            this.strategyColumn.Name = "strategyColumn";
            this.dateColumn.Name = "dateColumn";
            this.gridColumn.Name = "gridColumn";
            this.viewState.FiltersGrid.PrimaryGrid.Columns.Add(this.nameColumn);
            this.viewState.FiltersGrid.PrimaryGrid.Columns.Add(this.viewState.Using_ColOperator);
            this.viewState.FiltersGrid.PrimaryGrid.Columns.Add(this.strategyColumn);
            this.viewState.FiltersGrid.PrimaryGrid.Columns.Add(this.dateColumn);
            this.viewState.FiltersGrid.PrimaryGrid.Columns.Add(this.gridColumn);
            this.viewState.FiltersGrid.ContextMenuStrip = this.contextMenu;
            this.viewState.FiltersGrid.Dock = DockStyle.Fill;
            this.viewState.FiltersGrid.Name = "FiltersGrid";
            this.copyMenuItem.Name = "copyMenuItem";
            this.loadLayoutMenuItem.Name = "loadLayoutMenuItem";
            this.contextMenuItem.Name = "contextMenuItem";
            this.contextMenu.Items.AddRange(new ToolStripItem[] { this.copyMenuItem, this.loadLayoutMenuItem, this.contextMenuItem });
            this.contextMenu.Name = "contextMenu";
            this.bottomPanel.Dock = DockStyle.Fill;
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Controls.Add(this.viewState.FiltersGrid);
            this.bottomPanel.Controls.Add(this.viewState.Splitter);
            this.bottomPanel.Controls.Add(this.footerPanel);
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Controls.Add(this.bottomPanel);
            this.mainPanel.Controls.Add(this.viewState.ResultsGrid);
            this.mainPanel.Controls.Add(this.viewState.HeaderPanel);
            this.Controls.Add(this.mainPanel);
            this.Name = "CtlSimpleResultsList";
            this.ResumeLayout(false);
        }

        // The filter grid's edit handlers (the designer's, in no file): nothing pins a body; they do nothing.
        private void OnFilterBeginEdit(object sender, GridEditEventArgs e) { }
        private void OnFilterEndEdit(object sender, GridEditEventArgs e) { }
    }
}

namespace SearchPanels
{
    using IxroLio.Search.UI.SimpleDesign;

    internal partial class AutoBriefPanel
    {
        // The simple results list's parts and state, each set under one name and read under others: the results grid
        // (ResultsGrid), the filter grid (FiltersGrid) and the listed results (Filter, read also as the rows' source
        // SearchEngine and set first as Results). Grid and GridControl each name both grids in the pieces: Grid is the
        // results grid (.3), GridControl the filter grid (.4's row deletion); their other readings are mended at the call
        // (.4's ApplyGridLayout, .5's RebuildFilterRows, .6's PopulateResults).
        internal sealed class ControlHolder
        {
            public Guid Id;
            public Color AccentColor;
            public SortedDictionary<int, beeUI.ComboItem> Operators;
            public List<SearchResultStrategyInfo> Filter;
            public List<SearchResultStrategyInfo> Results { get => Filter; set => Filter = value; }
            public List<SearchResultStrategyInfo> SearchEngine => Filter;
            public bool DataLoaded;
            public bool MakeFilter;
            public PanelEx HeaderPanel;
            public beeUI.beeSuperGrid ResultsGrid;
            public beeUI.beeSuperGrid Using_SuperGridProp => ResultsGrid;
            public beeUI.beeSuperGrid superGridControlStrat => ResultsGrid;
            public beeUI.beeSuperGrid Grid => ResultsGrid;
            public beeUI.beeSuperGrid FiltersGrid;
            public beeUI.beeSuperGrid Using_SuperGridFilter => FiltersGrid;
            public beeUI.beeSuperGrid SuperGrid => FiltersGrid;
            public beeUI.beeSuperGrid GridControl => FiltersGrid;
            public GridColumn Using_ColOperator;
            public SuperTabControl tileHeader;
            public ExpandableSplitter Splitter;
            public CtlPayoffResultPreview BriefControl;
            public CheckBoxHelper ResultDetails;
        }
    }

    internal partial class CheckBoxHelper
    {
        // Not pinned by any caller (what the details box shows of the selected result, nothing names): it does nothing.
        public void LoadResultData(SearchResultStrategyInfo result) { }
        internal static Size GetSize<T0>(T0 control, char key1, char key2) where T0 : Control => control.Size;
    }

    internal static partial class ControlHelpers
    {
        internal static int ReadInt<T0>(T0 reader, int key1, int key2) where T0 : BinaryReader => reader.ReadInt32();
    }

    // A key type (typeof) of the decoders; its own file (SearchLegEditor.cs) is left out.
    internal sealed partial class SearchLegEditor : UserControl { }

    internal partial class SearchResultsView
    {
        internal static double RoundValue(double value, int key1, int key2) => Math.Round(value);
    }

    internal sealed partial class SymbolSelectionForm
    {
        // Not pinned by any caller (which flag of the filter grid's panel it sets, nothing names): it does nothing.
        internal static void SetContainerFlag<T0>(T0 container, bool value, char key1, int key2) where T0 : GridContainer { }
    }

    // Classes the decoders take as key types (typeof) only.
    internal sealed class StringSource { }
    internal partial class SearchResultsView
    {
        internal sealed class AddFilterClosure { }
    }
    internal partial class SearchResultsGrid
    {
        internal sealed class ResourceKey { }
    }
    internal sealed partial class SearchEditorPanel
    {
        internal static GridItemsCollection GetGridRows<T0>(T0 container, int key1, int key2) where T0 : GridContainer => container.Rows;
    }
    internal sealed partial class LegEditorControl3 : UserControl
    {
        // A key type (typeof) only; its own declaration, with a body, is private in LegEditorControl3.5.cs (left out):
        // this empty one goes when that file comes in.
        internal sealed class LegIndexFilter { }
    }

    internal partial class TableLayoutHelper
    {
        // The string table of this decoder is not in the source: it gives no text.
        internal static string LookupText(object o, int id, int key) => "";
        internal static void LogError<T0, T1>(T0 logger, T1 error, char key1, char key2) where T0 : zalneBex.Logger where T1 : Exception => logger.Error(error);
    }

    internal partial class SymbolSelectorPanel
    {
        internal static Guid CreateGuid(char key1, int key2) => Guid.NewGuid();
    }

    internal sealed partial class SymbolSelectionForm
    {
        internal static void SetGridSource<T0>(T0 panel, object source, int key1, int key2) where T0 : GridPanel => panel.DataSource = source;
    }

    internal partial class MoneynessRangePanel
    {
        internal static void SetFilterImageVisibility<T0>(T0 row, ImageVisibility visibility, int key1, int key2) where T0 : GridGroupByRow => row.FilterImageVisibility = visibility;
        internal static object GetLastLoadError(int key1, int key2) => GetLastLoadError();
        internal static void ReadFromStream(BinaryReader reader, MemoryStream stream, char key1, char key2) => reader.BaseStream.CopyTo(stream);
    }

    internal sealed partial class LegStrikesEditor
    {
        internal static void SetAllowEdit<T0>(T0 panel, bool value, char key1, char key2) where T0 : GridPanel => panel.AllowEdit = value;
    }

    internal sealed partial class SearchWizardPanel
    {
        internal static object FindGridColumn<T0, T1, T2>(T1 grid, T0 id, T2 panel, char key1, int key2) where T1 : beeUI.beeSuperGrid where T2 : GridPanel => grid.GetColumnByID(id, panel);
        internal static void WriteInt<T0>(T0 writer, int value, int key1, char key2) where T0 : BinaryWriter => writer.Write(value);
    }

    internal sealed partial class SearchPageControl
    {
        internal static bool GetSuperGridEditorActive<T0>(T0 grid, char key1, int key2) where T0 : SuperGridControl => grid.EditorActive;
        internal static double ReadDoubleValue(BinaryReader reader, int key1, int key2) => reader.ReadDouble();
    }

    internal sealed partial class AutoBriefPanel2 : UserControl
    {
        internal static bool IsControlUsable<T0>(T0 control, char key1, int key2) where T0 : Control => control.Disposing;
    }

    internal sealed partial class SymbolGridPanel : UserControl
    {
        // Moved from SymbolGridPanel.cs (left out), which the simple results list calls.
        internal static GridCellCollection GetCells<T0>(T0 row, short key1, short key2) where T0 : GridRow
        {
          return row.Cells;
        }
    }

    internal partial class ExpiryOptionsPanel
    {
        // The embedded-assembly resolver this hook names is in no file: it hooks nothing.
        internal static void HookResourceResolve() { }
        internal static object ShowOpenDialog(string title, string folder, string filter, int key1, char key2)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Title = title, InitialDirectory = folder, Filter = filter })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }
        internal static void SetSnapshotsEnabled<T0>(T0 settings, bool value, char key1, int key2) where T0 : galdaLio.Strategies.StrategySettings => settings.SnapshotsEnabled = value;
        internal static double AbsoluteValue(double value, int key1, char key2) => Math.Abs(value);
    }

    internal sealed partial class SearchResultSortControl
    {
        internal static galdaLio.Strategies.StrategySettings GetStrategySettings<T0>(T0 context, char key1, char key2) where T0 : galdaLio.Strategies.StrategyContext => context.Settings;
    }

    internal sealed partial class ReferenceLegEditor
    {
        internal static void SetCompletionReason<T0>(T0 trade, galdaLio.Trades.OrderCompletionReason reason, int key1, char key2) where T0 : galdaLio.Trades.Trade => trade.CompletionReason = reason;
    }

    internal sealed partial class StrategyEditorControl
    {
        internal static object GetGridElementTag<T0>(T0 element, char key1, int key2) where T0 : GridElement => element.Tag;
    }

    internal sealed partial class LegEditorControl
    {
        internal static void WriteDouble(BinaryWriter writer, double value, int key1, char key2) => writer.Write(value);
    }

    internal sealed partial class LegEditorControl2
    {
        internal static bool ReadFlag<T0>(T0 reader, int key1, char key2) where T0 : BinaryReader => reader.ReadBoolean();
    }

    internal partial class SearchMainForm
    {
        internal static int GetResultIndex<T0>(T0 info, int key1, int key2) where T0 : SearchResultStrategyInfo => info.ResultIndex;
    }
}

namespace IxroLio.Search.UI.AutoBrief
{
    internal partial class CtlAutoBriefCollectionEditor
    {
        internal static bool TryFocusControl<T0>(T0 control, int key1, int key2) where T0 : Control => control.IsDisposed;
        internal static void WriteFlag<T0>(T0 writer, bool value, char key1, int key2) where T0 : BinaryWriter => writer.Write(value);
        internal static IComparable<GridCell> GetGridCell<T0, T1>(T0 cells, T1 column, int key1, int key2) where T0 : GridCellCollection where T1 : GridColumn => cells[column];
    }

    public partial class CtlAutoBriefItemEditor
    {
        internal static string ShowSaveDialog<T0, T1, T2>(T0 title, T1 folder, T2 filter, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Title = title as string, InitialDirectory = folder as string, Filter = filter as string })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }
        internal static object LoadStrategyContext<T0>(T0 fileName, char key1, char key2) where T0 : class => galdaLio.Strategies.StrategyContext.LoadFromFile(fileName as string);
    }

    public partial class CtlAutoBriefRunning
    {
        internal static void ApplyOrderStatus<T0>(T0 trade, DataFeed.OrderStatus status, bool value, int key1, int key2) where T0 : galdaLio.Trades.Trade => trade.SetOrderStatus(status, value);
    }
}

namespace IxroLio.Search.UI.Controls
{
    public partial class CtlSearchResultsList
    {
        internal static int GetSizeHeight(ref Size size, char key1, int key2) => size.Height;
    }
}

namespace IxroLio.Search.UI.AutoBrief2
{
    internal partial class CtlCollectionEditor
    {
        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class => string.Concat(first, second);
        internal static GridPanel GetPrimaryGridPanel<T0>(T0 grid, int key1, int key2) where T0 : SuperGridControl => grid.PrimaryGrid;
    }
}

namespace IxroLio.Search.UI.DesignControls
{
    internal partial class CtlDesigner
    {
        internal sealed class DesignerKey { }
        internal static void SetHeight<T0>(T0 control, int height, char key1, char key2) where T0 : Control => control.Height = height;
    }
}

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class FormSimpleTemplateSelection : DevComponents.DotNetBar.Metro.MetroForm
    {
        // A key type (typeof) of the decoders only.
        internal sealed class StringTransforms { }
    }
}

namespace IxroLio.Search.UI.Resources
{
    internal sealed partial class SearchUI
    {
        // Its own body stands in SearchUI.2.Designer.cs (left out), whose resource key comes from a decoder with no table;
        // so it gives no text here too. It goes when that file comes in.
        internal static string LoadCaptionText() => "";
        internal static zalneBex.Logger SelectLogger(int key1, int key2) => zalneBex.Logger.Iceberg;
        internal static bool IsNaNValue(double value, int key1, int key2) => double.IsNaN(value);
    }
}
