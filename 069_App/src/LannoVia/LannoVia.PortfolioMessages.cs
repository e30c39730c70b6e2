/*
 * Handles the portfolio, liquidity, order and quote messages of a data feed, keeping the results
 * in shared concurrent collections and reporting them through registered callbacks. Portfolio rows
 * become OpenPosition entries keyed by feed, account login and symbol, and a row raises
 * FirePortfolioChanged only when it is new or differs from the stored one. Liquidity rows replace
 * the AccountSummary for their account, and orders are added to a locked list unless their client
 * order ID is already there. Helpers map periodicities to timeframe codes, cache SymbolSelection
 * instances, persist edited symbols and load a tick table in the background.
 */
namespace LannoVia
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using System.Web;
    using System.Windows;
    using System.Windows.Forms;

    using DataFeed;

    using calneVo;
    using zalneBex;

    using Trading.Ui;

    public partial class LannoVia : IDataFeed
    {
        /// <summary>
        /// Needs at least eight fields: the symbol is field 1 (upper-cased), quantity field 4,
        /// average price field 5 and broker order ID field 7. A row whose quantity or price fails
        /// to parse is only logged at debug level and leaves the portfolio unchanged.
        /// </summary>
        private void ProcessMessagePortfolio(ref Message Message, ref string[] Fields, ref string Data)
        {
            // The outer catch covers failures raised while logging the inner error, so no
            // exception leaves the message handler.
            try
            {
                try
                {
                    if (Fields.Length >= 8)
                    {
                        string symbol = Fields[1].ToUpper();
                        OpenPosition pos = new OpenPosition { Quantity = 0, AveragePrice = 0 };
                        bool parseFailed = false;

                        if (!double.TryParse(Fields[4], NumberStyles.Any, CultureInfo.InvariantCulture, out double quantity)) parseFailed = true;
                        pos.Quantity = quantity;
                        if (!double.TryParse(Fields[5], NumberStyles.Any, CultureInfo.InvariantCulture, out double averagePrice)) parseFailed = true;
                        pos.AveragePrice = averagePrice;

                        if (pos.BrokerParameters == null) pos.BrokerParameters = new BrokerOrderParameters();
                        pos.BrokerParameters.BrokerOrderID = Fields[7];
                        pos.BrokerParameters.Data[ctlLogin.BROKER_OPERATOR_LOGIN] = GetAccountString(pos.BrokerParameters);

                        if (parseFailed)
                        {
                            Logger.DFIWBank.Debug("Unparsed portfolio quantity " + Fields[4] + " / price " + Fields[5]);
                        }
                        else
                        {
                            SymbolSelection cached = CreateSymbolSelection(symbol, "SPOT");
                            // The cached selection is shared by every caller of
                            // CreateSymbolSelection, so a copy is made before
                            // BrokerOrderParameters is attached; writing to the cached instance
                            // would leak one account's parameters into all later lookups.
                            SymbolSelection s = new SymbolSelection { Symbol = cached.Symbol, SecurityType = cached.SecurityType, DataFeed = cached.DataFeed };
                            s.BrokerOrderParameters = pos.BrokerParameters;
                            // The key joins feed, account login and symbol, so the same symbol
                            // held on two accounts gives two separate positions.
                            string kk = s.DataFeed + s.BrokerOrderParameters[ctlLogin.BROKER_OPERATOR_LOGIN] + s.Symbol;

                            // Stays true when the key is new, because the update delegate only
                            // runs for an existing key.
                            bool changed = true;

                            portfolio.AddOrUpdate(
                                kk,
                                pos,
                                (key, old_pos) =>
                                {
                                    // A repeated row that equals the stored position clears the
                                    // flag, so the change event is not raised twice for the same
                                    // data.
                                    changed = !old_pos.Equals(pos);
                                    return pos;
                                }
                            );

                            if (changed) FirePortfolioChanged(s, pos.Quantity, pos.AveragePrice);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFIWBank.Error(string.Format(Resources.ErrCodes.DFIWBank0004, Data), ex);
                }
            }
            catch (Exception ex)
            {
                Logger.DFIWBank.Error(ex);
            }
        }

        private void ProcessMessageBook(ref Message Message, ref string[] Fields, ref string Data)
        {
        }

        /// <summary>
        /// Needs at least forty fields and a non-empty account number in field 0; otherwise nothing
        /// is stored. Fields 3 to 39 are copied as raw strings, and a later row for the same
        /// account fully replaces the earlier summary.
        /// </summary>
        private void ProcessMessageLiquidity(ref Message Message, ref string[] Fields, ref string Data)
        {
            try
            {
                AccountSummary acc = null;
                if ((Fields != null) && (Fields.Length >= 40))
                {
                    string nraccount = Fields[0];
                    if (!string.IsNullOrEmpty(nraccount))
                    {
                        acc = new AccountSummary() { TotalAsset = Fields[3], TotalAssetMargined = Fields[4], AvailableOperating = Fields[5], AvailableDerivatives = Fields[6], AvailableWithFido = Fields[7], CashAccountBalance = Fields[8], OvernightLinkedBalance = Fields[9], BankingPendingItems = Fields[10], LiveOrders = Fields[11], RealizedProfitLoss = Fields[12], CashCommissions = Fields[13], MarginsLinkedAndPotentialPL = Fields[14], CashAndLiveOrdersTotal = Fields[15], DerivativesAndLiveOrders = Fields[16], PotentialCashProfitLoss = Fields[17], DerivativesLiveOrdersPotentialPL = Fields[18], Fido = Fields[19], FidoConsistent = Fields[20], SecuritiesCollateralLiquidity = Fields[21], CashPositionValue = Fields[22], ShortPositionValue = Fields[23], ShortPositionsAndOrdersMargin = Fields[24], LongCashLiveOrders = Fields[25], CashCommissionsLiveOrders = Fields[26], MarginedCashPositionValue = Fields[27], LinkedMarginsSuperservices = Fields[28], DerivativesSuperservices = Fields[29], MarginedPortfolioSuperscalper = Fields[30], LiveMarginedOrdersCommissions = Fields[31], MarginedPositionsPotentialPL = Fields[32], SuperderivativesPotentialPL = Fields[33], LiveUnmarginedOrders = Fields[34], MaxAvailableAutoCloseLimit = Fields[35], MarginErosionPercentage = Fields[36], TotalAssetUnmargined = Fields[37], UnmarginedPositionValue = Fields[38], UnmarginedPositionsPotentialPL = Fields[39] };
                        m_accountDetails.AddOrUpdate(nraccount, acc, ((key, old_value) => acc));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFIWBank.Error(ex);
            }
        }

        /// <summary>
        /// Duplicates are found by ClientOrderID under the list lock, so the first order seen with
        /// a given ID is kept and later ones are dropped; a null order is only logged.
        /// </summary>
        private void FireOrderMessage(QuoteRecord Order)
        {
            if (Order != null)
            {
                lock (m_Orders) 
                    if (m_Orders.FirstOrDefault(x => x.ClientOrderID == Order.ClientOrderID) == null) m_Orders.Add(Order); 
            }
            else Logger.DFIWBank.Error(Resources.ErrCodes.DFIWBank0029);
        }

        private void FireOrderStatusNotification(IDataFeed datafeed, SingleRealMarketOrder notification)
        {
            string logMsg = Resources.Logging.DFIWBank0020 + notification.ToString();
            // Strips the log directory path from the text before it is written.
            logMsg = logMsg.Replace(Logger.LogFilesDir, string.Empty);
            Logger.DFIWBank.Info(logMsg);
            orderStatusCallback?.Invoke(datafeed, notification);
        }

        private void FirePortfolioChanged(SymbolSelection symbol, double quantity, double averagePrice)
        {
            string logMsg = Resources.ErrCodes.DFIWBank0007 + symbol.ToString();
            logMsg = logMsg.Replace(Logger.LogFilesDir, string.Empty);
            // The quantity and price go only into the log line; the callback receives just the
            // symbol selection.
            Logger.DFIWBank.Info(logMsg + @"/" + quantity.ToString() + Resources.Logging.DFIWBank0010 + averagePrice.ToString(Resources.Logging.DFIWBank0011, CultureInfo.InvariantCulture));
            if (portfolioChangedCallback == null) return;
            portfolioChangedCallback(symbol);
        }

        /// <summary>
        /// Exceptions thrown by the quote subscriber are caught and logged here so they do not
        /// reach the caller.
        /// </summary>
        private void FireOnNewQuote(Tick t)
        {
            try
            {
                if (newQuoteCallback != null) newQuoteCallback(t);
            }
            catch (Exception ex)
            {
                Logger.DFIWBank.Error(ex);
            }
        }
        /// <summary>
        /// Returns a timeframe code and sets inSecondsPeriodicity to the bar length in seconds,
        /// which defaults to one day. A periodicity without a case returns an empty string with
        /// that one-day default.
        /// </summary>
        private static string GetTimeFrame(Periodicity Periodicity, int Interval, out int inSecondsPeriodicity)
        {
            int intis = 1;
            int[] allowedIntervals = { 3, 5, 10, 15, 30, 60 };

            string result = string.Empty;
            inSecondsPeriodicity = 24 * 60 * 60;
            switch (Periodicity)
            {
                case Periodicity.Minutely:
                    {
                        // Picks the largest allowed interval that divides Interval evenly. For
                        // example, 20 is divisible by 5 and 10, giving "M10" and 600 seconds; 7
                        // matches none, so it stays at 1, giving "M1" and 60 seconds; 0 is
                        // divisible by all, giving "M60".
                        for (int i = 0; i < allowedIntervals.Length; i++)
                        {
                            int candidate = allowedIntervals[i];
                            if (Interval % candidate == 0) intis = Math.Max(intis, candidate);
                        }
                        inSecondsPeriodicity = 60 * intis;
                        result = @"M" + intis;

                        break;
                    }
                case Periodicity.Hourly:
                    {
                        result = Resources.Logging.DFIWBank0002;
                        inSecondsPeriodicity = 60 * 60;

                        break;
                    }
                case Periodicity.Daily:
                    {
                        // Daily keeps the one-day default for inSecondsPeriodicity.
                        result = Resources.Logging.DFIWBank0001;
                        break;
                    }
                case Periodicity.Weekly:
                    {
                        inSecondsPeriodicity = 60 * 60 * 24 * 7;
                        result = Resources.Logging.DFIWBank0005;

                        break;
                    }
                case Periodicity.Monthly:
                    {
                        // A month is counted as a fixed thirty days.
                        inSecondsPeriodicity = 60 * 60 * 24 * 30;
                        result = Resources.Logging.DFIWBank0004;

                        break;
                    }
            }

            return result;
        }
        private static string GetSymbolIdentification(string symbol, bool forex)
        {
            // Slashes are removed before the suffix is added, so "EUR/USD" becomes "EURUSD_"
            // followed by the forex or non-forex resource suffix.
            symbol = symbol.Replace("/", "");
            StringBuilder str = new StringBuilder();

            if (forex)
                str.Append(symbol).Append("_").Append(Resources.Logging.DFIWBank0006);
            else
                str.Append(symbol).Append("_").Append(Resources.Logging.DFIWBank0003);

            return str.ToString();
        }

        public override string ToString()
        {
            return Resources.Logging.DFIWBank0007;
        }

        private void LoadEditedSymbols()
        {
            string fn = System.IO.Path.Combine(Logger.LogFilesDir, Resources.ErrCodes.DFIWBank0028);

            // When the file is missing, the method returns before the null check in finally, so
            // m_editedSymbols keeps whatever value it already had.
            if (!System.IO.File.Exists(fn)) return;

            try
            {
                m_editedSymbols = LoadSave.LoadFromFile<SymbolSelectionCache>(fn);
            }
            catch (Exception ex)
            {
                Logger.DFIWBank.Error(ex);
            }
            finally
            {
                // After any load attempt, including a failed one, the field is never left null.
                if (m_editedSymbols == null) m_editedSymbols = new SymbolSelectionCache();
            }
        }

        private void SaveEditedSymbols()
        {
            string fn = System.IO.Path.Combine(Logger.LogFilesDir, Resources.ErrCodes.DFIWBank0016);
            try
            {
                LoadSave.SaveToFile(m_editedSymbols, fn);
            }
            catch (Exception ex)
            {
                Logger.DFIWBank.Error(ex);
            }
        }

        /// <summary>
        /// Returns the same instance for repeated calls with the same key, so callers must copy it
        /// before changing it. The key uses the symbol as passed, so "abc" and "ABC" get separate
        /// entries that both hold the upper-cased symbol.
        /// </summary>
        internal SymbolSelection CreateSymbolSelection(string symbol, string securityType)
        {
            string key = symbol + securityType;
            SymbolSelection s;

            if (m_createdSymbolsCache.TryGetValue(key, out s))
            {
                // A null value stored under the key is treated as a miss and rebuilt.
                if (s != null) return s;
            }
            else s = null;

            s = new SymbolSelection
            {
                Symbol = symbol.ToUpper(),
                SecurityType = securityType,
                DataFeed = Resources.Logging.DFIWBank0004
            };

            // If two threads build the same key at once, the later write replaces the earlier one
            // in the cache, but each caller still returns the instance it built.
            m_createdSymbolsCache.AddOrUpdate(key, s, (_key, _value) => { return s; });
            return s;
        }
        /// <summary>
        /// Starts a background download of the tick table and returns at once. It does nothing when
        /// ticks are already loaded or when the flag test does not succeed.
        /// </summary>
        private void GetMifidTicks(string ip)
        {
            if (m_ticks.Count > 0) return;

            if (!m_readMifidTicks.TestAndSet(false, true)) return;

            Task.Run(() =>
            {
                try
                {
                    // Only the host part of ip, before any colon, is used; the port is fixed at
                    // 26080.
                    using (System.Net.WebClient wc = new System.Net.WebClient())
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(wc.OpenRead("http://" + ip.Split(':')[0] + ":26080/Ticks.xml")))
                    {
                        // Splits the text on '<'. In each element, the key is the text after the
                        // first '=' in the first space-separated token, and the price is the text
                        // after '>' in the third token.
                        string[] lines = sr.ReadToEnd().Split('<');
                        for (int i = 1; i < lines.Length; i++)
                        {
                            string[] p = lines[i].Split(' ');

                            double prc;
                            if (double.TryParse(p[2].Split('>')[1].Split('<')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out prc))
                            {
                                double o;
                                // The first price seen for a key wins; later duplicates are
                                // ignored.
                                if (!m_ticks.TryGetValue(p[0].Split('=')[1], out o)) m_ticks.TryAdd(p[0].Split('=')[1], prc);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // The flag is cleared only on failure, so a later call can retry after an
                    // error. Entries added before the exception stay in m_ticks.
                    m_readMifidTicks.Set(false);
                }
            });
        }
    }
}
