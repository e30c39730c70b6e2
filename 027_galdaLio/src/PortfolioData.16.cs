/*
 * Folds one strategy context into the portfolio's running totals, as one step the caller repeats
 * per strategy. AccumulateStrategy skips null or disabled contexts and pushes the portfolio's
 * Montecarlo settings into the context. It then adds the context's trades, P&L, greeks, amounts
 * and dividends onto shared fields of this partial class. The profit sum and the per-point margin
 * bounds come back through ref parameters, and hedge strategies feed separate hedge totals. An
 * exception is logged and reported as false, and totals already added before it stay changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calneVo;
using zalneBex;

namespace galdaLio
{
	public partial class PortfolioData : IDisposable
	{
        #region PRIVATE_METHODS

        /// <summary>
        /// Returns true once ctx has been added in; returns false for a null context, a disabled
        /// strategy or a caught exception.
        /// </summary>
        private bool AccumulateStrategy(string symbol, StrategyContext ctx,
			ref double profit, 
			ref double[] pointProfitMinimums, ref double[] pointProfitMaximums,
			List<Trade> allTrades,
			bool isForHedgeWeights)
		{
			try
			{
				if (ctx == null)
					return false;

				if (IsStrategyDisabled(ctx))
					return false;

				// set engine settings
				if (ctx.Settings != null)
				{
					// Written before any value is read from ctx, so every accumulated strategy
					// gets the same Montecarlo parameters.
					ctx.Settings.MontecarloDays = MontecarloAnalysisDays;
					ctx.Settings.MontecarloStandardDeviations = MontecarloStdDeviations;
					ctx.Settings.MontecarloETFStandardDeviations = MontecarloEtfStdDeviations;
				}

				if (allTrades != null)
					allTrades.AddRange(ctx.GetAllTrades());

#pragma warning disable CS0618 // Type or member is obsolete
				UnRealized += ctx.UnRealized;
				AtNow += ctx.AtNow;
				UnderlyingsUnRealized += ctx.UnderlyingsUnRealized;
				OptionsUnRealized += ctx.OptionsUnRealized;

				// Called before the greek totals are read from ctx, so those sums see whatever it
				// sets on the context.
				CalcStrategyGreeks(ctx);

				Gamma += ctx.Gamma;
				Theta += ctx.Theta;
				Vega += ctx.Vega;

				Rho += ctx.Rho;
				Vanna += ctx.Vanna;
				Vomma += ctx.Vomma;

				Charm += ctx.Charm;
				Veta += ctx.Veta;
				ColorGreek += ctx.ColorGreek;

				Speed += ctx.Speed;
				Ultima += ctx.Ultima;
				Zomma += ctx.Zomma;

				TimeValue += ctx.TimeValue;

				GammaPercent += ctx.GammaPercent;
				ThetaPercent += ctx.ThetaPercent;
				VegaPercent += ctx.VegaPercent;

				RhoPercent += ctx.RhoPercent;

				ExpectedProfit += ctx.ExpectedProfit;
				if (ctx.Expiries != null && ctx.Expiries.Count > 0)
				{
					// Dates are sorted per strategy and appended only when absent, so no date is
					// listed twice; dates from later strategies are appended after earlier ones
					// rather than merged into one sorted order.
					var expiries = ctx.Expiries.Select(selection => selection.Expiration).OrderBy(date => date);
					foreach (var expiry in expiries)
						if (!ExpiryDates.Contains(expiry))
							ExpiryDates.Add(expiry);
				}

				// The caller owns this running sum; each strategy's probability is simply added to
				// it.
				profit += ctx.ProfitProbability;

#pragma warning restore CS0618 // Type or member is obsolete
				UnAccounted += ctx.RealizedEquity;

#pragma warning disable CS0618 // Type or member is obsolete
				MarkToMarket += ctx.MarkToMarket;

				if (isForHedgeWeights)
					HedgeMarkToMarket += ctx.MarkToMarket;
				else
					NonHedgeMarkToMarket += ctx.MarkToMarket;

				ToCorrect += ctx.ToCorrect;
				TotalAmount += ctx.TotalAmount;

				OptionsTotalAmount += ctx.OptionsTotalAmount;
				UnderlyingsTotalAmount += ctx.UnderlyingsTotalAmount;

				// Positive amounts go to the currency state; zero or negative amounts are negated
				// into NegativeTotalAmount, so -50 adds 50 and zero adds nothing.
				if (ctx.TotalAmount > 0d)
					CurrencyState.PositiveAmount += ctx.TotalAmount;
				else
					NegativeTotalAmount += -ctx.TotalAmount;

				PortfolioValue += ctx.PortfolioValue;

				Realized += ctx.Realized;
				UserDefinedRealizedStrategies += ctx.UserDefinedRealized;

				BrokerCosts += ctx.BrokerCosts;

				UnderlyingsRealized += ctx.UnderlyingsRealized;
				UnderlyingsBrokerCosts += ctx.UnderlyingsBrokerCosts;
				UnderlyingsMarkToMarket += ctx.UnderlyingsMarkToMarket;

				OptionsRealized += ctx.OptionsRealized;
				OptionsBrokerCosts += ctx.OptionsBrokerCosts;

				OptionsMarkToMarket += ctx.OptionsMarkToMarket;

				RealizedDelta += ctx.RealizedDelta;

				RealizedTheta += ctx.RealizedTheta;
				RealizedVega += ctx.RealizedVega;

				RealizedRho += ctx.RealizedRho;

				UnRealizedTheta += ctx.UnRealizedTheta;
				UnRealizedVega += ctx.UnRealizedVega;
				UnRealizedRho += ctx.UnRealizedRho;

				DailyPL += ctx.DailyPL;

				// This method only ever clears the flag, so it stays true only if every
				// accumulated strategy is FX.
				if (!ctx.IsFXStrategy)
					IsFXPortfolio = false;

				if (isForHedgeWeights)
				{
					HedgeUnRealized += ctx.UnRealized;
					HedgeAtNow += ctx.AtNow;

					if (UnderlyingWeights != null && HedgeWeights != null)
					{
						double underlyingWeight;
						// A symbol missing from either weight table gets weight 0, so its term
						// below adds nothing.
						if (!UnderlyingWeights.GetValues().TryGetValue(symbol, out underlyingWeight))
							underlyingWeight = 0d;

						double hedgeWeight;
						if (!HedgeWeights.TryGetValue(symbol, out hedgeWeight))
							hedgeWeight = 0d;

						// With an underlying weight of 40 and a hedge weight of 50, this adds 40 *
						// 50 / 100 = 20.
						NonHedgeTotalWeightedDeltaPercent += underlyingWeight * hedgeWeight / 100d;
						HedgeTotalDeltaPercent += ctx.DeltaPercent;
					}
				}
				else
				{
					NonHedgeUnRealized += ctx.UnRealized;
					NonHedgeAtNow += ctx.AtNow;
					NonHedgeDeltaPercent += ctx.DeltaPercent;
				}

                if (pointProfitMinimums != null && pointProfitMaximums != null)
				{
					var marginPoints = ctx.MarginPoints as IList<double>;
					if (marginPoints != null)
					{
						// Zip keeps the lower value at each point and cuts the array to the
						// shorter length, so [5, -2] with margin points [3, 1] gives [3, -2].
						pointProfitMinimums = pointProfitMinimums.Zip(marginPoints, Math.Min).ToArray();

						if (ctx.Settings != null)
							pointProfitMaximums = pointProfitMaximums.Zip(marginPoints, Math.Max).ToArray();
					}
				}

                ExpectedDividends += ctx.ExpectedDividends;
				RealizedDividends += ctx.RealizedDividends;
				// DateTime.MinValue means no date yet; otherwise the earliest upcoming dividend
				// date is kept.
				if (NextDividendsDate != DateTime.MinValue)
				{
					var date = ctx.NextDividendDate;
					if (date != DateTime.MinValue)
						NextDividendsDate = (date < NextDividendsDate ? date : NextDividendsDate);
				}
				else
				{
					var date = ctx.NextDividendDate;
					if (date != DateTime.MinValue)
						NextDividendsDate = date;
				}
				// Same unset rule, but the latest realized dividend date wins.
				if (LastRealizedDividendsDate != DateTime.MinValue)
				{
					var date = ctx.LastRealizedDividendDate;
					if (date != DateTime.MinValue)
						LastRealizedDividendsDate = (date > LastRealizedDividendsDate ? date : LastRealizedDividendsDate);
				}
				else
				{
					var date = ctx.LastRealizedDividendDate;
					if (date != DateTime.MinValue)
						LastRealizedDividendsDate = date;
				}

				// The yields are summed here, not averaged.
				AvgDividendYield += ctx.DividendYield;

				var currency = ctx.CurrencySymbol;
				CurrencyState.CurrencySymbols.Add((string)currency);
				int decimals;
				// The largest digit count seen wins, so currencies with 2 and 3 digits give 3.
				if (Currencies.TryGetCurrencyDigitsFromSymbol((string)currency, out decimals))
					CurrencyDecimalDigits = Math.Max(CurrencyDecimalDigits, decimals);
#pragma warning restore CS0618 // Type or member is obsolete

                return true;
			}
			catch(Exception exception)
			{
				Logger.Iceberg.Error(exception);
				return false;
			}
		}

        #endregion PRIVATE_METHODS
    }
}
