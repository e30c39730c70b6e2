/*
 * Suggests a delta hedge for a strategy's securities, using a log-based delta for options. Suggest
 * copies the incoming list and sums the protected delta, through CalculateDeltaProtect, over the
 * securities that GetSecuritiesToProtect returns. It then builds the macro and fine adjustment
 * sets from the same copy and passes all three to ApplySuggest once the suggest-mode hedge checks
 * pass. Underlyings add their asset-currency position delta directly, while options add quantity
 * times the GetDeltaLog value of their delta times point value times lot size. An exception thrown
 * during a suggestion is logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace galdaLio.Hedging
{
    public partial class AutoHedgeNormalLogDelta : AutoHedgeBase
    {

        public AutoHedgeNormalLogDelta(StrategyContext str)
            : base(str)
        {
        }

        /// <summary>
        /// When fromSuggest is true, only the base checks apply; otherwise it requires a strategy,
        /// its settings and DeltaHedge turned on before deferring to the base checks.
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

                // A null or empty list ends the call with nothing suggested, and no hedge checks
                // or selection helpers run.
                if (securities == null)
                    return;
                if (securities.Count < 1)
                    return;

                // The selection helpers below work on this copy, so later changes to the caller's
                // list do not reach them.
                source = new List<Security>(securities);
                securitiesToHeldge = GetSecuritiesToProtect(source);
                // The protected delta must be taken from the protect set here, before
                // securitiesToHeldge is overwritten with the macro adjustment set on the next
                // line.
                deltaProtect = CalculateDeltaProtect(securitiesToHeldge,false);
                securitiesToHeldge = GetMacroAdjustmentSecurities(source);
                fineSecuties = GetFineAdjustmentSecurities(source);
                // The checks run only after all sets are built, so a refused suggestion does the
                // selection work but never reaches ApplySuggest.
                if (!this.CheckHedgeConditions(true))
                    return;

                this.ApplySuggest(securitiesToHeldge, fineSecuties, deltaProtect);
            }
            catch (System.Exception e)
            {
                OptionFutureBinomialCall.ResolveLogger('Ϋ', 1018).Error(e);
            }
        }

        /// <summary>
        /// Sums the delta of each entry and returns 0.0 for null or empty input; entries that are
        /// not a Security, or that are disposed, add nothing. When ignoreOptionHedgingEnabled is
        /// false, an entry counts only if it is an Option with HedgingEnabled set.
        /// </summary>
        protected override double CalculateDeltaProtect(IList<Security> securities, bool ignoreOptionHedgingEnabled)
        {
            object secObject;
            double delta,deltaProtected;
            Option securityOption;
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
                    securityOption = (secObject as Security) as Option;
                    if (!(securityOption is Option))
                        continue;


                    // For example, 10 contracts with a GetDeltaLog value of 0.4, point value 50
                    // and lot size 1 give 10 * 0.4 * 50 * 1 = 200.
                    delta = (secObject as Security).Quantity * Option.GetDeltaLog(securityOption.Delta) * securityOption.PointValue *
                            securityOption.LotSize;
                }

                if (!ignoreOptionHedgingEnabled)
                {
                    secOpt = (secObject as Security) as Option;
                    if ((secOpt as Option) == null)
                        continue;

                    if (!(secOpt as Option).HedgingEnabled)
                        continue;
                }

                deltaProtected += delta;
            }

            return deltaProtected;
        }
        #endregion suggest
    }
}
