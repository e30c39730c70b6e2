/*
 * Loads a price chart from a set of bars, sets strip lines and labels according to the hedge mode,
 * records each bar's close price by date, and resets a range slider to span all plotted points. A
 * separate helper applies axis formats and Y-axis bounds, turning a zero-width range into NaN
 * bounds. Two small holders group the panel's components and tab panels.
 */
using DataFeed;
using galdaLio;
using zalneBex;
using DevComponents.DotNetBar;
using IxroLio.Hedging.SubViews;
using IxroLio.Hedging.Views;
using IxroLio.UI;
using Nevron.GraphicsCore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace App.Charting
{
    internal sealed partial class ChartPanel : AbstractPartControl
    {
        private sealed partial class ChartLoadState
        {
            internal void PopulateChart()
            {
                // Leaves at once when the first lookup succeeds; when the second lookup fails, it
                // calls ShowChartView and returns before anything is cleared, so the try and
                // finally below never run.
                if (ControlAdder.FindControl(Owner, 455, 496))
                    return;

                if (!ControlAdder.FindControl(Owner, 283, 291))
                {
                    ctlSubviewCharts.ShowChartView(Owner, true, 551, 543);
                    return;
                }

                try
                {
                    // A fresh dictionary drops earlier close prices. Because Add is used in the
                    // loop, a repeated bar date throws; the catch logs it, the remaining bars are
                    // skipped, and the finally still runs.
                    Owner.model.ClosePrices = new SortedDictionary<DateTime, double>();
                    Owner.chart.Titles[1].Text = AxisAccessor.GetSecurityName(Underlying, 'N', 'z');

                    // Updates are suspended before the points are cleared and resumed only in the
                    // finally, so the chart redraws even when loading fails.
                    Owner.priceSeries.Points.SuspendUpdates();
                    Owner.priceSeries.Points.Clear();
                    IxroLio.Hedging.Properties.Resources.ClearSeriesPoints(Owner.priceSeries, true, 595, 608);

                    HedgeMode hedgeMode = ChartHelpers.GetHedgeMode(AxisHelper.GetStrategySettings(EventBinder.GetUnderlyingSecurity(Option, 186, 173), 198, 147), 686, 713);
                    // For None and Continuous, both strip lines go to negative infinity and the
                    // labels get fixed text. For any other mode, the strip lines and labels take
                    // values read from the option.
                    if (hedgeMode == HedgeMode.None || hedgeMode == HedgeMode.Continuous)
                    {
                        ctlSubviewSettings.SetStripLine(Owner.model.FirstStripLine, double.NegativeInfinity, 675, 659);
                        ctlSubviewSettings.SetStripLine(Owner.model.SecondStripLine, double.NegativeInfinity, 669, 685);
                        Owner.summaryLabel.Text = ChartHelpers.GetString(7, 2, 12, 1177524534);
                        Owner.model.ValueLabel.Text = ChartHelpers.GetString(1, 7, 31, 1177524531);
                    }
                    else
                    {
                        ctlSubviewSettings.SetStripLine(Owner.model.FirstStripLine, ChartModels.GetOptionValue(Option, 854, 812), 459, 507);
                        ctlSubviewSettings.SetStripLine(Owner.model.SecondStripLine, ChartModels.GetOptionValue(Option, 323, 312), 903, 951);
                        Owner.summaryLabel.Text = ChartModels.GetOptionValue(Option, 889, 771).ToString(ctlViewHedging.GetString(3, null, 1, 1760314302), HedgingGridView.GetCulture('\u009F', 'ï'));
                        Owner.model.ValueLabel.Text = ChartModels.GetOptionValue(Option, 418, 473).ToString(ctlViewHedging.GetString(12, null, 5, 1760314298), HedgingGridView.GetCulture('Ͻ', '\u038D'));
                    }

                    foreach (DataFeed.Bar bar in Bars)
                    {
                        // The point is looked up by the index GetPointIndex returns, and it is
                        // null-checked before its axis label is set to the bar's date.
                        int index = ChartModels.GetPointIndex(Owner.priceSeries.Points, AxisConfigurator.AsBar(bar, 93, 108), 1008, 'Η');
                        DataPoint point = Owner.priceSeries.Points[index];
                        if (point != null)
                            point.AxisLabel = bar.Date.ToString(DateFormat);
                        Owner.model.ClosePrices.Add(bar.Date, bar.Close);
                    }

                    Owner.chart.ChartAreas[0].AxisX.LabelStyle.Format = DateFormat;
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    // With fewer than three points, the title set earlier is replaced by other
                    // text.
                    if (Owner.priceSeries.Points.Count < 3)
                        Owner.chart.Titles[1].Text = ctlViewHedging.GetString(11, null, 6, 1760314291);

                    Owner.priceSeries.Points.ResumeUpdates();
                    // The slider spans from zero to the point count; for example, 20 points give a
                    // range of 0 to 20.
                    Owner.model.RangeSlider.Minimum = 0d;
                    Owner.model.RangeSlider.Maximum = Owner.priceSeries.Points.Count;
                    Owner.model.RangeSlider.Range = new NRange1DD(Owner.model.RangeSlider.Minimum, Owner.model.RangeSlider.Maximum);
                }
            }
        }

        /// <summary>
        /// The caller sets the public fields before calling ApplyAxisSettings, and the method may
        /// overwrite MinValue and MaxValue.
        /// </summary>
        private sealed class AxisRangeUpdater
        {
            public ChartPanel Owner;
            public int FirstAxisSetting;
            public int SecondAxisSetting;
            public double MinValue;
            public double MaxValue;
            public string Y2LabelFormat;

            internal void ApplyAxisSettings()
            {
                ctlSubviewCharts.ApplyAxisFormat(AxisAccessor.GetAxis(Owner.chart.ChartAreas[0], 'ť', 352), FirstAxisSetting, 40, 36);
                ctlSubviewCharts.ApplyAxisFormat(AxisAccessor.GetAxis(Owner.chart.ChartAreas[0], '%', 32), SecondAxisSetting, 756, 761);

                // Equal bounds such as 5 and 5 become NaN, which this charting library treats as
                // automatic scaling, so the axis is never given a zero-width range.
                if (ChartUtil.Abs(MinValue - MaxValue, 780, '\u0300') < double.Epsilon)
                {
                    MinValue = double.NaN;
                    MaxValue = double.NaN;
                }

                // The minimum goes on the axis that GetYAxis returns, while the maximum and label
                // format go on AxisY2.
                ChartHelpers.GetYAxis(Owner.chart.ChartAreas[0], 693, 'ʔ').Minimum = MinValue;
                Owner.chart.ChartAreas[0].AxisY2.Maximum = MaxValue;
                Owner.chart.ChartAreas[0].AxisY2.LabelStyle.Format = Y2LabelFormat;
            }
        }

        internal sealed class ControlComponents
        {
            internal IContainer Components;
            internal System.Windows.Forms.Label StatusLabel;

            internal ControlComponents()
            {
            }
        }

        /// <summary>
        /// Auto layout lets the runtime order these fields; the struct exists only to group the tab
        /// panels, the tab item and the content panel.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct TabPanels
        {
            internal SuperTabControlPanel FirstTabPanel;
            internal SuperTabControlPanel SecondTabPanel;
            internal SuperTabItem TabItem;
            internal PanelEx ContentPanel;
        }
    }
}
