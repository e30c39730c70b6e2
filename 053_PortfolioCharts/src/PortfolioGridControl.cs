/*
 * Shows one row of portfolio totals in a grid whose visible columns and their order come from the
 * portfolio layout's TotalsColumns list. Setting Portfolio rebuilds the columns. INT_Redraw then
 * fills each column's cell in the single row from the portfolio's value maps. Edits to the Notes
 * and UserDefinedRealized cells are written back to the portfolio and followed by a posted message
 * that redraws and auto-sizes. Column choices made through the preferences dialog, a loaded layout
 * file or a column drag are stored back into TotalsColumns. The control's height is kept equal to
 * the column header, one row and any horizontal scroll bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using galdaLio.Portfolio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using AbstractControl = IxroLio.UI.AbstractPartControl;
using GridColumn = DevComponents.DotNetBar.SuperGrid.GridColumn;

namespace PortfolioCharts {
    internal sealed class PortfolioGridControl : AbstractControl {
        #region Private fields

        private IContainer components;
        private beeSuperGrid grid;
        private PanelEx headerPanel;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem copyMenuItem;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripMenuItem saveLayoutSummary;
        /// <summary>
        /// Created dormant in the constructor and started by INT_FullRedraw. Its callback runs on a
        /// thread-pool thread and stops the timer on the first tick, so it fires once per full
        /// redraw.
        /// </summary>
        private System.Threading.Timer refreshTimer;
        /// <summary>
        /// Backing field for Portfolio. Every grid method returns early while it is null, so the
        /// control shows nothing useful until a portfolio is assigned.
        /// </summary>
        private PortfolioData portfolio;

        #endregion

        #region Public Mode fields and properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData Portfolio {
            get { return portfolio; }
            set {
                portfolio = value;
                m_fullRedrawRequired = true;
                RebuildColumns();
            }
        }

        #endregion

        #region Constructor and destructor

        public PortfolioGridControl() {
            InitializeComponent();
            // Grid setup and event wiring are skipped in the designer, where the grid keeps its
            // bare designer state.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
                GridFontHelper.ႨႠ(grid.PrimaryGrid, null, 500, 431);
                // The grid holds exactly one row, added here. INT_Redraw reads it back as Rows[0]
                // and fills it, and Dispose clears it.
                GridRow totalsRow = new GridRow();
                OptionLegModel.PopulateGridRowCells(totalsRow, grid.PrimaryGrid, 758, 'ˁ');
                grid.PrimaryGrid.Rows.Add(totalsRow);
                IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ႨႤ(grid.PrimaryGrid, Font, 226, '\u008E');
                GridFontHelper.ႭႰ(grid, Font, 1015, 'λ');
                // Makes the header the same height as a data row, which ExecuteHeightOfColumns
                // relies on when it sums the two.
                grid.PrimaryGrid.ColumnHeader.RowHeight = grid.PrimaryGrid.DefaultRowHeight;
                PortfolioHistoryForm.Ⴐ(grid.PrimaryGrid, false, 24, 'u');
                IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.Ⴈ(grid.PrimaryGrid, true, 140, 'Å');
                IxroLio.Portfolio.Resources.Controls.CtlAnalysis.Ⴃ<GridContainer>(grid.PrimaryGrid, false, 'Đ', 323);
                // Passes FillInParentPortfolio as an EventHandler together with the horizontal
                // scroll bar, so the height fit can also run from there.
                HedgeSettingsPanel.ႷႤ<Control, EventHandler>(grid.HScrollBar, new EventHandler(FillInParentPortfolio), 380, 265);
                grid.KeyPress += grid_KeyPress;
                grid.BeginEdit += grid_BeginEdit;
                grid.EndEdit += grid_EndEdit;
                grid.DoubleClick += grid_DoubleClick;
                grid.GetCellToolTip += grid_GetCellToolTip;
                grid.GetColumnHeaderToolTip += grid_GetColumnHeaderToolTip;
                grid.ColumnMoved += grid_ColumnMoved;

                #region Final init

                // Portfolio is still null during construction, so this returns at once. The
                // columns are actually built later, when Portfolio is set.
                ApplyDefaultLayout();
                AutoSizeAfterFullRedraw = true;
                // Both due time and period are Infinite, so the timer does nothing until
                // INT_FullRedraw calls Change.
                refreshTimer = new System.Threading.Timer(ChangeTimerTick, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);

                #endregion
            }
        }

        /// <summary>
        /// The timer is disposed and nulled first, so a pending tick finds no timer and cannot
        /// queue work on a dying control. The single row and the designer components are released
        /// next, then the portfolio reference is dropped.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (refreshTimer != null) {
                    refreshTimer.Dispose();
                    refreshTimer = null;
                }
                grid.PrimaryGrid.Rows.Clear();
                if (components != null) {
                    components.Dispose();
                    components = null;
                }
                portfolio = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Overridden Methods

        protected override void WndProc(ref Message m) {
            // 0x0401 is WM_USER + 1, the message grid_EndEdit posts after a committed edit.
            // Handling it here redraws and auto-sizes once the edit has finished, and the message
            // is not passed to the base handler.
            if (m.Msg == 0x0401) {
                INT_Redraw();
                INT_AutoSize();
                return;
            }
            base.WndProc(ref m);
        }

        #endregion

        #region Grid loading

        /// <summary>
        /// Fits the height first, then fills the row. It then arms the timer with 2500 ms due time;
        /// because the tick disables the timer, this yields one deferred auto-size about 2.5
        /// seconds later.
        /// </summary>
        protected override void INT_FullRedraw() {
            FillInParentPortfolio(null, null);
            INT_Redraw();
            if (refreshTimer != null) {
                refreshTimer.Change(2500, 2500);
            }
        }

        protected override void INT_Redraw() {
            if (portfolio == null) {
                return;
            }
            // The single row exists only when the constructor ran outside the designer.
            if (grid.PrimaryGrid.Rows.Count < 1) {
                //// If no strategies
                return;
            }
            GridRow totalsRow = grid.PrimaryGrid.Rows[0] as GridRow;
            if (totalsRow == null) {
                return;
            }
            grid.PrimaryGrid.BeginDataUpdate();
            try {
                // The format is built only when the portfolio has a currency. With precision 2,
                // for example, the resolved prefix is followed by "00". With no currency the
                // format stays empty.
                string format = string.Empty;
                string currency = (string) portfolio.Currency;
                int precision = portfolio.CurrencyDecimalDigits;
                if (!string.IsNullOrEmpty(currency)) {
                    format = precision > 0
                        ? CorrelationPartControl.ResolveText(18, null, 3, 659708615) + new string('0', precision)
                        : IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(23, 692729911, null, 5);
                }
                foreach (GridColumn column in grid.PrimaryGrid.Columns) {
                    try {
                        // Visible columns are always filled. A hidden column is filled only when
                        // the group-column check passes for it.
                        if (!SecurityAdjuster.IsGroupColumnEnabled(column, 'ƅ', 494) && !column.Visible) {
                            continue;
                        }
                        GridCell cell = IxroLio.Portfolio.Import.GallalorImport.GetGridCell(totalsRow.Cells, column, 110, 'Z') as GridCell;
                        //// Leave alone the cell being edited
                        if (cell != null
                            && ReferenceEquals(cell, CorrelationSettingsControl.GetEditorCell(grid, 272, 375))
                            && PortfolioChartControl.IsEditorActive(grid, 137, 240)) {
                            continue;
                        }
                        GenericColumnTag tag = column.Tag as GenericColumnTag;
                        if (tag == null) {
                            continue;
                        }
                        // The column tag's columnID is cast to a portfolio property. Columns whose
                        // property has no entry in PropertiesMap are left untouched.
                        PortfolioData.Properties property = (PortfolioData.Properties) tag.columnID;
                        if (!portfolio.PropertiesMap.ContainsKey(property)) {
                            continue;
                        }
                        CurrencyGridCell currencyCell = cell as CurrencyGridCell;
                        // Currency cells receive the format, the currency symbol and the raw value
                        // from PropertiesMap. All other cells take the pre-formatted value from
                        // FormattedPropertiesMap under the same key.
                        if (currencyCell != null) {
                            IxroLio.Portfolio.Import.CsvImport.ႰႼ(currencyCell, format, 'Ɗ', 463);
                            currencyCell.CurrencySymbol = currency;
                            currencyCell.Value = portfolio.PropertiesMap[property].Invoke();
                            continue;
                        }
                        object simpleValue = portfolio.FormattedPropertiesMap[property].Invoke();
                        // The write is skipped when the cell already holds that same object, which
                        // avoids a needless cell update.
                        if (cell.Value == simpleValue) {
                            continue;
                        }
                        cell.Value = simpleValue;
                    }
                    catch {
                    }
                }
            }
            catch (Exception e) {
                Logger.Iceberg.Error(e);
            }
            finally {
                // Always paired with BeginDataUpdate, even after an exception, so the grid resumes
                // painting.
                grid.PrimaryGrid.EndDataUpdate();
            }
        }

        protected override void INT_AutoSize() {
            beeUI.GridStyle.AutoSizeColumns(grid.PrimaryGrid, this.Font);
        }

        /// <summary>
        /// Runs on a thread-pool thread. The field is copied to a local because Dispose may null it
        /// concurrently. The timer is stopped first, then the auto-size is marshalled to the UI
        /// thread, but only while the control is alive and has a window handle. The two caught
        /// exceptions cover the control being disposed between the check and BeginInvoke.
        /// </summary>
        private void ChangeTimerTick(object sender) {
            try {
                var timer = refreshTimer;
                if (timer != null) timer.Change(-1, -1);
                if (IsDisposed || !IsHandleCreated) return;
                this.BeginInvoke((MethodInvoker)delegate {
                        ImmediateAutoSize();
                    }
                );
            }
            catch (ObjectDisposedException) {
            }
            catch (InvalidOperationException) {
            }
        }

        #endregion

        #region Grid Utility

        /// <summary>
        /// Sums the header height, one row height and 2 pixels, plus the system scroll-bar height
        /// when the horizontal bar shows. For example, a 20 px header and 20 px rows give 42, or 59
        /// with a 17 px scroll bar.
        /// </summary>
        public int ExecuteHeightOfColumns() {
            int totalHeight = grid.PrimaryGrid.ColumnHeader.RowHeight + grid.PrimaryGrid.DefaultRowHeight + 2;
            if (grid.HScrollBar.Visible) {
                totalHeight += SystemInformation.HorizontalScrollBarHeight;
            }
            return totalHeight;
        }

        /// <summary>
        /// Resizes the control to the grid's needed height, assigning only on change to avoid extra
        /// layout passes. It serves both as an event handler and as a direct call from
        /// INT_FullRedraw with null arguments.
        /// </summary>
        private void FillInParentPortfolio(object sender, EventArgs e) {
            var gridHeight = ExecuteHeightOfColumns();
            if (Height != gridHeight) {
                Height = gridHeight;
            }
        }

        /// <summary>
        /// Reached by double-click. It forces the grid and its panel visible, invalidates them and
        /// calls Update, so the repaint happens synchronously. Errors are logged rather than
        /// thrown.
        /// </summary>
        private void RefreshGrid() {
            try {
                grid.Visible = true;
                CastHelper.ႳႣ(grid, '̚', '͑');
                grid.PrimaryGrid.Visible = true;
                PortfolioChartPart.InvalidateGridElement(grid.PrimaryGrid, 616, 557);
                grid.Invalidate();
                grid.Update();
            }
            catch (Exception e) {
                Logger.Iceberg.Error(e);
            }
        }

        #endregion

        #region Grid columns management

        private void ApplyDefaultLayout() {
            if (portfolio == null || portfolio.PortfolioLayout == null) {
                return;
            }
            // Resets the layout to its defaults before building columns from it.
            portfolio.PortfolioLayout.UseDefault(true, true, true);
            RebuildColumns();
        }

        /// <summary>
        /// An empty or missing TotalsColumns list is first replaced by the default layout. Every
        /// column is hidden, then each listed property's column is shown in list order. Unhidden
        /// columns are then numbered after the shown ones. For example, columns A, B, C, D with
        /// layout [C, A] give C=0, A=1, B=2, D=3. Properties without a matching column are skipped.
        /// A property listed twice keeps the later index.
        /// </summary>
        public void RebuildColumns() {
            if (portfolio == null || portfolio.PortfolioLayout == null) {
                return;
            }
            if (portfolio.PortfolioLayout.TotalsColumns == null || portfolio.PortfolioLayout.TotalsColumns.Count < 1) {
                portfolio.PortfolioLayout.TotalsColumns = PortfolioData.GetDefaultLayout();
            }
            foreach (GridColumn column in grid.PrimaryGrid.Columns) {
                column.Visible = false;
            }
            int displayIndex = 0;
            foreach (PortfolioData.Properties property in portfolio.PortfolioLayout.TotalsColumns) {
                GridColumn column = PortfolioChartControl.FindGridColumn<beeSuperGrid, object, GridPanel>(grid, property, null, '\u000B', 107) as GridColumn;
                if (column == null) {
                    continue;
                }
                column.Visible = true;
                column.DisplayIndex = displayIndex++;
            }
            //// Hidden columns go after the displayed ones
            foreach (GridColumn column in grid.PrimaryGrid.Columns) {
                if (column.Visible) {
                    continue;
                }
                column.DisplayIndex = displayIndex++;
            }
        }

        #endregion Grid columns management

        #region Strategy Preferences

        /// <summary>
        /// Returns the visible, tagged columns' properties in display order, using DisplayIndex as
        /// a sorted key. SortedDictionary.Add throws if two visible columns share a DisplayIndex.
        /// The result is never null, though it may be empty.
        /// </summary>
        private List<PortfolioData.Properties> GetCurrentColumns() {
            var columns = new SortedDictionary<int, PortfolioData.Properties>();
            foreach (GridColumn c in grid.PrimaryGrid.Columns) {
                if (!c.Visible) {
                    continue;
                }
                GenericColumnTag tag = c.Tag as GenericColumnTag;
                if (tag == null) {
                    continue;
                }
                columns.Add(c.DisplayIndex, (PortfolioData.Properties) tag.columnID);
            }
            return columns.Select(kvp => kvp.Value).ToList();
        }

        /// <summary>
        /// Only ever adds: a property already shown, or a call without a layout, changes nothing. A
        /// new property is appended after the current visible columns, and the grid is rebuilt.
        /// </summary>
        public void ToggleProperty(PortfolioData.Properties property) {
            if (portfolio == null || portfolio.PortfolioLayout == null) {
                return;
            }
            var existingColumns = GetCurrentColumns();
            if (existingColumns == null) {
                return;
            }
            if (existingColumns.Contains(property)) {
                return;
            }
            existingColumns.Add(property);
            portfolio.PortfolioLayout.TotalsColumns = existingColumns;
            RebuildColumns();
        }

        private void ChoosePreferences() {
            if (portfolio == null) {
                return;
            }
            // Collects the current visible columns in display order, the same way as
            // GetCurrentColumns, to preselect them in the dialog.
            var columnHeadersToProperties = new SortedDictionary<int, PortfolioData.Properties>();
            foreach (GridColumn c in grid.PrimaryGrid.Columns) {
                if (!c.Visible) {
                    continue;
                }
                GenericColumnTag tag = c.Tag as GenericColumnTag;
                if (tag == null) {
                    continue;
                }
                columnHeadersToProperties.Add(c.DisplayIndex, (PortfolioData.Properties) tag.columnID);
            }

            using (frmChoosePropertiesCategory<PortfolioData.Properties> form =
                new frmChoosePropertiesCategory<PortfolioData.Properties>(columnHeadersToProperties.Values.ToList(), PortfolioData.Categories,
                    PortfolioData.PropertiesHeaders, PortfolioData.PropertiesTooltips)) {
                form.HasDefault = true;
                List<PortfolioData.Properties> layout;
                // OK takes the properties in the order the dialog returns them. Retry, which the
                // dialog offers because HasDefault is set, means restore defaults. Any other
                // result leaves the layout as it was.
                switch (form.ShowDialog()) {
                    case DialogResult.OK:
                        //// Set new layout and init accordingly the grid
                        layout = new List<PortfolioData.Properties>();
                        foreach (Tuple<PortfolioData.Properties, string> result in form.result) {
                            layout.Add(result.Item1);
                        }
                        break;
                    case DialogResult.Retry:
                        //// Set default layout
                        layout = PortfolioData.GetDefaultLayout();
                        break;
                    default:
                        return;
                }
                // An empty selection is ignored, so the grid is never left without columns by the
                // dialog. The inherited m_autoSize flag requests re-sizing for the new columns.
                if (layout != null && layout.Count > 0) {
                    if (portfolio.PortfolioLayout != null) {
                        portfolio.PortfolioLayout.TotalsColumns = layout;
                    }
                    RebuildColumns();
                    m_autoSize = true;
                }
            }
        }

        #endregion

        #region Preferences Handlers

        private void preferencesParNew_MenuItemClick(object sender, EventArgs e) {
            ChoosePreferences();
        }

        private void LoadLayout(object sender, EventArgs e) {
            if (portfolio == null || portfolio.PortfolioLayout == null) {
                return;
            }
            // An empty or null file name ends the load with no change.
            string fileName = CastHelper.ႣႣ(HedgeSettingsPanel.DecryptString(1272592400, 6, typeof(ChartZoomPanel.CalcWorker)),
                IxroLio.UI.Global.layoutFolder, ItemPickerForm.LookUpString(null, 1379919055, null, 2), 103, 52) as string;
            if (string.IsNullOrEmpty(fileName)) {
                return;
            }
            Exception error;
            // Reads the layout in binary form. A null result covers both a read failure and
            // content that is not a property list.
            List<PortfolioData.Properties> layout = PortfolioData.LayoutLoadFromFileBinary(fileName, true, out error) as List<PortfolioData.Properties>;
            if (layout == null) {
                string message = IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ႨႨႣ();
                // When an exception is available, its extended text is appended to the message and
                // the exception itself is logged. Otherwise only the message is logged. Either way
                // the user sees an error dialog and the layout stays unchanged.
                if (error != null) {
                    message = message + CorrelationPartControl.ResolveText(26, null, 8, 659708619) + PayoffChartControl.GetExtendedMessage(error, -1, 19, 85);
                    PortfolioRecord.GetLogger('ʄ', 735).Error(error);
                }
                else {
                    PortfolioRecord.GetLogger('Ǭ', 439).Error((object) message);
                }
                beeDialogs.ShowTaskError(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ႨႨႳ(), message, true, (IWin32Window) null);
                return;
            }
            // Replaces the layout wholesale, rebuilds the columns and asks for an auto-size.
            portfolio.PortfolioLayout.TotalsColumns = layout;
            RebuildColumns();
            m_autoSize = true;
        }

        private void SaveLayout(object sender, EventArgs e) {
            if (portfolio == null) {
                return;
            }
            string fileName = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ShowSaveDialog(HedgeSettingsPanel.DecryptString(1272592400, 6, typeof(PortfolioChartPart.StrategyAmountAccumulator)),
                IxroLio.UI.Global.layoutFolder, ItemPickerForm.LookUpString(null, 1379919045, null, 8), 400, 498) as string;
            if (string.IsNullOrEmpty(fileName)) {
                return;
            }
            // The save call reports success as a bool. Only a false result shows the error dialog.
            // A cancelled dialog, giving an empty name, returns earlier without it.
            if (!IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.ႥႨ(portfolio, fileName, 490, 'ǜ')) {
                beeDialogs.ShowTaskError(IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ႨႨႳ(),
                    IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ႨႨႨ(), true, (IWin32Window) null);
            }
        }

        #endregion Preferences Handlers

        #region Grid event handlers

        /// <summary>
        /// Applies only to the UserDefinedRealized column when its editor is a double input. The
        /// display shows one more decimal digit than the currency, so 2 currency digits give three
        /// zeros. The bounds are removed so any value can be entered, and the editor is seeded from
        /// the portfolio rather than from the cell text.
        /// </summary>
        private void grid_BeginEdit(object sender, GridEditEventArgs e) {
            if (portfolio == null) {
                return;
            }
            if (e == null || e.GridCell == null || e.EditControl == null || e.GridCell.GridColumn == null) {
                return;
            }
            GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null) {
                return;
            }
            if ((PortfolioData.Properties) tag.columnID != PortfolioData.Properties.UserDefinedRealized) {
                return;
            }
            GridDoubleInputEditControl editor = e.EditControl as GridDoubleInputEditControl;
            if (editor == null) {
                return;
            }
            editor.DisplayFormat = PortfolioRecord.DecodeString(null, 3, 491053160, '¸') + new string('0', portfolio.CurrencyDecimalDigits + 1);
            editor.MinValue = double.NegativeInfinity;
            editor.MaxValue = double.PositiveInfinity;
            editor.Value = portfolio.UserDefinedRealized;
        }

        /// <summary>
        /// A null editor value commits nothing. Notes is stored as text. For UserDefinedRealized, a
        /// value that fails to convert or converts to NaN cancels the edit, so the portfolio keeps
        /// its old number.
        /// </summary>
        private void grid_EndEdit(object sender, GridEditEventArgs e) {
            if (portfolio == null) {
                return;
            }
            if (e == null || e.GridCell == null || e.EditControl == null || e.GridCell.GridColumn == null) {
                return;
            }
            if (e.EditControl.EditorValue == null) {
                return;
            }
            GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null) {
                return;
            }
            PortfolioData.Properties property = (PortfolioData.Properties) tag.columnID;
            if (property == PortfolioData.Properties.Notes) {
                portfolio.Notes = e.EditControl.EditorValue.ToString();
            }
            else if (property == PortfolioData.Properties.UserDefinedRealized) {
                double value;
                try {
                    value = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                }
                catch {
                    value = double.NaN;
                }
                if (double.IsNaN(value)) {
                    e.Cancel = true;
                    return;
                }
                portfolio.UserDefinedRealized = value;
            }
            // The redraw is posted rather than run inline, so it runs after the grid finishes the
            // edit. A cancelled edit posts nothing.
            if (!e.Cancel) {
                UIExtensions.PostMessage(HWND, 0x0401u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private void grid_GetCellToolTip(object sender, GridGetCellToolTipEventArgs e) {
            if (e == null || e.GridCell == null || e.GridCell.GridColumn == null) {
                return;
            }
            // Cell tooltips are supplied only when this check returns non-null.
            if (GridFontHelper.ႨႨ(e.GridCell, 117, 116) == null) {
                return;
            }
            // A composed tooltip is set first as a fallback. A property-specific entry in
            // PropertiesTooltips, when present, replaces it.
            e.ToolTip = (IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.ႥႭ(e.GridCell.GridColumn, 823, 844)
                         + PortfolioWorkspaceControl.LookupString(2016743239, 1, null, '\n')
                         + HedgeSettingsPanel.DecryptString(1272593944, 6, typeof(GridFontHelper)))
                .Replace(ItemPickerForm.LookUpString(null, 1379918199, null, 2), HedgeSettingsPanel.DecryptString(1272593942, 8, typeof(ExposureChartControl.OffsetCalculator)));
            GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null) {
                return;
            }
            string tooltip;
            if (PortfolioData.PropertiesTooltips.TryGetValue((PortfolioData.Properties) tag.columnID, out tooltip)) {
                e.ToolTip = tooltip;
            }
        }

        private void grid_GetColumnHeaderToolTip(object sender, GridGetColumnHeaderToolTipEventArgs e) {
            if (e == null || e.GridColumn == null || e.GridPanel == null) {
                return;
            }
            // Same pattern as the cell tooltip: a composed header tooltip is set first, then
            // replaced by the property's entry in PropertiesTooltips when one exists.
            e.ToolTip = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.ႥႭ(e.GridColumn, 144, 235)
                        + PortfolioWorkspaceControl.LookupString(2016743232, 6, null, '+')
                        + HedgeSettingsPanel.DecryptString(1272593942, 8, typeof(PortfolioPanel3))
                        + ItemPickerForm.LookUpString(null, 1379918197, null, 0)
                        + HedgeSettingsPanel.DecryptString(1272593944, 6, typeof(StrategyGridForm));
            GenericColumnTag tag = e.GridColumn.Tag as GenericColumnTag;
            if (tag == null) {
                return;
            }
            string tooltip;
            if (PortfolioData.PropertiesTooltips.TryGetValue((PortfolioData.Properties) tag.columnID, out tooltip)) {
                e.ToolTip = tooltip;
            }
        }

        /// <summary>
        /// Both comma and period type the current culture's decimal separator. For example, under a
        /// culture that uses a comma, a typed '.' becomes ','.
        /// </summary>
        private void grid_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == ',' || e.KeyChar == '.') {
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            }
        }

        /// <summary>
        /// Attached in InitializeComponent. Only the right button opens the context menu, at the
        /// screen cursor position.
        /// </summary>
        private void grid_MouseButton(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Right) {
                return;
            }
            contextMenu.Show(Cursor.Position);
        }

        private void grid_DoubleClick(object sender, EventArgs e) {
            RefreshGrid();
        }

        /// <summary>
        /// Stores the new visible order into the layout after a drag, so a later RebuildColumns
        /// keeps it. An empty column list, or a call without a layout, is ignored.
        /// </summary>
        private void grid_ColumnMoved(object sender, GridColumnEventArgs e) {
            var columns = GetCurrentColumns();
            if (columns == null || columns.Count <= 0) {
                return;
            }
            if (portfolio == null || portfolio.PortfolioLayout == null) {
                return;
            }
            portfolio.PortfolioLayout.TotalsColumns = columns;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer-style setup: the grid sits inside headerPanel, which fills the control. The
        /// three context-menu items are wired to ChoosePreferences, LoadLayout and SaveLayout, in
        /// menu order. Layout is suspended while properties are applied and resumed at the end.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioGridControl));
            grid = new beeSuperGrid();
            contextMenu = new ContextMenuStrip(components);
            copyMenuItem = new ToolStripMenuItem();
            exportMenuItem = new ToolStripMenuItem();
            saveLayoutSummary = new ToolStripMenuItem();
            headerPanel = new PanelEx();
            contextMenu.SuspendLayout();
            headerPanel.SuspendLayout();
            SuspendLayout();
            // 
            // grid
            // 
            resources.ApplyResources(grid, PortfolioRecord.DecodeString(null, 2, 491055049, 'Ä'));
            grid.ExpandButtonType = ExpandButtonType.None;
            IxroLio.Portfolio.Resources.Import.Ⴜ(grid, PortfolioRecord.DecodeString(null, 8, 491054541, '±'), 106, 'O');
            grid.Name = PortfolioRecord.DecodeString(null, 4, 491055055, '\u009D');
            PortfolioChartControl.AttachMouseHandlers(grid, new MouseEventHandler(grid_MouseButton), 'ñ', 142);
            // 
            // contextMenu
            // 
            contextMenu.Items.AddRange(new ToolStripItem[] { copyMenuItem, exportMenuItem, saveLayoutSummary });
            contextMenu.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(18, 692730784, null, 0);
            resources.ApplyResources(contextMenu, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(20, 692730789, null, 5));
            // 
            // copyMenuItem
            // 
            copyMenuItem.Name = GridFontHelper.ႭႳ(840860311, 2, null, typeof(CashFlowChartControl.DateExposure));
            resources.ApplyResources(copyMenuItem, CorrelationPartControl.ResolveText(26, null, 7, 659709107));
            copyMenuItem.Click += new EventHandler(preferencesParNew_MenuItemClick);
            // 
            // exportMenuItem
            // 
            exportMenuItem.Name = PortfolioWorkspaceControl.LookupStringB('ú', 0, 864650443);
            resources.ApplyResources(exportMenuItem, ItemPickerForm.LookUpString(null, 1379919318, null, 6));
            exportMenuItem.Click += new EventHandler(LoadLayout);
            // 
            // saveLayoutSummary
            // 
            saveLayoutSummary.Name = ItemPickerForm.LookUpString(null, 1379918193, null, 1);
            resources.ApplyResources(saveLayoutSummary, PortfolioRecord.DecodeString(null, 3, 491054636, '\u009C'));
            saveLayoutSummary.Click += new EventHandler(SaveLayout);
            // 
            // headerPanel
            // 
            headerPanel.CanvasColor = Color.Empty;
            headerPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            headerPanel.Controls.Add(grid);
            headerPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(headerPanel, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(5, 1365470065, typeof(PortfolioLegColorsControl)));
            headerPanel.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(8, 1365470076, typeof(ExposureChartControl.OffsetCalculator));
            headerPanel.Style.Alignment = StringAlignment.Center;
            headerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            headerPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            headerPanel.Style.Border = eBorderType.SingleLine;
            headerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            headerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            headerPanel.Style.GradientAngle = 90;
            // 
            // PortfolioGridControl
            // 
            Controls.Add(headerPanel);
            resources.ApplyResources(this, PortfolioWorkspaceControl.LookupString(2016743202, 5, null, 'A'));
            Name = HedgeSettingsPanel.DecryptString(1272592421, 0, typeof(PortfolioHistoryControl));
            contextMenu.ResumeLayout(false);
            headerPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region Nested types

        /// <summary>
        /// Holds a panel with eight color picker buttons and eight labels as plain fields. The
        /// constructor does no initialization, so every field starts null.
        /// </summary>
        internal sealed class ColorPickerPanel {
            internal IContainer components;
            internal Label label1;
            internal Label label2;
            internal Label label3;
            internal Label label4;
            internal Label label5;
            internal Label label6;
            internal Label label7;
            internal PanelEx panel;
            internal ColorPickerButton colorPicker1;
            internal ColorPickerButton colorPicker2;
            internal ColorPickerButton colorPicker3;
            internal ColorPickerButton colorPicker4;
            internal ColorPickerButton colorPicker5;
            internal ColorPickerButton colorPicker6;
            internal ColorPickerButton colorPicker7;
            internal ColorPickerButton colorPicker8;
            internal Label label8;

            internal ColorPickerPanel() {
            }
        }

        /// <summary>
        /// Holds a tab item, its panel and a container panel as fields. All of them start null
        /// because the constructor is empty.
        /// </summary>
        internal sealed class TabPanel {
            internal IContainer components;
            internal SuperTabItem tabItem;
            internal SuperTabControlPanel tabControlPanel;
            internal PanelEx panel;

            internal TabPanel() {
            }
        }

        /// <summary>
        /// Pairs a component container with a combo box. Auto layout leaves field ordering to the
        /// runtime.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ComboHolder {
            internal IContainer components;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx comboBox;
        }

        #endregion
    }
}
