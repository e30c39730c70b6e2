/*
 * Computes the log-delta exposure to hedge, counting only options that have hedging enabled and an
 * active threshold. Suggest copies the securities and sums the protected ones' delta through
 * CalculateDeltaProtect. It gathers the macro and fine adjustment lists and calls ApplySuggest
 * once CheckHedgeConditions(true) passes. Any exception during Suggest is logged rather than
 * rethrown.
 */
using System.Collections.Generic;
using System.Linq;

namespace galdaLio
{
    public class AutoHedgeThresholdLogDelta : AutoHedgeBase
    {
        public AutoHedgeThresholdLogDelta(StrategyContext str) : base(str)
        {
        }

        /// <summary>
        /// Outside Suggest, hedging also needs strategy settings with DeltaHedge on; from Suggest
        /// only the base check applies.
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
                // Copying keeps the caller's list safe from the selection helpers.
                List<Security> assets = new List<Security>(securities);
                double dDeltaToProtect = this.CalculateDeltaProtect(this.GetSecuritiesToProtect(assets), false);
                IList<Security> macroAdjustmentSecurities = this.GetMacroAdjustmentSecurities(assets);
                IList<Security> fineAdjustmentSecurities = this.GetFineAdjustmentSecurities(assets);

                // All three inputs are computed first; if this check fails they are discarded and
                // nothing is applied.
                if (!this.CheckHedgeConditions(true))
                {
                    return;
                }

                this.ApplySuggest(macroAdjustmentSecurities, fineAdjustmentSecurities, dDeltaToProtect);

            }
            catch (System.Exception exc)
            {
                OptionBinomialAmericanCall.GetIcebergLogger('Ʃ', 'Ɨ').Error(exc as System.Exception);
            }
        }

        protected override double CalculateDeltaProtect(IList<Security> securities, bool ignoreOptionHedgingEnabled)
        {
            double dResult = 0d;
            // Null or empty input returns zero.
            if (securities == null || securities.Count < 1) return dResult;

            foreach (Security sec in securities)
            {
                // Null and disposed securities add nothing.
                if (sec == null || sec.IsDisposed) continue;

                double deltaValue = 0;
                if (sec is Underlying)
                {
                    deltaValue = sec.PositionDelta_AssetCurrency;
                }
                else
                {
                    Option opt = sec as Option;
                    if (opt == null) continue;

                    // Option exposure is quantity × GetDeltaLog(delta) × point value × lot size;
                    // e.g. 2 × 0.5 × 100 × 1 = 100.
                    deltaValue = sec.Quantity * Option.GetDeltaLog(opt.Delta) * opt.PointValue * opt.LotSize;

                    // With the flag respected, an option counts only if hedging is enabled and its
                    // threshold is active; failing either drops its value.
                    if (!ignoreOptionHedgingEnabled)
                    {
                        if (!opt.HedgingEnabled) continue;
                        if (!opt.ThresholdActive) continue;
                    }
                }
                dResult += deltaValue;
            }

            return dResult;
        }
    }
}
