/*
 * Redraws the open-interest chart as one point per expiry, plotting the put/call ratio in the
 * sorted order of the keys. INT_FullRedraw sets the titles first. It then reloads data only when
 * the main underlying symbol has changed. Next it rebuilds series 0 through AddExpiryPoint and
 * finally hands the new point count to UpdateRangeSlider. The selectedSymbol field is shared state
 * between redraws, and dragState supplies the database, the last-update time and the flag that
 * mutes range-change handling.
 */
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.OpenInterest;
using IxroLio.OpenInterest.Resources;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using OpenInterest;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestChartPart : AbstractPartControl
    {
        #region Protected Methods

        protected override void INT_FullRedraw()
        {
            #region Variables

            object data = null;
            SortedDictionary<OptionChainTradingClassExpirySelection, OpenInterestByExpiryDB.ChartDataItem> chartData = null;

            #endregion Variables

            #region Chart Title

            // This is a provisional title. Every path through the try block below replaces it.
            chart.Titles[2].Text = dragState.middleMenuItem.Enabled ? CtlStrikes.LastTitleEnabledText() : CtlStrikes.LastTitleDisabledText();

            #endregion Chart Title

            #region Sub title
            chart.Titles[3].Text = string.Empty;
            #endregion // Sub title

            // The return happens before the try block, so the finally block does not run here and
            // title visibility is left as it was.
            Series series = chart.Series[0]; if (series is null) { return; }

            try
            {
                #region Title
                // With no strategy, or when NeedsFullRecalc is true, only the titles are set and
                // the existing points are left untouched.
                if (strategy is null || IxroLio.OpenInterest.Views.CtlViewOpenInterest.NeedsFullRecalc(strategy, 'ƒ', 486))
                {
                    chart.Titles[2].Text = string.Format(CtlStrikes.LastTitleFormat(), this.defaultTitle);
                    chart.Titles[3].Text = string.Format(
                        CtlStrikes.DateTimeTitleFormat(),
                        dragState.LastUpdate.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787428, null, 2))
                    );
                    return;
                }
                #endregion Title

                #region Data for chart

                var symbol = strategy
                    .UserDefinedMainUnderlying?
                    .Symbol?
                    .Name;

                // When the symbol is unchanged, including when both values are null, only the
                // titles are refreshed and the plotted points stay as they were.
                if (symbol == this.selectedSymbol)
                {
                    #region Title
                    this.chart.Titles[2].Text = string.Format(CtlStrikes.LastTitleFormat(), this.defaultTitle);
                    #endregion Title

                    this.chart.Titles[3].Text = string.Format(
                        CtlStrikes.DateTimeTitleFormat(),
                        dragState.LastUpdate.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787438, null, 8))
                    );
                    return;
                }

                // The symbol is stored before the data is refreshed. If Database turns out to be
                // null, a later redraw with the same symbol takes the early-return path above.
                this.selectedSymbol = symbol;
                RefreshStrategyData(strategy);

                if (dragState.Database is null)
                {
                    return;
                }

                #endregion // Data for chart

                #region Draw

                chart.Series[0].Points.SuspendUpdates();
                // Points are cleared before the type and count checks. An empty or unexpected
                // result therefore leaves the chart empty instead of stale.
                chart.Series[0].Points.Clear();

                data = dragState.Database.GetChartData(null);

                if (data is SortedDictionary<OptionChainTradingClassExpirySelection, OpenInterestByExpiryDB.ChartDataItem>)
                {
                    chartData = data as SortedDictionary<OptionChainTradingClassExpirySelection, OpenInterestByExpiryDB.ChartDataItem>;

                    if (chartData.Count <= 0)
                    {
                        return;
                    }

                    #region Title
                    chart.Titles[2].Text = string.Format(CtlStrikes.LastTitleFormat(), this.defaultTitle);
                    chart.Titles[3].Text = string.Format(CtlStrikes.DateTimeTitleFormat(), dragState.LastUpdate.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787429, null, 3)));
                    #endregion Title

                    var index = 0;

                    #region Calculate

                    // SortedDictionary enumerates in key order, so the x positions follow expiry
                    // order.
                    foreach (var kvp in chartData)
                    {
                        if (kvp.Value == null)
                        {
                            // Items with a null value are skipped without advancing index, so the
                            // x values stay contiguous from 0 to n-1.
                            continue;
                        }

                        var call = kvp.Value.Call;
                        var put = kvp.Value.Put;

                        // For example, put 300 and call 200 give 1.5. When IsValidPrice rejects
                        // call, the ratio falls back to 1 and no division by call happens.
                        var ratio = calneVo.Extensions.IsValidPrice(call) ? put / call : 1;

                        AddExpiryPoint(series, kvp.Key, ratio, index);
                        index++;
                    }

                    #endregion // Calculate
                }

                #endregion // Draw
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                #region Postactions
                // The finally block also runs after the early returns inside the try block and
                // after any logged exception, so updates resume and the slider always matches the
                // current point count.
                series.Points.ResumeUpdates();
                UpdateRangeSlider();

                chart.Titles[2].Visible = beeSettings.Iceberg.Charts.ShowLast;
                chart.Titles[3].Visible = beeSettings.Iceberg.Charts.ShowDateTime;

                #endregion Postactions
            }
        }

        /// <summary>
        /// Keeps the slider thumb and the X axis in step with a point count that may have changed.
        /// </summary>
        private void UpdateRangeSlider()
        {
            #region Redraw visible range thumb of the range slider (Nevron only)

            if (chart.Series[0].Points.Count > 0)
            {
                var rangeSliderMin = double.NaN;

                // The old Minimum and Range are read before they are reset below. A begin that
                // differs from Minimum means the view had been narrowed, and that begin is kept.
                if (Math.Abs(rangeSlider.Minimum - rangeSlider.Range.Begin) > double.Epsilon)
                {
                    rangeSliderMin = Math.Max(rangeSlider.Range.Begin, 0);
                }

                var rangeSliderMax = double.NaN;

                // For example, if Maximum was 9, Range was 2 to 7 and there are now 5 points, the
                // end becomes Min(7, 4) = 4. If End equalled 9, it stays NaN and the full span is
                // used.
                if (Math.Abs(rangeSlider.Maximum - rangeSlider.Range.End) > double.Epsilon)
                {
                    rangeSliderMax = Math.Min(rangeSlider.Range.End, chart.Series[0].Points.Count - 1);
                }

                rangeSlider.Minimum = 0;
                rangeSlider.Maximum = chart.Series[0].Points.Count - 1;

                #region Suspend range change handling
                // Range-change handling is turned off while Range is assigned, so the assignment
                // is not handled as a user change.
                dragState.RangeChangeEnabled = false;
                rangeSlider.Range = new NRange1DD(double.IsNaN(rangeSliderMin) ? 0 : rangeSliderMin, double.IsNaN(rangeSliderMax) ? chart.Series[0].Points.Count - 1 : rangeSliderMax);
                dragState.RangeChangeEnabled = true;
                #endregion

                #region Redarw visible range

                // NaN resets the Chart axis bound to automatic, so an unnarrowed side shows the
                // whole series.
                chart.ChartAreas[0].AxisX.Minimum = rangeSliderMin;

                chart.ChartAreas[0].AxisX.Maximum = rangeSliderMax;

                #endregion Redarw visible range
            }
            #endregion Redraw visible range thumb of the range slider (Nevron only)
        }

        #endregion Protected Methods

        #region Private Methods

        #region Private Static Methods

        private static void AddExpiryPoint(Series series, OptionChainTradingClassExpirySelection expiry, double ratio, int index)
        {
            // Returns without adding anything when the series or the expiry is null.
            if (series == null || expiry == null) { return; }

            #region Add expiry point

            // AddXY returns the position of the new point, which is checked before the point is
            // accessed.
            var pointIndex = series.Points.AddXY(index, ratio);

            if (pointIndex < 0)
            {
                return;
            }

            var point = series.Points[pointIndex];

            if (point == null)
            {
                return;
            }

            point.AxisLabel = expiry.ToString();
            // The Tag carries the expiry together with its unrounded ratio.
            point.Tag = new Tuple<OptionChainTradingClassExpirySelection, double>(expiry, ratio);

            // The ratio is formatted with InvariantCulture, so the tooltip looks the same whatever
            // the user's locale.
            point.ToolTip = string.Format(CtlTradingClassExpiry.DecodeResourceString(1116787392, null, 8), series.Name, expiry, ratio.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787420, null, 5), System.Globalization.CultureInfo.InvariantCulture));

            #endregion // Add expiry point
        }
        #endregion // Private Static Methods
        #endregion Private Methods
    }
}
