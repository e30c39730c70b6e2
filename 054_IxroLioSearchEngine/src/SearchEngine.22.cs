using DataFeed;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Underlyings;

namespace IxroLio.Search.Engine
{
    public partial class SearchEngine : IDisposable
    {
        private static string GetLatestExpiryTradingClass(OptionChain optionChain)
        {
            if (optionChain == null)
            {
                return string.Empty;
            }
            List<string> tradingClasses = optionChain.GetTradingClasses();
            if (tradingClasses == null)
            {
                return string.Empty;
            }
            DateTime d = DateTime.MinValue;
            string result = string.Empty;
            foreach (string tradingClass in tradingClasses)
            {
                List<DateTime> expiries = optionChain.GetExpiries(tradingClass);
                if (expiries == null || expiries.Count < 1)
                {
                    continue;
                }
                // Sorts the list in place so that the last element is this class's latest expiry.
                expiries.Sort();
                DateTime dateTime = expiries[expiries.Count - 1];
                // Strict "greater than" means that when two classes share the same latest expiry,
                // the one listed first wins. If no class has any expiries, the result stays an
                // empty string.
                if (dateTime > d)
                {
                    d = dateTime;
                    result = tradingClass;
                }
            }
            return result;
        }

        internal static List<OptionChainTradingClassExpirySelection> GetExpirySelections(Underlying underlying, Dictionary<string, TradingClassFilter> tradingClassFilters, int maxCount, double minDays, double maxDays, bool autoSelection = false)
        {
            ExpirySelectionFilter filter = new ExpirySelectionFilter();
            filter.MinDays = minDays;
            filter.MaxDays = maxDays;
            filter.Underlying = underlying;
            if (filter.Underlying == null)
            {
                return null;
            }
            if (filter.Underlying.OptionChain == null)
            {
                return null;
            }
            // Today is read once here, so the days-range and underlying-expiry checks compare
            // against the same date, even across midnight.
            filter.Today = DateTime.Today;
            List<OptionChainTradingClassExpirySelection> selections = null;
            TradingClassFilter tradingClassFilter = null;
            // When no filter dictionary is passed or the symbol has no entry, tradingClassFilter
            // stays null and every trading class is used.
            if (tradingClassFilters != null && !tradingClassFilters.TryGetValue(filter.Underlying.SymbolSelection.Symbol, out tradingClassFilter))
            {
                tradingClassFilter = null;
            }
            TradingClassFilterType tradingClassFilterType = (tradingClassFilter == null) ? TradingClassFilterType.AllTradingClasses : tradingClassFilter.FilterType;
            // Auto selection overrides any per-symbol filter, even a user-defined one.
            if (autoSelection)
            {
                tradingClassFilterType = TradingClassFilterType.AutoSelection;
            }
            switch (tradingClassFilterType)
            {
                case TradingClassFilterType.AllTradingClasses:
                    selections = filter.Underlying.OptionChain.GetTradingClassesAndExpiries();
                    break;
                case TradingClassFilterType.AutoSelection:
                    {
                        string tradingClass = GetLatestExpiryTradingClass(filter.Underlying.OptionChain);
                        List<DateTime> expiries = filter.Underlying.OptionChain.GetExpiries(tradingClass);
                        selections = new List<OptionChainTradingClassExpirySelection>();
                        foreach (DateTime expiry in expiries)
                        {
                            selections.Add(new OptionChainTradingClassExpirySelection(tradingClass, expiry, true));
                        }
                        break;
                    }
                case TradingClassFilterType.UserDefined:
                    {
                        // With no custom class, an empty string is looked up rather than null.
                        string tradingClass = ((tradingClassFilter != null) ? tradingClassFilter.CustomTradingClass : null) ?? string.Empty;
                        List<DateTime> expiries = filter.Underlying.OptionChain.GetExpiries(tradingClass);
                        selections = new List<OptionChainTradingClassExpirySelection>();
                        foreach (DateTime expiry in expiries)
                        {
                            selections.Add(new OptionChainTradingClassExpirySelection(tradingClass, expiry, true));
                        }
                        break;
                    }
            }
            // Reached with null only when the filter type matches no case above, or when
            // GetTradingClassesAndExpiries returns null.
            if (selections == null)
            {
                return null;
            }
            selections = selections.Where(filter.IsWithinDaysRange).ToList();
            // MinValue and MaxValue are treated as "no expiry". An underlying expiry of today or
            // earlier also skips this cut, so expired underlyings don't drop every selection.
            if (filter.Underlying.ExpiryDate != DateTime.MinValue && filter.Underlying.ExpiryDate != DateTime.MaxValue && filter.Underlying.ExpiryDate > filter.Today)
            {
                selections = selections.Where(filter.IsBeforeUnderlyingExpiry).ToList();
            }
            // Sorting comes before Take, so maxCount keeps the first entries in sort order. A
            // maxCount of zero or less returns an empty list.
            selections.Sort();
            return selections.Take(maxCount).ToList();
        }

