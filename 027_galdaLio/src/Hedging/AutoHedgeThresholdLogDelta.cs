/*
 * Suggests a delta hedge in the same way as the normal log-delta variant, but in the filtered sum
 * an option counts only when its threshold is active as well as its hedging being enabled. Suggest
 * copies the input list and sums the protected delta for the protect set. It then builds the macro
 * and fine adjustment sets and hands them to ApplySuggest if the suggest-mode hedge checks
 * succeed. An option's delta is quantity times the GetDeltaLog value of its delta times point
 * value times lot size. Errors during a suggestion are logged and not rethrown.
 */
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace galdaLio.Hedging
{
    public class AutoHedgeThresholdLogDelta : AutoHedgeBase
    {

        public AutoHedgeThresholdLogDelta(StrategyContext str)
            : base(str)
        {
        }


        /// <summary>
        /// Outside suggest mode, a missing strategy, missing settings or DeltaHedge switched off
        /// refuses the hedge before the base checks run; in suggest mode only the base checks
        /// decide.
        /// </summary>
        protected override bool CheckHedgeConditions(bool fromSuggest)
        {
            if (fromSuggest) return base.CheckHedgeConditions(fromSuggest);
            if (this.strategy == null)
                return false;
            if (this.strategy.Settings == null)
                return false;
            if (!this.strategy.Settings.DeltaHedge)
                return false;

            return base.CheckHedgeConditions(fromSuggest);
        }
        #region suggest
        public override void Suggest(IList<Security> securities)
        {
            List<Security> source;
            IList<Security> securitiesToHeldge;
            IList<Security> fineSecuties;
            double deltaProtect;
            try
            {
                if (securities == null)
                    return;
                if (securities.Count < 1)
                    return;

                source = new List<Security>(securities);
                securitiesToHeldge = GetSecuritiesToProtect(source);
                // This call must stay ahead of the next line, which reuses securitiesToHeldge for
                // the macro adjustment set.
                deltaProtect = CalculateDeltaProtect(securitiesToHeldge,false);
                securitiesToHeldge = GetMacroAdjustmentSecurities(source);
                fineSecuties = GetFineAdjustmentSecurities(source);
                if (!this.CheckHedgeConditions(true))
                    return;

                this.ApplySuggest(securitiesToHeldge, fineSecuties, deltaProtect);
            }
            catch (System.Exception e)
            {
                // The exception is logged here and swallowed, so the caller of Suggest never sees
                // it.
                OptionFutureBinomialCall.ResolveLogger('³', 226).Error(e);
            }
        }

        /// <summary>
        /// Returns 0.0 for null or empty input and skips entries that are not a Security or are
        /// disposed. With ignoreOptionHedgingEnabled false, an option must have both HedgingEnabled
        /// and ThresholdActive set to be added to the sum.
        /// </summary>
        protected override double CalculateDeltaProtect(IList<Security> securities, bool ignoreOptionHedgingEnabled)
        {
            object secObject;
            double delta,deltaProtected;
            Security securityOption;
            object secOpt;
            delta = 0.0;
            deltaProtected = 0.0;
            if (securities == null)
                return deltaProtected;

            if (securities.Count < 1)
                return deltaProtected;

            foreach (var sec2 in securities)
            {
                secObject = sec2;
                if (!(secObject is Security))
                    continue;

                if ((secObject as Security).IsDisposed)
                    continue;

                delta = 0.0;

                if (secObject is Underlying)
                {
                    delta = (secObject as Security).PositionDelta_AssetCurrency;
                }
                else
                {
                    // securityOption is declared as Security, so each use below casts it back to
                    // Option.
                    securityOption = (secObject as Security) as Option;
                    if (!(securityOption is Option))
                        continue;


                    // For example, -5 contracts with a GetDeltaLog value of 0.3, point value 100
                    // and lot size 2 give -5 * 0.3 * 100 * 2 = -300.
                    delta = (secObject as Security).Quantity * Option.GetDeltaLog((securityOption as Option).Delta) * (securityOption as Option).PointValue *
                            (securityOption as Option).LotSize;
                }

                if (!ignoreOptionHedgingEnabled)
                {
                    secOpt = (secObject as Security) as Option;
                    if ((secOpt as Option) == null)
                        continue;

                    if (!(secOpt as Option).HedgingEnabled)
                        continue;

                    // This test is the only rule that differs from the normal variant: a
                    // hedging-enabled option whose threshold is inactive adds nothing to the sum.
                    if (!(secOpt as Option).ThresholdActive)
                        continue;
                }

                deltaProtected += delta;
            }

            return deltaProtected;
        }
        #endregion suggest
    }
}
