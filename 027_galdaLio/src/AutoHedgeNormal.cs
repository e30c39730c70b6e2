/*
 * Subclass of AutoHedgeBase that adds a strategy-level delta-hedge switch and its own net-delta
 * sum. Suggest copies the input, totals the delta to protect, gathers macro and fine adjustment
 * securities, then applies them only if the hedge conditions pass. Each method logs exceptions and
 * returns false, zero or nothing instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calneVo;
using zalneBex;
using System.Security.AccessControl;
using System.Windows.Forms;

namespace galdaLio
{
    public class AutoHedgeNormal : AutoHedgeBase
    {
        
        public AutoHedgeNormal(StrategyContext str)
            : base(str)
        {
        }

        /// <summary>
        /// When fromSuggest is true, only the base check applies. Otherwise a missing strategy,
        /// missing settings or a disabled DeltaHedge setting returns false before the base check
        /// runs.
        /// </summary>
        protected override bool CheckHedgeConditions(bool fromSuggest)
        {
            try
            {
                if (fromSuggest)
                    return base.CheckHedgeConditions(fromSuggest);
                if (strategy == null)
                    return false;
                if (strategy.Settings == null)
                    return false;
                if (!strategy.Settings.DeltaHedge)
                    return false;

                return base.CheckHedgeConditions(fromSuggest);
            }
            catch(Exception ee)
            { log.Error(ee);  return false; }
        }

        public override void Suggest(IList<Security> securities)
        {
            try
            {
                if (securities == null)
                    return;
                if (securities.Count < 1)
                    return;
                var list = new List<Security>(securities);
                // Passing false excludes options whose HedgingEnabled is off from the net delta.
                var deltanet = CalculateDeltaProtect(GetSecuritiesToProtect(list), false);
                var macro = GetMacroAdjustmentSecurities(list);
                var micro = GetFineAdjustmentSecurities(list);
                // Passing true skips the DeltaHedge setting gate, so suggestions are still applied
                // when automatic hedging is switched off.
                if (CheckHedgeConditions(true))
                    ApplySuggest(macro,micro,deltanet);
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }

        /// <summary>
        /// Sums DeltaToProtect over non-disposed securities. For deltas 0.5, -0.2 and a disabled
        /// option at 0.3, the result is 0.3, or 0.6 when ignoreOptionHedgingEnabled is true.
        /// </summary>
        protected override double CalculateDeltaProtect(IList<Security> securities, bool ignoreOptionHedgingEnabled)
        {
         
            try
            {
                if (securities == null)
                    return 0;
                if (securities.Count < 1)
                    return 0;

                double sum = 0;
                foreach (var item in securities)
                {
                    // The is test is false for null, so null entries are skipped here.
                    if (!(item is Security))
                        continue;
                    if (!item.IsDisposed)
                    {
                        var delta = item.DeltaToProtect;
                        if (!ignoreOptionHedgingEnabled)
                        {
                            var opt = item as Option;
                            if (opt != null)
                                if (!opt.HedgingEnabled)
                                    continue;
                        }
                        sum += delta;
                    }
                }
                return sum;
            }
            catch (Exception exc)
            {
                log.Error(exc);
                return 0;
            }
        }

        internal sealed class PriceSnapshot
        {
            internal double Price;
            internal DateTime Timestamp;

            internal PriceSnapshot()
            {
            }
        }
    }
}