        private static bool HasQuote(SymbolSelection f)
        {
            if (f == null)
            {
                return false;
            }
            Tick tick = f.Symbol.LastFromCache();
            if (tick == null)
            {
                return false;
            }
            // A non-zero last, ask or bid price counts as a quote. Abs lets negative prices count
            // too, and only an exact zero on all three means no quote.
            if (Math.Abs(tick.Price) >= double.Epsilon)
            {
                return true;
            }
            if (Math.Abs(tick.AskPrice) >= double.Epsilon)
            {
                return true;
            }
            if (Math.Abs(tick.BidPrice) >= double.Epsilon)
            {
                return true;
            }
            return false;
        }

        private void CheckBlockEMailList()
        {
            // With no file name configured, no request is made at all.
            if (string.IsNullOrEmpty(this.m_blockEMailFileName))
            {
                return;
            }
            string response = string.Empty;
            WebClient webClient = new WebClient();
            try
            {
                webClient.Headers.Add(HttpRequestHeader.UserAgent, SearchOptionMoneyness.DecryptString(1260669235, 6, '?'));
                response = webClient.DownloadString(PlanningRunner.DecryptString(1999666491, 5, 4));
                if (!response.Replace(SearchResultFilter.DecryptString('\u001D', 1, 1651474235), SearchOptionMoneyness.DecryptString(1260669032, 2, '\u0012')).Trim().ToLower().Contains(SearchResultFilter.DecryptString('ø', 3, 1651474388)))
                {
                    Logger.Iceberg.ErrorFormat(SearchOptionMoneyness.DecryptString(1260669046, 3, '\u0085'), PlanningRunner.DecryptString(1999666493, 14, 2), response);
                }
            }
            catch (Exception f)
            {
                // Failures are logged and swallowed, so this check never throws to its caller.
                Logger.Iceberg.Error(PlanningRunner.DecryptString(1999666542, 12, 6) + f.ExtendedMessage(-1));
            }
            finally
            {
                if (webClient != null)
                {
                    webClient.Dispose();
                }
            }
        }

        private void SendAdminReport()
        {
            // With no admin recipients there is nothing to send, so no request is made.
            if (SearchAdminEMails.EMails == null || SearchAdminEMails.EMails.Count < 1)
            {
                return;
            }
            WebClient webClient = new WebClient();
            try
            {
                webClient.Headers.Add(HttpRequestHeader.UserAgent, SearchOptionMoneyness.DecryptString(1260669238, 3, '-'));
                NameValueCollection nameValueCollection = new NameValueCollection();
                // All recipients are joined into a single form value.
                nameValueCollection.Add(SearchOptionMoneyness.DecryptString(1260669361, 1, '\u000C'), string.Join(PlanningRunner.DecryptString(1999666465, 13, 2), SearchAdminEMails.EMails));
                nameValueCollection.Add(SearchResultsUserDefinedLimits.DecryptString(null, 1039466221, 1, 12), this.m_adminReport.ToString());
                byte[] bytes = webClient.UploadValues(SearchResultsUserDefinedLimits.DecryptString(null, 1039466228, 3, 15), nameValueCollection);
                string message = Encoding.UTF8.GetString(bytes);
                if (message.Trim().Contains(SearchResultFilter.DecryptString('\u001B', 7, 1651474384)))
                {
                    Logger.Iceberg.Error(SearchResultFilter.DecryptString('ê', 8, 1651474386) + message);
                }
            }
            catch (Exception f)
            {
                // Upload or decode failures are logged only. The report is not retried.
                Logger.Iceberg.Error(SearchOptionMoneyness.DecryptString(1260669371, 2, '\u000E') + f.ExtendedMessage(-1));
            }
            finally
            {
                // Dispose runs on both the success and the failure path.
                if (webClient != null)
                {
                    ((IDisposable)webClient).Dispose();
                }
            }
        }
    }
}
