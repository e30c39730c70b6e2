/*
 * Keeps the rsScroll range slider and the StockChartX1 visible record window in step in both
 * directions, and draws last-tick labels when a chart panel paints. Chart Zoom and Scroll events
 * call UpdateScrollFromChart, which copies the chart's visible window into the slider range.
 * Slider RangeChanged and ValueChanged events call AttachChartHandlers, which pushes the slider
 * range back into the chart. Each direction detaches the other side's handlers while it writes, so
 * the two updates cannot keep triggering each other.
 */
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Concurrent;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using DevComponents.DotNetBar;

using IChartSource = DataFeed.IChartSource;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using beeChart.Resources;
using Charting;

namespace beeChart
{
    public partial class ctlChart2 : System.Windows.Forms.UserControl
    {
        #region Drawing Mouse Action

        void RefreshPositions(Object c)
        {
            // The argument is not used; all three refreshes run on every call.
            RedrawOpenPositionLine(false, true);
            UpdateChartStyles(true);
            UpdateSymbolRibbon();
        }

        void OnOptimizationEstimateChanged(object c, EventArgs e)
        {
            // Copying the delegate into a local before the null check means an unsubscribe between
            // the check and the call cannot leave a null delegate to invoke.
            EventHandler eHLineMoved = createOrderManagerHandler;

            if (eHLineMoved is null)
                return;

            eHLineMoved(this, EventArgs.Empty);
        }

        protected virtual void StockChartX1_PaintEvent(object sender, AxSTOCKCHARTXLib._DStockChartXEvents_PaintEvent e)
        {
            if (backtest.SourceChart is null)
                return;
            if (ChartOrder.IsReadyForHistoricalData(backtest.SourceChart, 408, 454))
                return;
            if (StockChartX1 == null)
                return;

            try
            {
                if (ProgressPanel2.ReadChartOptions(StockChartX1, 965, 980))
                    return;

                // Nothing is drawn while the user is editing or the chart is loading.
                if (UserEditing || isLoading)
                    return;

                int n_Panel = e.panel;

                // Only panel 0 gets the symbol's "PL" label, placed at the close of the last bar
                // of the backtest series.
                if (n_Panel == 0)
                {
                    String s_Text = GetSymbol() + " PL = ";

                    double n_LastPrice = ControllerSelectionForm.GetBarClose(SeriesStyle.GetLastBar(backtest.Series, 138, 198), 450, 496);
                    StockChartX1.ShowLastTick(s_Text, n_LastPrice);
                }

                int n_SeriesCount = SettingsPanel.GetSeriesCount(StockChartX1, n_Panel, 526, 'ȕ');

                // With no series in the panel the method returns here, so pending order labels are
                // not drawn for that panel either.
                if (n_SeriesCount < 1)
                    return;

                // The record index is read once and used for every series in the loop.
                int n_LastRecord = StrategySettingsForm.ReadRecordCount(StockChartX1, 185, '§');

                for (int i = 0; i < n_SeriesCount; i++)
                {
                    var s_Id = ChartPropertyApplier.LookupPanelSeriesName(StockChartX1, n_Panel, i, 527, 'ɿ');
                    // Series whose ids contain a dot get no label.
                    if (s_Id.IndexOf('.') != -1)
                        continue;
                    double n_value = ChartExtensions.GetStockChartValue(StockChartX1, s_Id, n_LastRecord, 'ģ', 324);

                    // A value equal to this fixed marker gets no label.
                    if (n_value == -987654321d)
                        continue;
                    StockChartX1.ShowLastTick(s_Id as string, n_value);
                }
                // Each pending order is labelled with its key at its price; null orders and prices
                // the source chart rejects are skipped.
                foreach (var n_Id in pendingOrders)
                {
                    if (n_Id.Value == null)
                        continue;
                    double dPrice = n_Id.Value.GetPrice();
                    if (!backtest.SourceChart.IsValidPrice(dPrice))
                        continue;
                    StockChartX1.ShowLastTick(n_Id.Key.ToString(), dPrice);
                }
            }
            catch { }
        }

        #endregion

