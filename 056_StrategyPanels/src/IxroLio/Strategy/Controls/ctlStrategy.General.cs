/*
 * Declares the views a strategy panel can show and handles an option change by deferring work to
 * the strategy's run-once action queue. The queued delegate sets the option's volatility to the
 * lowest valid historical volatility of the user-defined main underlying (overall, 30-day or
 * 200-day). It then queues a second action that rescales the option symbol's point value by its
 * full-valuation profit/loss price. Nothing takes effect inside OptionChanged itself; all changes
 * wait until the strategy runs its queued actions.
 */
using calneVo;
using galdaLio.Options;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;



namespace IxroLio.Strategy.Controls
{
  public partial class ctlStrategy : IxroLio.UI.AbstractPartControl
  {
    #region Constants and Enum

    public enum StrategyView
    {
      General,
      Payoff,
      Comparison,
      WhatIf,
      Analysis,
      AnalysisGrid,
      AnalysisSimpleGrid,
      Hedging,
      HedgingCharts,
      Planning,
      // Charts:
      VolatilitySkewSurface,
      VolatilitySkewByStrike,
      VolatilityImpliedHistorical,      
      VolatilityVegaInVegaOut,
      VolatilityImpliedStandard,
      VolatilityConeProbability,
      VolatilityImpliedRealTime,
      Montecarlo,
      GammaScalping
    }

    #endregion



    #region Private and Protected Functions

    /// <summary>
    /// handle the option change
    /// </summary>
    /// <param name="option"></param>
    protected void OptionChanged(Option option)
    {
      // Eventually set the volatility what if estimate
      void WhatIfDelegate()
      {
        // Only readings that pass IsValidPrice are collected, so invalid values never reach the
        // minimum.
        var volatilityChoice = new List<double>();

        // Take the main underlying
        var underlyingVolatility = this.strategy.UserDefinedMainUnderlying.HistoricalVolatility;
        if (underlyingVolatility.IsValidPrice())
        {
          volatilityChoice.Add(underlyingVolatility);
        }

        // Take the 30 days historical volatility
        var historicalVolatility30 = this.strategy.UserDefinedMainUnderlying.HistoricalVolatility30;
        if (historicalVolatility30.IsValidPrice())
        {
          volatilityChoice.Add(historicalVolatility30);
        }

        // Take the 200 days historical volatility
        if (this.strategy.UserDefinedMainUnderlying.HistoricalVolatility200.IsValidPrice())
        {
          volatilityChoice.Add(this.strategy.UserDefinedMainUnderlying.HistoricalVolatility200);
        }

        // With no valid reading the option keeps its current volatility; otherwise the lowest
        // wins, e.g. 0.25, 0.18 and 0.31 give 0.18.
        if (volatilityChoice.Count > 0)
        {
          option.Volatility = volatilityChoice.Min();
        }

        // Recalibrate the point value
        this.strategy.AddRunOnceAction(() =>
        {
          // Queued from inside the first action rather than run directly; the point value is
          // divided by this price and rounded, e.g. 50 / 2 gives 25, and Math.Round's default
          // banker's rounding turns 2.5 into 2.
          var profitLossPrice = option.GetProfitLossPrice(ProfitLossPrice.FullValuationForDatabasePrice);
          option.Symbol.PointValue = Math.Round(option.Symbol.PointValue / profitLossPrice);
        });
      }


      // Upload into the strategy, take care of the point value
      this.strategy.AddRunOnceAction(WhatIfDelegate);

    }


    #endregion


  }
}
