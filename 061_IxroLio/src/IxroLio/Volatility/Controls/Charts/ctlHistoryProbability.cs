/*
 * A WinForms part control that shows a chart above a grid with one column per entry of a shared
 * probability array. The constructor sets colors and "nothing yet" values, builds the chart and
 * grid, and wires chart mouse and paint events and grid formatting and selection events. The
 * gridHost view state holds the series holder, colors, strip lines, grid, range slider and the row
 * and column indexes. When WndProc receives message code 1025, it takes the pending bar series
 * from the holder and fills both the grid and the first chart series. Dispose stops any running
 * history context, then releases the wait handle and components.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Views;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlHistoryProbability : AbstractPartControl
    {
        /// <summary>
        /// Static, so every instance shares it; ConfigureGrid reads its Length, so it must be
        /// assigned before any instance is built.
        /// </summary>
        private static double[] ProbabilityValues;

        /// <summary>
        /// Gets or sets the historical bars count.
        /// </summary>
        /// <value>
        /// The historical bars count.
        /// </value>
        public int HistoricalBarsCount
        {
            // The count lives in the shared view state's ColumnIndex, so code reading gridHost
            // sees the same value.
            get
            {
                return gridHost.ColumnIndex;
            }

            private set
            {
                gridHost.ColumnIndex = value;
            }
        }

        private Color LineColor;

        private Color secondaryColor;

        private Color tertiaryColor;

        private Color accentColor;

        private Color MarkerColor;

        /// <summary>
        /// NaN until a value is known.
        /// </summary>
        private double lastValue;

        private StripLine ReferenceStripLine;

        /// <summary>
        /// Created unsignaled in the constructor and released in Dispose.
        /// </summary>
        private ManualResetEvent readySignal;

        /// <summary>
        /// Guid.Empty means no history context is running, and Dispose calls StopHistory only for a
        /// non-empty id.
        /// </summary>
        private Guid historyContextId;

        private List<OptionChainTradingClassExpirySelection> expirySelections;

        private Chart chart;

        private PanelEx HeaderPanel;

        private ExpandableSplitter chartSplitter;

        private Panel chartPanel;

        private beeTableLayoutPanel layoutPanel;

        private Label titleLabel;

        private Label statusLabel;

        private Label captionLabel;

        private StringTable.ChartViewState gridHost;

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
        /// thread's queue, or zero if there is none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        public ctlHistoryProbability()
        {
            // The view state is created first because the following lines store colors and
            // starting values into it before InitializeComponent runs.
            gridHost = new StringTable.ChartViewState();
            // The holder starts empty; WndProc later takes a BarSerie out of it.
            gridHost.BarSeries = new ThreadSafeObject<BarSerie>(null);
            #region COLORS
            LineColor = ImpliedVolatilityChart.ColorForCode('Ɔ', 486);
            gridHost.LineColor = ColorPickerForm.GetDefaultColor(231, 221);
            secondaryColor = Resources.CtlHistoricalImpliedComparison.GetNamedColor('΅', 929);
            tertiaryColor = ImpliedVolatilityChart.ColorForCode('Ϙ', 953);
            gridHost.HighColor = Resources.CtlHistoricalImpliedComparison.GetNamedColor('ͱ', 850);
            accentColor = Resources.CtlHistoricalImpliedComparison.GetNamedColor('¶', 150);
            gridHost.LowColor = Resources.CtlHistoricalImpliedComparison.GetNamedColor('̬', 781);
            MarkerColor = Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ö', 247);
            #endregion COLORS
            // NaN, DateTime.MinValue, -1 and Guid.Empty mark price, time range, selected row and
            // history context as not yet set.
            gridHost.PriceValue = double.NaN;
            lastValue = double.NaN;
            gridHost.StartTime = DateTime.MinValue;
            gridHost.EndTime = DateTime.MinValue;
            gridHost.RowIndex = -1;
            historyContextId = Guid.Empty;
            InitializeComponent();

            ctlImpliedCompare.InitializeControl(this, 531, 'ɂ');

            if (!Resources.ctlImpliedRealTime.IsControlReady(this, 'Ĥ', 289))
            {
                // If the readiness check fails, a window handle is created now, so the control can
                // receive messages such as the one WndProc handles even before it is shown.
                CreateHandle();
            }
            Resources.CtlSkewness.InitializeChart(chart, 405, 386);
            SerializationExtensions.ApplyMetroStyle(gridHost.RangeSlider, 'Ϝ', 961);
            // Range slider and chart members on gridHost are used only from here on, after
            // InitializeComponent has run.
            UiPropertyHelpers.AddRangeChangedHandler(gridHost.RangeSlider, new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(OnRangeSliderChanged), 123, 75);
            readySignal = new ManualResetEvent(false);

            // Strip lines are picked by position: the upper one is index 0 on the X axis of the
            // first chart area, and the lower, middle, margin and reference lines are indexes 0 to
            // 3 on the other axis, so that axis must already hold at least four.
            gridHost.UpperStripLine = Comparison.CtlHistoricalImpliedComparison.GetStripLines(UiPropertyHelpers.GetChartAxisX(ctlVolatilityCone.GetChartAreas(chart, 'ǿ', 'ǹ')[0], 27, 84), 167, 167)[0];
            gridHost.LowerStripLine = Comparison.CtlHistoricalImpliedComparison.GetStripLines(Comparison.CtlHistoricalImpliedComparison.GetChartAxis(ctlVolatilityCone.GetChartAreas(chart, 'Ȫ', 'Ȭ')[0], 460, 459), 742, 742)[0];
            gridHost.MiddleStripLine = Comparison.CtlHistoricalImpliedComparison.GetStripLines(Comparison.CtlHistoricalImpliedComparison.GetChartAxis(ctlVolatilityCone.GetChartAreas(chart, '̧', '̡')[0], 535, 528), 355, 355)[1];
            gridHost.MarginStripLine = Comparison.CtlHistoricalImpliedComparison.GetStripLines(Comparison.CtlHistoricalImpliedComparison.GetChartAxis(ctlVolatilityCone.GetChartAreas(chart, '˗', 'ˑ')[0], 138, 141), 444, 444)[2];
            ReferenceStripLine = Comparison.CtlHistoricalImpliedComparison.GetStripLines(Comparison.CtlHistoricalImpliedComparison.GetChartAxis(ctlVolatilityCone.GetChartAreas(chart, 'ʀ', 'ʆ')[0], 771, 772), 550, 550)[3];

            // All five strip lines get negative infinity through the same helper before any data
            // arrives.
            CtlRealTimeImpliedVolatility.SetStripLineInterval(gridHost.LowerStripLine, double.NegativeInfinity, 'Ĺ', 'į');
            CtlRealTimeImpliedVolatility.SetStripLineInterval(gridHost.MiddleStripLine, double.NegativeInfinity, 'Ǽ', 'Ǫ');
            CtlRealTimeImpliedVolatility.SetStripLineInterval(gridHost.MarginStripLine, double.NegativeInfinity, 'ʊ', 'ʜ');
            CtlRealTimeImpliedVolatility.SetStripLineInterval(ReferenceStripLine, double.NegativeInfinity, 'ö', 'à');
            CtlRealTimeImpliedVolatility.SetStripLineInterval(gridHost.UpperStripLine, double.NegativeInfinity, 'é', 'ÿ');

            SerializationExtensions.GetSeriesCollection(chart, 241, 185)[0].LegendText = StringTable.LookupString(2L, 5, 1668618403, null);

            // Assumes the chart defines at least three titles.
            chart.Titles[2].Text = Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604672860);

            // Wheel, enter, leave and move events on the chart, and its pre-paint, go to the
            // handlers named here.
            chart.MouseWheel += OnSliderMouseDrag;
            chart.MouseEnter += OnParentChanged;
            chart.MouseLeave += OnAttachedControlChanged;
            chart.MouseMove += OnChartMouseUp;
            chart.PrePaint += Chart_PrePaint;
            ConfigureGrid();
            GridStyle.SetSuperGridStyle(gridHost.Grid, Font);
            // One row at a time is selectable, and a selection change redraws the chart from the
            // grid.
            gridHost.Grid.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.RowWithCellHighlight;
            gridHost.Grid.PrimaryGrid.MultiSelect = false;
            gridHost.Grid.GetCellFormattedValue += FormatCellValue;
            gridHost.Grid.GetCellStyle += ApplyProbabilityCellStyle;
            gridHost.Grid.SelectionChanged += UpdateChartFromGrid;

            // Colors are applied last, once the chart, grid and slider exist.
            ApplyColors();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The history context is stopped before its id is cleared, so a second Dispose
                // call does not stop it again.
                if (historyContextId != Guid.Empty)
                {
                    CtlSkewnessSimplifiedView.StopHistory(historyContextId, 466, 'Ǆ');
                    historyContextId = Guid.Empty;
                }
                if (readySignal != null)
                {
                    Resources.CtlRealTimeImpliedVolatility.DisposeHandle(readySignal, 458, 'ǽ');
                    readySignal = null;
                }
                if (gridHost.Components != null)
                {
                    gridHost.Components.Dispose();
                    gridHost.Components = null;
                }
                if (expirySelections != null)
                {
                    expirySelections = null;
                }
            }
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // WndProc runs on the thread that owns the handle, so filling the grid and chart here
            // happens on the UI thread.
            if (SerializationExtensions.GetMessageCode(ref m, 347, 258) == 1025)
            {
                // Null is stored in the holder and whatever Set returns is used; only a BarSerie
                // result is drawn, and the message is consumed either way.
                object barSerie = gridHost.BarSeries.Set(null);
                if (barSerie is BarSerie)
                {
                    PopulateGrid(expirySelections, (BarSerie)barSerie);
                    var series = SerializationExtensions.GetSeriesCollection(chart, 13, 69)[0];
                    PopulateSeries((BarSerie)barSerie, series);
                }
                return;
            }
            base.WndProc(ref m);
        }

        private void ConfigureGrid()
        {
            int displayIndex = 0;
            // Existing grid columns are cleared first, so calling this again does not add
            // duplicate probability columns.
            Resources.CtlHistoricalImpliedComparison.ClearGridColumns(ImpliedVolatilityChart2.GetGridColumns(Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(gridHost.Grid, 112, 'U'), 302, 265), 3, 'T');
            StringTable.SetRowHeaderText(UiPropertyHelpers.GetColumnHeader(Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(gridHost.Grid, 893, '͘'), 'ɩ', 'Ȯ'), Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604672835), 'E', 70);

            double[] valueArray = ProbabilityValues;
            for (int column_id = 0; column_id < valueArray.Length; column_id++)
            {
                double key = valueArray[column_id];
                // The number format is the looked-up prefix joined with the decimal count computed
                // for this key.
                string prefix = StringTable.LookupString(10L, 4, 1668619212, null);
                int decimals = Resources.ctlImpliedVolatilityStandard.GetDecimalPlaces(key, 531, 585);
                string format = VolatilityViewSettings.ConcatStrings(prefix, decimals.ToString(), 396, 'ǥ');

                GridColumn column = (GridColumn)Resources.CtlRealTimeImpliedVolatility.GetGridColumn(new GenericColumnTag
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    columnID = key,
                    HeaderText = VolatilityViewSettings.ConcatStrings(key.ToString(format, SnapshotCache.GetCulture('Ħ', 310)), Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604672892), 407, 'Ǿ'),
                    NumericFormat = Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604672880),
                    ReadOnly = true,
                    FixedWidth = true,
                    Width = 40
                }, 971, 898);

                // A column that the helper does not return is skipped, and it does not use up a
                // display index: with three values where the second gives null, the first and
                // third get indexes 0 and 1.
                if (column == null)
                {
                    continue;
                }
                column.DisplayIndex = displayIndex++;
                // Sorting is switched off and columns are read-only, so the order of probability
                // columns stays as built.
                column.ColumnSortMode = ColumnSortMode.None;
                gridHost.Grid.PrimaryGrid.Columns.Add(column);
            }
            // Runs once after every column is added, so widths are sized over the whole header
            // set.
            GridStyle.AutoSizeColumns(gridHost.Grid.PrimaryGrid, Font);
        }
    }
}
