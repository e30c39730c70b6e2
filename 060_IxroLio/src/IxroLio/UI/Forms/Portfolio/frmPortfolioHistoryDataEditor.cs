/*
 * Shows one portfolio history, split by timeframe, in an editable grid and lets the user zero out
 * stored values. The constructor hides or shows one of two column groups, fills the interval box
 * with ten fixed timeframes and picks the one matching the given timeframe. Choosing an interval
 * rebuilds the grid rows, ordered by date key, from the data stored for that timeframe. A
 * right-click records the clicked row and column in shared fields. The reset menu handlers read
 * those fields, clear them, and then write zero (one for the exchange rate) into the data objects
 * and the grid cells. A set of static generic helpers below the form forward a value to one member
 * of a library object.
 */
using App.OptionStrategyEditors;
using calneVo;
using galdaLio.Misc;
using galdaLio.Portfolio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Controls;
using IxroLio.UI.Forms.Securities;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace IxroLio.UI.Forms.Portfolio
{
    public partial class frmPortfolioHistoryDataEditor : MetroForm
    {
        /// <summary>
        /// Gates the OnTimeFrameChanged event. While it is false, the interval handler still
        /// rebuilds the grid but does not notify subscribers. It is assigned only in the
        /// constructor, around the initial interval selection.
        /// </summary>
        private readonly bool autoChangeTimeframe;
        /// <summary>
        /// Column under the last right-click. The reset handlers read it and then clear it through
        /// DeSelectedColumnRow.
        /// </summary>
        private GridColumn selectedColumn;
        private IContainer components;
        private PanelEx mainPanel;
        private beeTableLayoutPanel tableLayoutPanel;
        private Label lbl_Caption;
        private ComboBoxEx cmBoxIntervals2;
        private GridColumn valueColumnA;
        private GridColumn valueColumnB;
        private GridColumn valueColumnC;
        private ContextMenuStrip contextMenu_Options;
        private ToolStripMenuItem resetRowToolStripMenuItem;
        private ToolStripMenuItem resetColumnToolStripMenuItem;
        private GridColumn exchangeRateColumn;
        private GridColumn valueColumnD;
        private GridColumn assetCurrencyColumnA;
        private GridColumn assetCurrencyColumnB;
        private GridColumn assetCurrencyColumnC;
        private GridColumn rhoAssetCurrencyColumn;
        /// <summary>
        /// Shared state for this form: the grid, most of its columns, the edited history, the
        /// selected row, the current periodicity and the column-group flag.
        /// </summary>
        private GlobalEvents.GridControls controls = new GlobalEvents.GridControls();

        public frmPortfolioHistoryDataEditor(
            MultiTimeframeHistory<PortfolioHistoryData> dataToEdit = null,
            DataFeed.PeriodicityPair timeframe = null,
            bool assetCurrencyData = true)
        {
            controls.isLoaded = true;
            autoChangeTimeframe = true;

            InitializeComponent();

            // The icon is optional. When the file is not beside the executable, the form keeps its
            // default icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "PortfolioHistory.ico");
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }

            // The history must be stored before an interval is selected below, because the
            // interval handler returns early when the history is null.
            controls.historyData = dataToEdit;
            // The flag chooses the column group shown by RebuildColumnVisibility. True shows the
            // asset-currency group and false shows the other group.
            controls.isLoaded = assetCurrencyData;

            controls.superGrid.Font = this.Font;
            FrmPortfolioHistorySettings.ConfigurePanel<GridPanel>(controls.superGrid.PrimaryGrid, true, 'R', 68);
            TShortPutExercisePosition.ConfigureGridContainer(controls.superGrid.PrimaryGrid, false, '\u00A8', '\u00AD');

            // The handlers are attached before any rows are loaded, so the first rows built are
            // already formatted and coloured.
            controls.superGrid.GetCellFormattedValue += superGridControl1_GetCellFormattedValue;
            controls.superGrid.GetCellStyle += superGridControl1_GetCellStyle;
            controls.superGrid.BeginEdit += superGridControl1_BeginEdit;
            controls.superGrid.EndEdit += superGridControl1_EndEdit;
            controls.superGrid.CellMouseUp += superGridControl1_CellMouseUp;

            RebuildColumnVisibility();

            // Any SelectedIndexChanged raised while the box is filled below rebuilds the grid but
            // stays silent towards OnTimeFrameChanged.
            autoChangeTimeframe = false;
            cmBoxIntervals2.BeginUpdate();
            cmBoxIntervals2.Items.Clear();
            // The order of these ten items is relied on by the index switch below: indexes 0 to 4
            // are minute bars, 5 to 7 are hour bars, 8 is daily and 9 is weekly.
            cmBoxIntervals2.Items.Add(new DataFeed.PeriodicityPair(Periodicity.Minutely, 1));
            cmBoxIntervals2.Items.Add(new DataFeed.PeriodicityPair(Periodicity.Minutely, 5));
            cmBoxIntervals2.Items.Add(new DataFeed.PeriodicityPair(Periodicity.Minutely, 10));
            cmBoxIntervals2.Items.Add(new DataFeed.PeriodicityPair(Periodicity.Minutely, 15));
            cmBoxIntervals2.Items.Add(new DataFeed.PeriodicityPair(Periodicity.Minutely, 30));
            cmBoxIntervals2.Items.Add(new DataFeed.PeriodicityPair(Periodicity.Hourly, 1));
            cmBoxIntervals2.Items.Add(new DataFeed.PeriodicityPair(Periodicity.Hourly, 2));
            cmBoxIntervals2.Items.Add(new DataFeed.PeriodicityPair(Periodicity.Hourly, 4));
            cmBoxIntervals2.Items.Add(new DataFeed.PeriodicityPair(Periodicity.Daily, 1));
            cmBoxIntervals2.Items.Add(new DataFeed.PeriodicityPair(Periodicity.Weekly, 1));

            // Maps the requested timeframe to its list position. An unlisted interval falls back
            // to the first entry of its periodicity, so Minutely 3 selects index 0 and Hourly 3
            // selects index 5. Any other periodicity, such as Monthly, and a null timeframe both
            // select Daily at index 8.
            if (timeframe != null)
            {
                switch (timeframe.Periodicity)
                {
                    case Periodicity.Minutely:
                        {
                            switch (timeframe.Interval)
                            {
                                case 1:
                                    cmBoxIntervals2.SelectedIndex = 0;
                                    break;
                                case 5:
                                    cmBoxIntervals2.SelectedIndex = 1;
                                    break;
                                case 10:
                                    cmBoxIntervals2.SelectedIndex = 2;
                                    break;
                                case 15:
                                    cmBoxIntervals2.SelectedIndex = 3;
                                    break;
                                case 30:
                                    cmBoxIntervals2.SelectedIndex = 4;
                                    break;

                                default:
                                    cmBoxIntervals2.SelectedIndex = 0;
                                    break;
                            }
                            break;
                        }
                    case Periodicity.Hourly:
                        {
                            switch (timeframe.Interval)
                            {
                                case 1:
                                    cmBoxIntervals2.SelectedIndex = 5;
                                    break;
                                case 2:
                                    cmBoxIntervals2.SelectedIndex = 6;
                                    break;
                                case 4:
                                    cmBoxIntervals2.SelectedIndex = 7;
                                    break;

                                default:
                                    cmBoxIntervals2.SelectedIndex = 5;
                                    break;
                            }
                            break;
                        }
                    case Periodicity.Daily:
                        {
                            cmBoxIntervals2.SelectedIndex = 8;
                            break;
                        }
                    case Periodicity.Weekly:
                        {
                            cmBoxIntervals2.SelectedIndex = 9;
                            break;
                        }
                    default:
                        cmBoxIntervals2.SelectedIndex = 8;
                        break;
                }
            }
            else
            {
                cmBoxIntervals2.SelectedIndex = 8;
            }

            cmBoxIntervals2.EndUpdate();
            autoChangeTimeframe = true;
        }

        /// <summary>
        /// Current grid timeframe, stored in the shared controls object. It is assigned only by the
        /// interval handler and is hidden from the designer and the property grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DataFeed.PeriodicityPair TimeFrame
        {
            get { return controls.periodicity; }
            private set { controls.periodicity = value; }
        }

        /// <summary>
        /// Raised after the interval handler rebuilds the grid, as long as autoChangeTimeframe is
        /// true. That also covers the rebuild at the end of the all-timeframes column reset.
        /// </summary>
        public event EventHandler OnTimeFrameChanged;

        /// <summary>
        /// Splits the columns into two groups with opposite visibility, so exactly one group is
        /// shown for a given flag value. The date column is not listed, so it keeps whatever
        /// visibility it already has.
        /// </summary>
        private void RebuildColumnVisibility()
        {
            controls.symbolColumn.Visible = !controls.isLoaded;
            controls.priceColumn.Visible = !controls.isLoaded;
            valueColumnA.Visible = !controls.isLoaded;
            valueColumnB.Visible = !controls.isLoaded;
            controls.dateColumn.Visible = !controls.isLoaded;
            controls.volumeColumn.Visible = !controls.isLoaded;
            valueColumnD.Visible = !controls.isLoaded;
            valueColumnC.Visible = !controls.isLoaded;
            controls.openColumn.Visible = !controls.isLoaded;
            controls.highColumn.Visible = !controls.isLoaded;
            controls.lowColumn.Visible = !controls.isLoaded;
            controls.closeColumn.Visible = !controls.isLoaded;
            exchangeRateColumn.Visible = !controls.isLoaded;

            controls.rateColumn.Visible = controls.isLoaded;
            controls.expiryColumn.Visible = controls.isLoaded;
            assetCurrencyColumnA.Visible = controls.isLoaded;
            assetCurrencyColumnB.Visible = controls.isLoaded;
            assetCurrencyColumnC.Visible = controls.isLoaded;
            controls.strikeColumn.Visible = controls.isLoaded;
            controls.typeColumn.Visible = controls.isLoaded;
            controls.bidColumn.Visible = controls.isLoaded;
            controls.askColumn.Visible = controls.isLoaded;
            controls.impliedVolColumn.Visible = controls.isLoaded;
            controls.deltaColumn.Visible = controls.isLoaded;
            rhoAssetCurrencyColumn.Visible = controls.isLoaded;
        }

        /// <summary>
        /// Supplies display text for a cell. A date column cell is cast to DateTime and formatted
        /// for the current periodicity. The exchange rate column shows two decimals. Every other
        /// column uses the currency string formatter. A null or NaN value, or any exception, leaves
        /// the grid's default text in place.
        /// </summary>
        void superGridControl1_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.Value == null)
                return;

            // No format is applied until an interval has set TimeFrame.
            if (e.GridCell.GridColumn == controls.adjustedColumn)
            {
                if (TimeFrame == null)
                    return;

                try
                {
                    DateTime date = (DateTime)e.GridCell.Value;
                    string format;
                    // Daily, weekly and monthly bars show the date only. Intraday bars also show
                    // hours and minutes, so an hourly row ends with, for example, 14:00.
                    switch (TimeFrame.Periodicity)
                    {
                        case Periodicity.Daily:
                        case Periodicity.Weekly:
                        case Periodicity.Monthly:
                            format = "MM/dd/yyyy";
                            break;
                        default:
                            format = "MM/dd/yyyy HH:mm";
                            break;
                    }

                    e.FormattedValue = date.ToString(format);
                }
                catch
                {
                }
            }
            else if (e.GridCell.GridColumn == exchangeRateColumn)
            {
                try
                {
                    double value = e.GridCell.Value.ConvertToDouble();

                    if (double.IsNaN(value))
                        return;

                    // Uses the invariant culture, so the decimal separator is always a dot:
                    // 1.23456 displays as 1.23.
                    e.FormattedValue = value.ToString("0.00", CultureInfo.InvariantCulture);
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    double value = e.GridCell.Value.ConvertToDouble();

                    if (double.IsNaN(value))
                        return;

                    e.FormattedValue = value.ToCurrencyString(string.Empty);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Colours numeric cells by sign. Positive values get a green shade and negative values a
        /// red shade. Zero, invalid values and the date column keep the default style.
        /// </summary>
        private void superGridControl1_GetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.Value == null || e.Style == null)
                return;

            if (e.GridCell.GridColumn == controls.adjustedColumn)
                return;

            try
            {
                double value = IxroLio.UI.Resources.frmCustomFilterStrikes.ConvertValueToDouble(e.GridCell.Value, 's', 80);

                // Values whose magnitude is below double.Epsilon count as zero and are left
                // uncoloured.
                if (App.MarketSessions.BrokerAccountsPanel.IsInvalidValue(value, '\u019F', 427) || Math.Abs(value) < double.Epsilon)
                    return;

                // The shade depends on the canvas brightness. On a canvas with luminance above
                // 127, darker colours are used. For example, luminance 200 and a value of -5 give
                // Maroon, while luminance 40 and the same value give Coral.
                int luminance = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance();
                Color fc;

                if (value > 0d)
                {
                    fc = luminance > 127 ? Color.Green : Color.PaleGreen;
                }
                else
                {
                    fc = luminance > 127 ? Color.Maroon : Color.Coral;
                }

                e.Style.TextColor = fc;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Right-click only. The row and column are stored before the menu opens, because the
        /// menu's handlers act on these stored values and not on the grid's current selection.
        /// </summary>
        void superGridControl1_CellMouseUp(object sender, GridCellMouseEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            if (e.Button != MouseButtons.Right)
                return;

            controls.selectedRow = e.GridCell.GridRow;
            selectedColumn = e.GridCell.GridColumn;
            contextMenu_Options.Show(Cursor.Position);
        }

        /// <summary>
        /// Clears both stored targets. A menu click that arrives without a new right-click then
        /// does nothing.
        /// </summary>
        void DeSelectedColumnRow()
        {
            selectedColumn = null;
            controls.selectedRow = null;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the grid for the chosen interval. Nothing happens when no item is selected or
        /// no history is loaded.
        /// </summary>
        private void cmBoxIntervals2_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataFeed.PeriodicityPair selectedTimeframe = cmBoxIntervals2.SelectedItem as DataFeed.PeriodicityPair;
            if (selectedTimeframe == null || controls.historyData == null)
                return;

            // TimeFrame is set before the data lookup. When the timeframe has no data, TimeFrame
            // still changes but the grid keeps its previous rows.
            TimeFrame = selectedTimeframe;
            var selectedSecurityPortfolioHistoryData = controls.historyData.GetDataFromPeriodicity(selectedTimeframe);
            if (selectedSecurityPortfolioHistoryData == null)
                return;

            // Bracketing the clear and the adds in BeginDataUpdate and EndDataUpdate makes the
            // grid refresh once, not once per row.
            controls.superGrid.PrimaryGrid.BeginDataUpdate();
            controls.superGrid.PrimaryGrid.Rows.Clear();

            // Rows are added in ascending key order, oldest first. Entries with a null value get
            // no row.
            foreach (var tfHData in selectedSecurityPortfolioHistoryData.OrderBy(x => x.Key))
            {
                if (tfHData.Value == null)
                    continue;

                PortfolioHistoryData value = tfHData.Value;
                // Cell positions must follow the grid's column order, because each value lands in
                // the column at the same index. The key is used as the first cell and again as the
                // row Tag, and the reset-row handler reads it back from the Tag.
                GridRow row = new GridRow(new object[]
                {
                    tfHData.Key,
                    DividendsEditor.GetHistoryValue(value, '\u0370', '\u031A'),
                    SecurityDetailsControl.GetHistoryValue(value, 740, '\u028B'),
                    IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetPortfolioHistoryValue(value, 6, 52),
                    IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetPortfolioHistoryValue(value, 281, 296),
                    SecurityDetailsControl.GetHistoryValue(value, 226, '\u0092'),
                    UnderlyingEditor.GetHistoryRealized(value, '\u0096', 177),
                    UnderlyingEditor.GetHistoryMetric(value, 360, '\u0115'),
                    OptionEditorControl.GetPortfolioValue(value, 637, 565),
                    SecurityDetailsControl.GetHistoryValue(value, 140, '\u00FF'),
                    DividendsEditor.GetHistoryValue(value, '\u0011', '}'),
                    UnderlyingEditor.GetHistoryMetric(value, 683, '\u02D4'),
                    SecurityDetailsControl.GetHistoryValue(value, 71, '3'),
                    DividendsEditor.GetHistoryValue(value, '\u01CB', '\u01A0'),
                    IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetPortfolioHistoryValue(value, 225, 209),
                    UnderlyingEditor.GetHistoryRealized(value, '\u03CB', 994),
                    UnderlyingEditor.GetHistoryRealized(value, '\u00FA', 210),
                    UnderlyingEditor.GetHistoryMetric(value, 533, '\u026B'),
                    SecurityDetailsControl.GetHistoryValue(value, 337, '\u0123'),
                    SecurityDetailsControl.GetHistoryValue(value, 733, '\u02AC'),
                    IxroLio.UI.Resources.FrmAnalysisOutputSetup.GetPortfolioHistoryValue(value, 819, 775),
                    SecurityDetailsControl.GetHistoryValue(value, 787, '\u0366'),
                    value.Theta_AssetCurrency,
                    value.Vega_AssetCurrency,
                    value.Rho_AssetCurrency,
                    value.ExchangeRate
                }) { Tag = tfHData.Key };
                controls.superGrid.PrimaryGrid.Rows.Add(row);
            }

            controls.superGrid.PrimaryGrid.EndDataUpdate();
            // Fill mode sizes the visible columns to share the grid width after the rows change.
            controls.superGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;

            // Skipped while the constructor fills the interval box, so subscribers are told only
            // about later interval changes.
            if (autoChangeTimeframe)
            {
                OnTimeFrameChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Resets every value of the right-clicked row in the stored data, then in its grid cells.
        /// </summary>
        private void resetRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The row is copied before the selection is cleared, so this handler still has its
            // target while a second menu click finds nothing.
            GridRow selectedRow = controls.selectedRow;
            DeSelectedColumnRow();

            if (selectedRow == null)
                return;

            var selectedSecurityPortfolioHistoryData = controls.historyData.GetDataFromPeriodicity(TimeFrame);
            if (selectedSecurityPortfolioHistoryData == null)
                return;

            // The Tag must be a DateTime. A missing or different Tag makes the cast throw, and the
            // handler stops without changes.
            DateTime selectedTimeframe = DateTime.MinValue;
            try
            {
                selectedTimeframe = (DateTime)selectedRow.Tag;
            }
            catch
            {
                return;
            }

            // MinValue and MaxValue are treated as no date and are rejected.
            if (selectedTimeframe == DateTime.MinValue || selectedTimeframe == DateTime.MaxValue)
                return;

            // The key passed on is the one that Keys.FindNearest returns for the row date. When no
            // entry exists at that key, or its value is null, nothing is changed.
            selectedTimeframe = selectedSecurityPortfolioHistoryData.Keys.FindNearest(selectedTimeframe);
            PortfolioHistoryData selectedTimeframeData;
            if (!selectedSecurityPortfolioHistoryData.TryGetValue(selectedTimeframe, out selectedTimeframeData))
            {
                selectedTimeframeData = null;
            }

            if (selectedTimeframeData == null)
                return;

            // The data object is cleared before the cells are touched, so the grid only ever
            // mirrors values that are already reset.
            FrmAnalysisOutputSetup.ClearHistory(selectedTimeframeData, 361, 295);

            controls.superGrid.PrimaryGrid.BeginDataUpdate();
            try
            {
                // Updates the cells in place instead of reloading. The date cell is skipped, the
                // exchange rate becomes 1 and every other cell becomes 0. The finally block makes
                // sure the grid leaves data-update mode even if a cell assignment throws.
                foreach (GridCell cell in selectedRow.Cells)
                {
                    if (cell.GridColumn == null || cell.GridColumn == controls.adjustedColumn)
                        continue;

                    cell.Value = cell.GridColumn == exchangeRateColumn ? 1d : 0d;
                }
            }
            finally
            {
                controls.superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Resets one column for every entry of the current timeframe. The date column and an empty
        /// selection are ignored.
        /// </summary>
        private void resetColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridColumn column = selectedColumn;
            DeSelectedColumnRow();

            if (column == null || column == controls.adjustedColumn)
                return;

            var selectedSecurityPortfolioHistoryData = controls.historyData.GetDataFromPeriodicity(TimeFrame);
            if (selectedSecurityPortfolioHistoryData == null)
                return;

            // Each if branch resets the data field behind one column: zero for all of them except
            // the exchange rate, which is reset to 1. A column with no matching branch leaves the
            // data unchanged.
            foreach (KeyValuePair<DateTime, PortfolioHistoryData> tfHData in selectedSecurityPortfolioHistoryData)
            {
                PortfolioHistoryData value = tfHData.Value;
                if (value == null)
                    continue;

                if (column == valueColumnA)
                    frmSelectOptions.SetPortfolioHistoryValue(value, 0d, '*', '\u0005');
                else if (column == controls.volumeColumn)
                    frmSelectOptions.SetPortfolioHistoryValue(value, 0d, '\u035A', '\u036A');
                else if (column == valueColumnC)
                    UnderlyingEditorControl.SetHistoryValues(value, 0d, '\u0167', '\u0177');
                else if (column == controls.symbolColumn)
                    CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u01CA', 472);
                else if (column == controls.openColumn)
                    CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u03C4', 983);
                else if (column == controls.dateColumn)
                    CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u02E5', 753);
                else if (column == controls.priceColumn)
                    PortfolioHistoryDialog.SetPortfolioValues(value, 0d, '\u03D4', '\u0393');
                else if (column == valueColumnB)
                    frmSelectOptions.SetPortfolioHistoryValue(value, 0d, '\u0273', '\u0242');
                else if (column == controls.closeColumn)
                    CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u026B', 638);
                else if (column == controls.highColumn)
                    CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u03B0', 934);
                else if (column == controls.lowColumn)
                    UnderlyingEditorControl.SetHistoryValues(value, 0d, '\u017B', '\u016A');
                else if (column == valueColumnD)
                    PortfolioHistoryDialog.SetRiskValues(value, 0d, 6, 48);
                else if (column == exchangeRateColumn)
                    PortfolioHistoryDialog.SetPortfolioValues(value, 1d, '\u001D', 'U');
                else if (column == assetCurrencyColumnA)
                    frmSelectOptions.SetPortfolioHistoryValue(value, 0d, '\u0366', '\u0349');
                else if (column == controls.strikeColumn)
                    frmSelectOptions.SetPortfolioHistoryValue(value, 0d, '\u001B', '+');
                else if (column == controls.bidColumn)
                    UnderlyingEditorControl.SetHistoryValues(value, 0d, '\u00E2', '\u00F2');
                else if (column == controls.rateColumn)
                    CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, 'r', 96);
                else if (column == controls.askColumn)
                    CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u010F', 284);
                else if (column == assetCurrencyColumnC)
                    CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u032D', 825);
                else if (column == controls.expiryColumn)
                    PortfolioHistoryDialog.SetPortfolioValues(value, 0d, '\u02B8', '\u02FF');
                else if (column == assetCurrencyColumnB)
                    frmSelectOptions.SetPortfolioHistoryValue(value, 0d, '\u039B', '\u03AA');
                else if (column == rhoAssetCurrencyColumn)
                    CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u02D8', 717);
                else if (column == controls.impliedVolColumn)
                    CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u025D', 587);
                else if (column == controls.deltaColumn)
                    value.Vega_AssetCurrency = 0d;
                else if (column == controls.typeColumn)
                    value.ValueAtRisk_AssetCurrency = 0d;
            }

            // Only the cells of the chosen column are rewritten, with the same value the data
            // received. The row order and the other cells stay as they are.
            controls.superGrid.PrimaryGrid.BeginDataUpdate();
            try
            {
                foreach (GridRow row in controls.superGrid.PrimaryGrid.Rows)
                {
                    if (row == null)
                        continue;

                    // Cells are looked up by column object, not by position, so hidden columns are
                    // handled the same way as visible ones.
                    GridCell cell = row.Cells[column] as GridCell;
                    if (cell != null)
                    {
                        cell.Value = column == exchangeRateColumn ? 1d : 0d;
                    }
                }
            }
            finally
            {
                controls.superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Does the same as the single-timeframe column reset, but for every timeframe listed in
        /// the interval box. Timeframes without data are skipped.
        /// </summary>
        private void resetColumnAllTimeframesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridColumn column = selectedColumn;
            DeSelectedColumnRow();

            if (column == null || column == controls.adjustedColumn)
                return;

            // Only the ten listed timeframes are visited. Data stored under any other periodicity
            // keeps its values.
            foreach (DataFeed.PeriodicityPair timeframe in cmBoxIntervals2.Items)
            {
                var timeframeData = controls.historyData.GetDataFromPeriodicity(timeframe);
                if (timeframeData == null)
                    continue;

                foreach (KeyValuePair<DateTime, PortfolioHistoryData> tfHData in timeframeData)
                {
                    PortfolioHistoryData value = tfHData.Value;
                    if (value == null)
                        continue;

                    if (column == valueColumnA)
                        frmSelectOptions.SetPortfolioHistoryValue(value, 0d, '\u025D', '\u0272');
                    else if (column == controls.volumeColumn)
                        frmSelectOptions.SetPortfolioHistoryValue(value, 0d, '\u00D7', '\u00E7');
                    else if (column == valueColumnC)
                        UnderlyingEditorControl.SetHistoryValues(value, 0d, '\u00B5', '\u00A5');
                    else if (column == controls.symbolColumn)
                        CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u03B4', 934);
                    else if (column == controls.openColumn)
                        CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u035C', 847);
                    else if (column == controls.dateColumn)
                        CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u029D', 649);
                    else if (column == controls.priceColumn)
                        PortfolioHistoryDialog.SetPortfolioValues(value, 0d, '\u00BF', '\u00F8');
                    else if (column == valueColumnB)
                        frmSelectOptions.SetPortfolioHistoryValue(value, 0d, '\u001C', '-');
                    else if (column == controls.closeColumn)
                        CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '[', 78);
                    else if (column == controls.highColumn)
                        CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u019A', 396);
                    else if (column == controls.lowColumn)
                        UnderlyingEditorControl.SetHistoryValues(value, 0d, '\u0363', '\u0372');
                    else if (column == valueColumnD)
                        PortfolioHistoryDialog.SetRiskValues(value, 0d, 14, 56);
                    else if (column == exchangeRateColumn)
                        PortfolioHistoryDialog.SetPortfolioValues(value, 1d, '\u03B4', '\u03FC');
                    else if (column == assetCurrencyColumnA)
                        frmSelectOptions.SetPortfolioHistoryValue(value, 0d, '\u0250', '\u027F');
                    else if (column == controls.strikeColumn)
                        frmSelectOptions.SetPortfolioHistoryValue(value, 0d, '\u01A2', '\u0192');
                    else if (column == controls.bidColumn)
                        UnderlyingEditorControl.SetHistoryValues(value, 0d, '\u019C', '\u018C');
                    else if (column == controls.rateColumn)
                        CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u0329', 827);
                    else if (column == controls.askColumn)
                        CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u038F', 924);
                    else if (column == assetCurrencyColumnC)
                        CtlPortfolioHistoryDataChart.SetGreekValues(value, 0d, '\u02A3', 695);
                    else if (column == controls.expiryColumn)
                        PortfolioHistoryDialog.SetPortfolioValues(value, 0d, '\u018E', '\u01C9');
                    else if (column == assetCurrencyColumnB)
                        frmSelectOptions.SetPortfolioHistoryValue(value, 0d, '\u0194', '\u01A5');
                    else if (column == rhoAssetCurrencyColumn)
                        value.Rho_AssetCurrency = 0d;
                    else if (column == controls.impliedVolColumn)
                        value.Theta_AssetCurrency = 0d;
                    else if (column == controls.deltaColumn)
                        value.Vega_AssetCurrency = 0d;
                    else if (column == controls.typeColumn)
                        value.ValueAtRisk_AssetCurrency = 0d;
                }
            }

            // Rebuilds the grid from the cleared data for the selected interval, instead of
            // editing cells. When autoChangeTimeframe is true, this also raises
            // OnTimeFrameChanged.
            cmBoxIntervals2_SelectedIndexChanged(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose() and not from a
        /// finalizer, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the collection's enumerator. The two check arguments are ignored.
        /// </summary>
        internal static IEnumerator GetCollectionEnumerator<TCollection>(TCollection collection, int check1, int check2) where TCollection : CollectionBase
        {
            return collection.GetEnumerator();
        }

        /// <summary>
        /// Forwards to the trade's IsComplete. The check arguments are ignored.
        /// </summary>
        internal static bool IsTradeComplete<TTrade>(TTrade trade, char check1, char check2) where TTrade : galdaLio.Trades.Trade
        {
            return trade.IsComplete();
        }

        /// <summary>
        /// Sets the splitter's BackColor2. The check arguments have no effect.
        /// </summary>
        internal static void SetSplitterBackColor2<TSplitter>(TSplitter splitter, Color color, int check1, short check2) where TSplitter : ExpandableSplitter
        {
            splitter.BackColor2 = color;
        }

        /// <summary>
        /// The assigned property is chosen by check1 XOR check2 minus 88. A result of 0 sets
        /// ExpandFillColorSchemePart and 1 sets HotBackColorSchemePart. Any other result sets
        /// nothing, so the call has no effect. For example, an XOR of 89 gives 1 and updates the
        /// hot colour part.
        /// </summary>
        internal static void SetSplitterColorScheme<TSplitter>(TSplitter splitter, eColorSchemePart part, char check1, char check2) where TSplitter : ExpandableSplitter
        {
            switch ((check1 ^ check2) - 88)
            {
                case 0:
                    splitter.ExpandFillColorSchemePart = part;
                    break;
                case 1:
                    splitter.HotBackColorSchemePart = part;
                    break;
            }
        }

        /// <summary>
        /// Sets the chart area's alignment style. The check arguments are unused.
        /// </summary>
        internal static void SetChartAreaAlignment<TArea>(TArea area, System.Windows.Forms.DataVisualization.Charting.AreaAlignmentStyles alignment, char check1, char check2) where TArea : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            area.AlignmentStyle = alignment;
        }

        /// <summary>
        /// A name that is not a string becomes null through the as cast, which clears the alignment
        /// target.
        /// </summary>
        internal static void SetAlignWithChartArea<TName, TArea>(TArea area, TName name, short check1, char check2) where TName : class where TArea : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            area.AlignWithChartArea = name as string;
        }

        /// <summary>
        /// Returns the axis strip line collection itself, so changes made to it apply to the axis.
        /// </summary>
        internal static System.Windows.Forms.DataVisualization.Charting.StripLinesCollection GetStripLines<TAxis>(TAxis axis, int check1, char check2) where TAxis : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            return axis.StripLines;
        }

        /// <summary>
        /// The target is chosen by check1 XOR check2 minus 94. A result of 0 sets IsTextAutoFit and
        /// 1 sets Enabled. Any other result leaves the legend unchanged.
        /// </summary>
        internal static void SetLegendState<TLegend>(TLegend legend, bool state, char check1, char check2) where TLegend : System.Windows.Forms.DataVisualization.Charting.Legend
        {
            switch ((check1 ^ check2) - 94)
            {
                case 0:
                    legend.IsTextAutoFit = state;
                    break;
                case 1:
                    legend.Enabled = state;
                    break;
            }
        }

        /// <summary>
        /// A chart area name that is not a string is stored as null, through the as cast.
        /// </summary>
        internal static void SetSeriesChartArea<TName, TSeries>(TSeries series, TName chartArea, char check1, int check2) where TName : class where TSeries : System.Windows.Forms.DataVisualization.Charting.Series
        {
            series.ChartArea = chartArea as string;
        }

        /// <summary>
        /// Reads the field's current Value. The check arguments are unused.
        /// </summary>
        internal static double GetTaValue<TField>(TField field, int check1, short check2) where TField : PrinoTec.EasyScript.TaSdkField
        {
            return field.Value;
        }

        /// <summary>
        /// The target is chosen by check2 XOR check1 minus 30. A result of 0 sets Volatility, 1
        /// sets ThresholdON and 2 sets ThresholdOFF. For example, an XOR of 32 gives 2 and writes
        /// ThresholdOFF. Any other result ignores the value.
        /// </summary>
        internal static void SetOptionThresholds<TOption>(TOption option, double value, short check1, short check2) where TOption : galdaLio.Options.Option
        {
            switch ((check2 ^ check1) - 30)
            {
                case 0:
                    option.Volatility = value;
                    break;
                case 1:
                    option.ThresholdON = value;
                    break;
                case 2:
                    option.ThresholdOFF = value;
                    break;
            }
        }

        /// <summary>
        /// Returns the column header style object held by the default styles. The check arguments
        /// are unused.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperGrid.Style.ColumnHeaderVisualStyles GetColumnHeaderStyles<TStyles>(TStyles styles, short check1, char check2) where TStyles : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles
        {
            return styles.ColumnHeaderStyles;
        }

        /// <summary>
        /// Sets the ribbon bar's item spacing. The check arguments are unused.
        /// </summary>
        internal static void SetRibbonItemSpacing<TBar>(TBar bar, int spacing, int check1, short check2) where TBar : RibbonBar
        {
            bar.ItemSpacing = spacing;
        }

        /// <summary>
        /// Returns the background object of the given style. The check arguments are unused.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperGrid.Style.Background GetBackground<TStyle>(TStyle style, int check1, short check2) where TStyle : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            return style.Background;
        }

        /// <summary>
        /// The target is chosen by check1 XOR check2 minus 53. A result of 0 sets
        /// MaximizeRibbonText, 1 sets MinimizeRibbonText and 2 sets QatAddItemText. Text that is
        /// not a string is stored as null, and any other result changes nothing.
        /// </summary>
        internal static void SetRibbonLocalizationText<TText, TLocalization>(TLocalization localization, TText text, int check1, char check2) where TText : class where TLocalization : RibbonLocalization
        {
            switch ((check1 ^ check2) - 53)
            {
                case 0:
                    localization.MaximizeRibbonText = text as string;
                    break;
                case 1:
                    localization.MinimizeRibbonText = text as string;
                    break;
                case 2:
                    localization.QatAddItemText = text as string;
                    break;
            }
        }

        /// <summary>
        /// Sets whether the price box accepts negative input. The check arguments are unused.
        /// </summary>
        internal static void SetAcceptNegatives<TBox>(TBox box, bool accept, int check1, char check2) where TBox : DataFeedUI.TextBoxPriceControl
        {
            box.AcceptNegatives = accept;
        }
    }
}
