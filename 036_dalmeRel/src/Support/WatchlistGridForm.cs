/*
 * Shows a dialog grid where the take-profit, stop-loss, trailing-stop, trailing-risk-percent and
 * two checkbox settings of many securities are edited together, then written back on OK. Each
 * constructor builds the same column layout and fills the rows either from RowTag objects or from
 * WatchlistItem money-management objects. Each row's Tag is a Tuple with exactly one side set, and
 * every later handler uses that side to tell the two kinds apart. A right-click on a value cell
 * stores a pending value and a mode, and the context-menu handlers then apply, scale or clear that
 * value across rows and reset the pending state. Cell formatting and colouring come from grid
 * events wired at the end of construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calneVo;
using lorreRia;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using AppResources = dalmeRel.Properties.Resources;
using ChartTexts = dalmeRel.Resources.ctlChart;
using DataManagerUI2 = dalmeRel.Resources.DataManagerUI2;
using IndicatorParameters = dalmeRel.frmDataManagerIndicatorParameters2;
using MoneyManagementTexts = dalmeRel.Resources.frmWatchlistMoneyManagement;
using PortfolioTexts = dalmeRel.Resources.frmWatchlistLoadFromPortfolio;

namespace Support
{
    internal sealed partial class WatchlistGridForm : MetroForm
    {
        /// <summary>
        /// Private window message, WM_USER + 1, posted to this form's own handle so column
        /// auto-sizing runs after construction, once the message loop processes it.
        /// </summary>
        private const int WmAutoSizeColumns = 0x0401;

        /// <summary>
        /// Column identifiers in creation order. Handlers compare the numeric order, so the range
        /// OrderAmount..TrailingStop must stay contiguous.
        /// </summary>
        private enum ColumnId
        {
            Symbol,
            OrderAmount,
            PositionRisk,
            TakeProfit,
            StopLoss,
            TrailingStop,
            TrailingStopRiskPercent,
            AskMoneyManagement,
            MoneyManagementEnabled
        };

        /// <summary>
        /// Which editable column the last right-click targeted. None means no pending value, and
        /// the menu handlers then do nothing.
        /// </summary>
        private enum TextColorMode
        {
            None,
            TakeProfit,
            StopLoss,
            TrailingStop,
            TrailingStopRiskPercent
        };

        /// <summary>
        /// Handle of this form, captured once the window exists, used as the target of the posted
        /// auto-size message.
        /// </summary>
        HandleRef _hWnd;

        /// <summary>
        /// Set by Grid_CellClick and cleared by ResetPendingValue; selects which pending value and
        /// column the menu handlers use.
        /// </summary>
        TextColorMode _Mode;

        /// <summary>
        /// Pending value for the TrailingStopRiskPercent column. The other three pending values
        /// live in _Columns (MinValue for take profit, MaxValue for stop loss, StepValue for
        /// trailing stop).
        /// </summary>
        double _TrailingStopRiskPercent;

        /// <summary>
        /// Text colour for positive amounts in the amount columns; negative amounts use
        /// _Columns.HighlightColor instead.
        /// </summary>
        Color _PositiveColor;

        GridColumn gcSymbol;
        GridColumn gcOrderAmount;
        GridColumn gcTrailingStopAmount;
        GridColumn gcAskMoneyManagement;

        DevComponents.DotNetBar.ButtonX btnOk;

        ContextMenuStrip contextMenuStripValues;
        ToolStripMenuItem miApplyToAll;
        ToolStripMenuItem miApplyProportionally;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem miClearOthers;
        ToolStripMenuItem miClearAll;
        ToolStripMenuItem miConfirmNone;

        ContextMenuStrip contextMenuStripEnabled;
        ToolStripMenuItem miEnableAll;
        ToolStripMenuItem miDisableAll;

        /// <summary>
        /// Shared state bundle: the grid control, the column references (VolumeColumn = TakeProfit,
        /// ChangeColumn = StopLoss, DateColumn = TrailingStopRiskPercent, PriceColumn =
        /// PositionRisk, SymbolColumn = MoneyManagementEnabled), the pending values, the clicked
        /// row and the highlight colour.
        /// </summary>
        ProgressForm.ColumnSettings _Columns;

        /// <summary>
        /// Builds the grid from RowTag rows. The steps are ordered: the handle must exist before it
        /// is captured and posted to, and the columns must exist before they are looked up and
        /// filled.
        /// </summary>
        public WatchlistGridForm(List<RowTag> rows)
        {
            // NaN marks "no pending value"; every menu handler checks for it before writing
            // anything.
            _Columns.MinValue = double.NaN;
            _Columns.MaxValue = double.NaN;
            _Columns.StepValue = double.NaN;
            _TrailingStopRiskPercent = double.NaN;
            // Initial colours, replaced below once the theme's canvas brightness is known.
            _PositiveColor = ChartSelectionForm.PickColor(966, 987);
            _Columns.HighlightColor = SettingsForm.PickColorPair(426, 476);

            InitializeComponent();
            Refresh();

            // Forces the window handle into existence so Handle is valid and the later PostMessage
            // has a window to reach.
            if (!IsHandleCreated) CreateHandle();

            _hWnd = new HandleRef(this, Handle);

            // The icon path is the application base directory combined with two path parts
            // returned by helper calls; the icon is only set when that file exists.
            var icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, IndicatorParameters.DecryptString(7, 1661188883, 0), SettingsForm.DecodeString(124039270, 8L, 8));

            if (File.Exists(icon)) Icon = new Icon(icon);

            var colorParameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;

            // A canvas luminance above 127 on a 0–255 scale counts as a light theme and selects
            // one colour pair; darker canvases select the other.
            if (PortfolioTexts.ComputeLuminanceIndex(colorParameters.CanvasColor, 378, 383) > 127)
            {
                _PositiveColor = ChartSelectionForm.PickColor(759, 746);
                _Columns.HighlightColor = SettingsForm.PickColorPair(619, 541);
            }
            else
            {
                _PositiveColor = PortfolioTexts.PickStatusColor('\u00F0', 231);
                _Columns.HighlightColor = ChartSelectionForm.PickColor(307, 303);
            }

            // Columns must be created before the GetColumnByID lookups below, which would
            // otherwise find nothing.
            InitializeGridColumns();

            _Columns.SummaryGrid.Font = Font;

            DataManagerUI2.ConfigureGridPanel(_Columns.SummaryGrid.PrimaryGrid, true, '\u001D', 28);
            ControlHelpers.SetReadOnly(_Columns.SummaryGrid.PrimaryGrid, false, 532, 524);
            AppResources.ApplyGridPanelOptions(_Columns.SummaryGrid.PrimaryGrid, false, '(', 38);
            ChartSelectionForm.ApplyGridPanelFlags(_Columns.SummaryGrid.PrimaryGrid, false, '\u0357', 843);
            ChartSelectionForm.ApplyGridPanelFlags(_Columns.SummaryGrid.PrimaryGrid, false, '\u0170', 365);

            // Cell granularity lets a right-click address a single cell, which Grid_CellClick
            // relies on to tell which column was hit.
            _Columns.SummaryGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;

            // Keeps direct references to every column so handlers can index row.Cells by column
            // object instead of searching each time.
            gcSymbol = _Columns.SummaryGrid.GetColumnByID(ColumnId.Symbol, _Columns.SummaryGrid.PrimaryGrid);
            gcOrderAmount = _Columns.SummaryGrid.GetColumnByID(ColumnId.OrderAmount, _Columns.SummaryGrid.PrimaryGrid);
            _Columns.PriceColumn = _Columns.SummaryGrid.GetColumnByID(ColumnId.PositionRisk, _Columns.SummaryGrid.PrimaryGrid);
            _Columns.VolumeColumn = _Columns.SummaryGrid.GetColumnByID(ColumnId.TakeProfit, _Columns.SummaryGrid.PrimaryGrid);
            _Columns.ChangeColumn = _Columns.SummaryGrid.GetColumnByID(ColumnId.StopLoss, _Columns.SummaryGrid.PrimaryGrid);
            gcTrailingStopAmount = _Columns.SummaryGrid.GetColumnByID(ColumnId.TrailingStop, _Columns.SummaryGrid.PrimaryGrid);
            _Columns.DateColumn = _Columns.SummaryGrid.GetColumnByID(ColumnId.TrailingStopRiskPercent, _Columns.SummaryGrid.PrimaryGrid);
            gcAskMoneyManagement = _Columns.SummaryGrid.GetColumnByID(ColumnId.AskMoneyManagement, _Columns.SummaryGrid.PrimaryGrid);
            _Columns.SymbolColumn = _Columns.SummaryGrid.GetColumnByID(ColumnId.MoneyManagementEnabled, _Columns.SummaryGrid.PrimaryGrid);

            // Filling happens before the event handlers are attached, so loading rows does not run
            // through the EndEdit, format or style handlers as user edits.
            PopulateGridColumns(rows);

            _Columns.SummaryGrid.EndEdit += Grid_EndEdit;
            _Columns.SummaryGrid.GetCellFormattedValue += Grid_GetCellFormattedValue;
            _Columns.SummaryGrid.GetCellStyle += Grid_GetCellStyle;

            // Posted rather than called directly, so sizing happens after the constructor returns
            // and the grid has been laid out.
            UIExtensions.PostMessage(_hWnd, (uint)WmAutoSizeColumns, IntPtr.Zero, IntPtr.Zero);
        }
        /// <summary>
        /// Same build sequence as the RowTag constructor, but the rows come from WatchlistItem
        /// objects and their MoneyManagement settings.
        /// </summary>
        public WatchlistGridForm(HashSet<WatchlistItem> securities)
        {
            _Columns.MinValue = double.NaN;
            _Columns.MaxValue = double.NaN;
            _Columns.StepValue = double.NaN;
            _TrailingStopRiskPercent = double.NaN;
            _PositiveColor = ChartSelectionForm.PickColor(32, 61);
            _Columns.HighlightColor = SettingsForm.PickColorPair(247, 129);

            InitializeComponent();
            Refresh();

            if (!IsHandleCreated) CreateHandle();

            _hWnd = new HandleRef(this, Handle);

            var icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, IndicatorParameters.DecryptString(1, 1661188880, 3), SettingsForm.DecodeString(124039274, 0L, 4));

            if (File.Exists(icon)) Icon = new Icon(icon);

            var colorParameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;

            if (PortfolioTexts.ComputeLuminanceIndex(colorParameters.CanvasColor, 620, 617) > 127)
            {
                _PositiveColor = ChartSelectionForm.PickColor(621, 624);
                _Columns.HighlightColor = SettingsForm.PickColorPair(691, 709);
            }
            else
            {
                _PositiveColor = PortfolioTexts.PickStatusColor('\u03AE', 953);
                _Columns.HighlightColor = ChartSelectionForm.PickColor(984, 964);
            }

            InitializeGridColumns();

            _Columns.SummaryGrid.Font = Font;

            DataManagerUI2.ConfigureGridPanel(_Columns.SummaryGrid.PrimaryGrid, true, '\u026E', 623);
            ControlHelpers.SetReadOnly(_Columns.SummaryGrid.PrimaryGrid, false, 900, 924);
            AppResources.ApplyGridPanelOptions(_Columns.SummaryGrid.PrimaryGrid, false, 'Y', 87);
            ChartSelectionForm.ApplyGridPanelFlags(_Columns.SummaryGrid.PrimaryGrid, false, '\u0321', 829);
            ChartSelectionForm.ApplyGridPanelFlags(_Columns.SummaryGrid.PrimaryGrid, false, '\u03F0', 1005);

            _Columns.SummaryGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;

            gcSymbol = _Columns.SummaryGrid.GetColumnByID(ColumnId.Symbol, _Columns.SummaryGrid.PrimaryGrid);
            gcOrderAmount = _Columns.SummaryGrid.GetColumnByID(ColumnId.OrderAmount, _Columns.SummaryGrid.PrimaryGrid);
            _Columns.PriceColumn = _Columns.SummaryGrid.GetColumnByID(ColumnId.PositionRisk, _Columns.SummaryGrid.PrimaryGrid);
            _Columns.VolumeColumn = _Columns.SummaryGrid.GetColumnByID(ColumnId.TakeProfit, _Columns.SummaryGrid.PrimaryGrid);
            _Columns.ChangeColumn = _Columns.SummaryGrid.GetColumnByID(ColumnId.StopLoss, _Columns.SummaryGrid.PrimaryGrid);
            gcTrailingStopAmount = _Columns.SummaryGrid.GetColumnByID(ColumnId.TrailingStop, _Columns.SummaryGrid.PrimaryGrid);
            _Columns.DateColumn = _Columns.SummaryGrid.GetColumnByID(ColumnId.TrailingStopRiskPercent, _Columns.SummaryGrid.PrimaryGrid);
            gcAskMoneyManagement = _Columns.SummaryGrid.GetColumnByID(ColumnId.AskMoneyManagement, _Columns.SummaryGrid.PrimaryGrid);
            _Columns.SymbolColumn = _Columns.SummaryGrid.GetColumnByID(ColumnId.MoneyManagementEnabled, _Columns.SummaryGrid.PrimaryGrid);

            PopulateGridColumns(securities);

            _Columns.SummaryGrid.EndEdit += Grid_EndEdit;
            _Columns.SummaryGrid.GetCellFormattedValue += Grid_GetCellFormattedValue;
            _Columns.SummaryGrid.GetCellStyle += Grid_GetCellStyle;

            UIExtensions.PostMessage(_hWnd, (uint)WmAutoSizeColumns, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Disposes the component container held in _Columns before the base form cleans up its own
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _Columns.Components != null) _Columns.Components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Intercepts only the private auto-size message; it is handled here and not passed to the
        /// base procedure, while every other message goes to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WmAutoSizeColumns)
            {
                GridStyle.AutoSizeColumns(_Columns.SummaryGrid.PrimaryGrid, Font);
            }
            else base.WndProc(ref m);
        }

        /// <summary>
        /// Declares the nine columns in ColumnId order. Symbol, order amount and position risk are
        /// read-only; the four amount columns use a double editor and the last two are checkboxes.
        /// </summary>
        private void InitializeGridColumns()
        {
            GenericColumnTag.CreateColumns(_Columns.SummaryGrid.PrimaryGrid, new List<GenericColumnTag>
            {
                new GenericColumnTag{Alignment = Alignment.MiddleLeft, columnID = ColumnId.Symbol, HeaderText = MoneyManagementTexts.GetTooltipText(),
                    ReadOnly = true},

                new GenericColumnTag{Alignment = Alignment.MiddleRight, columnID = ColumnId.OrderAmount, HeaderText = MoneyManagementTexts.GetLabelText(),
                    ReadOnly = true, CellType = typeof(CurrencyGridCell)},

                new GenericColumnTag{Alignment = Alignment.MiddleRight, columnID = ColumnId.PositionRisk, HeaderText = MoneyManagementTexts.GetHeaderText(),
                    ReadOnly = true, CellType = typeof(CurrencyGridCell)},

                new GenericColumnTag{Alignment = Alignment.MiddleRight, columnID = ColumnId.TakeProfit, HeaderText = MoneyManagementTexts.GetFooterText(),
                    ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl)},

                new GenericColumnTag{Alignment = Alignment.MiddleRight, columnID = ColumnId.StopLoss, HeaderText = MoneyManagementTexts.GetButtonText(),
                    ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl)},

                new GenericColumnTag{Alignment = Alignment.MiddleRight, columnID = ColumnId.TrailingStop, HeaderText = MoneyManagementTexts.GetWatchlistTitleText(),
                    ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl)},

                new GenericColumnTag{Alignment = Alignment.MiddleRight, columnID = ColumnId.TrailingStopRiskPercent, HeaderText = MoneyManagementTexts.GetMenuText(),
                    ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl)},

                new GenericColumnTag{Alignment = Alignment.MiddleCenter, columnID = ColumnId.AskMoneyManagement, HeaderText = MoneyManagementTexts.GetDataManagerText(),
                    ReadOnly = false, RenderType = typeof(GridCheckBoxXEditControl), EditorType = typeof(GridCheckBoxXEditControl)},

                new GenericColumnTag{Alignment = Alignment.MiddleCenter, columnID = ColumnId.MoneyManagementEnabled, HeaderText = MoneyManagementTexts.GetCaptionText(),
                    ReadOnly = false, RenderType = typeof(GridCheckBoxXEditControl), EditorType = typeof(GridCheckBoxXEditControl)}

            }, Font);
        }

        /// <summary>
        /// Rebuilds the grid from RowTag objects. The object array must list values in column
        /// creation order, since GridRow maps them by position.
        /// </summary>
        private void PopulateGridColumns(List<RowTag> rows)
        {
            var grid = _Columns.SummaryGrid.PrimaryGrid;

            // The update is bracketed so the grid does not redraw for each added row.
            grid.BeginDataUpdate();
            grid.Rows.Clear();

            // A null list leaves the grid empty after the Clear above.
            if (rows == null) return;

            foreach (var tag in rows)
            {
                // Rows without a symbol selection are skipped, because the currency formatting and
                // order amount both need it.
                if (tag == null || tag.ChartSelection == null || tag.ChartSelection.SymbolSelection == null) continue;

                var symbolSelection = tag.ChartSelection.SymbolSelection;

                // The second-column value and the order amount come from helper calls on the tag;
                // the order amount combines two price readings through the symbol's
                // GetOrderAmount.
                double positionValue = AppResources.GetRowValue(tag, 372, '\u0156');
                double orderAmount = symbolSelection.GetOrderAmount(DataManagerUI2.GetRowPriceValue(tag, 897, '\u03DB'), AppResources.GetRowPrice(tag, 96, '['));

                // Each setting exposes a .Value that may be NaN; NaN is shown as 0 below so the
                // editors always start from a number.
                double takeProfit = tag.TakeProfitAmount.Value;
                double stopLoss = tag.StopLossAmount.Value;
                double trailingStop = tag.TrailingStopAmount.Value;
                double trailingStopRiskPercent = tag.TrailingStopRiskPercent.Value;

                // Stop loss is shown negated, so a stored 50 appears as -50 and is coloured as
                // negative; btnOk_Click negates it back. Item2 is null to mark a RowTag row.
                var row = new GridRow(new object[]
                {
                    ChartSelectionForm.GetSymbolNameOrSector(symbolSelection, 753, '\u02BF'),
                    double.IsNaN(positionValue) ? 0d : positionValue,
                    double.IsNaN(orderAmount) ? 0d : orderAmount,
                    double.IsNaN(takeProfit) ? 0d : takeProfit,
                    double.IsNaN(stopLoss) ? 0d : -stopLoss,
                    double.IsNaN(trailingStop) ? 0d : trailingStop,
                    double.IsNaN(trailingStopRiskPercent) ? 0d : trailingStopRiskPercent,
                    tag.AskMoneyManagementConfirmation,
                    tag.MoneyManagementEnabled.Value
                })
                { Tag = new Tuple<RowTag, WatchlistItem>(tag, null) };

                grid.Rows.Add(row);
            }

            grid.EndDataUpdate();
        }
        /// <summary>
        /// Same rebuild for WatchlistItem sources; Item1 is left null in each row's Tag so handlers
        /// treat the row as a money-management row.
        /// </summary>
        private void PopulateGridColumns(HashSet<WatchlistItem> securities)
        {
            var grid = _Columns.SummaryGrid.PrimaryGrid;

            grid.BeginDataUpdate();
            grid.Rows.Clear();

            if (securities == null) return;

            foreach (var security in securities)
            {
                if (security == null || security.ChartSelection == null || security.ChartSelection.SymbolSelection == null) continue;

                var moneyManagement = security.MoneyManagement;

                // Items without money-management settings have nothing to edit and get no row.
                if (moneyManagement == null) continue;

                var symbolSelection = security.ChartSelection.SymbolSelection;

                double positionValue = ChartTexts.GetProfitLoss(moneyManagement, '\u021B', '\u0215');
                double orderAmount = symbolSelection.GetOrderAmount(ChartTexts.GetProfitLoss(moneyManagement, '\u0212', '\u021D'), SettingsForm.GetAveragePrice(moneyManagement, 310, 285));

                double takeProfit = moneyManagement.TakeProfitAmount.Value;
                double stopLoss = moneyManagement.StopLossAmount.Value;
                double trailingStop = moneyManagement.TrailingStopAmount.Value;
                double trailingStopRiskPercent = moneyManagement.TrailingStopRiskPercent.Value;

                var row = new GridRow(new object[]
                {
                    ChartSelectionForm.GetSymbolNameOrSector(symbolSelection, 45, 'c'),
                    double.IsNaN(positionValue) ? 0d : positionValue,
                    double.IsNaN(orderAmount) ? 0d : orderAmount,
                    double.IsNaN(takeProfit) ? 0d : takeProfit,
                    double.IsNaN(stopLoss) ? 0d : -stopLoss,
                    double.IsNaN(trailingStop) ? 0d : trailingStop,
                    double.IsNaN(trailingStopRiskPercent) ? 0d : trailingStopRiskPercent,
                    moneyManagement.AskMoneyManagementConfirmation.Value,
                    moneyManagement.MoneyManagementEnabled.Value
                })
                { Tag = new Tuple<RowTag, WatchlistItem>(null, security) };

                grid.Rows.Add(row);
            }

            grid.EndDataUpdate();
        }

        /// <summary>
        /// Unchecks the MoneyManagementEnabled checkbox in every row; the change reaches the data
        /// only when OK is pressed.
        /// </summary>
        private void miDisableAll_Click(object sender, EventArgs e)
        {
            foreach (var element in _Columns.SummaryGrid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;

                if (row != null) row.Cells[_Columns.SymbolColumn].Value = false;
            }
        }
        /// <summary>
        /// Checks MoneyManagementEnabled in every row; like the other bulk actions it only changes
        /// grid cells.
        /// </summary>
        private void miEnableAll_Click(object sender, EventArgs e)
        {
            foreach (var element in _Columns.SummaryGrid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;

                if (row != null) row.Cells[_Columns.SymbolColumn].Value = true;
            }
        }
        /// <summary>
        /// Closes a modeless form. When Modal is true this handler leaves the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!Modal) Close();
        }
        /// <summary>
        /// Writes every row's edited cells back to whichever object its Tag carries; before this,
        /// edits exist only in the grid.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            var grid = _Columns.SummaryGrid;

            foreach (var element in grid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;
                // Rows without the Tuple tag, such as non-data rows, are skipped.
                var tag = row?.Tag as Tuple<RowTag, WatchlistItem>;

                if (tag == null) continue;

                if (tag.Item1 != null)
                {
                    tag.Item1.TakeProfitAmount.Value = grid.GetDoubleCell(row, ColumnId.TakeProfit, 0d);
                    // The displayed stop loss is negated back, undoing the sign flip from
                    // population. GetDoubleCell falls back to 0 for a cell that does not yield a
                    // number.
                    tag.Item1.StopLossAmount.Value = -grid.GetDoubleCell(row, ColumnId.StopLoss, 0d);
                    tag.Item1.TrailingStopAmount.Value = grid.GetDoubleCell(row, ColumnId.TrailingStop, 0d);
                    tag.Item1.TrailingStopRiskPercent.Value = grid.GetDoubleCell(row, ColumnId.TrailingStopRiskPercent, 0d);
                    // Checkbox cells are read with a direct bool cast, so these two columns must
                    // always hold bool values.
                    tag.Item1.AskMoneyManagementConfirmation = (bool)row.Cells[gcAskMoneyManagement].Value;
                    tag.Item1.MoneyManagementEnabled.Value = (bool)row.Cells[_Columns.SymbolColumn].Value;
                }
                else if (tag.Item2 != null && tag.Item2.MoneyManagement != null)
                {
                    var moneyManagement = tag.Item2.MoneyManagement;

                    moneyManagement.TakeProfitAmount.Value = grid.GetDoubleCell(row, ColumnId.TakeProfit, 0d);
                    moneyManagement.StopLossAmount.Value = -grid.GetDoubleCell(row, ColumnId.StopLoss, 0d);
                    moneyManagement.TrailingStopAmount.Value = grid.GetDoubleCell(row, ColumnId.TrailingStop, 0d);
                    moneyManagement.TrailingStopRiskPercent.Value = grid.GetDoubleCell(row, ColumnId.TrailingStopRiskPercent, 0d);
                    moneyManagement.AskMoneyManagementConfirmation.Value = (bool)row.Cells[gcAskMoneyManagement].Value;
                    moneyManagement.MoneyManagementEnabled.Value = (bool)row.Cells[_Columns.SymbolColumn].Value;
                }
            }

            if (!Modal) Close();
        }
        /// <summary>
        /// Right-click handler: records which row and value were clicked, then opens the matching
        /// context menu.
        /// </summary>
        private void Grid_CellClick(object sender, GridCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;

            if (e.GridCell == null || e.GridCell.GridRow == null) return;

            // Clears the previous click's state first, so a value from an earlier column cannot
            // leak into this one.
            ResetPendingValue();

            // Remembers the clicked row so the proportional and clear-others actions know which
            // row is the reference.
            _Columns.RowPair = e.GridCell.GridRow.Tag as Tuple<RowTag, WatchlistItem>;

            double value = calneVo.Extensions.ConvertToDouble(e.GridCell.Value);

            // Proportional scaling is on by default and is only turned off below for the
            // risk-percent column.
            miApplyProportionally.Enabled = true;

            // Only one pending value is set per click. A non-numeric cell gives NaN, the mode
            // stays None, and the values menu is not shown.
            if (e.GridCell.GridColumn == _Columns.VolumeColumn)
            {
                _Columns.MinValue = value;
                _Mode = double.IsNaN(_Columns.MinValue) ? TextColorMode.None : TextColorMode.TakeProfit;
            }
            else if (e.GridCell.GridColumn == _Columns.ChangeColumn)
            {
                _Columns.MaxValue = value;
                _Mode = double.IsNaN(_Columns.MaxValue) ? TextColorMode.None : TextColorMode.StopLoss;
            }
            else if (e.GridCell.GridColumn == gcTrailingStopAmount)
            {
                _Columns.StepValue = value;
                _Mode = double.IsNaN(_Columns.StepValue) ? TextColorMode.None : TextColorMode.TrailingStop;
            }
            else if (e.GridCell.GridColumn == _Columns.DateColumn)
            {
                _TrailingStopRiskPercent = value;
                _Mode = double.IsNaN(_TrailingStopRiskPercent) ? TextColorMode.None : TextColorMode.TrailingStopRiskPercent;
                // A percent setting is not scaled by order amount, so only apply-to-all and the
                // clear actions are offered for it.
                miApplyProportionally.Enabled = false;
            }

            // Value columns open the values menu and return, so the checkbox menus below are only
            // reached for other columns.
            if (_Mode != TextColorMode.None)
            {
                contextMenuStripValues.Show(Cursor.Position);
                return;
            }

            // The confirmation and enabled checkbox columns each open their own menu of bulk check
            // or uncheck actions.
            if (e.GridCell.GridColumn == gcAskMoneyManagement) _Columns.GridContextMenu.Show(Cursor.Position);

            if (e.GridCell.GridColumn == _Columns.SymbolColumn) contextMenuStripEnabled.Show(Cursor.Position);
        }
        /// <summary>
        /// Replaces the displayed text of the amount columns with a currency string in the row's
        /// symbol currency.
        /// </summary>
        private void Grid_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridCell.Value == null) return;

            var colTag = e.GridCell.GridColumn.Tag as GenericColumnTag;

            if (colTag == null) return;

            var rowTag = e.GridCell.GridRow.Tag as Tuple<RowTag, WatchlistItem>;

            if (rowTag == null) return;

            var columnId = (ColumnId)colTag.columnID;

            // Only the OrderAmount through TrailingStop columns are amounts; the symbol, percent
            // and checkbox columns keep their default text.
            if (columnId < ColumnId.OrderAmount || columnId > ColumnId.TrailingStop) return;

            double dbl = calneVo.Extensions.ConvertToDouble(e.GridCell.Value);

            if (double.IsNaN(dbl)) return;

            SymbolSelection symbolSelection = null;

            // The symbol selection is read from whichever side of the Tuple is set, matching how
            // the row was populated.
            if (rowTag.Item1 != null) symbolSelection = rowTag.Item1.ChartSelection?.SymbolSelection;
            else if (rowTag.Item2 != null) symbolSelection = rowTag.Item2.ChartSelection?.SymbolSelection;

            if (symbolSelection == null) return;

            // For example, a value of 12.5 is formatted with the symbol's CurrencyCode by
            // Currencies.ToCurrency.
            e.FormattedValue = Currencies.ToCurrency(symbolSelection.CurrencyCode, dbl);
        }
        /// <summary>
        /// Colours the text of the amount columns by sign when the cell is not selected.
        /// </summary>
        private void Grid_GetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridCell.Value == null) return;

            var colTag = e.GridCell.GridColumn.Tag as GenericColumnTag;

            if (colTag == null) return;

            var columnId = (ColumnId)colTag.columnID;

            // Uses the same amount-column range as the formatter, so the percent column is never
            // coloured.
            if (columnId < ColumnId.OrderAmount || columnId > ColumnId.TrailingStop) return;

            // Selected styles are left alone so the selection colours stay readable.
            switch (e.StyleType)
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    return;
            }

            double dbl = calneVo.Extensions.ConvertToDouble(e.GridCell.Value);

            // Zero and values within double.Epsilon of it keep the default colour.
            if (double.IsNaN(dbl) || !(Math.Abs(dbl) > double.Epsilon)) return;

            // Positive values get _PositiveColor, negative ones the highlight colour; with the
            // negated display, any stored positive stop loss shows in the highlight colour.
            e.Style.TextColor = dbl > double.Epsilon ? _PositiveColor : _Columns.HighlightColor;
        }

        /// <summary>
        /// Returns to the no-pending state; each menu action calls it afterwards, so a second menu
        /// click without a new right-click does nothing.
        /// </summary>
        private void ResetPendingValue()
        {
            _Columns.RowPair = null;
            _Mode = TextColorMode.None;
            _Columns.MinValue = double.NaN;
            _Columns.MaxValue = double.NaN;
            _Columns.StepValue = double.NaN;
            _TrailingStopRiskPercent = double.NaN;
        }

        /// <summary>
        /// Copies the pending value into the same column of every row, the clicked row included.
        /// </summary>
        private void miApplyToAll_Click(object sender, EventArgs e)
        {
            double value = double.NaN;
            GridColumn column = null;

            switch (_Mode)
            {
                case TextColorMode.TakeProfit:
                    value = _Columns.MinValue;
                    column = _Columns.VolumeColumn;
                    break;
                case TextColorMode.StopLoss:
                    value = _Columns.MaxValue;
                    column = _Columns.ChangeColumn;
                    break;
                case TextColorMode.TrailingStop:
                    value = _Columns.StepValue;
                    column = gcTrailingStopAmount;
                    break;
                case TextColorMode.TrailingStopRiskPercent:
                    value = _TrailingStopRiskPercent;
                    column = _Columns.DateColumn;
                    break;
            }

            // With the mode None, or a NaN value, nothing is written.
            if (double.IsNaN(value) || column == null) return;

            foreach (var element in _Columns.SummaryGrid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;

                if (row != null) row.Cells[column].Value = value;
            }

            // The pending state is cleared only after all rows are written.
            ResetPendingValue();
        }
        /// <summary>
        /// Dispatches to the overload matching the clicked row's kind, so only rows of that kind
        /// are scaled.
        /// </summary>
        private void miApplyProportionally_Click(object sender, EventArgs e)
        {
            if (_Columns.RowPair == null) return;

            if (_Columns.RowPair.Item1 != null) ApplyProportionally(_Columns.RowPair.Item1);
            else if (_Columns.RowPair.Item2 != null) ApplyProportionally(_Columns.RowPair.Item2);
        }
        /// <summary>
        /// Zeroes the mode's column in every row except the clicked one, comparing rows by
        /// reference.
        /// </summary>
        private void miClearOthers_Click(object sender, EventArgs e)
        {
            foreach (var element in _Columns.SummaryGrid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;
                var tag = row?.Tag as Tuple<RowTag, WatchlistItem>;

                if (tag == null) continue;

                // A RowTag row is matched only against the clicked RowTag; any other row is
                // matched against the clicked WatchlistItem, and rows with neither side set are
                // skipped.
                if (tag.Item1 != null)
                {
                    if (tag.Item1 == _Columns.RowPair.Item1) continue;
                }
                else if (tag.Item2 == null || tag.Item2 == _Columns.RowPair.Item2) continue;

                // With the mode None no case matches and the row is left unchanged.
                switch (_Mode)
                {
                    case TextColorMode.TakeProfit:
                        row.Cells[_Columns.VolumeColumn].Value = 0d;
                        break;
                    case TextColorMode.StopLoss:
                        row.Cells[_Columns.ChangeColumn].Value = 0d;
                        break;
                    case TextColorMode.TrailingStop:
                        row.Cells[gcTrailingStopAmount].Value = 0d;
                        break;
                    case TextColorMode.TrailingStopRiskPercent:
                        row.Cells[_Columns.DateColumn].Value = 0d;
                        break;
                }
            }

            ResetPendingValue();
        }
        /// <summary>
        /// Zeroes the mode's column in every row, the clicked row included, then clears the pending
        /// state.
        /// </summary>
        private void miClearAll_Click(object sender, EventArgs e)
        {
            foreach (var element in _Columns.SummaryGrid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;

                if (row == null) continue;

                switch (_Mode)
                {
                    case TextColorMode.TakeProfit:
                        row.Cells[_Columns.VolumeColumn].Value = 0d;
                        break;
                    case TextColorMode.StopLoss:
                        row.Cells[_Columns.ChangeColumn].Value = 0d;
                        break;
                    case TextColorMode.TrailingStop:
                        row.Cells[gcTrailingStopAmount].Value = 0d;
                        break;
                    case TextColorMode.TrailingStopRiskPercent:
                        row.Cells[_Columns.DateColumn].Value = 0d;
                        break;
                }
            }

            ResetPendingValue();
        }
        /// <summary>
        /// Checks the confirmation checkbox in every row; only the grid cells change until OK.
        /// </summary>
        private void miConfirmAll_Click(object sender, EventArgs e)
        {
            foreach (var element in _Columns.SummaryGrid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;

                if (row != null) row.Cells[gcAskMoneyManagement].Value = true;
            }
        }
        /// <summary>
        /// Unchecks the confirmation checkbox in every row.
        /// </summary>
        private void miConfirmNone_Click(object sender, EventArgs e)
        {
            foreach (var element in _Columns.SummaryGrid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;

                if (row != null) row.Cells[gcAskMoneyManagement].Value = false;
            }
        }

        /// <summary>
        /// Scales the pending value to the other RowTag rows by order amount. The value is turned
        /// into a percentage of the clicked row's order amount, and that same percentage of each
        /// other row's order amount is written to it.
        /// </summary>
        private void ApplyProportionally(RowTag rowTag)
        {
            if (rowTag.ChartSelection == null || rowTag.ChartSelection.SymbolSelection == null) return;

            double value = double.NaN;

            switch (_Mode)
            {
                case TextColorMode.TakeProfit:
                    value = _Columns.MinValue;
                    break;
                case TextColorMode.StopLoss:
                    value = _Columns.MaxValue;
                    break;
                case TextColorMode.TrailingStop:
                    value = _Columns.StepValue;
                    break;
                case TextColorMode.TrailingStopRiskPercent:
                    value = _TrailingStopRiskPercent;
                    break;
            }

            if (double.IsNaN(value)) return;

            // Signs are dropped from both the value and the order amounts, so every scaled result
            // is zero or positive.
            value = Math.Abs(value);

            double orderAmount = rowTag.ChartSelection.SymbolSelection.GetOrderAmount(DataManagerUI2.GetRowPriceValue(rowTag, 148, '\u00CE'), AppResources.GetRowPrice(rowTag, 102, ']'));

            orderAmount = Math.Abs(orderAmount);

            // A zero order amount on the clicked row would divide by zero, so nothing is scaled.
            if (orderAmount < double.Epsilon) return;

            // Worked example: a take profit of 100 on an order amount of 2000 gives percent 5; a
            // row with order amount 500 then receives 500 × 5 / 100 = 25.
            double percent = value * 100d / orderAmount;

            foreach (var element in _Columns.SummaryGrid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;
                var tag = row?.Tag as Tuple<RowTag, WatchlistItem>;

                // WatchlistItem rows are skipped because their amounts come from a different
                // source.
                if (tag == null || tag.Item1 == null) continue;

                if (tag.Item1.ChartSelection == null || tag.Item1.ChartSelection.SymbolSelection == null) continue;

                // The clicked row keeps its own value.
                if (tag.Item1 == rowTag) continue;

                double rowOrderAmount = tag.Item1.ChartSelection.SymbolSelection.GetOrderAmount(DataManagerUI2.GetRowPriceValue(tag.Item1, 730, '\u0280'), AppResources.GetRowPrice(tag.Item1, 677, '\u029E'));

                rowOrderAmount = Math.Abs(rowOrderAmount);

                if (rowOrderAmount < double.Epsilon) continue;

                // Rows whose order amount is zero are skipped above and keep their current value.
                double rowValue = rowOrderAmount * percent / 100d;

                switch (_Mode)
                {
                    case TextColorMode.TakeProfit:
                        row.Cells[_Columns.VolumeColumn].Value = rowValue;
                        break;
                    case TextColorMode.StopLoss:
                        row.Cells[_Columns.ChangeColumn].Value = rowValue;
                        break;
                    case TextColorMode.TrailingStop:
                        row.Cells[gcTrailingStopAmount].Value = rowValue;
                        break;
                    case TextColorMode.TrailingStopRiskPercent:
                        // In percent mode the absolute value is copied unchanged rather than
                        // scaled.
                        row.Cells[_Columns.DateColumn].Value = value;
                        break;
                }
            }

            // Clears the pending state so the menu cannot reapply the same value.
            ResetPendingValue();
        }
        /// <summary>
        /// Same proportional scaling for WatchlistItem rows, with order amounts taken from each
        /// item's MoneyManagement.
        /// </summary>
        private void ApplyProportionally(WatchlistItem security)
        {
            if (security.ChartSelection == null || security.ChartSelection.SymbolSelection == null) return;

            if (security.MoneyManagement == null) return;

            double value = double.NaN;

            switch (_Mode)
            {
                case TextColorMode.TakeProfit:
                    value = _Columns.MinValue;
                    break;
                case TextColorMode.StopLoss:
                    value = _Columns.MaxValue;
                    break;
                case TextColorMode.TrailingStop:
                    value = _Columns.StepValue;
                    break;
                case TextColorMode.TrailingStopRiskPercent:
                    value = _TrailingStopRiskPercent;
                    break;
            }

            if (double.IsNaN(value)) return;

            value = Math.Abs(value);

            // The reference order amount comes from the clicked item's money-management settings;
            // items without those settings were rejected above.
            double orderAmount = security.ChartSelection.SymbolSelection.GetOrderAmount(ChartTexts.GetProfitLoss(security.MoneyManagement, '\u03E0', '\u03EF'), SettingsForm.GetAveragePrice(security.MoneyManagement, 974, 997));

            orderAmount = Math.Abs(orderAmount);

            if (orderAmount < double.Epsilon) return;

            double percent = value * 100d / orderAmount;

            foreach (var element in _Columns.SummaryGrid.PrimaryGrid.Rows)
            {
                var row = element as GridRow;
                var tag = row?.Tag as Tuple<RowTag, WatchlistItem>;

                // Only WatchlistItem rows are scaled; RowTag rows are left unchanged.
                if (tag == null || tag.Item2 == null) continue;

                if (tag.Item2.ChartSelection == null || tag.Item2.ChartSelection.SymbolSelection == null) continue;

                // The clicked item is matched by reference and keeps its own value.
                if (tag.Item2 == security) continue;

                double rowOrderAmount = tag.Item2.ChartSelection.SymbolSelection.GetOrderAmount(ChartTexts.GetProfitLoss(tag.Item2.MoneyManagement, '\u03FF', '\u03F0'), SettingsForm.GetAveragePrice(tag.Item2.MoneyManagement, 925, 950));

                rowOrderAmount = Math.Abs(rowOrderAmount);

                if (rowOrderAmount < double.Epsilon) continue;

                double rowValue = rowOrderAmount * percent / 100d;

                switch (_Mode)
                {
                    case TextColorMode.TakeProfit:
                        row.Cells[_Columns.VolumeColumn].Value = rowValue;
                        break;
                    case TextColorMode.StopLoss:
                        row.Cells[_Columns.ChangeColumn].Value = rowValue;
                        break;
                    case TextColorMode.TrailingStop:
                        row.Cells[gcTrailingStopAmount].Value = rowValue;
                        break;
                    case TextColorMode.TrailingStopRiskPercent:
                        // In percent mode every other item receives the same absolute value, not a
                        // scaled one.
                        row.Cells[_Columns.DateColumn].Value = value;
                        break;
                }
            }

            ResetPendingValue();
        }
    }
}
