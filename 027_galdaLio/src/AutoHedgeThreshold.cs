using System;
using System.Collections.Generic;
using beeBaseItems.Static;
using zalneBex;

namespace galdaLio
{
    /// <summary>
    ///     AutoHedgeBase does the basic calculation of the hedging order calculation.
    ///     The AutoHedgeThreshold addes the following feature:
    ///     If the hedging option has threshold reached, only the very first pass of delta
    ///     calculation will be selected, the rest of options and product will be left unchanged.
    /// </summary>
    public class AutoHedgeThreshold : AutoHedgeBase
    {
        public AutoHedgeThreshold(StrategyContext str) : base(str)
        {
        }

        protected override bool CheckHedgeConditions(bool fromSuggest)
        {
            try
            {
                // The null checks come before Settings is read, and for automatic hedging the base
                // check only runs when DeltaHedge is on. A call with fromSuggest true skips that setting.
                return strategy != null && null != strategy.Settings &&
                       (fromSuggest ||                      // Auto hedging must be 
                        strategy.Settings.DeltaHedge) &&                        // enabled in strategy settings
                       base.CheckHedgeConditions(fromSuggest);          // Delta values out of thresholds
            }
            catch (Exception exception)
            {
                // A failing check counts as "do not hedge" rather than throwing to the caller.
                ExceptionLogger.LogError(exception, GetType());
                return false;
            }
        }

        public override void Suggest(IList<Security> securities)
        {
            try
            {
                if (securities == null || securities.Count < 1)
                    return;

                // use threshold dependent method of securities selection
                List<Security> list = new List<Security>(securities);
                var deltaToHedge = CalculateDeltaProtect(GetSecuritiesToProtect(list));
                var macroAdj = GetMacroAdjustmentSecurities(list);
                var fineAdj = GetFineAdjustmentSecurities(list);

                // and check the hedging condition
                if (!CheckHedgeConditions(fromSuggest: true))
                    return;

                ApplySuggest(macroAdj, fineAdj, deltaToHedge);
                    
            }
            catch (Exception exception)
            {
                ExceptionLogger.LogError(exception, GetType());
            }
        }

        protected override double CalculateDeltaProtect(IList<Security> securities, bool ignoreOptionHedgingEnabled = false)
        {
            try
            {
                double retVal = 0;
                if (securities == null || securities.Count < 1)
                    return retVal;

                foreach (var s in securities)
                {
                    if (s == null || s.IsDisposed)
                        continue;

                    var d = s.PositionDelta_AssetCurrency;
                    
                    var o = s as Option;
                    // Only options with hedging enabled and threshold active are counted. With
                    // ignoreOptionHedgingEnabled every live security counts, non-options too.
                    // Example: enabled and active option 3, enabled but inactive option -2, future
                    // 5 gives 3, or 6 with the flag.
                    if (ignoreOptionHedgingEnabled || (o != null && o.HedgingEnabled && o.ThresholdActive))
                        retVal += d;
                }

                return retVal;
            }
            catch (Exception exception)
            {
                // Zero on failure means no delta is hedged.
                ExceptionLogger.LogError(exception, GetType());
                return 0;
            }
        }
    }
}
