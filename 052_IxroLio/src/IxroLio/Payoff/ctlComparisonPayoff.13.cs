/*
 * Fills chart series with per-security price data inside an x-range, paints P&L marker labels and
 * a crosshair over the chart's inner plot area, and forwards date combo box selections to a
 * date-selection helper. FillXHistoryBitAskChart walks the per-security data, finds each
 * security's series and hands it to FillChartBidAsk, which appends the in-range points in key
 * order. c_Paint turns the chart area's percentage layout into a pixel rectangle that both markers
 * and the crosshair owner draw against.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;

namespace IxroLio.Payoff
{
	public partial class ctlComparisonPayoff : IxroLio.UI.AbstractPartControl
    {
		//▁▂▄▅▆▇ fields ▇▆▅▄▂▁
		#region fields
		
		private static void FillChartBidAsk(Series series, ConcurrentDictionary<double, double> data, double lowerBound, double upperBound)
        {
			// Null or empty input returns early and leaves the series untouched.
			if (series == null || data == null)
				return;
			if (data.Count <= 0)
				return;

			// get data in range and order by key
			var dataOrdered = data.Where(x => x.Key >= lowerBound && x.Key <= upperBound).OrderBy(x => x.Key);

			if (dataOrdered is IOrderedEnumerable<KeyValuePair<double, double>>)
			{
				foreach (var dicElement in (IOrderedEnumerable<KeyValuePair<double, double>>)dataOrdered)
				{
					series.Points.AddXY(dicElement.Key, dicElement.Value);
				}
			}
		}

		//▁▂▄▅▆▇ method ▇▆▅▄▂▁
		private static void FillXHistoryBitAskChart(double lowerBound, double upperBound, ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> data, Dictionary<Security, Series> chart)
		{
			if (data == null || chart == null)
				return;

			foreach (var dicElement in data)
			{
				if (dicElement.Key == null || dicElement.Value == null)
					continue;

				Security security = dicElement.Key;

				// A security with no series in the chart dictionary is skipped, so its data is not
				// drawn.
				if (!chart.TryGetValue(security, out var series))
					continue;

				if (series == null)
					continue;

				// Legend text and tooltip are set even when no key falls inside the bounds.
				series.LegendText = security.Name;
				series.ToolTip = security.Name;

				FillChartBidAsk(series, dicElement.Value, lowerBound, upperBound);
			}
		}

		/// <summary>
		/// Returns true only when the strategy field holds more than one expiry; the context
		/// argument is not read.
		/// </summary>
		private bool IsMultipleExpiryPayoff(StrategyContext context)
        {
			if (strategy != null && strategy.Expiries != null && strategy.Expiries.Count > 1)
				return true;
			return false;
        }

		#endregion fields
		//▁▂▄▅▆▇ properties ▇▆▅▄▂▁
		#region properties
		#endregion properties
		//▁▂▄▅▆▇ constructor ▇▆▅▄▂▁
		#region constructor
		#endregion constructor
		//▁▂▄▅▆▇ event ▇▆▅▄▂▁
		#region event
		
		private void c_Paint(object sender, PaintEventArgs e)
		{
			try
            {
				// Nothing is drawn in the designer or once Repainted is set.
				if (this.DesignMode || Repainted)
					return;

				// Chart area position is a percentage of the chart size, and the inner plot
				// position a percentage of the area: a chart 800 wide with area width 90 gives 720
				// px, and inner X 10 then gives a plot left of 72 px.
				float areaWidth = chart.ChartAreas[0].Position.Width * chart.Size.Width / 100f;
				float areaTop = chart.ChartAreas[0].Position.Y * chart.Size.Height / 100f;
				float areaHeight = chart.ChartAreas[0].Position.Height * chart.Size.Height / 100f;
				float plotLeft = chart.ChartAreas[0].InnerPlotPosition.X * areaWidth / 100f;
				float plotWidth = chart.ChartAreas[0].InnerPlotPosition.Width * areaWidth / 100f;
				float plotTop = chart.ChartAreas[0].InnerPlotPosition.Y * areaHeight / 100f;
				float plotHeight = chart.ChartAreas[0].InnerPlotPosition.Height * areaHeight / 100f;
				var rect = new Rectangle((int)Math.Round(plotLeft), (int)Math.Round(plotTop), (int)Math.Round(plotWidth), (int)Math.Round(plotHeight));

				if (InfoBarData != null)
				{
					if (InfoBarData.Points.Count > 0)
                    {
						// The marker sits at the first point's X value.
						double positionX = InfoBarData.Points[0].XValue;
						if (pLMarker1 != null && strategy != null && strategy.UserDefinedMainUnderlying != null)
						{
							pLMarker1.Format = "P&L (point) : " + strategy.UserDefinedMainUnderlying.PriceDecimalDigits.ToString();
							// The marker background takes the info bar point's color.
							pLMarker1.BackgroundColor = (InfoBarData as DataPointCustomProperties).Color;
							pLMarker1.Paint(e.Graphics, this.Font, rect, positionX, (double)areaTop);
						}
					}	
				}

				if (ComparisonInfoBarData != null)
				{
					if (ComparisonInfoBarData.Points.Count > 0)
					{
						double comparisonX = ComparisonInfoBarData.Points[0].XValue;
						if (profitLossMarker1 != null && strategy != null && strategy.UserDefinedMainUnderlying != null)
						{
							profitLossMarker1.Format = "P&L            : " + strategy.UserDefinedMainUnderlying.PriceDecimalDigits.ToString();
							profitLossMarker1.BackgroundColor = (ComparisonInfoBarData as DataPointCustomProperties).Color;
							profitLossMarker1.Paint(e.Graphics, this.Font, rect, comparisonX, (double)areaTop);
						}
					}
				}
				
				if (this.HasCrosshair)
				{
					// Marker values are truncated to whole pixels; a negative value means no
					// crosshair is drawn.
					int x = (int)VerticalMarker.Value;
					int y = (int)HorizontalMarker.Value;
					if (x >= 0 && y >= 0)
					{
						owner.Paint(e.Graphics, e.ClipRectangle, this.Font, this.ForeColor, x, y, rect);
					}
				}
			}
            catch (Exception ex)
            {
				// Errors are logged instead of escaping the Paint handler.
				zalneBex.Logger.Iceberg.Error(ex);
            }
		}

		#region SecurityControlsEvents

		private void _controlSecurities_SelectedItemChange(object sender, EventArgs e)
		{
			try
			{
				var cmbCtrl = sender as DevComponents.DotNetBar.Controls.ComboBoxEx;
				if (cmbCtrl == null)
					return;

				// Selections are ignored while SuspendSelectionEvents is set.
				if (SuspendSelectionEvents)
					return;

				var cmbItem = cmbCtrl.SelectedItem as beeUI.ComboItem;
				if (cmbItem == null)
					return;

				// A value that is not a DateTime throws here and is logged by the catch below.
				DateTime dateTimeTime = (DateTime)cmbItem.Value;

				// The sender's identity picks the dateSelection handler; an unmatched combo does
				// nothing.
				if (cmbCtrl == _cmbFromDate)
				{
					dateSelection._cmbFromDateTime_SelectedValueChanged(dateTimeTime);
				}
				else if (cmbCtrl == _cmbToDate)
				{
					dateSelection._cmbToDateTime_SelectedValueChanged(dateTimeTime);
				}
				else if (cmbCtrl == _cmbTime)
				{
					dateSelection._cmbTime_SelectedValueChanged(dateTimeTime);
				}
				else if (cmbCtrl == _cmbLastData)
				{
					dateSelection._cmbLastDataOption_SelectedValueChanged(dateTimeTime);
				}
				else if (cmbCtrl == _cmbDaysLeft)
				{
					dateSelection._cmbDaysLeft_SelectedValueChanged(dateTimeTime);
				}
			}
			catch (Exception exp)
			{
				IxroLio.Payoff.Forms.ctlPayoffTemplateOpenInterest.iLogger.Error(exp);
			}
		}
		#endregion

		#endregion event
		//▁▂▄▅▆▇ method ▇▆▅▄▂▁
		#region method
		#endregion method
	}
}
