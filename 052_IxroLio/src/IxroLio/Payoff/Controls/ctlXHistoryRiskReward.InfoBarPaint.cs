/*
 * Handles each chart paint by working out which plot area the cursor is over and filling the info
 * bar with values read at that spot. A point over the history area gives the open, high, low and
 * close of the nearest candle, while a point over the payoff area gives the price at the cursor,
 * its percent change from the underlying's last price and the payoffs at expiry and now. Both
 * paths store their values in InfoBar before writing the labels, so the stored values stay current
 * even when label writing is skipped. Any exception is logged and not rethrown, and the finally
 * block raises infoBarChanged on every exit, early returns included.
 */
#region Using directives
using calneVo;
using zalneBex;
using galdaLio.Underlyings;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using Support;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
#endregion

namespace IxroLio.Payoff.Controls
{
	public partial class ctlXHistoryRiskReward : AbstractPartControl
	{
		private void UpdateInfoBarOnChartPaint( object sender, ChartPaintEventArgs e )
		{
			try
			{
				if( this.strategy == null )
					return;

				// The zone is reset before any early return, so a cursor outside both plot areas
				// leaves ZONE_NONE.
				InfoBar.CursorZone = InfoBarZone.ZONE_NONE;
				this.chartContext.Timer.Restart();

				Point mousePosition = this.chartContext.Location;

				// A negative coordinate on either axis skips all lookups.
				if( mousePosition.X < 0 || mousePosition.Y < 0 )
					return;

				// The history area is tested first, and the payoff area is tested only when the
				// cursor is not inside it.
				if( this.seriesState.plotBounds.Contains( mousePosition.X, mousePosition.Y ) )
				{
					ChartArea historyChartArea = this.chart.ChartAreas[0];
					double historyChartAreaXValue = historyChartArea.AxisX.PixelPositionToValue( mousePosition.X );
					double historyChartAreaYValue = historyChartArea.AxisY.PixelPositionToValue( mousePosition.Y );

					if( this.crosshairOn )
					{
						this.seriesState.profitLine.IntervalOffset = historyChartAreaXValue;
						// While the cursor is in the history area, this line's offset is pushed to
						// negative infinity and the other three follow the cursor.
						this.chartState.UpperBand.IntervalOffset = double.NegativeInfinity;
						this.seriesState.lossLine.IntervalOffset = historyChartAreaYValue;
						this.chartState.LowerBand.IntervalOffset = historyChartAreaYValue;
					}

					InfoBar.CursorZone = InfoBarZone.ZONE_HISTORY;
					// The fields are cleared first, so a cursor with no matching candle shows
					// empty or NaN values.
					InfoBar.HistoryDateTime = string.Empty;
					InfoBar.HistoryOpen = double.NaN;
					InfoBar.HistoryHigh = double.NaN;
					InfoBar.HistoryLow = double.NaN;
					InfoBar.HistoryClose = double.NaN;

					// Rounding maps an axis value to a point index, for example 3.6 becomes 4, and
					// Math.Round's default to-even rule turns 2.5 into 2.
					var pointNearestIndex = (int)Math.Round( historyChartAreaXValue, 0 );
					DataPoint pointNearest = null;

					if( pointNearestIndex >= 0 && pointNearestIndex < this.seriesState.callSeries.Points.Count )
					{
						pointNearest = this.seriesState.callSeries.Points[pointNearestIndex];
					}
					else if( pointNearestIndex >= 0 && pointNearestIndex < this.seriesState.putSeries.Points.Count )
					{
						pointNearest = this.seriesState.putSeries.Points[pointNearestIndex];
					}

					if( pointNearest is object )
					{
						if( pointNearest.Tag is object[] customProperties )
						{
							// At least four tag entries are needed, read in the order high, low,
							// open, close.
							if( ( customProperties ).Length > 3 )
							{
								var valueY2High = (double)( ( customProperties )[0] );
								var valueY2Low = (double)( customProperties )[1];

								var valueY2Open = (double)( ( customProperties )[2] );
								var valueY2Close = (double)( customProperties )[3];

								InfoBar.HistoryDateTime = pointNearest.AxisLabel;
								InfoBar.HistoryOpen = valueY2Open;
								InfoBar.HistoryHigh = valueY2High;
								InfoBar.HistoryLow = valueY2Low;
								InfoBar.HistoryClose = valueY2Close;
							}
						}
					}

					// When this check returns false, the values stay stored in InfoBar but no
					// labels are written.
					if( frmPayoffTemplateSettings.GetControlState( this.chartContext.panel_infoBar, '\u031A', 815 ) == false )
						return;

					// Row 0 is shown and row 1 collapsed for history, and the payoff path swaps
					// the two.
					this.chartContext.panel_infoBarValues.RowStyles[0].Height = 22;
					this.chartContext.panel_infoBarValues.RowStyles[1].Height = 0;

					SetLabelValue( this.chartContext.FooterLabel, InfoBar.HistoryOpen );
					SetLabelValue( this.rewardLabel, InfoBar.HistoryHigh );
					SetLabelValue( this.dpdValueLabel, InfoBar.HistoryLow );
					SetLabelValue( this.chartContext.HintLabel, InfoBar.HistoryClose );
					this.titleLabel2.Text = InfoBar.HistoryDateTime;

					// Equal open and close get the neutral color, a rise gets gridColor and
					// anything else gets DownColor. With no candle found both are NaN, the
					// comparison fails, and DownColor is used.
					if( Math.Abs( InfoBar.HistoryOpen - InfoBar.HistoryClose ) < double.Epsilon )
					{
						this.chartContext.HintLabel.ForeColor = this.chartContext.LabelColor;
					}
					else
					{
						this.chartContext.HintLabel.ForeColor = InfoBar.HistoryClose > InfoBar.HistoryOpen ? this.gridColor : this.chartContext.DownColor;
					}

					return;
				}

				if( this.chartState.PlotBounds.Contains( mousePosition.X, mousePosition.Y ) == false )
					return;

				ChartArea payoffChartArea = this.chart.ChartAreas[1];
				Axis payoffChartAreaX = payoffChartArea.AxisX;
				double payoffChartAreaXValue = payoffChartAreaX.PixelPositionToValue( mousePosition.X );
				double payoffChartAreaYValue = payoffChartArea.AxisY.PixelPositionToValue( mousePosition.Y );

				if( this.crosshairOn )
				{
					// This mirrors the history case, and here the other line is pushed to negative
					// infinity.
					this.seriesState.profitLine.IntervalOffset = double.NegativeInfinity;
					this.chartState.UpperBand.IntervalOffset = payoffChartAreaXValue;
					this.seriesState.lossLine.IntervalOffset = payoffChartAreaYValue;
					this.chartState.LowerBand.IntervalOffset = payoffChartAreaYValue;
				}

				InfoBar.CursorZone = InfoBarZone.ZONE_PAYOFF;

				Underlying underlying = GetUnderlying( this.strategy, 30, 79 );
				int precision = ( underlying == null ) ? 0 : ctlChartsCompound.GetPriceDecimalDigits( underlying, 572, '\u022D' );
				// A precision of 2 gives the format "#0.##". With no underlying, precision falls
				// back to 0.
				string format = "#0." + new string( '#', precision );

				object currency = InfoBarData.GetCurrencySymbol( this.strategy, 161, '\u00B0' );

				// When exchange info is present, its currency symbol replaces the strategy's own.
				if( ColorSettingsPanel.GetMonetaryExchangeInfo( this.strategy, '\u0143', 373 ) != null )
					currency = PayoffColorSettingsPanel.GetCurrencySymbol( ColorSettingsPanel.GetMonetaryExchangeInfo( this.strategy, '\u039E', 936 ), '\u022A', 545 );

				double underlyingValue = payoffChartAreaYValue;

				double underlyingValueSinceLastHistoryData;

				if( this.chartContext.series_underlying == null )
					underlyingValueSinceLastHistoryData = 0;
				else
					underlyingValueSinceLastHistoryData = ctlPortfolioHistoryDataColors.ReadSeriesLastPrice( this.chartContext.series_underlying, 396, 389 );

				double priceVelocity = 0;

				// A cursor price of 105 against a last price of 100 gives 5. A last price of zero
				// or below leaves the change at 0.
				if( underlyingValueSinceLastHistoryData > double.Epsilon )
				{
					priceVelocity = ( underlyingValue * 100 / underlyingValueSinceLastHistoryData ) - 100;
				}

				double minimumPayoffDistance = Double.PositiveInfinity;

				int pointNearestPayoffIndex = -1;
				// The search keeps the point whose Y value is closest to the cursor's Y, and the
				// strict comparison keeps the first point of a tie. Null points and points without
				// Y values are skipped.
				for( int i = 0; i < this.chartState.PrimarySeries.Points.Count; i++ )
				{
					DataPoint dataPoint = this.chartState.PrimarySeries.Points[i];
					if( dataPoint == null )
						continue;

					if( dataPoint.YValues == null || dataPoint.YValues.Length < 1 )
						continue;

					double payoffDistance = Math.Abs( dataPoint.YValues[0] - payoffChartAreaYValue );

					if( payoffDistance >= minimumPayoffDistance )
						continue;

					minimumPayoffDistance = payoffDistance;
					pointNearestPayoffIndex = i;
				}

				if( pointNearestPayoffIndex >= 0 && pointNearestPayoffIndex < this.chartState.PrimarySeries.Points.Count )
				{
					// The payoff is read from XValue, and the same index is used in
					// SecondarySeries, so the two series must line up point for point.
					InfoBar.PayoffAtExpiry = this.chartState.PrimarySeries.Points[pointNearestPayoffIndex].XValue;
					InfoBar.PayoffAtNow = this.chartState.SecondarySeries.Points[pointNearestPayoffIndex].XValue;
				}
				else
				{
					InfoBar.PayoffAtNow = InfoBar.PayoffAtExpiry = double.NaN;
				}

				InfoBar.PayoffFormat = format;
				InfoBar.PayoffCurrency = ( currency as string );
				InfoBar.PayoffThisPoint = payoffChartAreaYValue;
				InfoBar.PayoffDistance = priceVelocity;

				// When the panel is hidden, only the InfoBar fields are updated.
				if( this.chartContext.panel_infoBar.Visible == false )
					return;

				this.chartContext.panel_infoBarValues.RowStyles[0].Height = 0;
				this.chartContext.panel_infoBarValues.RowStyles[1].Height = 22;

				// Tag keeps the raw number next to the formatted text.
				this.maxLabel.Tag = payoffChartAreaYValue;
				this.maxLabel.Text = payoffChartAreaYValue.ToString( format, CultureInfo.InvariantCulture );

				this.chartContext.TitleLabel.Tag = priceVelocity;
				this.chartContext.TitleLabel.Text = priceVelocity.ToString( frmComparisonPayoffSettings.DecodeString( null, 1854201361, 1 ), CultureInfo.InvariantCulture ) + "%";

				ApplyLabelColor( this.chartContext.TitleLabel );

				// Both payoffs must be numbers, or both labels are blanked and their tags set to
				// zero.
				if( double.IsNaN( InfoBar.PayoffAtNow ) == false && double.IsNaN( InfoBar.PayoffAtExpiry ) == false )
				{
					this.chartContext.SubtitleLabel.Tag = InfoBar.PayoffAtExpiry;
					this.statusLabel3.Tag = InfoBar.PayoffAtNow;
					this.chartContext.SubtitleLabel.Text = InfoBar.PayoffAtExpiry.ToCurrencyString( ( currency as string ) );
					this.statusLabel3.Text = InfoBar.PayoffAtNow.ToCurrencyString( ( currency as string ) );
				}
				else
				{
					this.chartContext.SubtitleLabel.Tag = 0d;
					this.statusLabel3.Tag = 0d;
					this.chartContext.SubtitleLabel.Text = string.Empty;
					this.statusLabel3.Text = string.Empty;
				}

				ApplyLabelColor( this.chartContext.SubtitleLabel );
				ApplyLabelColor( this.statusLabel3 );
			}
			catch( Exception ex )
			{
				// Errors are logged and swallowed, so a failed paint never reaches the chart's
				// paint loop.
				Logger.Iceberg.Error( ex );
			}
			finally
			{
				// The event fires on every exit path, including each early return above.
				this.infoBarChanged?.Invoke( this, EventArgs.Empty );
			}
		}
	}
}
