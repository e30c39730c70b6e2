/*
 * Handles a chart paint event that tracks the mouse and fills an info bar for whichever of two
 * chart panes it is over. Over the history pane it finds the candle or line point under the cursor
 * and shows its open, high, low and close values and label. Over the payoff pane it shows the
 * price under the cursor, its percentage distance from the cash price, and the payoff values at
 * the nearest point. Crosshair cursors in both panes are kept in step, and listeners of
 * InfoBarUpdated are notified after every call.
 */
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using zalneBex;
using System;
using System.Windows.Forms;
using DataFeed;
using IxroLio.Payoff.Resources;
using IxroLio.OpenInterest;
using IxroLio.Payoff.Controls;
using System.Linq;

namespace IxroLio.Payoff
{
	public partial class ctlXHistoryRiskReward : AbstractPartControl
	{
		private void MouseMoveHandler(object sender, ChartPaintEventArgs e)
		{
			try
			{
				// The zone is reset and the watch restarted before any checks, so a mouse outside
				// both panes leaves the zone as ZONE_NONE.
				infoBar.CursorZone = ctlXHistoryRiskReward.InfoBarZone.ZONE_NONE;
				infoBarWatch.Restart();
				if (cp.MouseLocation.X < 0 || cp.MouseLocation.Y < 0)
				{
					return;
				}
				// Only the first matching pane is handled; chart area 0 maps pixels for the
				// history pane.
				if (historyPane.Bounds.Contains(cp.MouseLocation.X, cp.MouseLocation.Y))
				{
					var historyXvalue = chart.ChartAreas[0].AxisX.PixelPositionToValue(cp.MouseLocation.X);
					var historyYvalue = chart.ChartAreas[0].AxisY.PixelPositionToValue(cp.MouseLocation.Y);
					if (cp.ShowCrosshair)
					{
						// The history vertical cursor follows the mouse, the payoff one is set to
						// negative infinity so it no longer marks a spot, and both horizontal
						// cursors share one Y value.
						historyPane.VerticalCursor.IntervalOffset = historyXvalue;
						payoffPane.VerticalCursor.IntervalOffset = double.NegativeInfinity;
						historyPane.HorizontalCursor.IntervalOffset = historyYvalue;
						payoffPane.HorizontalCursor.IntervalOffset = historyYvalue;
					}
					infoBar.CursorZone = ctlXHistoryRiskReward.InfoBarZone.ZONE_HISTORY;
					// Values are cleared first, so a cursor beyond the data shows an empty label
					// and NaN prices.
					infoBar.HistoryDateTime = string.Empty;
					infoBar.HistoryOpen = double.NaN;
					infoBar.HistoryHigh = double.NaN;
					infoBar.HistoryLow = double.NaN;
					infoBar.HistoryClose = double.NaN;
					// Math.Round uses banker's rounding: an X of 3.6 gives candle 4, while 2.5
					// gives 2.
					int index = (int)Math.Round(historyXvalue);
					// Candle data takes priority; the line series is read only when the index is
					// outside the candle series.
					if (index >= 0 && index < historyPane.CandleSeries.Points.Count)
					{
						DataPoint candle = historyPane.CandleSeries.Points[index];
						if (candle != null && candle.YValues != null && candle.YValues.Length >= 4)
						{
							// The candle's Y values are read in the order high, low, open, close.
							double highRefreshValue = candle.YValues[0];
							double lowRefreshValue = candle.YValues[1];
							double openRefreshValue = candle.YValues[2];
							double closeRefreshValue = candle.YValues[3];
							infoBar.HistoryDateTime = candle.AxisLabel;
							infoBar.HistoryOpen = openRefreshValue;
							infoBar.HistoryHigh = highRefreshValue;
							infoBar.HistoryLow = lowRefreshValue;
							infoBar.HistoryClose = closeRefreshValue;
						}
					}
					else if (index >= 0 && index < historyPane.LineSeries.Points.Count)
					{
						DataPoint point = historyPane.LineSeries.Points[index];
						if (point != null && point.YValues != null && point.YValues.Length >= 1)
						{
							double refreshValue = point.YValues[0];
							infoBar.HistoryDateTime = point.AxisLabel;
							// A line point has a single value, so all four price fields get it.
							infoBar.HistoryOpen = refreshValue;
							infoBar.HistoryHigh = refreshValue;
							infoBar.HistoryLow = refreshValue;
							infoBar.HistoryClose = refreshValue;
						}
					}
					// Row 0 shows the history info and row 1, the payoff info, is collapsed.
					if (payoffInfoPanel.Visible)
					{
						((TableLayoutPanel)infoBarLayout).RowStyles[0].Height = 22f;
						((TableLayoutPanel)infoBarLayout).RowStyles[1].Height = 0f;
					}
					SetHistoryValue(cp.lblHistoryOpen, infoBar.HistoryOpen);
					SetHistoryValue(cp.lblHistoryHigh, infoBar.HistoryHigh);
					SetHistoryValue(lblHistoryLow, infoBar.HistoryLow);
					SetHistoryValue(cp.lblHistoryClose, infoBar.HistoryClose);
					cp.lblHistoryDate.Text = infoBar.HistoryDateTime;
					// If the values are NaN, both tests are false and the close label gets
					// DownColor.
					if (Math.Abs(infoBar.HistoryOpen - infoBar.HistoryClose) < double.Epsilon)
						cp.lblHistoryClose.ForeColor = neutralColor;
					else
						cp.lblHistoryClose.ForeColor =
							infoBar.HistoryClose > infoBar.HistoryOpen ? cp.UpColor : cp.DownColor;
				}
				else if (payoffPane.Bounds.Contains(cp.MouseLocation.X, cp.MouseLocation.Y))
				{
					// Chart area 1 has payoff on its X axis and price on its Y axis.
					var payoffValue = chart.ChartAreas[1].AxisX.PixelPositionToValue(cp.MouseLocation.X);
					var priceValue = chart.ChartAreas[1].AxisY.PixelPositionToValue(cp.MouseLocation.Y);
					if (cp.ShowCrosshair)
					{
						historyPane.VerticalCursor.IntervalOffset = double.NegativeInfinity;
						payoffPane.VerticalCursor.IntervalOffset = payoffValue;
						historyPane.HorizontalCursor.IntervalOffset = priceValue;
						payoffPane.HorizontalCursor.IntervalOffset = priceValue;
					}
					infoBar.CursorZone = ctlXHistoryRiskReward.InfoBarZone.ZONE_PAYOFF;
					// Decimals set how many '#' digits are added to the format, e.g. 2 adds "##".
					int tickSize = strategy?.Underlying?.Decimals ?? 0;
					string format = IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276299, 'í', 4);
					if (tickSize > 0)
						format = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268125834, null, 2, 0L) + new string('#', tickSize);
					string currency = strategy.Currency;
					if (strategy.MonetaryExchange != null)
					{
						currency = strategy.MonetaryExchange.Currency;
					}
					// Without a cash series, or with a price not above Epsilon, the distance stays
					// 0 and no division by zero occurs.
					double chacheCashPrice = 0.0;
					if (cp.CashSerie != null)
						chacheCashPrice = cp.CashSerie.LastPrice;
					double cashDistance = 0.0;
					if (chacheCashPrice > Double.Epsilon)
						cashDistance = priceValue * 100.0 / chacheCashPrice - 100.0;
					// A linear scan finds the expiry point whose Y value is nearest the cursor
					// price; strict less-than keeps the first of equal matches.
					double payoffMatch = Double.PositiveInfinity;
					int payoffMatchIndex = -1;
					for (int j = 0; j < payoffPane.ExpirySeries.Points.Count; j++)
					{
						var point = payoffPane.ExpirySeries.Points[j];
						if (point is DataPoint && point.YValues != null && point.YValues.Length >= 1)
						{
							var payoffRangeDistance = Math.Abs(point.YValues[0] - priceValue);
							if (payoffRangeDistance < payoffMatch)
							{
								payoffMatch = payoffRangeDistance;
								payoffMatchIndex = j;
							}
						}
					}
					// With an empty expiry series the index stays -1 and both payoffs remain NaN.
					infoBar.PayoffAtExpiry = double.NaN;
					infoBar.PayoffAtNow = double.NaN;
					if (payoffMatchIndex >= 0 && payoffMatchIndex < payoffPane.ExpirySeries.Points.Count)
					{
						infoBar.PayoffAtExpiry = payoffPane.ExpirySeries.Points[payoffMatchIndex].XValue;
						// The now series is read at the same index as the expiry series.
						infoBar.PayoffAtNow = payoffPane.NowSeries.Points[payoffMatchIndex].XValue;
					}
					infoBar.PayoffFormat = format;
					infoBar.PayoffCurrency = currency;
					infoBar.PayoffThisPoint = priceValue;
					infoBar.PayoffDistance = cashDistance;
					// The payoff labels are updated only while the payoff panel is shown.
					if (payoffInfoPanel.Visible)
					{
						((System.Windows.Forms.TableLayoutPanel)infoBarLayout).RowStyles[0].Height = 0;
						((System.Windows.Forms.TableLayoutPanel)infoBarLayout).RowStyles[1].Height = 22;
						((System.Windows.Forms.Control)cp.lblPayoffPrice).Tag = (double?)priceValue;
						((System.Windows.Forms.Control)cp.lblPayoffPrice).Text = priceValue.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
						((System.Windows.Forms.Control)lblPayoffDistance).Tag = (double?)cashDistance;
						((System.Windows.Forms.Control)lblPayoffDistance).Text = cashDistance.ToString(IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268125843, null, 2, 4L), System.Globalization.CultureInfo.InvariantCulture) + IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276295, '\u0080', 1);
						// RefreshInfoLabel is called after each label's Tag and Text are set.
						RefreshInfoLabel(lblPayoffDistance);
						if (!Double.IsNaN(infoBar.PayoffAtNow) && !Double.IsNaN(infoBar.PayoffAtExpiry))
						{
							((System.Windows.Forms.Control)cp.lblPayoffAtExpiry).Tag = infoBar.PayoffAtExpiry;
							((System.Windows.Forms.Control)cp.lblPayoffAtNow).Tag = infoBar.PayoffAtNow;
							((System.Windows.Forms.Control)cp.lblPayoffAtExpiry).Text = calneVo.Extensions.ToCurrencyString(infoBar.PayoffAtExpiry, currency);
							((System.Windows.Forms.Control)cp.lblPayoffAtNow).Text = calneVo.Extensions.ToCurrencyString(infoBar.PayoffAtNow, currency);
						}
						else
						{
							((System.Windows.Forms.Control)cp.lblPayoffAtExpiry).Tag = (double?)0;
							((System.Windows.Forms.Control)cp.lblPayoffAtNow).Tag = (double?)0;
							((System.Windows.Forms.Control)cp.lblPayoffAtExpiry).Text = System.String.Empty;
							((System.Windows.Forms.Control)cp.lblPayoffAtNow).Text = System.String.Empty;
						}
						RefreshInfoLabel(cp.lblPayoffAtExpiry);
						RefreshInfoLabel(cp.lblPayoffAtNow);
					}
				}
			}
			catch (System.Exception E)
			{
				// Errors are logged and not rethrown, so one failed mouse move does not stop later
				// events.
				zalneBex.Logger.Iceberg.Error(E);
			}
			finally
			{
				// The finally block raises the event even after the early return or an error.
				cp.InfoBarUpdated?.Invoke(this, System.EventArgs.Empty);
			}
		}
	}
}
