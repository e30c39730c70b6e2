/*
 * Checks whether the broker accounts tied to securities all appear among the accounts their data
 * feeds report, and also marks trades as pending and runs a guarded recalculation after failure.
 * AllAccountsMatch covers every ordered security at once, while CheckSecurityAccounts checks a
 * single security through a symbol-based feed lookup. Both gather accounts into sets and pass only
 * when the set difference is empty. CheckBrokerAccountsAndShowWarning stops at the first failing
 * security and raises the mismatch event with that security's sets. HandleFailure uses
 * activeRequests as a flag so that only one recalculation runs at a time.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using galdaLio.Resources;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns true when there are no securities or when every open account is among the feeds'
        /// accounts; both out sets are always non-null. Example: open {A, B} and all {A} leaves
        /// {B}, so the result is false.
        /// </summary>
        internal bool AllAccountsMatch(out HashSet<string> openBrokerAccounts,
            out HashSet<string> allOrdersBrokerAccounts)
        {
            openBrokerAccounts = new HashSet<string>();
            allOrdersBrokerAccounts = new HashSet<string>();

            List<Security> cloneSecurities = GetOrderedSecuritiesList();

            if (cloneSecurities != null && cloneSecurities.Count > 0)
            {
                // A set of feeds means each shared feed's GetAllAccountStrings is called once,
                // even when many securities use the same feed.
                HashSet<DataFeed.IDataFeed> feeds = new HashSet<DataFeed.IDataFeed>();
                foreach (var security in cloneSecurities)
                {
                    if (!(security is Security))
                        continue;
                    if (security.Symbol == null)
                        continue;

                    var feed = security.DataFeed;
                    if (feed != null)
                    {
                        feeds.Add(feed);
                        var account = feed.GetAccountString(
                            security.Symbol.BrokerOrderParameters);
                        if (!Strategy.IsNullOrWhiteSpace(account))
                            openBrokerAccounts.Add(account);
                    }
                }

                foreach (var dataFeed in feeds)
                {
                    if (dataFeed is DataFeed.IDataFeed)
                    {
                        var listOfAccounts = dataFeed.GetAllAccountStrings();
                        if (listOfAccounts != null)
                        {
                            foreach (var o in listOfAccounts)
                            {
                                if (!Strategy.IsNullOrWhiteSpace(o))
                                    allOrdersBrokerAccounts.Add(o);
                            }
                        }
                    }
                }

                // The difference is taken on a copy so that openBrokerAccounts stays whole for the
                // caller.
                var copy = new HashSet<string>(openBrokerAccounts);
                copy.ExceptWith(allOrdersBrokerAccounts);
                return copy.Count == 0;
            }

            return true;
        }

        /// <summary>
        /// A null set counts as a pass. The method returns false at the first failing security, so
        /// the event fires at most once per call and later securities are not checked.
        /// </summary>
        public bool CheckBrokerAccountsAndShowWarning(HashSet<Security> securities)
        {
            if (securities == null)
                return true;

            foreach (var security in securities)
            {
                HashSet<string> openBrokerAccounts;
                HashSet<string> allOrdersBrokerAccounts;
                if (CheckSecurityAccounts(security, out openBrokerAccounts, out allOrdersBrokerAccounts))
                    continue;

                FireOnAccountMismatch(this, openBrokerAccounts, allOrdersBrokerAccounts);

                return false;
            }

            return true;
        }

        /// <summary>
        /// A null security, symbol or feed, or a blank account, counts as a match; only an account
        /// the feed does not list makes it fail.
        /// </summary>
        internal bool CheckSecurityAccounts(Security requestSecurity, out HashSet<string> openBrokerAccounts,
            out HashSet<string> allOrdersBrokerAccounts)
        {
            openBrokerAccounts = new HashSet<string>();
            allOrdersBrokerAccounts = new HashSet<string>();

            if (requestSecurity == null || requestSecurity.Symbol == null)
                return true;

            // The feed comes from the symbol selection, not from the security's DataFeed property
            // as in AllAccountsMatch.
            var feed = global::DataFeed.AvailableDataFeeds.GetBySymbolSelection(requestSecurity.Symbol);
            if (feed == null)
                return true;

            var account = feed.GetAccountString(
                requestSecurity.Symbol.BrokerOrderParameters);
            if (Strategy.IsNullOrWhiteSpace(account))
                return true;
            openBrokerAccounts.Add(account);

            var listOfAccounts = feed.GetAllAccountStrings();
            if (listOfAccounts != null)
            {
                foreach (var o in listOfAccounts)
                {
                    if (!Strategy.IsNullOrWhiteSpace(o))
                        allOrdersBrokerAccounts.Add(o);
                }
            }

            var copy = new HashSet<string>(openBrokerAccounts);
            copy.ExceptWith(allOrdersBrokerAccounts);
            return copy.Count == 0;
        }

        /// <summary>
        /// Securities is filled from GetSecurities only when it is unset; null or disposed entries
        /// are skipped.
        /// </summary>
        public void SetAllTradesAsPending()
        {
            if (Securities == null)
                Securities = GetSecurities();
            if (Securities == null)
                return;

            foreach (Security security in Securities)
            {
                if (security == null || security.IsDisposed)
                    continue;
                security.SetAllTradesAsPending();
            }
        }

        private void HandleFailure(object stateInfo)
        {
            try
            {
                if (IsDisposed)
                    return;

                // TestAndSet(0, 1) succeeds only when the flag is clear, so a call that overlaps a
                // running one returns without recalculating.
                if (!activeRequests.TestAndSet(0, 1))
                    return;

                try
                {
                    ScheduleExpiry(-1);
                    RecalculateAll(stateInfo);
                }
                finally
                {
                    // Clearing the flag in finally lets later calls run even if the recalculation
                    // throws.
                    activeRequests.TestAndSet(1, 0);
                }
            }
            catch (Exception e)
            {
                // Exceptions from any step are logged and swallowed, so none reach the caller.
                Logger.Iceberg.Error(e);
            }
        }
    }
}
