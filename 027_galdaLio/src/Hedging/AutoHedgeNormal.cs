/*
 * Decides whether to hedge, suggests hedge adjustments and sums the delta to protect across
 * securities. Hedging goes ahead only if the strategy's DeltaHedge setting is on, except for
 * suggestion requests. Suggest copies the input list, computes the delta to protect, picks macro
 * and fine adjustment securities, then calls ApplySuggest only if the suggestion check of
 * CheckHedgeConditions passes. The three overridden methods log any exception and fall back to a
 * neutral result: false, no action, or 0.
 */
using zalneBex;
using System;

using System.Collections.Generic;

using System.Linq;

using beeSettings;
using galdaLio.Options;

using galdaLio.Portfolio;



namespace galdaLio.Hedging
{
    public partial class AutoHedgeNormal : AutoHedgeBase
    {

        public AutoHedgeNormal(galdaLio.Strategies.StrategyContext str) : base(str)

        {
           
        }

        protected override bool CheckHedgeConditions(bool fromSuggest) 
        {           

            bool chkHedgeConditions =false;
            try
            {               
                // Suggestion requests skip the DeltaHedge setting and go straight to the base
                // rules, while other calls need a non-null strategy whose settings enable
                // DeltaHedge.
                if (fromSuggest)
                {
                    chkHedgeConditions = base.CheckHedgeConditions(fromSuggest);
                }
                else if (strategy != null && strategy.Settings != null && strategy.Settings.DeltaHedge)
                {
                    chkHedgeConditions = base.CheckHedgeConditions(fromSuggest);
                }
                else 
                {
                   chkHedgeConditions = false;
                }

               
            }
            catch (Exception ex)
            {
                // An exception counts as conditions not met, so no hedge follows.
                Logger.Main.Error(ex);
                chkHedgeConditions = false;
            }


            return chkHedgeConditions;

        }

        public override void Suggest(IList<Security> securities) 
        {
          
            List<Security> secs=null;
            IList<Security> macroSecs = null;
            IList<Security> fineSecs = null;

            try
            {


                // A null or empty list returns without suggesting anything.
                if (securities != null && securities.Count>= 1) 
                {
                    secs = new List<Security>(securities);
                }
                else 
                {
                    return;
                }

               

                // Passing false leaves out options whose HedgingEnabled is off; the delta is
                // computed before the condition check, so it is computed even when nothing is
                // applied.
                var deltaToProtect = CalculateDeltaProtect(GetSecuritiesToProtect(secs), false);

                macroSecs = GetMacroAdjustmentSecurities(secs);
                fineSecs = GetFineAdjustmentSecurities(secs);

                if (CheckHedgeConditions(true))
                {
                    ApplySuggest(macroSecs, fineSecs, deltaToProtect);
                }

              

            }
            catch (System.Exception exc)
            {
                Logger.Main.Error(exc);
            }
        }

        protected override double CalculateDeltaProtect(IList<Security> securities, bool ignoreOptionHedgingEnabled)
        {


            double d = 0;
            try
            {
                 if(securities == null)
                    return 0;

                if (securities.Count < 1)
                    return d;




                // Disposed securities are skipped and non-options always count. For example, a
                // stock with 10, an enabled option with 5 and a disabled option with 3 give 15, or
                // 18 when ignoreOptionHedgingEnabled is true.
                foreach (Security security in securities)
                {
                    if (!(security is Security) || security.IsDisposed)
                        continue;

                    double securityDeltaToProtect = security.DeltaToProtect;

                    if (ignoreOptionHedgingEnabled)
                    {
                        d += securityDeltaToProtect;

                    }
                    else 
                    {
                        var option = security as Option;

                        if (option == null || option.HedgingEnabled)
                            d += securityDeltaToProtect;
                    }
                }


                return d;


            }
            catch (Exception ex)
            {
                // A failure returns 0, which looks the same as having no delta to protect.
                Logger.Main.Error(ex);
                return 0;
            }
        }

     

    }
}
