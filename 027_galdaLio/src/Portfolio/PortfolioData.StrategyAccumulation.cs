/*
 * Adds one strategy's figures into the portfolio's running totals. AccumulateStrategy reads a
 * StrategyContext and pushes the portfolio's Monte Carlo settings into it. It then appends the
 * strategy's trades to the caller's list and adds its P&L, greeks, amounts, dividends and margin
 * points into fields of PortfolioData and its state object. Many totals are also split into hedge
 * and non-hedge parts by the isManualPorfolio flag. The ref arguments let the caller carry a
 * probability sum and two element-wise margin arrays across calls for several strategies.
 */
using System;

using System.Collections.Generic;

using System.Linq;

using DataFeed;

using calneVo;

using galdaLio.Trades;

using galdaLio.Strategies;

using zalneBex;

namespace galdaLio.Portfolio
{
  public partial class PortfolioData : IDisposable
  {
    /// <summary>Accumulates a strategy into the portfolio totals.</summary>
    /// <param name="strategyName">Name of the strategy.</param>
    /// <param name="context">The strategy context.</param>
    /// <param name="probabilityFromHodl">The probability of profit.</param>
    /// <param name="strategyValue">The strategy value.</param>
    /// <param name="extendedResults">The strategy extended results.</param>
    /// <param name="trades">The strategy trades.</param>
    /// <param name="isManualPorfolio">true if is manual porfolio.</param>
    /// <returns>true if the strategy was accumulated, false if it is missing, disabled or fails.</returns>
    private bool AccumulateStrategy(
    string strategyName,
    StrategyContext context,
    ref double probabilityFromHodl,
    ref double[] strategyValue,
    ref double[] extendedResults,
    List<Trade> trades,
    bool isManualPorfolio)
    {
      bool flag = false;
      // Created outside the try so that its ApplyMargin method can serve as the combining function
      // when extendedResults is zipped with the margin points.
      MarginAdjuster marginAdjuster = new MarginAdjuster();
      marginAdjuster.Context = context;
      try
      {
        // A null or disabled context skips all accumulation, so the method returns false and
        // changes no totals.
        if (context != null && !this.IsStrategyDisabled(context))
        {
          if (context.Settings != null)
          {
            // The settings are overwritten on every call, so each strategy runs with the
            // portfolio-wide values rather than its own.
            context.Settings.MontecarloDays = this.MontecarloAnalysisDays;
            context.Settings.MontecarloStandardDeviations = this.MontecarloMean;
            context.Settings.MontecarloETFStandardDeviations = this.MontecarloEtfStdDevs;
          }
          // Trades are appended rather than replaced, so one list passed across several calls
          // collects the trades of every strategy; a null list means trades are not collected.
          if (trades != null)
            trades.AddRange(context.GetAllTrades());
          this.UnRealized += context.UnRealized;
          this.UnderlyingsUnRealized += context.UnderlyingsUnRealized;
          this.OptionsUnRealized += context.OptionsUnRealized;
          this.AtNow += context.AtNow;
          this.AccumulateStrategyTotals(context);
          this.Gamma += context.Gamma;
          this.Theta += context.Theta;
          this.Vega += context.Vega;
          this.Rho += context.Rho;
          this.Vanna += context.Vanna;
          this.Vomma += context.Vomma;
          this.Charm += context.Charm;
          this.Veta += context.Veta;
          this.ColorGreek += context.ColorGreek;
          this.Speed += context.Speed;
          this.Ultima += context.Ultima;
          this.Zomma += context.Zomma;
          this.TimeValue += context.TimeValue;
          this.GammaPercent += context.GammaPercent;
          this.ThetaPercent += context.ThetaPercent;
          this.VegaPercent += context.VegaPercent;
          this.RhoPercent += context.RhoPercent;
          this.ExpectedProfit += context.ExpectedProfit;
          if (context.Expiries != null && context.Expiries.Count > 0)
          {
            // Each strategy's expiries are sorted, and only dates not already present are added.
            // The dates from one strategy therefore arrive in ascending order, but the whole list
            // is not re-sorted across strategies.
            foreach (DateTime expiry in context.Expiries.Select<OptionChainTradingClassExpirySelection, DateTime>(y => y.Expiry).OrderBy<DateTime, DateTime>(y => y))
            {
              if (!this.expiryDates.Contains(expiry))
                this.expiryDates.Add(expiry);
            }
          }
          // This is a plain sum over strategies and is not averaged here.
          probabilityFromHodl += context.ProfitProbability;
          this.UnAccounted += context.RealizedEquity;
          this.MarkToMarket += context.MarkToMarket;
          // Mark-to-market is counted in the overall total and also in exactly one of the hedge or
          // non-hedge totals.
          if (isManualPorfolio)
            this.HedgeMarkToMarket += context.MarkToMarket;
          else
            this.NonHedgeMarkToMarket += context.MarkToMarket;
          this.ToCorrect += context.ToCorrect;
          this.TotalAmount += context.TotalAmount;
          this.OptionsTotalAmount += context.OptionsTotalAmount;
          this.UnderlyingsTotalAmount += context.UnderlyingsTotalAmount;
          // TotalAmount is split by sign. For example, -250 adds 250 to dailyPnlLow and nothing to
          // DailyPnlHigh, while +400 adds 400 to DailyPnlHigh only. Zero adds nothing to either.
          this.dailyPnlLow += context.TotalAmount >= 0.0 ? 0.0 : Math.Abs(context.TotalAmount);
          this.state.DailyPnlHigh += context.TotalAmount <= 0.0 ? 0.0 : Math.Abs(context.TotalAmount);
          this.PortfolioValue += context.PortfolioValue;
          this.Realized += context.Realized;
          this.UserDefinedRealizedStrategies += context.UserDefinedRealized;
          this.BrokerCosts += context.BrokerCosts;
          this.UnderlyingsRealized += context.UnderlyingsRealized;
          this.UnderlyingsBrokerCosts += context.UnderlyingsBrokerCosts;
          this.UnderlyingsMarkToMarket += context.UnderlyingsMarkToMarket;
          this.OptionsRealized += context.OptionsRealized;
          this.OptionsBrokerCosts += context.OptionsBrokerCosts;
          this.OptionsMarkToMarket += context.OptionsMarkToMarket;
          this.RealizedDelta += context.RealizedDelta;
          this.RealizedTheta += context.RealizedTheta;
          this.RealizedVega += context.RealizedVega;
          this.RealizedRho += context.RealizedRho;
          this.UnRealizedTheta += context.UnRealizedTheta;
          this.UnRealizedVega += context.UnRealizedVega;
          this.UnRealizedRho += context.UnRealizedRho;
          this.DailyPL += context.DailyPL;
          // The flag is only ever cleared here, so a single non-FX strategy keeps IsFXPortfolio
          // false for all later calls.
          if (!context.IsFXStrategy)
            this.IsFXPortfolio = false;
          if (isManualPorfolio)
          {
            this.HedgeUnRealized += context.UnRealized;
            this.HedgeAtNow += context.AtNow;
            // The weighted delta needs both Scheduler and HedgeWeights. A strategy missing from
            // either dictionary contributes a factor of 0.
            if (this.Scheduler != null && this.HedgeWeights != null)
            {
              double result1;
              double result2;
              if (!this.Scheduler.DeltaCorrelations().TryGetValue(strategyName, out result1))
                result1 = 0.0;
              if (!this.HedgeWeights.TryGetValue(strategyName, out result2))
                result2 = 0.0;
              // For example, a correlation of 0.8 and a weight of 50 give 0.8 * 50 / 100 = 0.4.
              double num = result1 * result2 / 100.0;
              this.NonHedgeTotalWeightedDeltaPercent += num;
              this.HedgeTotalDeltaPercent += context.DeltaPercent;
            }
          }
          else
          {
            this.NonHedgeUnRealized += context.UnRealized;
            this.NonHedgeAtNow += context.AtNow;
            this.NonHedgeDeltaPercent += context.DeltaPercent;
          }
          if (strategyValue != null && extendedResults != null && context.MarginPoints != null)
          {
            IList<double> marginPoints = context.MarginPoints;
            // Zip stops at the shorter sequence, so [1,2,3] combined with [10,20] yields [11,22].
            // Because a new array is assigned, the parameter has to be passed by ref.
            strategyValue = strategyValue.Zip<double, double, double>(marginPoints, (x, y) => x + y).ToArray<double>();
            if (context.Settings != null)
              extendedResults = extendedResults.Zip<double, double, double>(context.MarginPoints, new Func<double, double, double>(marginAdjuster.ApplyMargin)).ToArray<double>();
          }
          this.ExpectedDividends += context.ExpectedDividends;
          this.RealizedDividends += context.RealizedDividends;
          DateTime nextDividendDate = context.NextDividendDate;
          // DateTime.MinValue marks "no date". The earliest known next dividend date is kept.
          if (nextDividendDate != DateTime.MinValue)
          {
            if (this.NextDividendsDate == DateTime.MinValue)
              this.NextDividendsDate = nextDividendDate;
            else if (nextDividendDate < this.NextDividendsDate)
              this.NextDividendsDate = nextDividendDate;
          }
          DateTime realizedDividendDate = context.LastRealizedDividendDate;
          // Here the latest realized dividend date is kept.
          if (realizedDividendDate != DateTime.MinValue)
          {
            if (this.LastRealizedDividendsDate == DateTime.MinValue)
              this.LastRealizedDividendsDate = realizedDividendDate;
            else if (realizedDividendDate > this.LastRealizedDividendsDate)
              this.LastRealizedDividendsDate = realizedDividendDate;
          }
          // The yield is summed here, not averaged.
          this.AvgDividendYield += context.DividendYield;
          object currencySymbol = context.CurrencySymbol;
          // The symbol is added on every call, whether or not it is already in ActiveKeys.
          this.state.ActiveKeys.Add((string) currencySymbol);
          int digits;
          // Only the largest digit count is kept, so symbols with 0 and 2 digits give 2. An
          // unrecognised symbol leaves the value unchanged.
          if (Currencies.TryGetCurrencyDigitsFromSymbol((string) currencySymbol, out digits))
            this.CurrencyDecimalDigits = Math.Max(this.CurrencyDecimalDigits, digits);
          flag = true;
        }
      }
      catch (Exception ex)
      {
        object obj = ex;
        // Totals added before the exception stay in place. Only the return value reports the
        // failure.
        Logger.Iceberg.Error(obj as Exception);
        flag = false;
      }
      return flag;
    }
  }
}
