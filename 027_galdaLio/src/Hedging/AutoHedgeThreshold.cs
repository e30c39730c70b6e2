/*
 * Builds threshold-based delta hedge suggestions on top of AutoHedgeBase. Suggest sums the
 * position delta of the securities to protect, collects macro and fine adjustment securities,
 * checks hedge conditions, then passes everything to ApplySuggest. CalculateDeltaProtect does the
 * summing and can skip options that have hedging or the threshold switched off. Each method logs
 * any exception and falls back to false, zero or no action.
 */
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace galdaLio.Hedging
{
    public partial class AutoHedgeThreshold : AutoHedgeBase
    {
        public AutoHedgeThreshold(StrategyContext str) : base(str) { }

        /// <summary>
        /// A suggestion request goes straight to the base checks. Any other caller must also have
        /// DeltaHedge set to true in the strategy settings. A null strategy or null settings gives
        /// false.
        /// </summary>
        protected override bool CheckHedgeConditions(bool fromSuggest)
        {
            var ReturnValue = false;
            try
            {
                if (fromSuggest)
                    ReturnValue = base.CheckHedgeConditions(fromSuggest);
                else if (strategy != null
                && strategy.Settings != null
                && strategy.Settings.DeltaHedge == true)
                    ReturnValue = base.CheckHedgeConditions(fromSuggest);
            }
            catch (Exception x)
            {
                zalneBex.Logger.Main.Error(x);
                ReturnValue = false;
            }

            return ReturnValue;
        }

        public override void Suggest(IList<Security> securities)
        {
            try
            {
                if (securities == null || securities.Count == 0) return;

                // The helpers get a new list rather than the caller's own list object.
                var x = new List<Security>(securities);
                var DeltaProtect = CalculateDeltaProtect(GetSecuritiesToProtect(x), false);

                var macros = GetMacroAdjustmentSecurities(x);
                var fines = GetFineAdjustmentSecurities(x);

                // The delta and both adjustment lists are gathered before this check. If the check
                // fails, that work is thrown away and ApplySuggest is never called.
                if (!CheckHedgeConditions(true)) return;

                ApplySuggest(macros, fines, DeltaProtect);
            }
            catch (Exception x)
            {
                zalneBex.Logger.Main.Error(x);
            }
        }

        /// <summary>
        /// Example: an option with delta 5, an option with delta -2 whose ThresholdActive is false,
        /// and a future with delta 1 sum to 6. With ignoreOptionHedgingEnabled set, the same three
        /// sum to 4.
        /// </summary>
        protected override double CalculateDeltaProtect(IList<Security> securities, bool ignoreOptionHedgingEnabled)
        {
            try
            {
                var ReturnValue = (double)0;
                {
                    if (securities == null) return ReturnValue;
                    if (securities.Count < 1) return ReturnValue;

                    //Loop through the securities
                    foreach (Security security in securities)
                    {
                        if (security == null) continue;
                        if (security.IsDisposed) continue;

                        var securityDeltaProtect = security.PositionDelta_AssetCurrency;
                        var option = security as Option;

                        // Only options are filtered. Any security that is not an Option always
                        // adds its delta.
                        if (!ignoreOptionHedgingEnabled)
                        {
                            if (option != null)
                            {
                                if (option.HedgingEnabled == false) continue;
                                if (option.ThresholdActive == false) continue;
                            }
                        }

                        ReturnValue += securityDeltaProtect;
                    }
                }

                return ReturnValue;
            }
            catch (Exception x)
            {
                zalneBex.Logger.Main.Error(x);
                // A failure returns 0, the same result as an empty or null list.
                return 0d;
            }
        }
    }
}
