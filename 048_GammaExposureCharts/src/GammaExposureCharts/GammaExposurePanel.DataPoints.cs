/*
 * Fills the exposure chart from the strategy's main underlying. RenderCharts first writes the
 * price bars into the first series synchronously. It then starts RecalculateGexData on a
 * background task, with HandleExpiryUpdate as its continuation, and then updates the range slider
 * and two title flags. ApplySyntheticGex stores a computed GEX result, plots its history in the
 * second series and turns its hedge signals into coloured strip lines on the chart axis.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeSettings;
using DataFeed;
using IxroLio.GammaExposure.Classes;
using IxroLio.GammaExposure.Resources;
using IxroLio.UI;

namespace GammaExposureCharts
{
	internal sealed partial class GammaExposurePanel : AbstractPartControl
	{
		private void RenderCharts()
		{
			PopulateDataPoints();
			RunAsyncRefresh();
			UpdateRangeSlider();
			data.ExposureChart.Titles[2].Visible = Iceberg.Charts.ShowLast;
			data.ExposureChart.Titles[3].Visible = Iceberg.Charts.ShowDateTime;
		}

		private void PopulateDataPoints()
		{
			Underlying underlying = strategy?.UserDefinedMainUnderlying;
			// If there is no strategy, underlying or bar series, the method returns early and the
			// first series keeps whatever points it already had.
			BarSerie barSerie = underlying == null ? null : GammaExposureData.GetBarSerie<Underlying>(underlying, 303, 'ă');
			if (barSerie == null)
			{
				return;
			}

			Series series = data.ExposureChart.Series[0];
			SetDataPointLabel<string, DataPointCustomProperties>(series, GammaExposureData.GetSecurityName(strategy.UserDefinedMainUnderlying, 172, 140), '©', 182);
			// Suspending updates batches the redraw, and the finally block resumes it even when a
			// bar read throws partway.
			series.Points.SuspendUpdates();
			try
			{
				series.Points.Clear();
				int count = GammaExposureData.GetBarSerieCount<BarSerieInterface>(barSerie, 481, 'Ǒ');
				for (int index = 0; index < count; index++)
				{
					BarInterface bar = GetBarInterfaceItem<BarSerieInterface>(barSerie, index, '\u0098', 250);
					// The values go in High, Low, Open, Close order, and the same array is kept in
					// the point's Tag.
					object[] values = new object[] { bar.High, bar.Low, bar.Open, bar.Close };

					int pointIndex;
					// Display modes 0 and 1 get four-value points; every other mode plots only the
					// close.
					if (displayMode == 0 || displayMode == (PanelState)1)
					{
						pointIndex = series.Points.AddXY(index, values);
					}
					else
					{
						pointIndex = series.Points.AddXY(index, bar.Close);
					}

					if (series.Points[pointIndex] is DataPoint point)
					{
						point.AxisLabel = bar.Date.ToString(CtlStrikes.DecodeString(1028762437, null, 3));
						// A bar whose close equals its open counts as down and gets DownColor.
						point.Color = bar.Close > bar.Open ? FillColor : DownColor;
						point.BorderColor = point.Color;
						point.MarkerColor = point.Color;
						point.Tag = values;
					}
				}

				if (data.ThresholdLine != null)
				{
					data.ThresholdLine.IntervalOffset = strategy.UserDefinedMainUnderlying.HistoricalData.GetLastPrice();
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				series.Points.ResumeUpdates();
			}
		}

		private void RunAsyncRefresh()
		{
			// ContinueWith without options runs HandleExpiryUpdate once RecalculateGexData has
			// finished, even if it faulted.
			Task.Run(new Action(RecalculateGexData)).ContinueWith(new Action<Task>(HandleExpiryUpdate));
		}

		private void ApplySyntheticGex(SyntheticGexData gex)
		{
			try
			{
				if (gex == null)
				{
					return;
				}

				// The result is stored before plotting, so it is kept even if the series update
				// below fails.
				data.Data = gex;

				if (gex.SyntheticGexHistory != null)
				{
					Series series = data.ExposureChart.Series[1];
					series.Points.SuspendUpdates();
					try
					{
						series.Points.Clear();
						for (int index = 0; index < gex.SyntheticGexHistory.Count; index++)
						{
							// The underlying's bar at the same index only supplies the label date,
							// and a missing bar falls back to DateTime.MinValue.
							BarInterface bar = GetBarInterfaceItem<BarSerieInterface>(GammaExposureData.GetBarSerie<Underlying>(strategy.UserDefinedMainUnderlying, 1012, 'Ϙ'), index, 'ϝ', 959);
							DateTime date = bar == null ? DateTime.MinValue : bar.Date;
							double value = gex.SyntheticGexHistory[index];
							int pointIndex = series.Points.AddXY(index, value);
							if (series.Points[pointIndex] is DataPoint point)
							{
								// Values flagged invalid become empty points, so the line shows a
								// gap instead of a spike.
								point.IsEmpty = CtlTradingClassExpiry.IsInvalidPrice(value, 206, '´');
								SetDataPointLabel<string, DataPointCustomProperties>(point, date.ToString(CtlStrikes.DecodeString(1028762436, null, 2)), '\u0018', 5);
							}
						}
					}
					catch (Exception ex)
					{
						Logger.Iceberg.Error(ex);
					}
					finally
					{
						series.Points.ResumeUpdates();
					}
				}

				Axis axis = CtlViewGammaExposure.GetChartAxis<ChartArea>(data.ExposureChart.ChartAreas[0], '\u0083', 159);
				// Clearing removes strip lines from earlier calls, and the stored stripLine is
				// added back so it persists.
				axis.StripLines.Clear();
				if (stripLine != null)
				{
					axis.StripLines.Add(stripLine);
				}

				if (gex.GexHedgeSignals != null && isReadOnly)
				{
					ColorNotifier notifier = new ColorNotifier { Owner = this, ColorCallback = AddStripLine };
					Action<int, int> addPositive = notifier.RaiseColorA;
					Action<int, int> addNegative = notifier.RaiseColorB;

					// Each signal of 1 or -1 starts a run, and a run is emitted only when the
					// opposite sign arrives. For example, signals 1,0,1,-1 reset the start to
					// index 2 and then call addPositive(2, 1). Zeros never end a run.
					int start = -1;
					int direction = 0;
					for (int index = 0; index < gex.GexHedgeSignals.Count; index++)
					{
						int signal = gex.GexHedgeSignals[index];
						if (signal == 1)
						{
							if (start >= 0 && direction < 0)
							{
								addNegative(start, index - start);
							}
							direction = 1;
							start = index;
						}
						else if (signal == -1)
						{
							if (start >= 0 && direction > 0)
							{
								addPositive(start, index - start);
							}
							direction = -1;
							start = index;
						}
					}

					// A run still open at the end is emitted with length int.MaxValue so it
					// reaches the chart's right edge.
					if (direction == 1)
					{
						if (start >= 0)
						{
							addPositive(start, int.MaxValue);
						}
					}
					else if (direction == -1 && start >= 0)
					{
						addNegative(start, int.MaxValue);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				// Being in finally, axis settings are applied on every path, including a null gex.
				ApplyAxisSettings();
			}
		}
	}
}
