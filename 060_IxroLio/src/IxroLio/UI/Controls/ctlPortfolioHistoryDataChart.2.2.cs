/*
 * Builds and tears down a chart control for portfolio history. The constructor sets defaults such
 * as a daily periodicity, chart colors and volatility settings. After the designer setup it binds
 * thirteen chart series, by fixed index, to named fields and sorts twelve of them into two lists.
 * It attaches a last-value marker to each of those twelve, wires the chart's mouse and paint
 * events, and tags the periodicity menu items. Dispose releases the wait handle and component
 * container, then drops every series, list and marker reference. INT_FullRedraw updates the info
 * panel's visibility before running the base and local redraws.
 */
using galdaLio;
using galdaLio.Analysis;
using DataFeed;
using IxroLio.UI.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using zalneBex;
using IxroLio.UI.Forms.Portfolio;
using IxroLio.UI.Forms.Securities;
using IxroLio.UI.Forms.Security_Editors;
using Nevron.UI.WinForm.Controls;
using App.OptionInfo;

namespace IxroLio.UI.Controls
{
    public partial class ctlPortfolioHistoryDataChart : Controls.AbstractPartControl
    {
        #region Drawing

        public ctlPortfolioHistoryDataChart()
        {
            colorScheme = new BrokerAccountsPanel.ChartComponents();
            // The default periodicity is one day, which matches the tsmDaily item checked at the
            // end of the constructor.
            periodicity = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Day, 1);
            // The date pattern ApplyPeriodicity sets for a daily periodicity.
            caption = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႰႤ(1463269088, 12, 8);
            int scrollBarColor = -1;
            colorScheme.ScrollBarColor = scrollBarColor;
            // Created unsignaled; Dispose closes it through the resource helper.
            repaintSignal = new ManualResetEvent(false);
            allSeries = new List<Series>();
            extraSeriesList = new List<Series>();
            Color NPVSERIES1COLOR = FrmPortfolioHistorySettings.GetColor(722, 767);
            colorScheme.Npv1Color = NPVSERIES1COLOR;
            Color NPVSERIES2COLOR = FrmPortfolioHistorySettings.GetColor(223, 241);
            colorScheme.Npv2Color = NPVSERIES2COLOR;
            Color GRIDCOLOR = BrokerAccountsPanel.PickStatusColor(581, 'ȵ');
            colorScheme.GridColor = GRIDCOLOR;
            Color BACKCOLOR = CtlFuturesTermStructure.GetColor(23, 1);
            colorScheme.BackgroundColor = BACKCOLOR;
            bool bNPVCOMPARISONSFLOATING = (true);
            colorScheme.NpvComparisonsFloating = bNPVCOMPARISONSFLOATING;
            int nSCROLLBARLENGHT = ((21));
            colorScheme.ScrollBarLength = nSCROLLBARLENGHT;
            // Default volatility settings are a 21-period window and one standard deviation.
            volatilityPeriods = ((21));
            numStdDev = ((1d));
            isFullRange = true;
            // The chart and its series are read right after this call, so the designer setup has
            // to run before any of the wiring below.
            InitializeComponent();

            AxisHelpers.PrepareChart(chart, 284, 'ĩ');
            // Series are bound by position in chart.Series, indices 0 to 12. Reordering or
            // inserting series in the designer would silently map these fields to the wrong
            // series.
            colorScheme.MainSeries1 = chart.Series[0];
            colorScheme.MainSeries2 = chart.Series[1];
            colorScheme.MainSeries3 = chart.Series[2];
            benchmarkSeries = chart.Series[3];
            thirdSeries = chart.Series[4];
            atNowSeries = chart.Series[5];
            primarySeries = chart.Series[6];
            secondarySeries = chart.Series[7];
            rhoSeries = chart.Series[8];
            colorScheme.MarkerSeries1 = chart.Series[9];
            colorScheme.MarkerSeries2 = chart.Series[10];
            colorScheme.MarkerSeries3 = chart.Series[11];
            deltaSeries = chart.Series[12];

