/*
 * Updates a candlestick-style price series on the chart as new bars arrive, then moves every
 * horizontal IntervalOffset marker to match. After a chain of early-exit guards, it takes one of
 * two paths. When barCount is above one, it rewrites the last chart point and inserts the other
 * new bars, then rebuilds the price range from a window of bars. When barCount is one, it
 * refreshes only the last point and widens the range in place. Both paths leave the latest close
 * in Ⴓ, and the shared tail centres the standard-deviation and Monte Carlo markers on it.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using DataFeed;
using IxroLio.Payoff.Controls;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using Nevron.GraphicsCore;

namespace IxroLio.Payoff
{
	public partial class ctlXHistoryRiskReward : AbstractPartControl
	{
		private void ႭႠႭ(Tick tick, int barCount)
		{
			if (frmPayoffTemplateSettings.ႥႰ<Control>(this, 547, 567))
			{
				return;
			}
			if (global::ႳႨ.ႼႰ.ႳႳ<Control>(this, 'ɫ', 540))
			{
				return;
			}
			if (strategy == null)
			{
				return;
			}
			if (global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႰႨ<StrategyContext>(strategy, 184, 'Ù') == null)
			{
				return;
			}
			// A value of one is valid and takes the single-bar branch below; only zero or negative
			// counts stop here.
			if (barCount < 1)
			{
				return;
			}
			if (cp.Ⴗ == null)
			{
				return;
			}
			// The multi-bar path indexes the bar source at this value minus barCount, so short
			// sources are rejected before any indexing happens.
			if (frmComparisonPayoffSettings.ႣႨ<BarSerieInterface>(cp.Ⴗ, 'ƅ', 430) < 3)
			{
				return;
			}
			// Later code reads the point at Count - 1, and this check keeps that index from being
			// -1.
			if (ႠႷႨ<Series>(Ⴐ.cv, 'ą', 'ű').Count < 1)
			{
				return;
			}
			try
			{
				DataPoint point = null;
				if (barCount > 1)
				{
					DateTime BarTime = default(DateTime);
					double OpenPrice = 0.0;
					double HighPrice = 0.0;
					double LowPrice = 0.0;
					double ClosePrice = 0.0;
					double DailyVolatility = 0.0;
					// With barCount 3 and a bar total of 100, this fetches bar 97. That bar is
					// written over the chart's existing last point, and the loop below adds bars
					// 98 and 99.
					IComparable bar = ctlComparisonPayoff.ႭႭႼ<BarSerieInterface>(cp.Ⴗ, frmComparisonPayoffSettings.ႣႨ<BarSerieInterface>(cp.Ⴗ, 'Ê', 225) - barCount, 980, 903);
					if (bar != null)
					{
						point = ႠႷႨ<Series>(Ⴐ.cv, 'ɻ', 'ȏ')[ႠႷႨ<Series>(Ⴐ.cv, 'Ϣ', 'Ζ').Count - 1];
						// Indices 0 through 3 of the point's value array are written next, so
						// anything with fewer than four slots is skipped.
						if (point != null && global::ႳႨ.ႭႠ.ႥႠ<DataPoint>(point, 363, 285) != null && global::ႳႨ.ႭႠ.ႥႠ<DataPoint>(point, 60, 74).Length >= 4)
						{
							frmPayoffTemplateSettings.ႠႳ<BarInterface>(bar as BarInterface, ref BarTime, ref OpenPrice, ref HighPrice, ref LowPrice, ref ClosePrice, ref DailyVolatility, 661, 680);
							ctlPortfolioHistoryDataColors.ႭႭ<string, DataPointCustomProperties>(point, global::ႳႨ.ႼႥ.Ⴅ<string>(ref BarTime, ctlChartsCompound.ႣႠႤ<LabelStyle>(global::IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴐ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(Ⴐ.ct, '\u0019', '?'), '˙', 720), 283, 376), 'ȵ', 537), 141, 'ð');
							// The order is High, Low, Open, Close, which is the Y-value layout the
							// MS Chart stock and candlestick types expect.
							global::ႳႨ.ႭႠ.ႥႠ<DataPoint>(point, 393, 511)[0] = HighPrice;
							global::ႳႨ.ႭႠ.ႥႠ<DataPoint>(point, 746, 668)[1] = LowPrice;
							global::ႳႨ.ႭႠ.ႥႠ<DataPoint>(point, 920, 1006)[2] = OpenPrice;
							global::ႳႨ.ႭႠ.ႥႠ<DataPoint>(point, 620, 538)[3] = ClosePrice;
							// A close equal to the open takes the else colour, so only a strictly
							// rising bar gets cp.ႳႣ.
							if (ClosePrice > OpenPrice)
							{
								global::ႳႨ.ႼႥ.ႤႼ<DataPointCustomProperties>(point, cp.ႳႣ, 'ł', 343);
							}
							else
							{
								global::ႳႨ.ႼႥ.ႤႼ<DataPointCustomProperties>(point, cp.ႳႳ, 'Ϯ', 1019);
							}
							global::IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႳ<DataPointCustomProperties>(point, global::ႳႨ.ႼႥ.ႣႨ<DataPointCustomProperties>(point, 'Ć', 278), '̮', 817);
							global::ႳႨ.ႼႥ.ႤႼ<DataPointCustomProperties>(point, global::ႳႨ.ႼႥ.ႣႨ<DataPointCustomProperties>(point, 'Ȳ', 546), '̋', 797);
						}
					}
					DateTime NewBarTime = default(DateTime);
					double NewOpenPrice = 0.0;
					double NewHighPrice = 0.0;
					double NewLowPrice = 0.0;
					double NewClosePrice = 0.0;
					double NewDailyVolatility = 0.0;
					// The loop counts down so that bars are handled oldest first. barsAhead 0 is
					// the newest bar, at the bar total minus 1.
					for (int barsAhead = barCount - 2; barsAhead >= 0; barsAhead--)
					{
						bar = ctlComparisonPayoff.ႭႭႼ<BarSerieInterface>(cp.Ⴗ, frmComparisonPayoffSettings.ႣႨ<BarSerieInterface>(cp.Ⴗ, '̯', 772) - 1 - barsAhead, 515, 592);
						// Entries that are not BarInterface are skipped. In that case Ⴓ keeps the
						// close of the last bar that was handled.
						if (!(bar is BarInterface))
						{
							continue;
						}
						frmPayoffTemplateSettings.ႠႳ<BarInterface>((BarInterface)bar, ref NewBarTime, ref NewOpenPrice, ref NewHighPrice, ref NewLowPrice, ref NewClosePrice, ref NewDailyVolatility, 247, 202);
						// The new point's values are packed in the same High, Low, Open, Close
						// order used for the rewritten point above.
						object[] yValues = new object[] { NewHighPrice, NewLowPrice, NewOpenPrice, NewClosePrice };
						int pointIndex = global::ႳႨ.ႼႥ.ႣႷ<object, DataPointCollection>(ႠႷႨ<Series>(Ⴐ.cv, 'ϟ', 'Ϋ'), frmComparisonPayoffSettings.ႣႨ<BarSerieInterface>(cp.Ⴗ, '\u0383', 936) - 1 - barsAhead, yValues, 'Ϙ', 949);
						// A negative index from ႣႷ means no point is available to style, so
						// labelling and colouring are skipped for that bar.
						if (pointIndex >= 0)
						{
							point = ႠႷႨ<Series>(Ⴐ.cv, 'c', '\u0017')[pointIndex];
							if (point != null)
							{
								ctlPortfolioHistoryDataColors.ႭႭ<string, DataPointCustomProperties>(point, global::ႳႨ.ႼႥ.Ⴅ<string>(ref NewBarTime, ctlChartsCompound.ႣႠႤ<LabelStyle>(global::IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴐ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(Ⴐ.ct, 'Ɔ', 'Ơ'), 'ʯ', 678), 64, 35), 'ķ', 283), 216, '¥');
								if (NewClosePrice > NewOpenPrice)
								{
									global::ႳႨ.ႼႥ.ႤႼ<DataPointCustomProperties>(point, cp.ႳႣ, 'ʶ', 675);
								}
								else
								{
									global::ႳႨ.ႼႥ.ႤႼ<DataPointCustomProperties>(point, cp.ႳႳ, '¸', 173);
								}
								global::IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႳ<DataPointCustomProperties>(point, global::ႳႨ.ႼႥ.ႣႨ<DataPointCustomProperties>(point, 'ɰ', 608), '.', 49);
								global::ႳႨ.ႼႥ.ႤႼ<DataPointCustomProperties>(point, global::ႳႨ.ႼႥ.ႣႨ<DataPointCustomProperties>(point, '̐', 768), 'ã', 245);
							}
						}
						// Each handled bar overwrites Ⴓ, so after the loop it holds the newest
						// processed close.
						Ⴓ = NewClosePrice;
						if (cp.Ⴐ != null)
						{
							NewBarTime = global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႤႥ(ref NewBarTime, ctlPortfolioHistoryDataColors.ႭႰ<PeriodicityPair>(cp.Ⴐ, '˧', 729) * (barCount - 1), 62, 2);
						}
					}
					// cp.Ⴄ grows by the bars added beyond the first. The first bar replaced an
					// existing point rather than adding one.
					cp.Ⴄ += barCount - 1;
					ctlPortfolioHistoryDataColors.ႳႳ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(Ⴐ.ct, 'Ǩ', 'ǎ'), frmComparisonPayoffSettings.ႣႨ<BarSerieInterface>(cp.Ⴗ, 'ί', 900), 503, 'ǹ');
					int lastIndex = frmComparisonPayoffSettings.ႣႨ<BarSerieInterface>(cp.Ⴗ, 'ȥ', 526) - 1;
					// The window length comes from the strategy's chart template. It is clamped at
					// zero, so a bar total of 100 with a window of 250 gives -151, which becomes
					// 0.
					int firstIndex = lastIndex - frmComparisonPayoffSettings.ႤႷ<PayoffChartTemplate>(global::ႳႨ.ႼႣ.ႭႠ<StrategyContext>(strategy, 786, 823), 42, 126);
					if (firstIndex < 0)
					{
						firstIndex = 0;
					}
					double RangeMin = double.NaN;
					double RangeMax = double.NaN;
					// RangeMax is passed before RangeMin. Both start as NaN, and the result is
					// rebuilt into ႤႠ as (min, max) on the next line.
					global::ႳႨ.ႭႰ.ႰႤ<BarSerieInterface>(cp.Ⴗ, firstIndex, lastIndex, ref RangeMax, ref RangeMin, 407, 'ǜ');
					ႤႠ = new NRange1DD(RangeMin, RangeMax);
					if (global::ႳႨ.ႼႰ.ႳႥ<PayoffChartTemplate>(global::ႳႨ.ႼႣ.ႭႠ<StrategyContext>(strategy, 161, 132), 675, '˽'))
					{
						// The pairing matches the single-bar branch: Ⴍ.Ⴜ takes the range end and
						// Ⴍ.ႠႥ takes the range beginning.
						global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႼ<StripLine>(Ⴍ.Ⴜ, ႤႠ.End, 78, '\0');
						global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႼ<StripLine>(Ⴍ.ႠႥ, ႤႠ.Begin, 591, 'ȁ');
					}
				}
				else
				{
					IComparable lastBar = global::ႳႨ.ႭႰ.ႰႳ<BarSerieInterface>(cp.Ⴗ, 555, 'ȷ');
					if (lastBar is BarInterface)
					{
						point = ႠႷႨ<Series>(Ⴐ.cv, '\u0379', '̍')[ႠႷႨ<Series>(Ⴐ.cv, 'ę', 'ŭ').Count - 1];
						if (point != null && global::ႳႨ.ႭႠ.ႥႠ<DataPoint>(point, 76, 58) != null && global::ႳႨ.ႭႠ.ႥႠ<DataPoint>(point, 1020, 906).Length >= 4)
						{
							DateTime LastBarTime = default(DateTime);
							double LastOpenPrice = 0.0;
							double LastHighPrice = 0.0;
							double LastLowPrice = 0.0;
							double LastClosePrice = 0.0;
							double LastDailyVolatility = 0.0;
							frmPayoffTemplateSettings.ႠႳ<BarInterface>((BarInterface)lastBar, ref LastBarTime, ref LastOpenPrice, ref LastHighPrice, ref LastLowPrice, ref LastClosePrice, ref LastDailyVolatility, 959, 898);
							ctlPortfolioHistoryDataColors.ႭႭ<string, DataPointCustomProperties>(point, global::ႳႨ.ႼႥ.Ⴅ<string>(ref LastBarTime, ctlChartsCompound.ႣႠႤ<LabelStyle>(global::IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴐ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(Ⴐ.ct, 'ƺ', 'Ɯ'), 'ͣ', 874), 60, 95), 'ő', 381), 276, 'ũ');
							global::ႳႨ.ႭႠ.ႥႠ<DataPoint>(point, 475, 429)[0] = LastHighPrice;
							global::ႳႨ.ႭႠ.ႥႠ<DataPoint>(point, 358, 272)[1] = LastLowPrice;
							global::ႳႨ.ႭႠ.ႥႠ<DataPoint>(point, 471, 417)[2] = LastOpenPrice;
							global::ႳႨ.ႭႠ.ႥႠ<DataPoint>(point, 123, 13)[3] = LastClosePrice;
							if (LastClosePrice > LastOpenPrice)
							{
								global::ႳႨ.ႼႥ.ႤႼ<DataPointCustomProperties>(point, cp.ႳႣ, 'µ', 160);
							}
							else
							{
								global::ႳႨ.ႼႥ.ႤႼ<DataPointCustomProperties>(point, cp.ႳႳ, 'ό', 985);
							}
							global::IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႳ<DataPointCustomProperties>(point, global::ႳႨ.ႼႥ.ႣႨ<DataPointCustomProperties>(point, 'ʟ', 655), '˴', 747);
							// The marker colour copies the point colour just chosen by the
							// rising/falling test.
							point.MarkerColor = point.Color;
							Ⴓ = LastClosePrice;
							if (cp.Ⴐ != null)
							{
								LastBarTime = LastBarTime.AddSeconds(cp.Ⴐ.Seconds);
							}
							// The X axis maximum follows the bar count, so the refreshed last bar
							// stays inside the visible area.
							Ⴐ.ct.AxisX.Maximum = ((BarSerieInterface)cp.Ⴗ).Count;
							bool rangeChanged = false;
							// Here the range only widens and never shrinks. For example, [50, 60]
							// with a low of 48 becomes [48, 60], and a high of 61 then makes it
							// [48, 61].
							if (LastLowPrice < ႤႠ.Begin)
							{
								rangeChanged = true;
								ႤႠ = new NRange1DD(LastLowPrice, ႤႠ.End);
							}
							if (LastHighPrice > ႤႠ.End)
							{
								rangeChanged = true;
								ႤႠ = new NRange1DD(ႤႠ.Begin, LastHighPrice);
							}
							// The markers move only when a bound actually changed and excursion
							// display is on.
							if (rangeChanged && strategy.PayoffTemplate.ShowUnderlyingExcursion)
							{
								Ⴍ.Ⴜ.IntervalOffset = ႤႠ.End;
								Ⴍ.ႠႥ.IntervalOffset = ႤႠ.Begin;
							}
						}
					}
				}
				// Ⴓ may be unchanged from an earlier call if no bar was processed here, and these
				// offsets still take its value.
				Ⴍ.Ⴅ.IntervalOffset = Ⴓ;
				Ⴐ.cu.IntervalOffset = Ⴓ;
				if (strategy.PayoffTemplate.ShowStandardDeviations)
				{
					// For example, with Ⴓ at 100, a standard deviation of 2.5 and a multiplier of
					// 2, the deviation is 5, which places the markers at 105 and 95.
					double deviation = strategy.UserDefinedMainUnderlying.StandardDeviation * strategy.PayoffTemplate.StandardDeviations;
					Ⴍ.Ⴄ.IntervalOffset = Ⴓ + deviation;
					Ⴍ.Ⴗ.IntervalOffset = Ⴓ - deviation;
					Ⴐ.Ⴅ.IntervalOffset = Ⴓ + deviation;
					Ⴐ.Ⴀ.IntervalOffset = Ⴓ - deviation;
				}
				else
				{
					// Setting an offset to negative infinity parks it out of view rather than
					// removing it.
					Ⴍ.Ⴄ.IntervalOffset = double.NegativeInfinity;
					Ⴍ.Ⴗ.IntervalOffset = double.NegativeInfinity;
					Ⴐ.Ⴅ.IntervalOffset = double.NegativeInfinity;
					Ⴐ.Ⴀ.IntervalOffset = double.NegativeInfinity;
				}
				if (strategy.PayoffTemplate.ShowMontecarloLines && strategy.MontecarloSimulation != null)
				{
					double LowestFinalPrice = double.NaN;
					double HighestFinalPrice = double.NaN;
					// Both values start as NaN before being passed by reference. The highest price
					// goes to the Ⴍ members and the lowest to the Ⴐ members.
					strategy.MontecarloSimulation.GetFinalPricesExtremes(ref LowestFinalPrice, ref HighestFinalPrice);
					Ⴍ.Ⴍ.IntervalOffset = HighestFinalPrice;
					Ⴍ.Ⴐ.IntervalOffset = LowestFinalPrice;
					Ⴐ.Ⴍ.IntervalOffset = HighestFinalPrice;
					Ⴐ.Ⴓ.IntervalOffset = LowestFinalPrice;
				}
				else
				{
					Ⴍ.Ⴍ.IntervalOffset = double.NegativeInfinity;
					Ⴍ.Ⴐ.IntervalOffset = double.NegativeInfinity;
					Ⴐ.Ⴍ.IntervalOffset = double.NegativeInfinity;
					Ⴐ.Ⴓ.IntervalOffset = double.NegativeInfinity;
				}
			}
			catch (Exception exception_)
			{
				// Any failure is logged and not rethrown, so chart changes made before the
				// exception stay in place.
				object obj2 = exception_;
				Logger.Iceberg.Error(obj2 as Exception);
			}
		}
	}
}
