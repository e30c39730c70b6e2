/*
 * Exposes this data feed's account list, tick rounding and symbol labels. The account methods read
 * m_Accounts, wrap each entry in BrokerOrderParameters and return sorted lists. A private helper
 * requests an account listing from the broker's HTTP API and parses it. Tick rounding checks the
 * per-symbol cache m_ticks before falling back to the symbol's own price-based tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bee.Connectors;
using DataFeed;
using beeAssist;
using calneVo;
using renlaVel;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using LannoVia.Resources;
using Trading.Ui;

namespace LannoVia
{
    public partial class LannoVia : IDataFeed
    {
        public List<string> GetAllAccountStrings()
        {
            var list = new List<string>();
            if (m_Accounts == null) return list;

            foreach (string accountCurrency in m_Accounts)
            {
                var parameters = new BrokerOrderParameters { Account = accountCurrency };
                string account = GetAccountString(parameters);
                // Different entries can map to the same account string, so repeats are skipped
                // before the list is sorted with the default string comparer.
                if (list.Contains(account)) continue;

                list.Add(account);
            }
            list.Sort();
            return list;
        }

        public List<BrokerOrderParameters> GetAllAccounts()
        {
            var list = new List<BrokerOrderParameters>();
            if (m_Accounts == null) return list;

            foreach (string account in m_Accounts)
            {
                var parameters = new BrokerOrderParameters { Account = account };

                list.Add(parameters);
            }

            // Unlike GetAllAccountStrings, duplicates are kept here, and ordering is by
            // GetAccountName rather than by the account string.
            return list.OrderBy(GetAccountName).ToList();
        }


        private static List<string> GetAccountsFromBroker(ctlLogin ctl)
        {
            var accountsInfo = new List<string>();

            // A null control or a request error yields an empty list, while a reply with no
            // parsable accounts yields one empty string.
            if (ctl == null) return accountsInfo;

            var res = HtmlGetMethodResponse("http://" + ctl.GetIP() + "/api", ErrCodes.LogMsg(1840800054853, 22250), out var err);
            if (err != null)
            {
                Logger.DFIWBank.Error(err);
                return accountsInfo;
            }

            res = GetValueBetweenTags(res, "<result>", "</result>");
            // Lines are parsed only when the result section contains "MESSAGE"; each non-empty
            // line keeps its first space-separated token, so "ABC 123" becomes "ABC".
            if (!string.IsNullOrEmpty(res) && res.Contains("MESSAGE"))
            {
                try
                {
                    accountsInfo = res.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                        .Select(accInfo => accInfo)
                        .Select(accInfo => accInfo.Split(' ')[0]).ToList();
                }
                catch (Exception ex) { Logger.DFIWBank.Error(ex); }
            }

            // The single empty entry lets callers that expect at least one account proceed with a
            // blank account.
            if (accountsInfo.Count == 0)
                accountsInfo.Add(string.Empty);

            return accountsInfo;
        }

        public double RoundTick(SymbolSelection symbol, double price)
        {
            // Non-positive prices and missing symbols pass through unrounded.
            if (price <= 0) return price;
            if (symbol == null) return price;

            var minTick = GetMinTick(symbol, price);
            return price.RoundTick(minTick);
        }

        public double GetMinTick(SymbolSelection symbol, double price)
        {
            // A non-positive price or null symbol gets a fixed default tick of 0.001.
            if (price <= 0) return 0.001;
            if (symbol == null) return 0.001;

            // A cached tick is used only if it is finite and non-zero; otherwise the symbol's own
            // tick for this price applies.
            if (m_ticks.TryGetValue(symbol.Symbol, out var tick) && !double.IsNaN(tick) && !double.IsInfinity(tick) && Math.Abs(tick) > double.Epsilon)
                return tick;

            return symbol.GetMinTick(price);
        }

        /// <summary>
        /// Always uses the tagged form, so a symbol X of type Stock reads "X (Stock) [LannoVia]".
        /// </summary>
        public string GetSymbolIdentification(SymbolSelection Selection) { return INT_GetSymbolIdentificationWithDatafeed(Selection); }

        private static string INT_GetSymbolIdentificationNoDatafeed(SymbolSelection Selection)
        {
            if (Selection == null) return string.Empty;

            return string.Format("{0} ({1})", Selection.Symbol, Selection.SecurityType);
        }

        public static string INT_GetSymbolIdentificationWithDatafeed(SymbolSelection Selection)
        {
            if (Selection == null) return string.Empty;
            return string.Format("{0} ({1}) [{2}]", Selection.Symbol, Selection.SecurityType, "LannoVia");
        }


        public int GetSubscribedCount()
        {
            return SubscriptionHub.CountActiveSymbols();
        }


        public DateTime GetLastQuoteDateTime()
        {
            return m_lastQuoteDateTime;
        }
    }
}
