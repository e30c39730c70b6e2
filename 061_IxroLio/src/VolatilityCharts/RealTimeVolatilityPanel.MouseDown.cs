/*
 * Handles mouse presses on the real-time price chart when they land on legend items. A left click
 * on a series' legend entry turns that series on or off. A left click on an entry with no series
 * but an ItemState tag hides or shows every series. After any change, palette colours, axis range
 * and the view are refreshed in that order. A right click on a series' entry opens a colour dialog
 * and applies the chosen colour to that series.
 */
namespace VolatilityCharts
{
    using IxroLio.UI;
    using Nevron.UI;
    using Nevron.UI.WinForm.Controls;
    using System;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    internal sealed partial class RealTimeVolatilityPanel : AbstractPartControl
    {
        private void OnChartMouseDown2(object d, MouseEventArgs m)
        {
            if (m.Button == MouseButtons.Left)
            {
                // The chart's hit test at the pointer position picks the clicked element; only
                // legend items trigger a change, but other left clicks still reach the drag reset
                // below.
                object obj2 = this.realTimeView.PriceChart.HitTest(m.X, m.Y);
                if ((obj2 is HitTestResult) && (((HitTestResult)obj2).ChartElementType == ChartElementType.LegendItem))
                {
                    LegendItem item = ((HitTestResult)obj2).Object as LegendItem;
                    if (item == null)
                    {
                        return;
                    }
                    Series series = null;
                    if (!string.IsNullOrEmpty(item.SeriesName))
                    {
                        series = this.realTimeView.PriceChart.Series[item.SeriesName];
                    }
                    // A legend item whose name matches no series can still carry an ItemState tag,
                    // which acts as a hide-all or show-all control.
                    if (series == null)
                    {
                        if (item.Tag == null)
                        {
                            return;
                        }
                        try
                        {
                            // Unboxing the Tag throws if it holds another type; the catch below
                            // then skips the refresh. Tag values other than HideAll and ShowAll
                            // change no series but still refresh.
                            ItemState state = (ItemState)item.Tag;
                            if (state == ItemState.HideAll)
                            {
                                foreach (Series other in this.realTimeView.PriceChart.Series)
                                {
                                    other.Enabled = false;
                                }
                            }
                            else if (state == ItemState.ShowAll)
                            {
                                foreach (Series other in this.realTimeView.PriceChart.Series)
                                {
                                    if (other != null)
                                    {
                                        other.Enabled = true;
                                    }
                                }
                            }
                            // Colours are reapplied before the axis range is recalculated from the
                            // series now enabled, and the view is redrawn last.
                            this.realTimeView.PriceChart.ApplyPaletteColors();
                            this.UpdateAxisRange2();
                            this.RefreshChartView();
                        }
                        catch (Exception)
                        {
                        }
                        // Returning here skips the drag and point-count reset that other left
                        // clicks reach.
                        return;
                    }
                    // Toggling means two clicks on the same entry restore its original visibility.
                    series.Enabled = !series.Enabled;
                    this.realTimeView.PriceChart.ApplyPaletteColors();
                    this.UpdateAxisRange2();
                    this.RefreshChartView();
                }
                // Any left click that gets this far ends a drag in progress and clears the view's
                // point count.
                this.isDragging = false;
                this.realTimeView.PointCount = 0;
            }
            if (m.Button == MouseButtons.Right)
            {
                object obj3 = this.realTimeView.PriceChart.HitTest(m.X, m.Y);
                if (obj3 == null)
                {
                    return;
                }
                // The cast assumes the hit test returned a HitTestResult, unlike the type check in
                // the left-click branch.
                if (((HitTestResult)obj3).ChartElementType == ChartElementType.LegendItem)
                {
                    LegendItem item2 = ((HitTestResult)obj3).Object as LegendItem;
                    if (item2 != null)
                    {
                        Series series3 = null;
                        if (!string.IsNullOrEmpty(item2.SeriesName))
                        {
                            series3 = this.realTimeView.PriceChart.Series[item2.SeriesName];
                        }
                        if (series3 != null)
                        {
                            // The dialog is disposed in the finally block whether it is confirmed,
                            // cancelled or throws.
                            NColorDialog dialog = new NColorDialog();
                            try
                            {
                                dialog.ApplyPalette(NUIManager.Palette);
                                // Preloading the series colour lets a cancelled dialog leave the
                                // series unchanged.
                                dialog.Color = series3.Color;
                                dialog.StartPosition = FormStartPosition.CenterScreen;
                                dialog.Text = IxroLio.Volatility.Properties.Resources.LookupString(4, null, 684263715, typeof(ComparisonRunner.VolatilityAccumulator));
                                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    // The chosen colour is applied to the line, its border and its
                                    // markers together, so the series is drawn in one colour.
                                    series3.Color = dialog.Color;
                                    series3.BorderColor = dialog.Color;
                                    series3.MarkerColor = dialog.Color;
                                    series3.MarkerBorderColor = dialog.Color;
                                }
                            }
                            finally
                            {
                                if (dialog != null)
                                {
                                    ((IDisposable)dialog).Dispose();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
