/*
 * Computes a log-delta exposure and passes it to the base hedging logic. Suggest copies the
 * incoming securities and sums the delta of those chosen for protection with
 * CalculateDeltaProtect. It also takes the macro and fine adjustment lists from the base class. It
 * then hands all three to ApplySuggest, but only if CheckHedgeConditions(true) passes.
 */
using System.Collections.Generic;

namespace galdaLio
{
    public class AutoHedgeNormalLogDelta : AutoHedgeBase
    {
        public AutoHedgeNormalLogDelta(StrategyContext str) : base(str)
        {
        }

        /// <summary>
        /// A call from Suggest goes straight to the base check; any other caller also needs a
        /// strategy with settings and DeltaHedge switched on.
        /// </summary>
        protected override bool CheckHedgeConditions(bool fromSuggest)
        {
            if (fromSuggest) return base.CheckHedgeConditions(fromSuggest);
            if (this.strategy == null || this.strategy.Settings == null) return false;
            if (!this.strategy.Settings.DeltaHedge) return false;

            return base.CheckHedgeConditions(fromSuggest);
        }


        public override void Suggest(IList<Security> securities)
        {
            if (securities == null || securities.Count < 1) return;

            try
            {
                // Works on a copy, so the selection helpers below never touch the caller's list.
                List<Security> assets = new List<Security>(securities);
                double dDeltaToProtect = this.CalculateDeltaProtect(this.GetSecuritiesToProtect(assets), false);
                IList<Security> macroAdjustmentSecurities = this.GetMacroAdjustmentSecurities(assets);
                IList<Security> fineAdjustmentSecurities = this.GetFineAdjustmentSecurities(assets);

                // The delta and both adjustment lists are built before this check, so a failed
                // check throws that work away.
                if (!this.CheckHedgeConditions(true))
                {
                    return;
                }

                this.ApplySuggest(macroAdjustmentSecurities, fineAdjustmentSecurities, dDeltaToProtect);

            }
            catch (System.Exception exc)
            {
                // Any exception is logged and swallowed, so Suggest never throws to its caller.
                OptionBinomialAmericanCall.GetIcebergLogger('ɯ', 'ɑ').Error(exc as System.Exception);
            }
        }

        protected override double CalculateDeltaProtect(IList<Security> securities, bool ignoreOptionHedgingEnabled)
        {
            double dResult = 0d;
            // An empty or null list gives zero exposure.
            if (securities == null || securities.Count < 1) return dResult;

            foreach (Security sec in securities)
            {
                if (sec == null || sec.IsDisposed) continue;

                double deltaValue = 0;
                if (sec is Underlying)
                {
                    // An underlying adds its position delta in asset currency, with no further
                    // scaling.
                    deltaValue = sec.PositionDelta_AssetCurrency;
                }
                else
                {
                    Option opt = sec as Option;
                    if (opt == null) continue;

                    // For example, quantity 2, a GetDeltaLog result of 0.5, point value 100 and
                    // lot size 1 give 2 × 0.5 × 100 × 1 = 100.
                    deltaValue = sec.Quantity * Option.GetDeltaLog(opt.Delta) * opt.PointValue * opt.LotSize;

                    // Unless the caller asks to ignore the flag, an option with hedging disabled
                    // is skipped and adds nothing.
                    if (!ignoreOptionHedgingEnabled)
                    {
                        Option option = sec as Option;
                        if (option == null) continue;
                        if (!option.HedgingEnabled) continue;
                    }
                }
                dResult += deltaValue;
            }

            return dResult;
        }

    }
}
