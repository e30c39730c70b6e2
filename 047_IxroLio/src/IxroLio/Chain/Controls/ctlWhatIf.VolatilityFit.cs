/*
 * Re-prices option chains and derives a volatility offset for what-if price changes.
 * ProcessUnderlyingOptions re-prices every live visible and hidden option of a context with a zero
 * offset. SetWhatIfSettlementMethod pushes one settlement method into several settings objects.
 * CalculateAllOptions fits a polynomial once from historical closes, caching its values in
 * PayoffPriceSteps and its value at zero change in PayoffStepSize. Each later offset is read from
 * that cached fit and passed to CalculateOption for every option.
 */
using MathNet.Numerics.LinearRegression;
using PrinoTec.EasyScript;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Chain.Forms;
using OptionChainGrid;
using DataFeed;

namespace IxroLio.Chain.Controls
{
   public partial class ctlWhatIf : ctlComparison
   {
      /// <summary>
      /// Skips a null or disposed context, null or expired underlyings and null or expired options,
      /// and prices the rest with a zero offset.
      /// </summary>
      private static void ProcessUnderlyingOptions(StrategyContext c)
      {
         if(c == null || IxroLio.Chain.Resources.ctlWhatIfPlanner.IsContextDisposed(c) || c.Underlyings == null)
            return;
         foreach(var underlying in c.Underlyings)
         {
            if(null == underlying)
               continue;
            if(CtlSimpleChain.IsSecurityExpired(underlying))
               continue;
            if(null != underlying.Options)
            {
               foreach (var o in underlying.Options)
               {
                  if (null == o)
                     continue;
                  if(CtlSimpleChain.IsSecurityExpired(o))
                     continue;
                  OptionChainGridControl.ApplyOptionPricing(o, 0d, 238, '÷'); // keys as ctlWhatIf.OptionCalculation's volatility offset call
               }
            }
            // A null hidden list only ends work on the current underlying, after its visible
            // options are done.
            if (null == underlying.HiddenOptions)
               continue;
            foreach (var o in underlying.HiddenOptions)
            {
               if (null == o)
                  continue;
               if(CtlSimpleChain.IsSecurityExpired(o))
                  continue;
               OptionChainGridControl.ApplyOptionPricing(o, 0d, 238, '÷'); // keys as ctlWhatIf.OptionCalculation's volatility offset call
            }
         }
      }

      /// <summary>
      /// Sets the method on the comparison context's and the strategy's settings when each is
      /// available, then on every working StrategyContext with settings; other entries are ignored.
      /// </summary>
      public void SetWhatIfSettlementMethod(WhatIfSettlementMethod method)
      {
         if(comparisonState.Context != null
              &&  null != FrmExtendedChain.GetStrategySettings(comparisonState.Context))
            IxroLio.Chain.Resources.Images.SetSettlementMethod(ChainHelpers.GetStrategySettings(comparisonState.Context), method);
         if(strategy != null
              &&  null != FrmExtendedChain.GetStrategySettings(strategy))
            IxroLio.Chain.Resources.Images.SetSettlementMethod(ChainHelpers.GetStrategySettings(strategy), method);
         foreach (object e in m_workingStrategies)
         {
            if(!(e is StrategyContext))
               continue;
            if (((StrategyContext) e).Settings == null)
               continue;
            ((StrategyContext) e).Settings.WhatIfSettlementMethod = method;
         }
      }

      protected virtual Double GetPolynomialFitLineValue(Double priceChangePercent)
      {
         const int coefficientCount = 4;
         // Without exactly four stored values this returns 0, so the offset then becomes minus
         // PayoffStepSize.
         if (PayoffPriceSteps == null || PayoffPriceSteps.Length != coefficientCount)
            return 0.0;
         var result = 0.0;
         // Sums each stored value i weighted by Power(priceChangePercent, i).
         for (var i = 0; i < coefficientCount;  ++i)
            result += frmQuickComparison.Power(priceChangePercent, i) * PayoffPriceSteps[i];
         return result;
      }

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      protected virtual Double GetVolatilityOffsetFromPolynomialFit(Double priceChangePercent)
      {
         // The offset is relative to the fit at zero change: a fit of 0.20 at 0 and 0.23 at 5
         // gives 0.03 for a 5 change.
         return GetPolynomialFitLineValue(priceChangePercent) - PayoffStepSize;
      }

      protected virtual void CalculateAllOptions(Underlying underlying)
      {
         if(underlying == null ||
               underlying.Options == null)
            return;
         // The offset stays 0 unless a payoff redraw is pending and the settings hold a valid
         // price change.
         Double offset = 0;
         if (NeedsPayoffRedraw && comparisonState.Settings != null && ChainHelpers.IsPriceValid(comparisonState.Settings.PriceChange))
         {
            // The fit is only built while PayoffPriceSteps is null, so later calls reuse it.
            if (PayoffPriceSteps == null)
            {
               var barData = frmQuickComparison.GetHistoricalBars(underlying) as BarSerie;
               if (barData != null && IxroLio.Chain.Properties.Resources.GetBarCount(barData) > 3)
               {
                  var close = barData.GetCloseAsList(-1);
                  if (close != null && close.Count > 0)
                  {
                     var closeField = new TaSdkField(close);
                     var priceRoc = WhatIfPlannerForm.CalculatePriceRoc(closeField, 1) as TaSdkField;
                     var volatility = IxroLio.Chain.Resources.ctlChain.CalculateHistoricalVolatility(closeField, 2, 252, 1d) as TaSdkField;
                     // Both series must be equally long and hold more than three points.
                     if (priceRoc != null && volatility != null && priceRoc.Data != null && volatility.Data != null && priceRoc.Data.Length > 3 && priceRoc.Data.Length == volatility.Data.Length)
                     {
                        // Pairs the price change at bar i with the volatility two bars later; for
                        // ten points i runs 2 to 6 and reads volatility 4 to 8.
                        var length = priceRoc.Data.Length - 3;
                        SortedDictionary<double, double> dict = new SortedDictionary<double, double>();
                        for (int i = 2; i < length; ++i)
                        {
                           // A repeated price change keeps its first volatility, and the sorted
                           // keys give ascending x values.
                           if (!dict.ContainsKey(priceRoc.Data[i]))
                              dict.Add(priceRoc.Data[i], volatility.Data[i + 2]);
                        }
                        var x = dict.Keys.ToArray();
                        var y = dict.Values.ToArray();
                        PayoffPriceSteps = ctlWhatIfPlanner.FitPolynomial(x, y, 3, DirectRegressionMethod.QR);
                        // Stores the fit at zero change as the baseline subtracted from every
                        // offset.
                        PayoffStepSize = GetPolynomialFitLineValue(0d);
                     }
                  }
               }
            }
            offset = GetVolatilityOffsetFromPolynomialFit(comparisonState.Settings.PriceChange);
         }

         // Both visible and hidden options get the same offset.
         foreach (var o in underlying.Options)
         {
            CalculateOption(o, offset);
         }
         foreach (var o in underlying.HiddenOptions)
         {
            CalculateOption(o, offset);
         }
      }
   }
}
