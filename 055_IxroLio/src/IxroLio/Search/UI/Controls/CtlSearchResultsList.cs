/*
 * A WinForms control that lists a search engine's results in a virtual-mode SuperGrid, with a
 * filter box and a detail view beside it. The constructor sets default colours and percentages,
 * builds the controls and a window handle, then calls LoadEngine. LoadEngine picks a colour set,
 * copies the engine's results, builds the numeric property list, configures the grid, hooks its
 * events and schedules a refresh. ApplyLayout sizes the parts from two clamped percentages, and
 * each percentage setter runs it again.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Resources;
using DevComponents.DotNetBar.SuperGrid;
using System.Threading;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Search.UI.AutoBrief;
using IxroLio.Search.UI.AutoBrief2;
using beeUI;
using calneVo;
using System.ComponentModel;
using galdaLio.Misc;
using galdaLio.Strategies;
using IxroLio.Search.UI.DesignControls;
using SearchPanels;

namespace IxroLio.Search.UI.Controls
{
    public partial class CtlSearchResultsList : UserControl
    {
        private SearchEngine searchEngine;
        /// <summary>
        /// Backing value for LegsGridWidthPercent, kept within 0 to 100; the constructor starts it
        /// at 35.
        /// </summary>
        private int legsGridWidthPercent;
        /// <summary>
        /// A snapshot of the engine's results, copied into a new list so that later changes to the
        /// engine's collection do not alter this list.
        /// </summary>
        private List<SearchResultStrategyInfo> SearchResults;
        private Color TextColor;
        private bool RefreshPending;
        /// <summary>
        /// Created stopped in LoadEngine; its callback runs on a thread-pool thread, not the UI
        /// thread.
        /// </summary>
        private System.Threading.Timer refreshTimer;
        private List<StrategyContext.Properties> DefaultColumns;
        private IContainer components;
        private PanelEx resultsPanel;
        private ExpandableSplitter legsSplitter;
        private TextBoxX filterTextBox;
        private ToolStripMenuItem contextMenuItem;
        private CheckBoxHelper DetailView;
        private ImagePreviewControl.ControlSet gridHost;

        /// <summary>
        /// The results panel takes the share of the height that the results list does not use. At
        /// height 600 with ResultsListHeightPercent 50, the panel is 300. At width 800 with
        /// LegsGridWidthPercent 35, the filter box and the detail view are each 280 wide.
        /// </summary>
        private void ApplyLayout(object sender, EventArgs e)
        {
            Size size = Size;
            // Math.Round rounds halves to even by default, so 601 × 0.5 = 300.5 gives 300.
            int resultsHeight = (int)Math.Round(size.Height * (100 - ResultsListHeightPercent) * 0.01);
            resultsPanel.Height = resultsHeight;

            size = Size;
            int legsWidth = (int)Math.Round(size.Width * LegsGridWidthPercent * 0.01);
            filterTextBox.Width = legsWidth;
            DetailView.Width = legsWidth;
        }

        /// <summary>
        /// Hidden from the designer and never serialized, so an engine can only be assigned at run
        /// time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchEngine Engine
        {
            get
            {
                return searchEngine;
            }

            set
            {
                searchEngine = value;
                // If the engine or its Results is null, SearchResults keeps its previous contents
                // and no row update is scheduled.
                if (searchEngine != null && searchEngine.Results != null)
                {
                    SearchResults = new List<SearchResultStrategyInfo>(searchEngine.Results);
                    // The virtual rows are rebuilt later through DelayedActions rather than inside
                    // the setter.
                    DelayedActions.AddAction(100, new Action(UpdateVirtualRows));
                }
            }
        }

        public int ResultsListHeightPercent
        {
            get
            {
                return gridHost.HeightPercent;
            }
            set
            {
                // Out-of-range values are clamped, so 150 becomes 100 and -5 becomes 0. The layout
                // is then applied at once.
                gridHost.HeightPercent = Math.Max(0, Math.Min(value, 100));
                ApplyLayout(this, EventArgs.Empty);
            }
        }

        public int LegsGridWidthPercent
        {
            get
            {
                return legsGridWidthPercent;
            }
            set
            {
                legsGridWidthPercent = Math.Max(0, Math.Min(value, 100));
                ApplyLayout(this, EventArgs.Empty);
            }
        }

        public CtlSearchResultsList(SearchEngine engine)
        {
            gridHost = new ImagePreviewControl.ControlSet();
            // The backing values are set directly, not through the properties, so no layout pass
            // runs before InitializeComponent.
            gridHost.HeightPercent = 50;
            legsGridWidthPercent = 35;
            SearchResults = new List<SearchResultStrategyInfo>();
            gridHost.BackColor = CtlDesigner.PickColor(536, 611);
            TextColor = CtlDesigner.PickColor(1023, 899);
            gridHost.CommonInfoForegroundColor = StrategyEditorControl2.PickColor('ı', 304);
            // Starts at -1 so that the first measured header width (0 or more) always wins in the
            // Math.Max in LoadEngine.
            gridHost.PropertyListWidth = -1;
            gridHost.ResultsComparer = new GenericComparer();
            gridHost.NumericProperties = new SortedDictionary<string, ComboItem>();

            InitializeComponent();
            CreateControlHandle<Control>(this, 401, 414);

            // Creates a handle here if CreateControlHandle did not, so one exists before
            // LoadEngine runs.
            if (!IsHandleCreated)
                CreateHandle();

            LoadEngine(engine);
        }

        /// <summary>
        /// Passes a null engine, so LoadEngine skips both the results copy and the initial refresh.
        /// </summary>
        internal CtlSearchResultsList()
            : this(null)
        {
        }

        private void LoadEngine(SearchEngine engine)
        {
            MetroColorGeneratorParameters colorParameters = LegEditorControl2.BuildMetroColorParameters(975, 'Ͻ');
            // A luminance above 127 switches to a second set of grid background, text and info
            // colours; otherwise the constructor's colours stay.
            if (CtlAutoBriefCollectionEditor.GetColorLuminance(SearchUI.ResolveCanvasColor(ref colorParameters, 350, 259), 'Ο', 994) > 127)
            {
                gridHost.BackColor = CtlDesigner.PickColor(47, 82);
                TextColor = CtlDesigner.GetStateColor(278, 361);
                gridHost.CommonInfoForegroundColor = StrategyEditorControl2.PickColor('ί', 941);
            }

            // Handlers are added with +=, so each call adds another subscription; in the code
            // shown, only the constructor calls LoadEngine.
            gridHost.ChooseColumnsMenuItem.Click += new EventHandler(OnChooseColumnsClick);
            contextMenuItem.Click += new EventHandler(OnLoadLayoutClick);
            gridHost.SaveLayoutMenuItem.Click += new EventHandler(OnSaveLayoutClick);

            searchEngine = engine;
            if (searchEngine != null && searchEngine.Results != null)
                SearchResults = new List<SearchResultStrategyInfo>(searchEngine.Results);

            // Reset to -1 so that the widest header is measured afresh.
            gridHost.PropertyListWidth = -1;
            foreach (StrategyContext.Properties property in StrategyContext.NumericProperties)
            {
                string header;
                // Properties with no header entry are left out of the list entirely.
                if (!StrategyContext.PropertiesHeaders.TryGetValue(property, out header))
                    continue;

                header = SearchResultSortControl.ReplaceText(
                    ControlHelpers.StripHtmlText(header, 777, '\u0324'),
                    StrategyEditorControl2.DecodeStringEntry(4, typeof(CtlAutoBriefItemEditor.ComponentMatcher), null, 1048178269),
                    StrategyPanel.LookupDecodedString(620195852, 13, 6),
                    'ɋ', 615);

                Size textSize = TextRenderer.MeasureText(header, Font);
                gridHost.PropertyListWidth = Math.Max(textSize.Width, gridHost.PropertyListWidth);

                ComboItem item = new ComboItem(header, property);
                // If two properties clean up to the same header, only the first is kept, because
                // the dictionary is keyed by header text.
                if (!gridHost.NumericProperties.ContainsKey(header))
                    gridHost.NumericProperties.Add(header, item);
            }

            // If no property had a header, the width stays -1 and ends up as the scroll bar width
            // plus 7.
            gridHost.PropertyListWidth = gridHost.PropertyListWidth + (SystemInformation.VerticalScrollBarWidth + 8);

            // No data source is bound; in virtual mode, rows are supplied through the
            // LoadVirtualRow handler.
            gridHost.Grid.PrimaryGrid.DataSource = null;
            InitializeDefaultColumns();
            gridHost.Grid.Font = Font;
            LegEditorControl.SetExpandButtonType<SuperGridControl>(gridHost.Grid, ExpandButtonType.None, 827, 820);
            CtlCollectionEditor.ConfigureGridPanel(gridHost.Grid.PrimaryGrid, true, 120, 'Q');
            gridHost.Grid.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Never;
            gridHost.Grid.PrimaryGrid.GroupByRow.Visible = false;
            gridHost.Grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            gridHost.Grid.PrimaryGrid.AllowEdit = false;
            CtlCollectionEditor.ConfigureGridPanel(gridHost.Grid.PrimaryGrid, true, 400, 'ƺ');
            CtlPayoffResultPreview.SetGridPanelOptions(gridHost.Grid.PrimaryGrid, true, 233, 137);
            gridHost.Grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.DisplayedCells;
            gridHost.Grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            gridHost.Grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            gridHost.Grid.PrimaryGrid.FilterLevel = FilterLevel.None;
            gridHost.Grid.PrimaryGrid.GroupByRow.WatermarkText = SearchResultsGrid.LookupString(5, null, 231280868);
            gridHost.Grid.PrimaryGrid.MultiSelect = false;
            gridHost.Grid.PrimaryGrid.ReadOnly = true;
            gridHost.Grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            gridHost.Grid.PrimaryGrid.RowHeaderWidth = 40;
            gridHost.Grid.PrimaryGrid.ShowCheckBox = false;
            gridHost.Grid.PrimaryGrid.ShowDropShadow = false;
            gridHost.Grid.PrimaryGrid.ShowRowGridIndex = true;
            gridHost.Grid.PrimaryGrid.ShowTreeButton = false;
            // With VirtualMode on, rows are filled on demand by FillVirtualRow and are not held by
            // the grid.
            gridHost.Grid.PrimaryGrid.VirtualMode = true;

            // The grid's events go to this control's handlers: row filling, cell text, sorting,
            // selection, double-click and per-cell styling.
            gridHost.Grid.LoadVirtualRow += new EventHandler<GridVirtualRowEventArgs>(FillVirtualRow);
            gridHost.Grid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(FormatCellValue);
            gridHost.Grid.SortChanged += new EventHandler<GridEventArgs>(OnGridRefresh);
            gridHost.Grid.SelectionChanged += new EventHandler<GridEventArgs>(UpdateSelectedResult);
            gridHost.Grid.CellDoubleClick += new EventHandler<GridCellDoubleClickEventArgs>(HandleCellDoubleClick);
            gridHost.Grid.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(ApplyCellStyle);

            filterTextBox.Text = string.Empty;
            // Starts with an empty filter and no result shown in the detail view.
            DetailView.ShowResult(null);

            // Due time and period are both Timeout.Infinite, so the timer never fires until
            // something calls Change on it.
            refreshTimer = new System.Threading.Timer(new TimerCallback(OnRefreshTimerTick), null, Timeout.Infinite, Timeout.Infinite);

            // The first refresh is deferred through DelayedActions and only happens when an engine
            // was given.
            if (engine != null)
                DelayedActions.AddAction(100, new Action(RefreshResults));
        }
    }
}