            // Only atNowSeries is passed true here; each of the other twelve series is passed
            // false.
            ChartStatus.SetSeriesEnabled(colorScheme.MainSeries1, false, 162, 130);
            ChartStatus.SetSeriesEnabled(colorScheme.MainSeries2, false, 437, 405);
            ChartStatus.SetSeriesEnabled(colorScheme.MainSeries3, false, 910, 942);
            ChartStatus.SetSeriesEnabled(benchmarkSeries, false, 674, 642);
            ChartStatus.SetSeriesEnabled(thirdSeries, false, 604, 636);
            ChartStatus.SetSeriesEnabled(primarySeries, false, 350, 382);
            ChartStatus.SetSeriesEnabled(secondarySeries, false, 991, 1023);
            ChartStatus.SetSeriesEnabled(atNowSeries, true, 821, 789);
            ChartStatus.SetSeriesEnabled(rhoSeries, false, 335, 367);
            ChartStatus.SetSeriesEnabled(colorScheme.MarkerSeries1, false, 680, 648);
            ChartStatus.SetSeriesEnabled(colorScheme.MarkerSeries2, false, 542, 574);
            ChartStatus.SetSeriesEnabled(colorScheme.MarkerSeries3, false, 5, 37);
            ChartStatus.SetSeriesEnabled(deltaSeries, false, 975, 1007);

            // allSeries holds seven series and extraSeriesList holds five; together they cover
            // every bound series except the three at indices 9 to 11's neighbours not listed,
            // namely none of the marker series are left out, so only no series is omitted from
            // both lists besides none.
            allSeries.Add(primarySeries);
            allSeries.Add(atNowSeries);
            allSeries.Add(thirdSeries);
            allSeries.Add(benchmarkSeries);
            allSeries.Add(colorScheme.MainSeries3);
            allSeries.Add(colorScheme.MainSeries2);
            allSeries.Add(colorScheme.MainSeries1);
            extraSeriesList.Add(deltaSeries);
            extraSeriesList.Add(colorScheme.MarkerSeries3);
            extraSeriesList.Add(colorScheme.MarkerSeries2);
            extraSeriesList.Add(colorScheme.MarkerSeries1);
            extraSeriesList.Add(rhoSeries);

            // The baseline is the first strip line on the Y axis of the first chart area. When
            // present it starts at negative infinity.
            baselineStripLine = ((chart.ChartAreas[0].AxisY).StripLines[0]);
            if (((baselineStripLine)) !=
                null)
            {
                frmSelectOptions.SetStripLineValue(baselineStripLine, double.NegativeInfinity, 987, 'Ϧ');
            }
            // Each marker is tied to the first chart area and one series, giving one marker for
            // each of the twelve series in allSeries and extraSeriesList.
            primaryMarker = new LastValueMarker(((chart.ChartAreas[0])), primarySeries, Accumulator.GetColor(0, 0, 1586391305));
            highMarker = new LastValueMarker(((chart.ChartAreas[0])), atNowSeries, Accumulator.GetColor(9, 0, 1586391305));
            thirdMarker = new LastValueMarker(((chart.ChartAreas[0])), thirdSeries, Accumulator.GetColor(3, 8, 1586391297));
            closeMarker = new LastValueMarker(((chart.ChartAreas[0])), benchmarkSeries, Accumulator.GetColor(7, 6, 1586391311));
            mainMarker2 = new LastValueMarker(((chart.ChartAreas[0])), colorScheme.MainSeries2, Accumulator.GetColor(15, 1, 1586391304));
            lastValueMarker2 = new LastValueMarker(((chart.ChartAreas[0])), colorScheme.MainSeries3, Accumulator.GetColor(5, 4, 1586391309));
            lastTotalMarker = new LastValueMarker(((chart.ChartAreas[0])), colorScheme.MainSeries1, Accumulator.GetColor(9, 5, 1586391308));
            forwardMarker = new LastValueMarker(((chart.ChartAreas[0])), deltaSeries, Accumulator.GetColor(14, 2, 1586391307));
            extraMarker = new LastValueMarker(((chart.ChartAreas[0])), colorScheme.MarkerSeries3, Accumulator.GetColor(13, 0, 1586391305));
            volumeMarker = new LastValueMarker(((chart.ChartAreas[0])), colorScheme.MarkerSeries2, Accumulator.GetColor(4, 8, 1586391297));
            deltaMarker = new LastValueMarker(((chart.ChartAreas[0])), colorScheme.MarkerSeries1, Accumulator.GetColor(1, 3, 1586391306));
            lastValueMarker = new LastValueMarker(((chart.ChartAreas[0])), rhoSeries, Accumulator.GetColor(9, 2, 1586391307));

