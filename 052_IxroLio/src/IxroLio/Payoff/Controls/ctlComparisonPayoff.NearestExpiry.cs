/*
 * Picks the payoff expiry: a set PreferredExpiryDate wins, though never earlier than today;
 * otherwise the earliest first-options expiry at least ten rounded days out, among four strategy
 * contexts and the own strategy, is used, and today is the fallback.
 */
using System;
using System.Collections.Generic;

using IxroLio.UI;
using galdaLio.Strategies;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        /// <summary>
        /// Resolves the expiry used for the payoff
        /// </summary>
        private DateTime ResolveNearestExpiry(DateTime today, List<StrategyContext> strategyContexts)
        {
            DateTime resultDate = DateTime.MaxValue, checkDat;
            if (PreferredExpiryDate != DateTime.MinValue)
            {
                resultDate = PreferredExpiryDate;
                if (resultDate < today) resultDate = today;
            }
            else
            {
                DateTime[] expiries = new DateTime[5];
                // With fewer than four contexts, slots 0–3 keep default(DateTime), which equals
                // DateTime.MinValue, so they are skipped below.
                if (strategyContexts != null && strategyContexts.Count >= 4)
                for (int i = 0; i < 4; i++) if (strategyContexts[i] != null) expiries[i] = strategyContexts[i].GetFirstOptionsExpiry(today); else expiries[i] = DateTime.MinValue;

                expiries[4] = strategy.GetFirstOptionsExpiry(today);

                for (int i = 0; i < 5; i++)
                {
                    checkDat = expiries[i];
                    if (checkDat == DateTime.MinValue) continue;
                    TimeSpan ts = checkDat - today;
                    // An expiry 9.6 days out rounds to 10 and is kept; one 9.4 days out rounds to
                    // 9 and is skipped.
                    if (Math.Round(ts.TotalDays, 0) < 10) continue;
                    else if (checkDat < resultDate) resultDate = checkDat;
                }
            }

            // MaxValue here means no candidate qualified.
            if (resultDate == DateTime.MaxValue) resultDate = today;

            if (resultDate == DateTime.MinValue) resultDate = today;
            if (resultDate.Year < 1970) resultDate = today;
            return resultDate;
        }
    }
}
