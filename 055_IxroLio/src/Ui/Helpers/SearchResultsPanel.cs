/*
 * Shows the legs of one search-result strategy as a read-only grid under a header label that holds
 * the underlying's text. SetStrategy stores the strategy in the view model, then RefreshLegs adds
 * one row per non-null leg and tags each row with its leg. The raw quantity, symbol and price
 * values go into the cells. Grid_GetCellFormattedValue later finds each cell's leg and column
 * through those tags to build the display text. The constructor builds the columns and hooks these
 * handlers only outside design time, and Dispose releases the model's subscription. The rest of
 * the class is small static wrappers that read or set a single property on grid, bar, panel, leg
 * or settings objects.
 */
using DevComponents.DotNetBar;
using IxroLio.Search.Engine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using IxroLio.Search.UI.DesignControls;
using beeUI;
using DataFeed;
using calneVo;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.SimpleDesign;

namespace Ui.Helpers
{
    internal sealed partial class SearchResultsPanel : UserControl
    {
        /// <summary>
        /// Fixed widths handed to AutoSizeColumns on every refresh, keyed by column; the
        /// constructor may add the Symbol column at 230.
        /// </summary>
        private readonly Dictionary<GridColumn, int> columnWidths;
        /// <summary>
        /// The grid that holds one row per leg; it is created in InitializeComponent and is null
        /// before that runs.
        /// </summary>
        private beeUI.beeSuperGrid grid;
        private DevComponents.DotNetBar.PanelEx headerPanel;
        private System.Windows.Forms.Label titleLabel;
        /// <summary>
        /// Holds the strategy being shown and a subscription that Dispose releases; it is created
        /// before InitializeComponent so it is never null in handlers.
        /// </summary>
        private ControlHelper.ResultsViewModel model;

        /// <summary>
        /// Runs once per process, before the first instance is built, so the shared SearchLegEditor
        /// resources exist when any panel's setup code runs.
        /// </summary>
        static SearchResultsPanel()
        {
            SearchLegEditor.InitializeResources();
        }

