/*
 * Shows the invalid data points of a cointegration pair in a three-column grid and lets the user
 * accept or edit proposed prices for them. The constructor takes the union of the dates in the
 * pair's two invalid-data maps and builds one row per date in ascending order. An entry in one map
 * puts its invalid value in its own column, and puts in the other column the close of that
 * column's series bar found for the date, marking the proposed cell with a theoretical text color.
 * GridBeginEdit uses that color so only proposed cells can be edited. OkButtonClick reads the
 * marked cells back, inserts flat bars into the matching series through InsertBar, stores the
 * lists and recalculates the pair.
 */
namespace App.Charting
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using lorriTix;

    using beeUI;

    using DataFeed;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.Editors;

    internal sealed partial class PairSpreadForm : MetroForm
    {
        private IContainer components;

        private beeUI.beeTableLayoutPanel layoutPanel;

        private beeSuperGrid dataGrid;

        private ButtonX cancelButton;

        /// <summary>
        /// Holds the pair being shown, plus the panel and OK button created in InitializeComponent;
        /// the constructor, OkButtonClick and InitializeComponent all read or write it.
        /// </summary>
        private lorriTix.Resources.Controls.ctlSpreadViewStatistical.ViewLayoutState state;

        /// <summary>
        /// Runs once, before the first instance is built or any static member of the form is used.
        /// </summary>
        static PairSpreadForm()
        {
            lorriTix.Resources.Controls.ctlCointegrationMonitor.InitializeResolver();
        }

        /// <summary>
        /// Builds and fills the grid from the pair. If the pair or any member it needs is null, it
        /// stops early and the grid is left without columns or rows.
        /// </summary>
        public PairSpreadForm(CointegrationPair pair)
        {
            state.visibleIds = new HashSet<long>();
            this.InitializeComponent();
            // The icon is set only when the joined file exists under the application base
            // directory; otherwise the form keeps its default icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 6, null, 868755592), PairChartControl.DecodeString(4, 34843384, 0, typeof(CointegrationResultForm.ColumnFilterClosure)));
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }

            this.dataGrid.Font = this.Font;
            frmOverspreadNotification.ConfigureGridPanel<GridPanel>(this.dataGrid.PrimaryGrid, true, 'ƶ', 390);
            SpreadChartControl2.ConfigureGrid<GridContainer>(this.dataGrid.PrimaryGrid, false, 74, 97);
            lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.ApplyGridPanelSettings<GridPanel>(this.dataGrid.PrimaryGrid, false, 319, 'ŵ');

            // Cell selection, no column dragging and inert header clicks keep the rows in the
            // ascending date order built below.
            this.dataGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
            frmSpreadGridView.SetRowHeadersVisible<GridPanel>(this.dataGrid.PrimaryGrid, false, 313, 269);
            this.dataGrid.PrimaryGrid.ColumnDragBehavior = ColumnDragBehavior.None;

            this.dataGrid.PrimaryGrid.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.None;
            // Every edit passes through GridBeginEdit, which decides whether a cell may be edited
            // at all.
            this.dataGrid.BeginEdit += new EventHandler<GridEditEventArgs>(this.GridBeginEdit);
            this.state.currentPair = pair;
            // Each guard below returns before any column is created, because the header texts and
            // the row loop read every one of these members.
            if (this.state.currentPair == null)
            {
                return;
            }

            if (this.state.currentPair.AssetA == null || this.state.currentPair.Actions == null)
            {
                return;
            }

            if (this.state.currentPair.AssetA.selection == null || this.state.currentPair.Actions.selection == null)
            {
                return;
            }

            if (this.state.currentPair.AssetA.selection.SymbolSelection == null || this.state.currentPair.Actions.selection.SymbolSelection == null)
            {
                return;
            }

            if (this.state.currentPair.invalidSerie0Data == null || this.state.currentPair.invalidSerie1Data == null)
            {
                return;
            }

            // Column order must match GridColumnId and the cell indexes 0, 1 and 2 used below and
            // in OkButtonClick. The date column is read-only; the two price columns use price
            // cells with a double editor and take the two symbol names as headers.
            List<beeUI.GenericColumnTag> columns = new List<beeUI.GenericColumnTag>()
            {
                new beeUI.GenericColumnTag() { AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID = GridColumnId.Date, HeaderText = lorriTix.Resources.Forms.frmInvalidData.GetLocalizedString(), ReadOnly = true },
                new beeUI.GenericColumnTag() { AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = GridColumnId.FirstValue, HeaderText = lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName<DataFeed.SymbolSelection>(pair.AssetA.selection.SymbolSelection, 1015, 994), CellType = typeof(beeUI.PriceGridCell), EditorType = typeof(beeUI.beeGridDoubleInputEditControl), ReadOnly = false },
                new beeUI.GenericColumnTag() { AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = GridColumnId.SecondValue, HeaderText = lorriTix.Resources.Forms.MainForm.Common_it.GetSymbolName<DataFeed.SymbolSelection>(pair.Actions.selection.SymbolSelection, 333, 344), CellType = typeof(beeUI.PriceGridCell), EditorType = typeof(beeUI.beeGridDoubleInputEditControl), ReadOnly = false }
            };
            beeUI.GenericColumnTag.CreateColumns(this.dataGrid.PrimaryGrid, columns, this.Font);
            // Paired with EndDataUpdate in the finally block, so the update is ended on every
            // path, including a caught exception.
            this.dataGrid.PrimaryGrid.BeginDataUpdate();
            try
            {
                this.dataGrid.PrimaryGrid.Rows.Clear();
                // A set is used so that a date present in both maps yields one row. For example,
                // keys {100, 300} and {200, 300} give rows 100, 200 and 300.
                HashSet<long> keys = new HashSet<long>();
                foreach (KeyValuePair<long, Tuple<int, double>> item in this.state.currentPair.invalidSerie0Data)
                {
                    keys.Add(item.Key);
                }

                foreach (KeyValuePair<long, Tuple<int, double>> item in this.state.currentPair.invalidSerie1Data)
                {
                    keys.Add(item.Key);
                }

                // Keys are Unix seconds; FromUnixSeconds turns each into the row's date.
                foreach (long key in keys.OrderBy(k => k))
                {
                    // Two decimals are the default when a column gets no value for this date.
                    int firstDigits = 2;
                    int secondDigits = 2;
                    DateTime date = BacktestRunner.FromUnixSeconds(key);
                    // Slot 0 holds the formatted date; the two price slots stay null until a map
                    // entry or a proposed close fills them.
                    object[] values = new object[] { date.ToString(lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 2, null, 542937923)), null, null };
                    bool firstProposed = false;
                    bool secondProposed = false;
                    Tuple<int, double> firstInvalid;
                    Tuple<int, double> secondInvalid;
                    // An invalid first-series value is shown as is, and the second column gets a
                    // proposed close from the second series.
                    if (this.state.currentPair.invalidSerie0Data.TryGetValue(key, out firstInvalid))
                    {
                        values[1] = firstInvalid.Item2;
                        firstDigits = calneVo.Extensions.GetDecimalDigits(firstInvalid.Item2);
                        int index = lorriTix.Resources.Forms.FrmRealMarketSettings_it.GetBarIndex<BarSerieInterface>(this.state.currentPair.Actions.barSeries, date, 229, 214);
                        // A negative index is replaced by 0, so the second series' first bar is
                        // read instead.
                        if (index < 0)
                        {
                            index = 0;
                        }

                        BarInterface bar = lorriTix.Resources.Controls.ctlSpreadViewControl.GetBarItem<BarSerieInterface>(this.state.currentPair.Actions.barSeries, index, 542, 'ɽ');
                        // With no bar, the second slot keeps its current value and is not marked
                        // as proposed.
                        if (bar != null)
                        {
                            double close = CointegrationResultForm.GetBarClose<BarInterface>(bar, 918, 1003);
                            values[2] = close;
                            secondDigits = calneVo.Extensions.GetDecimalDigits(close);
                            secondProposed = true;
                        }
                    }

                    // The mirror case: an invalid second-series value is shown as is, and the
                    // first column gets a proposed close from the first series.
                    if (this.state.currentPair.invalidSerie1Data.TryGetValue(key, out secondInvalid))
                    {
                        values[2] = secondInvalid.Item2;
                        secondDigits = calneVo.Extensions.GetDecimalDigits(secondInvalid.Item2);
                        int index = lorriTix.Resources.Forms.FrmRealMarketSettings_it.GetBarIndex<BarSerieInterface>(this.state.currentPair.AssetA.barSeries, date, 2, 49);
                        if (index < 0)
                        {
                            index = 0;
                        }

                        BarInterface bar = lorriTix.Resources.Controls.ctlSpreadViewControl.GetBarItem<BarSerieInterface>(this.state.currentPair.AssetA.barSeries, index, 880, '̓');
                        if (bar != null)
                        {
                            double close = CointegrationResultForm.GetBarClose<BarInterface>(bar, 52, 73);
                            values[1] = close;
                            firstDigits = calneVo.Extensions.GetDecimalDigits(close);
                            firstProposed = true;
                        }
                    }

                    // The date stored in Tag is what OkButtonClick reads back as the date of any
                    // inserted bar.
                    GridRow row = new GridRow() { Tag = date };
                    beeUI.GenericColumnTag.CreateRowCells(row, this.dataGrid.PrimaryGrid);
                    this.dataGrid.PrimaryGrid.Rows.Add(row);
                    // Cells exist only after CreateRowCells, so the values are assigned after the
                    // row is built and added.
                    row.Cells[0].Value = values[0];
                    row.Cells[1].Value = values[1];
                    row.Cells[2].Value = values[2];
                    beeUI.PriceGridCell firstCell = row.Cells[1] as beeUI.PriceGridCell;
                    if (firstCell != null)
                    {
                        firstCell.EnableHighlight = false;
                        firstCell.SupportsNeutral = false;
                        // ExpiredColor serves as the marker: the theoretical color means a
                        // proposed value, and Color.Empty means an original invalid value or an
                        // empty cell. GridBeginEdit and OkButtonClick both test it.
                        firstCell.ExpiredColor = firstProposed ? beeUI.beeSuperGrid.TheoreticalTextColor : Color.Empty;
                        firstCell.HighlightPeriod = 1;
                        // The cell shows one more digit than GetDecimalDigits reports; with the
                        // default of 2, the cell shows 3.
                        firstCell.Digits = firstDigits + 1;
                        firstCell.ResetHighlight();
                    }

                    beeUI.PriceGridCell secondCell = row.Cells[2] as beeUI.PriceGridCell;
                    if (secondCell != null)
                    {
                        secondCell.EnableHighlight = false;
                        secondCell.SupportsNeutral = false;
                        secondCell.ExpiredColor = secondProposed ? beeUI.beeSuperGrid.TheoreticalTextColor : Color.Empty;
                        secondCell.HighlightPeriod = 1;
                        secondCell.Digits = secondDigits + 1;
                        secondCell.ResetHighlight();
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the form still opens, showing only the
                // rows added before the failure.
                zalneBex.Logger.Overspread.Error(ex);
                return;
            }
            finally
            {
                this.dataGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Writes the proposed (and possibly edited) prices back into the two bar series and closes
        /// with OK. Any missing series or bar list ends the method without changing anything and
        /// leaves the dialog open.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            if (this.state.currentPair == null || this.state.currentPair.AssetA == null || this.state.currentPair.Actions == null)
            {
                return;
            }

            if (this.state.currentPair.AssetA.barSeries == null || this.state.currentPair.Actions.barSeries == null)
            {
                return;
            }

            // Bars are inserted into these lists and written back with SetFromList only after
            // every row has been processed.
            List<DataFeed.Bar> firstBars = this.state.currentPair.AssetA.barSeries.GetBarList();
            List<DataFeed.Bar> secondBars = this.state.currentPair.Actions.barSeries.GetBarList();
            if (firstBars == null || secondBars == null)
            {
                return;
            }

            foreach (GridElement element in this.dataGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }

                // A row whose Tag is not a DateTime fails the unboxing cast and is skipped.
                DateTime date = DateTime.MinValue;
                try
                {
                    date = (DateTime)row.Tag;
                }
                catch
                {
                    continue;
                }

                if (row.Cells[1].Value != null)
                {
                    beeUI.PriceGridCell firstCell = row.Cells[1] as beeUI.PriceGridCell;
                    // Only proposed cells, those with a non-empty ExpiredColor, are written back;
                    // original invalid values are never inserted.
                    if (firstCell != null && firstCell.ExpiredColor.ToArgb() != Color.Empty.ToArgb())
                    {
                        double firstValue = double.NaN;
                        try
                        {
                            // Unboxing throws unless the cell holds a boxed double, and that case
                            // becomes NaN so the cell is skipped.
                            firstValue = (double)row.Cells[1].Value;
                        }
                        catch
                        {
                            firstValue = double.NaN;
                        }

                        // NaN, infinity and zero (within double.Epsilon) are all treated as no
                        // value. The bool returned by InsertBar is not checked.
                        if (!double.IsNaN(firstValue) && !double.IsInfinity(firstValue) && Math.Abs(firstValue) > double.Epsilon)
                        {
                            InsertBar(firstBars, date, firstValue);
                        }
                    }
                }

                // The second column passes the same tests as the first, written as early
                // continues.
                if (row.Cells[2].Value == null)
                {
                    continue;
                }

                beeUI.PriceGridCell secondCell = row.Cells[2] as beeUI.PriceGridCell;
                if (secondCell == null || secondCell.ExpiredColor.ToArgb() == Color.Empty.ToArgb())
                {
                    continue;
                }

                double secondValue = double.NaN;
                try
                {
                    secondValue = (double)row.Cells[2].Value;
                }
                catch
                {
                    secondValue = double.NaN;
                }

                if (double.IsNaN(secondValue) || double.IsInfinity(secondValue))
                {
                    continue;
                }

                if (Math.Abs(secondValue) > double.Epsilon)
                {
                    InsertBar(secondBars, date, secondValue);
                }
            }

            this.state.currentPair.AssetA.barSeries.SetFromList(firstBars);
            this.state.currentPair.Actions.barSeries.SetFromList(secondBars);
            // Recalculation runs only after both series hold their new lists.
            this.state.currentPair.FullRecalc();
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Inserts a flat bar, with open, high, low and close all equal to price and a volume of 1,
        /// keeping the list in date order. It returns false for a null or empty list, a null last
        /// bar or any logged exception. For dates [1, 3, 5], inserting 4 scans past 1 and 3 and
        /// stops at 5, so it goes in at index 2, giving [1, 3, 4, 5].
        /// </summary>
        private static bool InsertBar(List<DataFeed.Bar> bars, DateTime date, double price)
        {
            try
            {
                if (bars == null || bars.Count < 1)
                {
                    return false;
                }

                DataFeed.Bar bar = new DataFeed.Bar(date, price, price, price, price, 1d);
                DataFeed.Bar lastBar = bars[bars.Count - 1];
                if (lastBar == null)
                {
                    return false;
                }

                // Fast path: a date later than the last bar is appended without a scan.
                if (date > ctlSpreadViewStategy.GetBarDate<BarInterface>(lastBar, 'ŝ', 266))
                {
                    bars.Add(bar);
                    return true;
                }

                // The scan assumes ascending dates. It stops at the first bar dated after the new
                // one, so a bar with an equal date is placed after the existing ones: inserting 3
                // into [1, 3, 5] gives [1, 3, 3, 5].
                int previousIndex = -1;
                for (int index = 0; index < bars.Count; index++)
                {
                    if (ctlSpreadViewStategy.GetBarDate<BarInterface>(bars[index], '̧', 880) > date)
                    {
                        break;
                    }

                    previousIndex = index;
                }

                bars.Insert(previousIndex + 1, bar);
                return true;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Closes without touching either bar series.
        /// </summary>
        private void CancelButtonClick(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Cancels every edit by default and re-allows it only for price cells marked as proposed.
        /// The editor then shows as many digits as the cell does.
        /// </summary>
        private void GridBeginEdit(object sender, GridEditEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            e.Cancel = true;
            beeUI.PriceGridCell cell = e.GridCell as beeUI.PriceGridCell;
            if (cell == null)
            {
                return;
            }

            if (cell.ExpiredColor.ToArgb() == Color.Empty.ToArgb())
            {
                return;
            }

            e.Cancel = false;
            beeUI.beeGridDoubleInputEditControl editor = e.EditControl as beeUI.beeGridDoubleInputEditControl;
            if (editor == null)
            {
                return;
            }

            string format = ctlSpreadViewTechnical.ႷႰ(15, 7, 1381633053, null);
            // The digit count is appended to the decoded format prefix to give the editor's
            // display format.
            editor.DisplayFormat = format + cell.Digits.ToString();
        }

        /// <summary>
        /// The components container is disposed only when disposing is true, then the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a panel holding a table layout, with the grid spanning three columns in row 1 and
        /// the OK and Cancel buttons in row 2. The OK button is kept in state.button and wired to
        /// OkButtonClick. Several grid options set here, such as PrimaryGrid.ReadOnly, are set
        /// before the constructor's own grid configuration runs.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PairSpreadForm));
            this.state.panel = new PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.dataGrid = new beeSuperGrid();
            this.state.button = new ButtonX();
            this.cancelButton = new ButtonX();
            this.state.panel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            this.state.panel.CanvasColor = Color.Empty;
            this.state.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.state.panel.Controls.Add(this.layoutPanel);
            this.state.panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.state.panel, lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 2, null, 542937348));
            this.state.panel.Name = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 5, null, 542937347);
            this.state.panel.Style.Alignment = StringAlignment.Center;
            this.state.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.state.panel.Style.Border = eBorderType.SingleLine;
            this.state.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.state.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.state.panel.Style.GradientAngle = 90;
            resources.ApplyResources(this.layoutPanel, lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 7, null, 868755633));
            this.layoutPanel.Controls.Add(this.dataGrid, 1, 1);
            this.layoutPanel.Controls.Add(this.state.button, 2, 2);
            this.layoutPanel.Controls.Add(this.cancelButton, 3, 2);
            this.layoutPanel.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 4, null, 868755634);
            this.dataGrid.BackColor = ZScoreBacktestResult.Ⴅ('ǻ', 459);
            this.layoutPanel.SetColumnSpan(this.dataGrid, 3);
            resources.ApplyResources(this.dataGrid, SpreadUtilities.GetCachedString(null, 2, 1529762865));
            this.dataGrid.ExpandButtonType = ExpandButtonType.None;
            this.dataGrid.ForeColor = ZScoreBacktestResult.Ⴅ('ĥ', 276);
            this.dataGrid.LicenseKey = PairChartControl.DecodeString(8, 34843285, 7, typeof(SpreadChartView2));
            this.dataGrid.Name = SpreadUtilities.GetCachedString(null, 6, 1529762869);
            frmOverspreadNotification.ConfigureGridPanel<GridPanel>(this.dataGrid.PrimaryGrid, false, 'ǖ', 486);
            ctlSpreadViewTechnical.ႷႳ<GridPanel>(this.dataGrid.PrimaryGrid, true, 896, 929);
            lorriTix.Resources.Forms.frmManualPair_it.ApplyGridPanelOptions<GridPanel>(this.dataGrid.PrimaryGrid, true, 848, 850);
            this.dataGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            this.dataGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.dataGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            this.dataGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
            this.dataGrid.PrimaryGrid.GroupByRow.WatermarkText = PairChartControl.DecodeString(0, 34843252, 8, typeof(lorriTix.Resources.Classes.CointegrationPair));
            this.dataGrid.PrimaryGrid.MultiSelect = false;
            this.dataGrid.PrimaryGrid.ReadOnly = true;
            this.dataGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.dataGrid.PrimaryGrid.RowHeaderWidth = 40;
            this.dataGrid.PrimaryGrid.ShowCheckBox = false;
            this.dataGrid.PrimaryGrid.ShowDropShadow = false;
            this.dataGrid.PrimaryGrid.ShowRowGridIndex = true;
            this.dataGrid.PrimaryGrid.ShowTreeButton = false;
            this.state.button.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.state.button, lorriTix.Resources.Classes.Filters.DecodeString(8, 'Ì', 1780460928, 1));
            this.state.button.Name = lorriTix.Resources.Classes.Filters.DecodeString(6, ']', 1780460942, 3);
            this.state.button.Style = eDotNetBarStyle.StyleManagerControlled;
            this.state.button.Click += new EventHandler(this.OkButtonClick);
            this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, PairChartControl.DecodeString(2, 34843374, 8, typeof(StrategySnapshot)));
            this.cancelButton.Name = PairChartControl.DecodeString(7, 34843371, 12, typeof(lorriTix.Resources.Forms.MainForm.Common));
            this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cancelButton.Click += new EventHandler(this.CancelButtonClick);
            resources.ApplyResources(this, lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(ctlCointegrationResult.OnCalculateCompleteDelegate), 54064190, null, 1));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.state.panel);
            this.DoubleBuffered = true;
            base.Name = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 5, null, 542937937);
            this.state.panel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The key and seed arguments are not read; only checkBox is used.
        /// </summary>
        internal static bool IsChecked<T0>(T0 checkBox, char key, int seed) where T0 : CheckBoxX
        {
            return checkBox.Checked;
        }

        /// <summary>
        /// Monitor.Enter sets lockTaken to true once the lock is held, so a caller must call
        /// Monitor.Exit only when lockTaken is true.
        /// </summary>
        internal static void EnterLock<T0>(T0 lockObject, ref bool lockTaken, char key, int seed)
        {
            System.Threading.Monitor.Enter(lockObject, ref lockTaken);
        }

        internal static void SetReorderTabsEnabled<T0>(T0 tabControl, bool enabled, int seed, char key) where T0 : SuperTabControl
        {
            tabControl.ReorderTabsEnabled = enabled;
        }

        internal static ElementStyle GetMouseOverStyle<T0>(T0 panel, int key, int seed) where T0 : PanelControl
        {
            return panel.StyleMouseOver;
        }

        internal static InputButtonSettings GetFreeTextButtonSettings<T0>(T0 input, char key, char seed) where T0 : NumericInputBase
        {
            return input.ButtonFreeText;
        }

        /// <summary>
        /// Each call returns a new Process component for the running process, and that component is
        /// disposable.
        /// </summary>
        internal static System.Diagnostics.Process GetCurrentProcessInfo(char key, int seed)
        {
            return System.Diagnostics.Process.GetCurrentProcess();
        }

        /// <summary>
        /// Behavior on an out-of-range index is that of the collection's indexer; key and seed are
        /// not read.
        /// </summary>
        internal static GridColumn GetColumnAt<T0>(T0 columns, int index, char key, char seed) where T0 : GridColumnCollection
        {
            return columns[index];
        }

        /// <summary>
        /// Values match the column positions 0, 1 and 2 that the constructor and OkButtonClick use
        /// as cell indexes, so reordering them breaks that mapping.
        /// </summary>
        internal enum GridColumnId
        {
            Date,
            FirstValue,
            SecondValue
        }

        /// <summary>
        /// A holder of control references; the constructor assigns nothing, so every field is null
        /// until set by its user.
        /// </summary>
        internal sealed class FormControls
        {
            internal IContainer components;

            internal beeUI.beeTableLayoutPanel layoutPanel;

            internal ButtonX button;

            internal System.Windows.Forms.Label label;

            internal ProgressBarX progressBar;

            internal beeUI.beeSuperGrid grid;

            internal GridColumn firstColumn;

            internal GridColumn secondColumn;

            internal GridColumn thirdColumn;

            internal FormControls()
            {
            }
        }

        // Its one user, SpreadChartControl, reads these under these names.
        internal struct ViewState
        {
            internal int MouseX;

            internal int MouseY;

            internal Color LabelColor;

            internal beeUI.LastValueMarker ValueMarker;

            internal IContainer Resource;
        }
    }
}
