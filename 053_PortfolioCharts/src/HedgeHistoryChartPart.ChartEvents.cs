/*
 * Drives the interactive behaviour of a hedge-history chart: the legend, the crosshair selection,
 * the readout labels, a timer-driven refresh and the context menu. Clicking a legend entry toggles
 * its series, and CustomizeLegend rebuilds every entry so that disabled series show in the
 * secondary colour. A mouse click stores a pixel X in chartControls.Period and sets
 * initializedSignal. Each refresh-timer tick consumes that signal and sends a window message.
 * OnChartPaint maps the stored pixel to the nearest point and fills the labels, while
 * ClearSelection sets Period to -1 so the next paint hides the reference line and blanks the
 * labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IxroLio.UI;
using DataFeed;

using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class HedgeHistoryChartPart: AbstractPartControl{
        /// <summary>
        /// WM_USER is 0x0400, so this is the first message number above it that an application can
        /// define for its own use.
        /// </summary>
        private const uint WmUserUpdate = 0x0401;

        /// <summary>
        /// SendMessage is synchronous and returns only after the target window has handled the
        /// message.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendUpdateMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        private void OnLegendMouseDown(object sender, System.Windows.Forms.MouseEventArgs e){
            
            // Only left clicks toggle series, so other buttons such as a right click are ignored
            // here.
            if (e.Button != System.Windows.Forms.MouseButtons.Left) return;            

            object legendItem;
            

            var hitResult= chart.HitTest(e.X, e.Y);
            if (hitResult == null) {                        
                return;
            }
            
            // Clicks on anything other than a legend entry, such as the plot area or the legend
            // title, leave all series unchanged.
            if (hitResult.ChartElementType != ChartElementType.LegendItem) return;            
            legendItem = hitResult.Object as LegendItem;
            if (legendItem == null) return;
            ((chart.Series)[((LegendItem)legendItem).SeriesName]).Enabled =!((chart.Series)[((LegendItem)legendItem).SeriesName]).Enabled;
            

        }

        private void CustomizeLegend(object sender, System.Windows.Forms.DataVisualization.Charting.CustomizeLegendEventArgs e){
            object item;
            string text;
            object legendItem;
            
            LegendImageStyle style = LegendImageStyle.Line;

            // This fixed list sets the order in which entries appear in the legend; series that
            // are not in the list get no entry.
            List<Series> series = new List<Series> {chartControls.MovingAverageSeries, chartControls.VolumeSeries, chartControls.PriceSeries, secondarySeries, chartControls.BenchmarkSeries, primarySeries};
            // The default entries are dropped so that only the custom-built items below are shown.
            e.LegendItems.Clear();
            foreach(var serie in series){item = serie;
                if (!(item as Series).IsVisibleInLegend) continue;
                text = (item as Series).LegendText;
                // A series with no legend text falls back to its Name, so an entry is never blank.
                if (string.IsNullOrEmpty(text)) text = (item as Series).Name;

                legendItem = new LegendItem();

                ((LegendItem)legendItem).BorderWidth = (item as Series).BorderWidth;
                ((LegendItem)legendItem).BorderColor = (item as Series).Color;
                ((LegendItem)legendItem).BorderDashStyle = (item as Series).BorderDashStyle;
                ((LegendItem)legendItem).Color = (item as Series).Color;
                ((LegendItem)legendItem).ImageStyle = style;
                ((LegendItem)legendItem).Name = (item as Series).Name;

                ((LegendItem)legendItem).Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);
                // The text cell's colour marks the series state: an enabled series uses
                // PrimaryColor and a disabled series, one toggled off in OnLegendMouseDown, uses
                // SecondaryColor.
                var cell = new LegendCell();
               
                ((LegendCell)cell).Alignment = ContentAlignment.MiddleLeft;
                ((LegendCell)cell).CellType = LegendCellType.Text;
                ((LegendCell)cell).ForeColor = ((Series)item).Enabled ? chartControls.PrimaryColor : chartControls.SecondaryColor;
                ((LegendCell)cell).Text = (string)text as string;
                ((LegendItem)legendItem).Cells.Add((LegendCell)cell);
                e.LegendItems.Add((LegendItem)legendItem as LegendItem);
            }           
        }

        private void ClearSelection(object sender, System.EventArgs e){
            ClearLabels();

            // Negative infinity moves the reference line off any reachable axis position, which
            // hides it.
            if (chartControls.ReferenceLine != null) chartControls.ReferenceLine.IntervalOffset = double.NegativeInfinity;            
            chartControls.Period = -1;
        }

        private void SelectPointAtCursor(object sender, System.Windows.Forms.MouseEventArgs e){
            // Period holds the raw pixel X of the click, not a point index; OnChartPaint converts
            // it to an index.
            chartControls.Period = e.X;
            initializedSignal.Set();
        }

        private void OnChartPaint(object sender, System.Windows.Forms.DataVisualization.Charting.ChartPaintEventArgs e){
            
            try{
                // A negative Period, as set by ClearSelection, means there is no selection.
                if (chartControls.Period < 0)
                {
                    if (chartControls.ReferenceLine != null) chartControls.ReferenceLine.IntervalOffset = double.NegativeInfinity;
                    ClearLabels();
                    return;
                }
                // The index comes from MovingAverageSeries alone, so the other series must have at
                // least as many points, or the indexing below throws and is logged.
                var value = FindNearestPointIndex(chart.ChartAreas[0].AxisX.PixelPositionToValue(chartControls.Period), chartControls.MovingAverageSeries);
                if (value < 0 || value >= chartControls.MovingAverageSeries.Points.Count )
                {
                    ClearLabels();
                    return;
                }

                try
                {
                    // Placing the reference line at the index assumes the X axis uses point
                    // positions, for example an index of 12 draws the line at X = 12.
                    if (chartControls.ReferenceLine!=null) chartControls.ReferenceLine.IntervalOffset = value;
                    dateLabel.Text = chartControls.MovingAverageSeries.Points[value].AxisLabel;
                    SetPointLabel(totalLabel, chartControls.MovingAverageSeries.Points[value]);
                    SetPointLabel(chartControls.HighLabel, chartControls.VolumeSeries.Points[value]);
                    SetPointLabel(chartControls.LowLabel, chartControls.PriceSeries.Points[value]);
                    SetPointLabel(chartControls.OpenLabel, secondarySeries.Points[value]);
                    SetPointLabel(minLabel, chartControls.BenchmarkSeries.Points[value]);
                    SetPointLabel(chartControls.CloseLabel, primarySeries.Points[value]);
                }
                catch (Exception ex)
                {
                   zalneBex.Logger.Iceberg.Error(ex);
                }
                
            }catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Returns the index of the point whose XValue is closest to xValue, or -1 for a null or
        /// empty series. Because the comparison is strict, the earlier point wins a tie: with
        /// XValues 1, 3, 5 and xValue 4, the result is index 1.
        /// </summary>
        private static int FindNearestPointIndex(double xValue, Series series)
        {
            double bestDistance = double.PositiveInfinity;
            int bestIndex = -1;

            if (series == null || series.Points == null || series.Points.Count < 1) return -1;

            foreach (var point in series.Points)
            {
                if (point == null)continue;
                var distance = Math.Abs(((DataPoint) point).XValue - xValue);

                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    // IndexOf scans the collection again, so the whole search grows with the
                    // square of the point count.
                    bestIndex = series.Points.IndexOf(point);
                }
            }
            return bestIndex;
        }

        private void ClearLabels()
        {
            dateLabel.Text=string.Empty;
            totalLabel.Text=string.Empty;
            chartControls.HighLabel.Text=string.Empty;
            chartControls.LowLabel.Text=string.Empty;
            chartControls.OpenLabel.Text=string.Empty;
            minLabel.Text=string.Empty;
            chartControls.CloseLabel.Text=string.Empty;
        }

        private void RunUpdateLoop(object sender, System.EventArgs e){

            try{
                if (IsDisposed || Disposing) return;
                
                // The timer is paused so that ticks cannot re-enter while SendMessage blocks.
                chartControls.RefreshTimer.Enabled = false;
                // This waits at most 1 ms, so a tick with no new selection returns at once without
                // sending anything.
                if (!initializedSignal.WaitOne(1)) return;
                initializedSignal.Reset();

                SendUpdateMessage(HWND, WmUserUpdate, IntPtr.Zero, IntPtr.Zero);
            }
            finally{
                // The finally block re-enables the timer on every path, including the early
                // returns, unless the control is being disposed.
                if (!IsDisposed && !Disposing) chartControls.RefreshTimer.Enabled= true;
            }
            
        } 
        
        private void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e){
           
            if (chartControls.Periodicity == null) return;
               
                // If UpdateMenuItems returns true, the current periodicity is kept; otherwise the
                // code falls back to a one-minute periodicity and checks the reset item.
                if (UpdateMenuItems(new List<ToolStripMenuItem>{
                    chartControls.ZoomMenuItem,contextMenuItem,chartControls.ExportMenuItem,exportItem,copyItem,
                    dayItem,chartControls.PrintMenuItem,fourDayItem,chartControls.ResetMenuItem,customItem
                })) return;

                chartControls.Periodicity= new PeriodicityPair(Periodicity.Minutely, 1);
            chartControls.ResetMenuItem.Checked = true;
        }
    }
}