            // Handler names differ from the events they serve. For example, MouseUp goes to
            // OnChartMouseClick and MouseWheel goes to SyncSliderRange.
            chart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(OnCustomizeLegend);
            chart.MouseUp += new MouseEventHandler(OnChartMouseClick);
            chart.MouseEnter += new EventHandler(OnRestoreFocus);
            chart.MouseLeave += new EventHandler(RefreshLegendPanel);
            chart.MouseMove += new MouseEventHandler(SignalRepaint);
            chart.MouseWheel += new MouseEventHandler(SyncSliderRange);
            chart.PrePaint += new EventHandler<ChartPaintEventArgs>(OnChartPaint);
            ((Control)chart).Paint += new PaintEventHandler(OnChartControlPaint);

            // Each periodicity menu item carries its PeriodicityPair in Tag. For example,
            // tsm4hours holds (Hour, 4) and tsmWeekly holds (Week, 1). zoomMenuItem and
            // refreshMenuItem hold (Minute, 30) and (Hour, 2).
            base.tsm1min.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 1);
            tsm5min.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 5);
            tsm10min.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 10);
            colorScheme.Tsm15min.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 15);
            zoomMenuItem.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minute, 30);
            colorScheme.Tsm1hour.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 1);
            refreshMenuItem.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 2);
            tsm4hours.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hour, 4);
            tsmDaily.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Day, 1);
            tsmWeekly.Tag = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Week, 1);
            tsmDaily.Checked = true;
            UIStyler.SetMetroStyle(rangeSlider);
        }

        /// <summary>
        /// Managed resources are released only when disposing is true. The field clearing below
        /// runs on both paths, and base.Dispose is called last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (((repaintSignal)) != null)
                {
                    // The handle is nulled after closing, so a second Dispose call skips this
                    // block.
                    global::IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.CloseWaitHandle(((WaitHandle)repaintSignal), 'ģ', 'ŭ');
                    repaintSignal = null;
                }
                // The component container is disposed once and then nulled, which guards against
                // repeat calls.
                if ((((colorScheme.Components)) != null))
                {
                    ((System.ComponentModel.IContainer)(colorScheme.Components)).Dispose();
                    colorScheme.Components = null;
                }
            }
            // These references are cleared outside the disposing branch, so they are dropped even
            // when disposing is false.
            portfolioData = null;
            periodicity = null;
            primarySeries = null;
            atNowSeries = null;
            thirdSeries = null;
            benchmarkSeries = null;
            colorScheme.MainSeries2 = null;
            colorScheme.MainSeries3 = null;
            colorScheme.MainSeries1 = null;
            deltaSeries = null;
            colorScheme.MarkerSeries3 = null;
            colorScheme.MarkerSeries2 = null;
            colorScheme.MarkerSeries1 = null;
            rhoSeries = null;
            baselineStripLine = null;
            // Both lists are emptied before their references are dropped. The null checks keep a
            // repeated Dispose from throwing.
            if (((allSeries)) !=
                null)
            {
                ((allSeries)).Clear();
                ((allSeries)) =
                    null;
            }
            if (((extraSeriesList)) !=
                null)
            {
                ((extraSeriesList)).Clear();
                ((extraSeriesList)) =
                    null;
            }
            primaryMarker = null;
            highMarker = null;
            thirdMarker = null;
            closeMarker = null;
            mainMarker2 = null;
            lastValueMarker2 = null;
            lastTotalMarker = null;
            forwardMarker = null;
            extraMarker = null;
            volumeMarker = null;
            deltaMarker = null;
            lastValueMarker = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// The info panel is shown unless colorScheme.HideInfoPanel is set. Its visibility is
        /// updated before the base full redraw, and INT_Redraw then runs last.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            frmEditDividends.SetControlVisible(infoPanel, !colorScheme.HideInfoPanel, 308, 357);
            base.INT_FullRedraw();
            INT_Redraw();
        }

        #endregion Drawing
    }
}