        /// <summary>
        /// The fields must exist and InitializeComponent must create the grid before the runtime
        /// setup below touches it. All column, style and event setup is skipped at design time.
        /// </summary>
        public SearchResultsPanel()
        {
            model = new ControlHelper.ResultsViewModel();
            columnWidths = new Dictionary<GridColumn, int>();

            InitializeComponent();

            // DesignMode is not yet true while a constructor runs, so the second test also skips
            // setup whenever its result equals LicenseUsageMode.Designtime.
            if (!DesignMode && IxroLio.Search.UI.Resources.SearchUI.Ⴗ(812, 875) != LicenseUsageMode.Designtime)
            {
                // Columns must exist before the lookup below and before any refresh, because both
                // find columns by ColumnId.
                CreateColumns();

                IDisposable pf = CtlPayoffResultPreview.ႰႥ<GridPanel, beeSuperGrid, object>(grid, ColumnId.Symbol, null, 536, 'ș');

                // Only when a GridColumn comes back does the Symbol column get its fixed width;
                // otherwise it is left to auto sizing alone.
                if (pf is GridColumn col)
                {
                    columnWidths.Add(col, 230);
                }

                SymbolSearchPanel.ႤႠ<SuperGridControl, System.Drawing.Font>(grid, CtlUnderlyingList.ႳႨ<Control>(this, 440, 432), 'Q', 107);
                SetExpandButtonType(grid, ExpandButtonType.NotSet, 445, 414);
                SearchOptionsPanel.ApplyGridPanelFlags<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 479, 'ǜ'), false, 479, 498);
                SearchOptionsPanel.ApplyGridPanelFlags<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 534, 'ȕ'), true, 738, 716);
                ControlHelper.ႨႣ<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 898, '\u0381'), true, 776, 888);
                PayoffPreviewPanel.SetColumnAutoSize<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 500, 'Ƿ'), ColumnAutoSizeMode.ColumnHeader, 254, 157);
                IxroLio.Search.UI.Properties.Resources.Ⴅ<GridColumnHeader>(IxroLio.Search.UI.Resources.SearchUI.Ⴍ<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 270, 'č'), '͖', 818), 40, 652, 658);
                SearchLegEditor.SetExpandButton<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 815, '̬'), ExpandButtonType.Circle, 682, 655);
                ControlMapper.Ⴃ<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 446, 'ƽ'), default(FilterLevel), 938, 937);
                CtlUnderlyingList.ႳႳ<GridGroupByRow>(CtlSearchResultsList.Ⴅ<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 477, 'Ǟ'), 921, 930), default(ImageVisibility), 243, 'õ');
                CtlUnderlyingList.ႳႤ<GridElement>(CtlSearchResultsList.Ⴅ<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 450, 'ǁ'), 671, 676), false, 398, 453);

                // An empty watermark keeps the group-by row from showing any prompt text.
                grid.PrimaryGrid.GroupByRow.WatermarkText = "";

                // Single, read-only selection: the grid only displays legs and never edits them.
                grid.PrimaryGrid.MultiSelect = false;
                grid.PrimaryGrid.ReadOnly = true;
                // With ShowRowGridIndex set below, the offset makes row headers count from 1, so
                // the first leg shows 1, not 0.
                grid.PrimaryGrid.RowHeaderIndexOffset = 1;
                grid.PrimaryGrid.RowHeaderWidth = 40;

                grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;

                grid.PrimaryGrid.ShowCheckBox = false;
                grid.PrimaryGrid.ShowDropShadow = false;
                grid.PrimaryGrid.ShowRowGridIndex = true;
                grid.PrimaryGrid.ShowRowHeaders = true;
                grid.PrimaryGrid.ShowTreeButton = false;

                grid.PrimaryGrid.ClearSelectedColumns();
                // Handlers are attached only here, so at design time cells use default formatting
                // and selection is not cleared.
                grid.GetCellFormattedValue += Grid_GetCellFormattedValue;
                grid.SelectionChanged += Grid_SelectionChanged;
            }
        }

        /// <summary>
        /// Replaces the shown strategy and rebuilds the rows at once; passing null leaves an empty
        /// title and adds no legs.
        /// </summary>
        public void SetStrategy(SearchResultStrategyInfo strategy)
        {
            model.Strategy = strategy;
            RefreshLegs();
        }

        /// <summary>
        /// Rebuilds the view from model.Strategy in a fixed order: title, one row per leg with raw
        /// cell values, column auto sizing, then the active cell. Display formatting is left to
        /// Grid_GetCellFormattedValue.
        /// </summary>
        private void RefreshLegs()
        {
            GridContainerHelpers.ႰႤ<GridContainer>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 1023, 'ϼ'), '̈', 836);

            // Clear...
            if (model.Strategy == null)
            {
                // Returning here also skips auto sizing and the active-cell step, which need rows.
                titleLabel.Text = string.Empty;
                return;
            }

            // Ticker
            SymbolSelection underlying = MoneynessSelector.GetUnderlying<SearchResultStrategyInfo>(model.Strategy, 267, 303);
            // The title falls back to an empty string when the strategy has no underlying or its
            // text is null.
            titleLabel.Text = (underlying == null ? null : CtlTemplatePreview.Ⴗ<SymbolSelection>(underlying, 428, 505)) ?? string.Empty;

            // Rows follow the order of Legs; null legs are skipped, so three legs with one null
            // give two rows.
            foreach (SearchResultLeg leg in model.Strategy.Legs)
            {
                if (leg == null)
                    continue;

                GridRow row = new GridRow();
                // The formatting handler reads this tag back to find the leg; a row without it
                // keeps the grid's default text.
                row.Tag = leg;

                CtlSimpleResultsList.ႤႠႠႠ.Ⴓ<GridPanel, GridRow>(row, CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 848, '͓'), 38, 108);

                ((CustomCollection<GridElement>)CtlTemplatePreview.Ⴀ<GridContainer>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 354, 'š'), 'ˆ', 720)).Add(row);

                // Each cell is matched to its column through the column's GenericColumnTag; cells
                // whose column has no such tag stay empty.
                foreach (GridCell cell in (CustomCollection<GridCell>)ControlMapper.Ⴈ<GridRow>(row, 798, '̯'))
                {
                    if (cell == null)
                    {
                        continue;
                    }

                    GridColumn column = SortSettingsForm.GetCellColumn<GridCell>(cell, 'ķ', 'Ŵ');
                    GenericColumnTag tag = (column == null ? null : IxroLio.Search.UI.Resources.SearchUI.Ⴃ<GridElement>(column, 'ȃ', 'ȝ')) as GenericColumnTag;

                    if (tag == null)
                    {
                        continue;
                    }

                    // Only four column ids get values, and these are the raw values, not display
                    // text. Quantity and prices are formatted later per paint, while Symbol is
                    // stored as final text.
                    switch ((ColumnId)tag.columnID)
                    {
                        case ColumnId.Quantity:
                            IxroLio.Search.UI.Properties.Resources.Ⴈ<object, GridCell>(cell, ControlStyler.ႠႳ<SearchResultLeg>(leg, 705, 'ʅ'), 498, 427);
                            break;

                        case ColumnId.Symbol:
                            SymbolSelection symbol = SearchStrategyPanel.GetSymbolSelection<SearchResultLeg>(leg, 196, 176);
                            string symbolText = symbol == null ? null : CtlTemplatePreview.Ⴗ<SymbolSelection>(symbol, 177, 228);
                            // A leg without a symbol, or a symbol with no text, shows an empty
                            // string rather than null.
                            IxroLio.Search.UI.Properties.Resources.Ⴈ<object, GridCell>(cell, symbolText ?? string.Empty, 108, 53);
                            break;

                        case ColumnId.Previous:
                            IxroLio.Search.UI.Properties.Resources.Ⴈ<object, GridCell>(cell, CtlDesigner.ႷႥ<SearchResultLeg>(leg, 181, '¢'), 684, 757);
                            break;

                        case ColumnId.Last:
                            // Last is written straight through cell.Value, unlike the other three
                            // columns.
                            cell.Value = CtlSimpleResultsList.ႤႠႠႠ.Ⴐ<SearchResultLeg>(leg, 802, '͈');
                            break;
                    }
                }
            }

            // Sizing runs after all rows exist so widths fit their contents, with the stored fixed
            // widths passed along.
            beeUI.GridStyle.AutoSizeColumns(grid.PrimaryGrid, Font, columnWidths);

            // Activates the Symbol cell of the first row; this is skipped when there are no rows,
            // no Symbol column or no such cell.
            var col = grid.GetColumnByID(ColumnId.Symbol, grid.PrimaryGrid);

            if (col is GridColumn gridColumn)
            {
                if (grid.PrimaryGrid.Rows.Count > 0)
                {
                    if (grid.PrimaryGrid.Rows[0] is GridRow firstRow)
                    {
                        if (firstRow.Cells[gridColumn] is GridCell activeCell)
                        {
                            activeCell.SetActive(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when the grid needs a cell's display text. It returns without changing e unless
        /// the cell's column carries a GenericColumnTag and its row is tagged with a
        /// SearchResultLeg. Only Quantity, Previous and Last get custom text; Symbol keeps the
        /// value RefreshLegs stored.
        /// </summary>
        private void Grid_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null)
                return;

            GridCell formattedCell = IxroLio.Search.UI.Resources.SearchUI.Ⴓ<GridCellEventArgs>(e, 948, 965);
            GridColumn column = formattedCell == null ? null : SortSettingsForm.GetCellColumn<GridCell>(formattedCell, 'ǥ', 'Ʀ');
            GenericColumnTag tag = (column == null ? null : IxroLio.Search.UI.Resources.SearchUI.Ⴃ<GridElement>(column, 'Δ', 'Ί')) as GenericColumnTag;

            if (tag == null)
            {
                return;
            }

            GridCell eventCell = LegEditorPanel.GetGridCell<GridCellEventArgs>(e, 588, 516);
            GridRow row = eventCell == null ? null : DaysToExpiryEditor.GetGridRow<GridCell>(eventCell, 531, 574);
            // The leg comes from the row tag set in RefreshLegs; any other tag type gives null and
            // leaves the text unchanged.
            SearchResultLeg leg = (row == null ? null : IxroLio.Search.UI.Resources.SearchUI.Ⴃ<GridElement>(row, 'ɨ', 'ɶ')) as SearchResultLeg;

            if (leg == null)
            {
                return;
            }

            double? d;

            switch ((ColumnId)tag.columnID)
            {
                case ColumnId.Quantity:
                    GridCell quantityCell = LegEditorPanel.GetGridCell<GridCellEventArgs>(e, 867, 811);
                    object quantityValue = quantityCell == null ? null : CtlDesigner.ႷႳ<GridCell>(quantityCell, 806, 784);
                    // A missing value, or one ConvertToDoubleOrNull cannot turn into a number,
                    // leads to an empty quantity text.
                    d = quantityValue == null ? (double?)null : quantityValue.ConvertToDoubleOrNull();

                    string quantityText;
                    if (!d.HasValue)
                    {
                        quantityText = string.Empty;
                    }
                    else if (!BaseStringHelper.ႥႷ(d.Value, '\u0094', 134) && !ControlMapper.Ⴅ(d.Value, 291, 279))
                    {
                        quantityText = d.Value.ToString(SortSettingsForm.ResolveText(6, 931276774, null), (IFormatProvider)CtlDesignerRename.ႳႰ(484, 439));
                    }
                    else
                    {
                        quantityText = string.Empty;
                    }

                    CtlPayoffResultPreview.ႰႷ<string, GridGetCellFormattedValueEventArgs>(e, quantityText, 'ʪ', 'ˢ');
                    break;

                case ColumnId.Previous:
                case ColumnId.Last:
                    GridCell priceCell = LegEditorPanel.GetGridCell<GridCellEventArgs>(e, 732, 660);
                    object priceValue = priceCell == null ? null : CtlDesigner.ႷႳ<GridCell>(priceCell, 263, 305);
                    // Previous and Last share one rule: read the cell's stored value and convert
                    // it to a nullable double.
                    d = priceValue == null ? (double?)null : priceValue.ConvertToDoubleOrNull();

                    // Null, NaN and infinite prices show as empty. A leg with a Symbol lets the
                    // symbol format the price; without one, N2 in the invariant culture turns
                    // 1234.5 into "1,234.50".
                    e.FormattedValue = d == null || double.IsNaN(d.Value) || double.IsInfinity(d.Value) ? string.Empty : leg.Symbol != null ? leg.Symbol.GetPriceString(d.Value) : d.Value.ToString("N2", CultureInfo.InvariantCulture);
                    break;
            }
        }

        /// <summary>
        /// Each selection change ends with ClearSelectedRows, so no leg row stays selected as a
        /// whole.
        /// </summary>
        private void Grid_SelectionChanged(object sender, GridEventArgs e)
        {
            PayoffSettingsPanel.ClearGridColumns<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 117, 'v'), 169, 176);
            grid.PrimaryGrid.ClearSelectedRows();
        }

        /// <summary>
        /// Defines the four columns in display order, Qty, Symbol, Previous and Last, all read-only
        /// and auto-sized. Numbers align right and the symbol aligns left.
        /// GenericColumnTag.CreateColumns then builds them on the primary panel using the control's
        /// Font.
        /// </summary>
        private void CreateColumns()
        {
            var tags = new List<GenericColumnTag>();

            // columnID is the key that both RefreshLegs and the formatting handler switch on;
            // Quantity alone gets a custom cell type, QuantityGridCell.
            tags.Add(new GenericColumnTag()
            {
                columnID = ColumnId.Quantity,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                CellType = typeof(QuantityGridCell),
                AutoSize = true,
                ReadOnly = true,
                HeaderText = "Qty",
                Nome = SortSettingsForm.ResolveText(7, 931276784, null)
            });

            tags.Add(new GenericColumnTag()
            {
                columnID = ColumnId.Symbol,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                AutoSize = true,
                ReadOnly = true,
                HeaderText = BaseStringHelper.Ⴜ(1133262925, 7, 4),
                Nome = LegEditorPanel.DecodeString('¢', 8, 2134740873)
            });

            tags.Add(new GenericColumnTag()
            {
                columnID = ColumnId.Previous,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                AutoSize = true,
                ReadOnly = true,
                HeaderText = SearchOptionsControl.DecodeText(14L, 1704277662, 2L, 3),
                Nome = SearchLegEditor.DecodeString('>', typeof(CtlUnderlyingList), 2, 1706520358)
            });

            tags.Add(new GenericColumnTag()
            {
                columnID = ColumnId.Last,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                AutoSize = true,
                ReadOnly = true,
                HeaderText = SearchStrategyPanel.GetResourceString(3, 535629078, typeof(SearchOptionsPanel.Ⴀ)),
                Nome = CtlSimpleResultsList.ႠႰ(8L, 1206011875, 5)
            });

            // This must run before RefreshLegs, which relies on each column carrying one of these
            // tags.
            GenericColumnTag.CreateColumns(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 548, 'ȧ'), tags, Font);
        }

        /// <summary>
        /// Managed cleanup runs only when disposing is true; the subscription is disposed only if
        /// one is set, and the base control is disposed afterwards in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (model.Subscription != null)
                {
                    model.Subscription.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a grid filling the control and a 40-pixel header docked on top
        /// holding a bold, centred title label. The label starts as "Strategy" until the first
        /// refresh. The grid is added before the header, so the header docks first and the grid
        /// fills the rest. Layout is suspended during setup and resumed without an immediate layout
        /// pass.
        /// </summary>
        private void InitializeComponent()
        {
            grid = new beeUI.beeSuperGrid();
            headerPanel = new DevComponents.DotNetBar.PanelEx();
            titleLabel = new System.Windows.Forms.Label();
            headerPanel.SuspendLayout();
            SuspendLayout();
            // 
            // grid
            // 
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            SetExpandButtonType(grid, ExpandButtonType.NotSet, 974, 1005);
            SymbolSearchPanel.ႤႨ<string, SuperGridControl>(grid, SearchOptionsControl.DecodeText(0L, 1704277722, 0L, 3), 987, 914);
            ControlMapper.Ⴄ<string, Control>(grid, CtlSimpleResultsList.ႠႰ(3L, 1206011892, 6), 803, 832);
            SearchOptionsPanel.ApplyGridPanelFlags<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 126, '}'), false, 451, 494);
            SearchOptionsPanel.ApplyGridPanelFlags<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 674, 'ʡ'), true, 893, 851);
            ControlHelper.ႨႣ<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 761, '˺'), true, 787, 867);
            SearchStrategyPanel2.SetRowText<GridTextRow, string>(CtlSearchResultsList.Ⴓ<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 248, 'û'), 194, '\u008A'), string.Empty, 188, 147);
            PayoffPreviewPanel.SetColumnAutoSize<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 410, 'ƙ'), ColumnAutoSizeMode.Fill, 602, 569);
            IxroLio.Search.UI.Properties.Resources.Ⴅ<GridColumnHeader>(IxroLio.Search.UI.Resources.SearchUI.Ⴍ<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 716, 'ˏ'), 'ƥ', 449), 40, 326, 344);
            DaysToExpiryEditor.ConfigureGridPanel<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 391, 'Ƅ'), 24, 689, 676);
            SearchLegForm.SetMultiSelect<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 359, 'Ť'), true, 'ò', 188);
            SearchLegEditor.SetExpandButton<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 58, '9'), ExpandButtonType.Circle, 436, 401);
            SearchStrategyPanel2.SetRowText<GridTextRow, string>(CtlDesignerRename.ႳႥ<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 380, 'ſ'), 200, '\u008D'), string.Empty, 892, 851);
            SearchStrategyPanel2.SetRowText<GridTextRow, string>(CtlSearchResultsList.Ⴅ<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 108, 'o'), 597, 622), string.Empty, 936, 903);
            SearchStrategyPanel2.SetRowText<GridTextRow, string>(SearchLegEditor.GetHeader<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 1019, 'ϸ'), 'ɉ', 561), string.Empty, 233, 198);
            SearchLegForm.SetMultiSelect<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 616, 'ɫ'), false, 'ˇ', 650);
            StrategyEditor.ConfigureGridPanelTexts<string, GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 621, 'ɮ'), string.Empty, 164, '´');
            StrategyEditor.ConfigureGridPanelTexts<string, GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 965, 'φ'), string.Empty, 675, 'ʲ');
            StrategyEditor.ConfigureGridContainer<GridContainer>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 516, 'ȇ'), true, 588, 'Ʉ');
            DaysToExpiryEditor.ConfigureGridPanel<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 235, 'è'), 1, 783, 793);
            CtlWizardFutureSize.Ⴜ<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 763, '˸'), 40, 'Ŭ', 336);
            ControlStyler.ႠႰ<GridContainer>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 535, 'Ȕ'), false, 'Ĭ', 'ĕ');
            ColorStyling.ႥႥ<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 121, 'z'), false, 236, '¬');
            SearchOptionsPanel.ApplyGridPanelFlags<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 832, '̓'), true, 752, 735);
            StrategyEditor.ConfigureGridContainer<GridContainer>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 625, 'ɲ'), false, 598, 'ɟ');
            SearchStrategyPanel2.SetRowText<GridTextRow, string>(IxroLio.Search.UI.Resources.SearchUI.Ⴜ<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 134, '\u0085'), 206, 165), string.Empty, 770, 813);
            SearchStrategyPanel2.SetVirtualRowHeight<GridPanel>(CtlSimpleResultsList.ႠႭ<SuperGridControl>(grid, 137, '\u008A'), 24, 621, 537);
            // 
            // headerPanel
            // 
            ControlStyler.ႠႠ<PanelEx>(headerPanel, System.Drawing.Color.Empty, 'ϲ', 916);
            ControlHelpers.ႳႥ<PanelEx>(headerPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 35, 60);
            headerPanel.Controls.Add(titleLabel);
            headerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            headerPanel.Location = new System.Drawing.Point(0, 0);
            headerPanel.Name = "headerPanel";
            headerPanel.Size = new System.Drawing.Size(469, 40);
            headerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            headerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            headerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            headerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            headerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            headerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            headerPanel.Style.GradientAngle = 90;
            headerPanel.TabIndex = 1;
            // 
            // titleLabel
            // 
            titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            titleLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            titleLabel.Location = new System.Drawing.Point(0, 0);
            titleLabel.Name = "titleLabel";
            titleLabel.Size = new System.Drawing.Size(469, 40);
            titleLabel.TabIndex = 0;
            titleLabel.Text = "Strategy";
            titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UserControlEx
            // 
            base.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(grid);
            base.Controls.Add(headerPanel);
            Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            base.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            base.Name = "UserControlEx";
            base.Size = new System.Drawing.Size(469, 344);
            headerPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the height of the size, which is passed by reference and not changed.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int ResolveHeight(ref System.Drawing.Size size, int key, int salt)
        {
            return size.Height;
        }

        /// <summary>
        /// Returns the canvas colour from the Metro colour parameters, which are passed by
        /// reference and not changed.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color ResolveCanvasColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, char key, short salt)
        {
            return parameters.CanvasColor;
        }

        /// <summary>
        /// Sets the grid's expand button type; the constructor uses it to reset the type to NotSet.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetExpandButtonType<TGrid>(TGrid target, DevComponents.DotNetBar.SuperGrid.ExpandButtonType value, int key, short salt) where TGrid : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            target.ExpandButtonType = value;
        }

        /// <summary>
        /// Stores any value in the element's Tag, the same slot RefreshLegs uses to attach a leg to
        /// a row.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetTag<TValue, TElement>(TElement target, TValue value, int key, char salt) where TElement : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            target.Tag = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridColumnCollection GetColumns<TPanel>(TPanel target, char key, char salt) where TPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            return target.Columns;
        }

        /// <summary>
        /// Returns the cell's row as a GridRow, or null when the cell's row is some other kind of
        /// row.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridRow GetParentRow<TCell>(TCell target, short key, int salt) where TCell : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return target.GridRow as DevComponents.DotNetBar.SuperGrid.GridRow;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ItemStyle GetPanelStyle<TPanel>(TPanel target, char key, int salt) where TPanel : DevComponents.DotNetBar.PanelEx
        {
            return target.Style;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSortDirection<TItem>(TItem target, IxroLio.Search.Engine.SearchSortDirection direction, char key, short salt) where TItem : IxroLio.Search.Engine.SearchResultSortItem
        {
            target.Direction = direction;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDisplayFormat<TInput, TFormat>(TInput target, TFormat format, char key, short salt) where TInput : DevComponents.Editors.NumericInputBase where TFormat : class
        {
            // The format is cast through object to string, so a non-string TFormat throws
            // InvalidCastException, while a null format clears DisplayFormat.
            target.DisplayFormat = (string)(object)format;
        }

        [System.Security.SecuritySafeCritical]
        internal static IxroLio.Search.Engine.SearchOptionDelta GetOptionDelta<TLeg>(TLeg target, int key, int salt) where TLeg : IxroLio.Search.Engine.SearchLeg
        {
            return target.OptionDelta;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetComboItem<TCombo>(TCombo target, int value, int key, char salt) where TCombo : DevComponents.DotNetBar.Controls.ComboBoxEx
        {
            // Hands the value to beeUI.ComboItem.SetComboItem to choose the combo's item.
            beeUI.ComboItem.SetComboItem(target, value);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetExpiryFilter<TFilter, TLeg>(TLeg target, TFilter filter, short key, short salt) where TFilter : IxroLio.Search.Engine.SearchOptionDaysToExpiry where TLeg : IxroLio.Search.Engine.SearchLeg
        {
            // Replaces the leg's option expiry filter with the given days-to-expiry filter.
            target.OptionExpiryFilter = filter;
        }

        [System.Security.SecuritySafeCritical]
        internal static void LogError<TException, TLogger>(TLogger logger, TException exception, short key, short salt) where TException : Exception where TLogger : zalneBex.Logger
        {
            // Passes the exception to the logger's Error method.
            logger.Error(exception);
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetStrategyName<TStrategy>(TStrategy target, int key, char salt) where TStrategy : IxroLio.Search.Engine.SearchStrategy
        {
            return target.Name;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool GetAutoRun<TSettings>(TSettings target, int key, int salt) where TSettings : calneVo.PlanningSettings
        {
            return target.AutoRun;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSelectedDockTab<TBar>(TBar target, int index, char key, char salt) where TBar : DevComponents.DotNetBar.Bar
        {
            target.SelectedDockTab = index;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBarState<TBar>(TBar target, bool value, short key, int salt) where TBar : DevComponents.DotNetBar.Bar
        {
            // One flag drives three bar properties together: true makes the bar hideable, always
            // shows its dock tab and maximizes it, and false turns all three off.
            target.CanHide = value;
            target.AlwaysDisplayDockTab = value;
            target.IsMaximized = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBarCustomize<TBar>(TBar target, bool value, char key, char salt) where TBar : DevComponents.DotNetBar.Bar
        {
            // Which property is set depends on (salt XOR key) minus 84. A result of 0 sets
            // CanCustomize, 1 CanDockBottom, 2 CanDockLeft and 3 CanDockTop; any other result
            // leaves the bar unchanged. For example, key 0 and salt 86 give 86 - 84 = 2, so
            // CanDockLeft is set.
            switch ((salt ^ key) - 84)
            {
                case 0:
                    target.CanCustomize = value;
                    break;

                case 1:
                    target.CanDockBottom = value;
                    break;

                case 2:
                    target.CanDockLeft = value;
                    break;

                case 3:
                    target.CanDockTop = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetParentForm<TForm, TManager>(TManager manager, TForm form, short key, char salt) where TForm : System.Windows.Forms.Form where TManager : DevComponents.DotNetBar.DotNetBarManager
        {
            manager.ParentForm = form;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.ColumnStyle GetColumnStyle<TStyles>(TStyles styles, int index, short key, int salt) where TStyles : System.Windows.Forms.TableLayoutColumnStyleCollection
        {
            // An index outside the collection makes the collection indexer throw instead of
            // returning null.
            return styles[index];
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetNumStrikes<TFilters>(TFilters target, int count, short key, short salt) where TFilters : DataFeed.OptionChainFilters
        {
            // Sets how many strikes from the money the option chain filters keep.
            target.NumStrikesFromATM = count;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetColorScheme<TPanel>(TPanel target, DevComponents.DotNetBar.eDotNetBarStyle style, short key, int salt) where TPanel : DevComponents.DotNetBar.PanelControl
        {
            // Sets the panel's colour scheme style.
            target.ColorSchemeStyle = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorderTop<TStyle>(TStyle target, DevComponents.DotNetBar.eStyleBorderType border, int key, short salt) where TStyle : DevComponents.DotNetBar.ElementStyle
        {
            // Changes only the top border of the style and leaves the other sides as they are.
            target.BorderTop = border;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAutoScaleDimensions<TControl>(TControl target, System.Drawing.SizeF dimensions, int key, short salt) where TControl : System.Windows.Forms.ContainerControl
        {
            // Sets the scaling base of the container, as InitializeComponent does for this
            // control.
            target.AutoScaleDimensions = dimensions;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAllowEdit<TColumn>(TColumn target, bool value, short key, char salt) where TColumn : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            // Sets whether the grid column allows editing.
            target.AllowEdit = value;
        }

        /// <summary>
        /// A holder of references to controls, a timer, a file watcher and caches; it has no
        /// constructor or methods, so whoever owns an instance fills and disposes these fields.
        /// </summary>
        internal sealed class ViewControls
        {
            /// <summary>
            /// Images keyed by string in a concurrent dictionary, so several threads can read and
            /// add entries.
            /// </summary>
            internal System.Collections.Concurrent.ConcurrentDictionary<string, System.Drawing.Image> imageCache;
            internal System.IO.FileSystemWatcher fileWatcher;
            /// <summary>
            /// Shared state of two integers and two strings, wrapped in a ThreadSafeObject for
            /// access from more than one thread.
            /// </summary>
            internal calneVo.ThreadSafeObject<Tuple<int, int, string, string>> sharedState;
            /// <summary>
            /// A component container; components placed in it can be disposed together with it.
            /// </summary>
            internal System.ComponentModel.IContainer components;
            internal DevComponents.DotNetBar.PanelEx contentPanel;
            internal beeUI.beeTableLayoutPanel layoutPanel;
            internal DevComponents.DotNetBar.ButtonX applyButton;
            internal DevComponents.AdvTree.AdvTree strategyTree;
            internal System.Windows.Forms.ToolStripMenuItem editMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
            internal DevComponents.DotNetBar.Controls.GroupPanel filterGroup;
            internal DevComponents.DotNetBar.Controls.GroupPanel sortGroup;
            internal System.Windows.Forms.Label filterLabel;
            internal System.Windows.Forms.Label sortLabel;
            internal beeUI.beeCheckBoxList fieldCheckList;
            internal DevComponents.DotNetBar.Controls.GroupPanel columnsGroup;
            internal beeUI.beeTableLayoutPanel columnsLayout;
            internal System.Windows.Forms.Label columnsLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx sortCombo;
            internal DevComponents.DotNetBar.Controls.GroupPanel optionsGroup;
            internal beeUI.beeTableLayoutPanel optionsLayout;
            internal DevComponents.DotNetBar.ButtonX cancelButton;
            internal DevComponents.DotNetBar.ButtonX okButton;
            internal System.Windows.Forms.Label optionsLabel;
            internal DevComponents.DotNetBar.SuperTooltip tooltip;
            /// <summary>
            /// A Windows Forms timer, whose Tick events run on the UI thread.
            /// </summary>
            internal System.Windows.Forms.Timer refreshTimer;
            internal beeUI.beeTableLayoutPanel buttonLayout;
            internal System.Windows.Forms.Label buttonLabel;
            internal System.Windows.Forms.ImageList iconList;
            internal DevComponents.DotNetBar.Controls.GroupPanel summaryGroup;
            internal System.Windows.Forms.Label summaryLabel;
            internal beeUI.beeDoubleInput thresholdInput;
            internal beeUI.beeTableLayoutPanel summaryLayout;
            internal DevComponents.DotNetBar.Controls.GroupPanel detailsGroup;
            internal beeUI.beeTableLayoutPanel detailsLayout;
            internal System.Windows.Forms.Label detailsLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx detailsCombo;
            internal beeUI.beeTableLayoutPanel footerLayout;
            internal System.Windows.Forms.PictureBox logoBox;
        }
    }
}
