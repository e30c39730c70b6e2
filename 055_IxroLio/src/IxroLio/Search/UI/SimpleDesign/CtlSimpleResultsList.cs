/*
 * Shows a search engine's strategy results in a virtual grid and edits filter rows in a second,
 * editable grid, with both grids, the results list, the operator table and the accent colour kept
 * in one shared viewState object. The constructor copies the engine's results, sizes the property
 * column from the widest numeric-property header, registers six comparison operators and picks
 * colours by canvas brightness. It then configures both grids, wires their events and queues
 * ReloadResults through DelayedActions. Dispose releases the engine the control was given, along
 * with its components.
 */
using calneVo;
using galdaLio.Misc;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.AutoBrief2;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using static IxroLio.UI.GlobalEvents;
using SearchPanels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class CtlSimpleResultsList : UserControl
    {

        #region Private Field
        /// <summary>
        /// Backing delegate for OnOpenStrategy; it stays null until a handler is added.
        /// </summary>
        private OnOpenStrategyDelegate onOpenStrategy;

        /// <summary>
        /// Handlers are combined into the private field; removing a handler that was never added
        /// leaves the field unchanged.
        /// </summary>
        public event OnOpenStrategyDelegate OnOpenStrategy
        {
            add { onOpenStrategy += value; }
            remove { onOpenStrategy -= value; }
        }


        /// <summary>
        /// Hidden from the property grid and from designer serialization. The value lives in
        /// viewState, so it can only be read or set once viewState exists.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Guid ID
        {
            get { return viewState.Id; }
            private set { viewState.Id = value; }
        }

        /// <summary>
        /// The reference to the SearchEngine that this control must read as data feed.
        /// </summary>
        private SearchEngine searchEngine;

        /// <summary>
        /// Starts with one colour and is replaced on a light canvas, as are borderColor and the
        /// accent colour.
        /// </summary>
        private Color highlightColor;

        private Color borderColor;
        /// <summary>
        /// Widest measured numeric-property header plus the scrollbar width plus 8 pixels; it is
        /// assigned only in the constructor.
        /// </summary>
        private readonly int minColumnWidth;
        /// <summary>
        /// Keyed by the processed header text, so entries sort by that text and a repeated header
        /// keeps its first property.
        /// </summary>
        private readonly SortedDictionary<string, ComboItem> comboItems;
        private readonly GenericComparer comparer;

        private IContainer components;
        private PanelEx mainPanel;
        private Panel headerPanel;
        private Panel footerPanel;
        private SuperTabItem resultsTab;
        private GridColumn nameColumn;
        private GridColumn strategyColumn;
        private GridColumn dateColumn;
        private GridColumn gridColumn;
        private ToolStripMenuItem copyMenuItem;
        private PanelEx bottomPanel;
        private beeTableLayoutPanel layoutPanel;
        private Label countLabel;
        private Label statusLabel;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem loadLayoutMenuItem;
        private ToolStripMenuItem contextMenuItem;
        /// <summary>
        /// Shared state that holds the results list, operators, accent colour, both grids and the
        /// header strip; ID reads and writes through it.
        /// </summary>
        private AutoBriefPanel.ControlHolder viewState;
        #endregion

        #region Constructor
        /// <summary>
        /// The engine may be null; the results then stay an empty list and countLabel is left
        /// untouched.
        /// </summary>
        public CtlSimpleResultsList(SearchEngine engine)
        {
            // Created first because ID and almost every later step read or write through
            // viewState.
            viewState = new AutoBriefPanel.ControlHolder();
            viewState.Results = new List<SearchResultStrategyInfo>();
            viewState.AccentColor = CtlDesigner.PickColor(196, 191);
            highlightColor = CtlDesigner.PickColor(523, 631);
            borderColor = StrategyEditorControl2.PickColor('Ŗ', 343);
            minColumnWidth = -1;
            comboItems = new SortedDictionary<string, ComboItem>();
            viewState.Operators = new SortedDictionary<int, ComboItem>();
            comparer = new GenericComparer();


            // countLabel, the columns and the menu items are used only after this call.
            InitializeComponent();
            CtlSearchResultsList.CreateControlHandle(this, 112, 127);
            // Reading Handle also forces creation, so a window handle exists before the grids are
            // set up and the reload is queued.
            if (!IsHandleCreated) CreateHandle();
            var _ = Handle;
            ID = SymbolSelectorPanel.CreateGuid('͖', 798);

            searchEngine = engine;
            if (searchEngine != null &&
                searchEngine.Results != null)
            {
                // A new list is built from the engine's results, so later changes to the engine's
                // list do not change viewState.Results.
                viewState.Results = new List<SearchResultStrategyInfo>(searchEngine.Results);
                countLabel.Text = searchEngine.Results.Count.ToString();
            }


            // Starting at -1 lets any measured width win Math.Max. If no numeric property has a
            // header, the result at the width step is the scrollbar width plus 7.
            minColumnWidth = -1;
            foreach (var prop in StrategyContext.NumericProperties)
            {
                // Numeric properties with no header entry are skipped and add nothing to the width
                // or the combo items.
                if (StrategyContext.PropertiesHeaders.TryGetValue(prop, out var header))
                {
                    // Replaced as its twin CtlSearchResultsList does (SearchResultSortControl.ReplaceText).
                    header = SearchResultSortControl.ReplaceText(SearchPanels.ControlHelpers.StripHtmlText(header, 446, 'Ɠ'),
                        StrategyEditorControl2.DecodeStringEntry(8, typeof(StringSource), null, 1048178257),
                            StrategyPanel.LookupDecodedString(620195850, 7, 0), 'ɋ', 615);

                    // Measured with the control's Font, the same Font later given to both grids.
                    // For example, headers measuring 60 and 85 pixels leave minColumnWidth at 85.
                    var size = TextRenderer.MeasureText(header, Font);
                    minColumnWidth = Math.Max(size.Width, minColumnWidth);

                    var item = new ComboItem(header, prop);
                    if (!comboItems.ContainsKey(header))
                        comboItems.Add(header, item);
                }
            }

            // Continuing the example with a 17-pixel scrollbar: 85 + 17 + 8 = 110. nameColumn then
            // gets a minimum width of 110 and a width of 130.
            minColumnWidth += SystemInformation.VerticalScrollBarWidth + 8;



            // Keys 1 to 6 fix the order in the SortedDictionary, which is by key and not by
            // operator; Add throws if a key repeats.
            viewState.Operators.Add(1, new ComboItem(StrategyPanel.LookupDecodedString(620196338, 10, 3), SearchOperator.EQUAL));
            viewState.Operators.Add(2, new ComboItem(CtlDesigner.DecodeStringTable(7L, typeof(CtlDesigner.DesignerKey), 192676084, 8), SearchOperator.DIFFERENT));
            viewState.Operators.Add(3, new ComboItem(CtlCollectionEditor.ResolveText(typeof(FormSimpleTemplateSelection.StringTransforms), 2121843418, null, 8), SearchOperator.GREATER_EQUAL));
            viewState.Operators.Add(4, new ComboItem(TableLayoutHelper.LookupText(null, 1911054130, 2), SearchOperator.LESS));
            viewState.Operators.Add(5, new ComboItem(SearchMainForm.ResolveString('Í', 8, 956786632, 8L), SearchOperator.LESS_EQUAL));
            viewState.Operators.Add(6, new ComboItem(SearchResultsGrid.LookupString(6, null, 231281013), SearchOperator.GREATER));


            // A canvas with luminance above 127 counts as light, and all three colours are swapped
            // for their light-canvas values.
            if (StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127)
            {
                viewState.AccentColor = CtlDesigner.PickColor(362, 279);
                highlightColor = CtlDesigner.GetStateColor(373, 266);
                borderColor = StrategyEditorControl2.PickColor('ö', 244);
            }

            viewState.HeaderPanel.BackColor = CtlUnderlyingList.ResolveTransparentColor(732, 641);
            viewState.HeaderPanel.CanvasColor = CtlUnderlyingList.ResolveTransparentColor(611, 574);
            SymbolSelectionForm.SetGridSource(viewState.Using_SuperGridProp.PrimaryGrid, null, 970, 949);

            // The column layout is built before the grids get their font and event handlers.
            BuildColumnProperties();


            viewState.Using_SuperGridProp.Font = Font;
            CtlCollectionEditor.ConfigureGridPanel(viewState.Using_SuperGridProp.PrimaryGrid, true, 551, 'Ȏ');
            MoneynessRangePanel.SetFilterImageVisibility(viewState.Using_SuperGridProp.PrimaryGrid.GroupByRow, ImageVisibility.Auto, 700, 719);
            // The group-by row is hidden on the results grid.
            viewState.Using_SuperGridProp.PrimaryGrid.GroupByRow.Visible = false;
            viewState.Using_SuperGridProp.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            // Rows of the results grid are filled on demand by PopulateVirtualRow and formatted by
            // FormatCellValue; a sort change calls HandleGridRefresh.
            viewState.Using_SuperGridProp.LoadVirtualRow += PopulateVirtualRow;
            viewState.Using_SuperGridProp.GetCellFormattedValue += FormatCellValue;
            viewState.Using_SuperGridProp.SortChanged += HandleGridRefresh;
            viewState.Using_SuperGridProp.SelectionChanged += OnSelectionChanged;
            viewState.Using_SuperGridProp.CellDoubleClick += OnCellDoubleClick;


            viewState.Using_SuperGridFilter.Font = Font;
            CtlCollectionEditor.ConfigureGridPanel(viewState.Using_SuperGridFilter.PrimaryGrid, true, 967, 'Ϯ');
            MoneynessRangePanel.SetFilterImageVisibility(viewState.Using_SuperGridFilter.PrimaryGrid.GroupByRow, ImageVisibility.Auto, 949, 966);
            viewState.Using_SuperGridFilter.PrimaryGrid.GroupByRow.Visible = false;
            // Unlike the results grid, the filter grid selects single cells, allows multi-select
            // and enters edit mode on one click or on a keystroke or F2.
            viewState.Using_SuperGridFilter.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
            LegStrikesEditor.SetAllowEdit(viewState.Using_SuperGridFilter.PrimaryGrid, true, 'ɦ', 'Ȉ');
            SymbolSelectionForm.SetContainerFlag(viewState.Using_SuperGridFilter.PrimaryGrid, false, 'ά', 974);
            CtlCollectionEditor.ConfigureGridPanel(viewState.Using_SuperGridFilter.PrimaryGrid, true, 505, 'ǒ');
            StrategyEditorControl.ConfigureGridPanel(viewState.Using_SuperGridFilter.PrimaryGrid, true, 620, 557);
            StrategyPanel.ConfigureGridPanel(viewState.Using_SuperGridFilter.PrimaryGrid, false, 977, 1017);

            viewState.Using_SuperGridFilter.PrimaryGrid.MultiSelect = true;
            viewState.Using_SuperGridFilter.PrimaryGrid.KeyboardEditMode = KeyboardEditMode.EditOnKeystrokeOrF2;
            viewState.Using_SuperGridFilter.PrimaryGrid.MouseEditMode = MouseEditMode.SingleClick;
            // Row additions, deletions, edits and value changes on the filter grid each go to
            // their own handler.
            viewState.Using_SuperGridFilter.RowAdded += OnRowAdded;
            viewState.Using_SuperGridFilter.RowDeleting += OnRowDeleting;
            viewState.Using_SuperGridFilter.BeginEdit += OnFilterBeginEdit;
            viewState.Using_SuperGridFilter.EndEdit += OnFilterEndEdit;
            viewState.Using_SuperGridFilter.CellValueChanged += OnResultCellValueChanged;
            viewState.Using_SuperGridFilter.GetCellFormattedValue += OnResultCellFormatting;
            viewState.Using_SuperGridFilter.CellDoubleClick += OnResultCellDoubleClick;
            loadLayoutMenuItem.Click += RebuildFilterRows;
            contextMenuItem.Click += PopulateResults;
            // Each of these columns gets a ResultColumn tag naming its role: property, exact,
            // operator, threshold or active.
            nameColumn.Tag = ResultColumn.Property;
            strategyColumn.Tag = ResultColumn.Exact;
            viewState.Using_ColOperator.Tag = ResultColumn.Operator;
            dateColumn.Tag = ResultColumn.Threshold;
            gridColumn.Tag = ResultColumn.Active;
            nameColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            // The extra 20 pixels give the column room above the measured minimum.
            nameColumn.Width = minColumnWidth + 20;
            nameColumn.MinimumWidth = minColumnWidth;
            viewState.tileHeader.TabStripColor.Background.Colors = new[] {StyleManager.MetroColorGeneratorParameters.CanvasColor};
            // Uses the same 127 luminance threshold: black on a light canvas, white otherwise.
            viewState.tileHeader.TabStripColor.ControlBoxDefault.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;
            viewState.tileHeader.SelectedTabIndex = 0;
            Resize += ResizeSplitPanel;
            // ReloadResults is passed to DelayedActions instead of being called directly from the
            // constructor.
            DelayedActions.AddAction(100, ReloadResults);
        }
        #endregion


        #region Protected function
        /// <summary>
        /// The search engine passed to the constructor is disposed here, so callers must not use it
        /// after the control is disposed. Clearing the fields keeps a second call from disposing
        /// either object again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (searchEngine != null)
                {
                    searchEngine.Dispose();
                    searchEngine = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private function

        /// <summary>
        /// Lays out a fixed list of 14 strategy properties, in this display order, through
        /// SetColumnsLayout.
        /// </summary>
        private void BuildColumnProperties()
        {
            SetColumnsLayout(new List<StrategyContext.Properties>
            {
                StrategyContext.Properties.Underlying,
                StrategyContext.Properties.StrategyType,
                StrategyContext.Properties.LowStrikePrice,
                StrategyContext.Properties.HighStrikePrice,
                StrategyContext.Properties.MidStrikePrice,
                StrategyContext.Properties.OptionLegDistance,
                StrategyContext.Properties.Debit,
                StrategyContext.Properties.MaxProfit,
                StrategyContext.Properties.MaxRisk,
                StrategyContext.Properties.BreakEven,
                StrategyContext.Properties.BreakEven2,
                StrategyContext.Properties.WIN,
                StrategyContext.Properties.DaysToExpiry,
                StrategyContext.Properties.TargetType
            }, false);
        }
        #endregion
    }
}
