/*
 * Handles mouse, paint, timer and menu events for a chart panel. Clicking a legend entry toggles
 * its series, and the legend is rebuilt from six fixed series that stay listed even when disabled.
 * A mouse-up stores the pixel X in quickAlerts.HoverX and sets RedrawSignal. ReleaseTimer polls
 * that signal and posts a message to the panel's own window. The paint handler maps HoverX to the
 * nearest point index of tertiarySeries, moves the crosshair strip line there and fills the hover
 * labels from that index, with a negative HoverX meaning no selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class HedgeHistoryPanel : AbstractPartControl
    {
        /// <summary>
        /// PostMessage queues a message to a window and returns without waiting for it to be
        /// handled; ReleaseTimer uses it on the panel's own handle.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Only a left click that hit-tests to a legend item carrying a LegendItem object toggles
        /// anything; other buttons and hits are ignored.
        /// </summary>
        private void OnLegendMouseDown(object m, MouseEventArgs s)
        {
            switch(s.Button)
            {
                case MouseButtons.Left:
                    HitTestResult hitTestResult = chart.HitTest(s.X, s.Y);
                    if (hitTestResult == null || hitTestResult.ChartElementType != ChartElementType.LegendItem)
                        return;
                    LegendItem legendItem = hitTestResult.Object as LegendItem;
                    if (legendItem == null)
                        return;
                    // The lookup by name works because CustomizeLegend sets each item's SeriesName
                    // to the series Name.
                    chart.Series[legendItem.SeriesName].Enabled = !chart.Series[legendItem.SeriesName].Enabled;
                    break;
            }
        }
        
        /// <summary>
        /// Replaces the chart's default legend items with one item per series in this list, so the
        /// legend order comes from these Add calls rather than from chart.Series.
        /// </summary>
        private void CustomizeLegend(object m, CustomizeLegendEventArgs s)
		{
            List<System.Windows.Forms.DataVisualization.Charting.Series> seriesList = new List<System.Windows.Forms.DataVisualization.Charting.Series>();
			seriesList.Add(tertiarySeries);
			seriesList.Add(secondarySeries);
			seriesList.Add(primarySeries);
			seriesList.Add(atNowBarSeries);
			seriesList.Add(PointsHelper);
			seriesList.Add(PriceSeriesHelper);
			s.LegendItems.Clear();
            foreach (System.Windows.Forms.DataVisualization.Charting.Series series in seriesList)
			{
				// Series hidden from the legend are skipped, but disabled series stay listed,
				// shown in accentColor instead of EnabledTextColor, so they can be clicked back
				// on.
				if(series.IsVisibleInLegend)
				{
					string t = series.LegendText;
					// When LegendText is null or empty, the series Name is shown instead.
					if(string.IsNullOrEmpty(t)) t = series.Name;
					LegendItem legendItem = new LegendItem();
					legendItem.BorderWidth = series.BorderWidth;
					legendItem.BorderColor = series.BorderColor;
					legendItem.BorderDashStyle = series.BorderDashStyle;
					legendItem.Color = series.Color;
					legendItem.ImageStyle = LegendImageStyle.Line;
					legendItem.SeriesName = series.Name;
					// Each item gets a symbol cell, drawn from the line style copied above,
					// followed by a left-aligned text cell.
					legendItem.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);
					LegendCell cell = new LegendCell();
					cell.Alignment = ContentAlignment.MiddleLeft;
					cell.CellType = LegendCellType.Text;
					cell.ForeColor = series.Enabled ? quickAlerts.EnabledTextColor : this.accentColor;
					cell.Text =  t;
					legendItem.Cells.Add(cell);
					s.LegendItems.Add(legendItem);
				}
			}
		}

        /// <summary>
        /// Clearing the labels, moving the strip line to negative infinity and setting HoverX to -1
        /// together mark "no selection", which OnChartPaint also assumes for any negative HoverX.
        /// </summary>
        private void ResetSelection(object m, EventArgs s)
		{
			ClearHoverLabels();
			if(this.crosshairStripLine != null) this.crosshairStripLine.IntervalOffset = double.NegativeInfinity;
			this.quickAlerts.HoverX = -1;
		}
        
        /// <summary>
        /// Only records the pixel and raises the signal; the redraw itself is triggered later by
        /// ReleaseTimer.
        /// </summary>
        private void OnChartMouseUp(object m, MouseEventArgs s)
        {
            quickAlerts.HoverX = s.X;
            quickAlerts.RedrawSignal.Set();
        }
		
		private void OnChartPaint(object m, ChartPaintEventArgs s)
		{
		    try{
			if(this.quickAlerts.HoverX < 0)
			{
				this.crosshairStripLine.IntervalOffset = double.NegativeInfinity;
				ClearHoverLabels();
				return;
			}
			// Example: with tertiary X values 0, 1 and 2 and a hover pixel that maps to 1.4, index
			// 1 is chosen, so the strip line moves to offset 1 and every label reads point 1 of
			// its series.
			int grappolo = FindNearestPointIndex(this.chart.ChartAreas[0].AxisX.PixelPositionToValue(this.quickAlerts.HoverX), this.tertiarySeries);
			if(grappolo < 0)
			{
				ClearHoverLabels();
				return;
			}
			if(grappolo >= this.tertiarySeries.Points.Count)
			{
				ClearHoverLabels();
				return;
			}
			// The index found in tertiarySeries is used on all six series; if any exception occurs
			// here it is logged and the remaining labels are not updated.
			try{
				this.crosshairStripLine.IntervalOffset = grappolo;
				this.priceLabel.Text = this.tertiarySeries.Points[grappolo].AxisLabel;
				UpdateLabelFromPoint(this.quickAlerts.TertiaryValueLabel, this.tertiarySeries.Points[grappolo]);
				UpdateLabelFromPoint(this.quickAlerts.SecondaryValueLabel, this.secondarySeries.Points[grappolo]);
				UpdateLabelFromPoint(this.quickAlerts.PrimaryValueLabel, this.primarySeries.Points[grappolo]);
				UpdateLabelFromPoint(this.legendLabel, this.atNowBarSeries.Points[grappolo]);
				UpdateLabelFromPoint(this.quickAlerts.PointsValueLabel, this.PointsHelper.Points[grappolo]);
				UpdateLabelFromPoint(this.quickAlerts.PriceHelperValueLabel, this.PriceSeriesHelper.Points[grappolo]);
			}
			catch(Exception exc)
			{
				zalneBex.Logger.Iceberg.Error(exc);
			}
			}catch(Exception exc2){
				zalneBex.Logger.Iceberg.Error(exc2);
			}
		}
        
		/// <summary>
		/// Linear scan returning -1 for a null series, null Points, an empty series or all-null
		/// points. The strict comparison keeps the first of equal distances, so X values 1 and 3
		/// with x = 2 give index 0.
		/// </summary>
		private static int FindNearestPointIndex(double x, System.Windows.Forms.DataVisualization.Charting.Series series)
		{
			if(series == null) return -1;
			if(series.Points == null) return -1;
			if(series.Points.Count < 1) return -1;
			double n = double.PositiveInfinity;
			int grappolo = -1;
			for(int i = 0; i < series.Points.Count; i++)
			{
				var point = series.Points[i];
				if(point == null) continue;
				var s = Math.Abs(point.XValue - x);
				if(s < n)
				{
					n = s;
					grappolo = i;
				}
			}
			return grappolo;
		}
		
		private void ClearHoverLabels()
        {
			this.priceLabel.Text =
			this.quickAlerts.TertiaryValueLabel.Text =
			this.quickAlerts.SecondaryValueLabel.Text =
			this.quickAlerts.PrimaryValueLabel.Text = 
			this.legendLabel.Text = 
			this.quickAlerts.PointsValueLabel.Text = 
			this.quickAlerts.PriceHelperValueLabel.Text = 
			string.Empty;
        }

        /// <summary>
        /// Disables the timer while working and polls RedrawSignal with a 1 ms wait. If it is set,
        /// it is reset and one message is posted, so several mouse-ups between ticks produce a
        /// single message.
        /// </summary>
        private void ReleaseTimer(object m, EventArgs s)
        {
            try
            {
                // These early returns still run the finally block, which checks disposal again
                // before re-enabling the timer.
                if (this.IsDisposed) return;
                if(Disposing) return;
                this.quickAlerts.RedrawTimer.Enabled = false;
                if (this.quickAlerts.RedrawSignal.WaitOne(1))
                {
                    this.quickAlerts.RedrawSignal.Reset();
                    PostMessage(new HandleRef(this, this.Handle), 1025u, IntPtr.Zero, IntPtr.Zero);
                }
            }
            finally
            {
                if (!this.IsDisposed && !this.Disposing)
                    this.quickAlerts.RedrawTimer.Enabled = true;
            }
        }
	
		private void OnMenuOpening(object m, CancelEventArgs s)
        {
            if (this.periodicityPair == null) return;
            // The periodicity items and other menu items are gathered in this fixed order and
            // passed together to SyncPeriodicityItems.
            List<ToolStripMenuItem> miTarget = new List<ToolStripMenuItem>();
            miTarget.Add(this.quickAlerts.PeriodicityItem1);
            miTarget.Add(this.exportMenuItem);
            miTarget.Add(this.quickAlerts.PeriodicityItem2);
            miTarget.Add(this.fifteenMinuteItem);
            miTarget.Add(this.refreshMenuItem);
            miTarget.Add(this.clearMenuItem);
            miTarget.Add(this.quickAlerts.PeriodicityItem3);
            miTarget.Add(this.quickAlerts.PeriodicityItem4);
            miTarget.Add(this.quickAlerts.MonthlyItem);
            miTarget.Add(this.quickAlerts.PeriodicityItem5);
            // Monthly becomes the periodicity and its item is checked only when the sync call
            // returns false; when periodicityPair is null the menu is left as it is.
            if(!SyncPeriodicityItems(miTarget))
            {
                this.periodicityPair = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Monthly, 1);
				this.quickAlerts.MonthlyItem.Checked = true;
            }
	    }

    }
}