        #region Drawing Scrolling and Position Order
        public void UpdateScrollFromChart()
        {
            // Detaching first stops the Maximum and Range writes below from running OnRangeChanged
            // and pushing the range straight back into the chart.
            rsScroll.RangeChanged -= OnRangeChanged;
            rsScroll.ValueChanged -= OnValueChanged;

            try
            {
                ChartExtensions.SetRangeMinimum(rsScroll, 1d, 400, 475);
                rsScroll.Maximum = ChartSelectionForm.GetStockChartValue(StockChartX1, 390, 'ƶ');

                double n_minimum = IndexRangeEventArgs.GetFirstVisibleRecord(StockChartX1, 188, '\u0099');

                double n_maximum = ChartExtensions.GetStockChartIndex(StockChartX1, 362, 'ĸ');

                // The range is replaced only when an end differs, so a slider already showing
                // 50..120 for a chart window of 50..120 is left unchanged.
                if (rsScroll.Range.Begin != n_minimum || rsScroll.Range.End != n_maximum)
                    this.rsScroll.Range = new NRange1DD(n_minimum, n_maximum);
            }
            catch { }
            // Reattached after the try, so the handlers come back even when reading the chart
            // throws.
            rsScroll.RangeChanged += OnRangeChanged;
            rsScroll.ValueChanged += OnValueChanged;
        }


        /// <summary>
        /// Update Chart scrolling
        /// </summary>
        void OnRangeChanged(object c, RangeSliderEventArgs e)
        {
            // When the chart's value no longer matches the slider Maximum, the Maximum is updated
            // with the slider handlers detached.
            if (ChartSelectionForm.GetStockChartValue(StockChartX1, 238, 'Þ') != rsScroll.Maximum)
            {
                bool b_MaxReached = rsScroll.Range.End == rsScroll.Maximum;
                this.rsScroll.RangeChanged -= OnRangeChanged;
                this.rsScroll.ValueChanged -= OnValueChanged;
                rsScroll.Maximum = ChartSelectionForm.GetStockChartValue(StockChartX1, 671, 'ʯ');
                this.rsScroll.RangeChanged += OnRangeChanged;
                this.rsScroll.ValueChanged += OnValueChanged;

                // A range that ended at the old maximum is stretched to the new one, so with
                // Maximum 500 and range end 500, a new value of 510 gives a range ending at 510.
                if (b_MaxReached)
                    this.rsScroll.Range = new NRange1DD(rsScroll.Range.Begin, rsScroll.Maximum);
            }
            AttachChartHandlers();
        }

        /// <summary>
        /// Update Chart scrolling
        /// </summary>
        void OnValueChanged(object c, Nevron.UI.WinForm.Controls.RangeSliderEventArgs e)
        {
            AttachChartHandlers();
        }

        /// <summary>
        /// Update Chart scrolling
        /// </summary>
        private void AttachChartHandlers()
        {
            // Detaching the chart's Zoom and Scroll handlers stops this chart update from calling
            // UpdateScrollFromChart and rewriting the slider.
            this.StockChartX1.Zoom -= this.OnChartZoom;
            this.StockChartX1.Scroll -= this.OnChartScroll;
            try
            {
                // The casts drop any fraction, so a range of 10.7 to 99.9 is applied as records 10
                // to 99.
                int min = (int)this.rsScroll.Range.Begin, max = (int)this.rsScroll.Range.End;
                SettingsPanel.ApplyScaleSettings(StockChartX1, max, '˔', 663);
                beeChart.Resources.ctlSidebarAlerts.ScrollToRecord(StockChartX1, min, '{', 16);
                beeChart.Resources.frmObjectProperties.RefreshControl<Control>(rsScroll, 'ȍ', 'Ȫ');
                this.StockChartX1.Update();
            }
            catch { }
            this.StockChartX1.Zoom += this.OnChartZoom;
            this.StockChartX1.Scroll += this.OnChartScroll;

        }
        #endregion

        #region Chart event handlign

        /// <summary>
        /// Update chart scrolling
        /// </summary>
        private void OnChartZoom(object c, EventArgs e)
        {
            UpdateScrollFromChart();
            // IsManualZoom is cleared only after the slider has been synced, and
            // backtest.ClickHandler is then raised through a local copy.
            IsManualZoom = false;

            EventHandler chartChanged = backtest.ClickHandler;

            if (chartChanged is null)
                return;

            chartChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Update chart scrolling
        /// </summary>
        private void OnChartScroll(object c, EventArgs e)
        {
            UpdateScrollFromChart();
        }

        #endregion
    }
}
