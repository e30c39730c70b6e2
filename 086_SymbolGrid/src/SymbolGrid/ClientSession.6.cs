/*
 * Three static handlers take one raw feed line f and its pipe-split fields k, and update shared
 * state on ActiveClient and the session b. Each handler first looks for a marker substring: if the
 * segment before the first pipe then matches a fixed value, the text between the first and last
 * pipe is formatted, queued in PendingMessages and raised through MessageReceived; otherwise the
 * text after the first pipe becomes b.QuoteText. ProcessMessage turns a 17-field record into a
 * symbol selection plus an open position for positionHandler, stamping the stored QuoteText as its
 * deposit. ApplyAccountDetails builds a per-account liquidity summary, and StoreTicks turns
 * price/size pairs into quote snapshots per symbol.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using zalneBex;
using DataFeed;

namespace SymbolGrid {
    internal sealed partial class ClientSession {
        #region Методы обработки сообщений

        private static void ResetState(ref ClientSession b, ref string f, ref string[] k) {
        }

        /// <summary>
        /// Returns without effect when the session or ActiveClient is null, and for any record
        /// whose position type matches neither known value.
        /// </summary>
        private static void ProcessMessage(ref ClientSession b, ref string f, ref string[] k) {
            if (b == null) {
                return;
            }
            if (ActiveClient == null) {
                return;
            }
            if (f.IndexOf(Obbeno.Properties.Resources.Ⴓ(null, 1123797178, 3), StringComparison.Ordinal) != -1) {
                if (f.Substring(0, f.IndexOf('|')).Replace(StringTable.DecodeString(null, typeof(ByteTableThird.ႷႰႨႥ), 466516339, 0), Messages.Ⴃ(3, 15, 361906415, 3)) == StringTable.DecodeString(null, typeof(ByteTableSecond.c), 466516236, 0)) {
                    // Takes only the text strictly between the first and last pipe, so "A|B|C"
                    // yields "B", and applies a replacement before formatting.
                    string message = string.Format(StringTable.DecodeString(null, typeof(Obbeno.Obbeno.n), 466517410, 3), f.Substring(f.IndexOf('|') + 1, f.LastIndexOf('|') - (f.IndexOf('|') + 1)).Replace(SymbolSelectionForm.DecodeString(7, 14, null, 1413243406), Messages.Ⴃ(7, 8, 361906411, 13)));
                    PendingMessages.Enqueue(message);
                    MessageReceived?.Invoke(b, message);
                    return;
                }
                // The stored text is later copied into BrokerParameters.Deposit below, so a marker
                // line has to arrive before the position records that should carry it.
                b.QuoteText = f.Substring(f.IndexOf('|') + 1).Replace(SymbolSelectionForm.DecodeString(4, 25, null, 1413243405), Messages.Ⴃ(3, 11, 361906415, 4));
                return;
            }

            Logger.DFObbeno.Debug(LineSplitter.DecodeString(8, typeof(FieldTypes), 1841840120) + f);

            SymbolSelection selection = null;
            OpenPosition position = null;
            // A position record must have exactly 17 fields; the indexes used below reach k[14].
            if (k.Length != 17) {
                Logger.DFObbeno.Error(string.Format(Obbeno.Properties.Resources.Ⴓ(null, 1123797562, 0), f));
                return;
            }

            string positionType = k[2];
            // The selection key joins fields 3, 4 and 5 with separators, so records that share
            // those three fields update the same selection.
            string key = string.Concat(new string[] { k[3], LineSplitter.DecodeString(6, typeof(SymbolCache.IdHolder), 1841839934), k[4], LineSplitter.DecodeString(3, typeof(SymbolGridControl.FilterCache), 1841839931), k[5] });

            bool parseFailed = false;
            int orderType = 0;
            // Trimming and upper-casing make the comparison ignore case and padding; any mode
            // other than the two known ones leaves orderType at 0.
            string mode = k[11].Trim().ToUpper();
            if (mode == StringTable.DecodeString(null, typeof(Obbeno.Obbeno.o), 466517060, 0)) {
                orderType = 1;
            }
            if (mode == Messages.Ⴃ(8, 8, 361907610, 8)) {
                orderType = 2;
            }

            double quantity;
            // Quantity comes from field 6 and average price from field 14, both in the invariant
            // culture; if either fails, the record is logged and dropped before any selection is
            // touched.
            if (!double.TryParse(k[6], NumberStyles.Any, CultureInfo.InvariantCulture, out quantity)) {
                parseFailed = true;
            }
            double averagePrice;
            if (!double.TryParse(k[14], NumberStyles.Any, CultureInfo.InvariantCulture, out averagePrice)) {
                parseFailed = true;
            }
            if (parseFailed) {
                Logger.DFObbeno.Error(string.Format(Obbeno.Properties.Resources.Ⴓ(null, 1123797754, 4), f));
                return;
            }

            // The first position type carries the parsed quantity and price; the second reports
            // the same selection with both zeroed.
            if (positionType == Messages.Ⴃ(3, 2, 361907588, 1)) {
                selection = GetOrAddSelection(key);
                if (selection != null) {
                    selection.OrderType = orderType;
                }
                position = new OpenPosition { Quantity = quantity, AveragePrice = averagePrice };
            } else if (positionType == Messages.Ⴃ(6, 26, 361907617, 4)) {
                selection = GetOrAddSelection(key);
                if (selection != null) {
                    selection.OrderType = orderType;
                }
                position = new OpenPosition { Quantity = 0d, AveragePrice = 0d };
            } else {
                return;
            }

            if (position.BrokerParameters == null) {
                position.BrokerParameters = new BrokerOrderParameters();
            }
            // Account comes from field 1, and the deposit is whatever QuoteText the last marker
            // line left on the session.
            position.BrokerParameters.Deposit = b.QuoteText;
            position.BrokerParameters.Account = k[1];

            // The selection and the position share one BrokerOrderParameters instance, and
            // positionHandler is called only when a selection was obtained.
            if (selection != null) {
                selection.BrokerOrderParameters = position.BrokerParameters;
                positionHandler?.Invoke(selection, position);
            }
        }

        private static void ApplyAccountDetails(ref ClientSession b, ref string f, string[] k) {
            // The state object carries the fields and the Parsed flag into the update callback
            // passed to AddOrUpdate.
            ConfigMarker state = new ConfigMarker();
            state.Fields = k;
            if (b == null) {
                return;
            }
            if (ActiveClient == null) {
                return;
            }
            if (state.Fields == null) {
                return;
            }
            if (f.IndexOf(Obbeno.Properties.Resources.Ⴓ(null, 1123797179, 2), StringComparison.Ordinal) != -1) {
                if (f.Substring(0, f.IndexOf('|')).Replace(StringTable.DecodeString(null, typeof(ByteTables), 466516337, 2), Messages.Ⴃ(6, 30, 361906410, 14)) == StringTable.DecodeString(null, typeof(SymbolCache), 466516228, 8)) {
                    string message = string.Format(SymbolSelectionForm.DecodeString(7, 19, null, 1413243477), f.Substring(f.IndexOf('|') + 1, f.LastIndexOf('|') - (f.IndexOf('|') + 1)).Replace(SymbolSelectionForm.DecodeString(7, 5, null, 1413243406), Messages.Ⴃ(4, 10, 361906408, 4)));
                    PendingMessages.Enqueue(message);
                    MessageReceived?.Invoke(b, message);
                    return;
                }
                b.QuoteText = f.Substring(f.IndexOf('|') + 1).Replace(SymbolSelectionForm.DecodeString(2, 2, null, 1413243403), Messages.Ⴃ(8, 25, 361906404, 3));
                return;
            }

            // Fields 0 to 22 are read, so shorter records are ignored without logging.
            if (state.Fields.Length < 23) {
                return;
            }
            // Field 0 is the account key; a blank account is skipped.
            string account = state.Fields[0];
            if (string.IsNullOrWhiteSpace(account)) {
                return;
            }

            LiquiditySummary summary = new LiquiditySummary();
            state.Parsed = false;
            // A fresh summary is stored when the account is new; on an existing account
            // state.ParseQuote produces the value, and if it sets Parsed the fields below are left
            // unfilled.
            ActiveClient.m_accountDetails.AddOrUpdate(account, summary, state.ParseQuote);
            if (state.Parsed) {
                return;
            }

            // Fields 1 to 22 map to the summary properties strictly in this order, so a change to
            // the feed layout must shift every line here.
            summary.AvailableStockLiquidity = ParseDouble(state.Fields[1]);
            summary.DerivativesLiquidity = ParseDouble(state.Fields[2]);
            summary.DerivativesTransferableAmount = ParseDouble(state.Fields[3]);
            summary.PendingOrdersLiquidity = ParseDouble(state.Fields[4]);
            summary.ShortOvernightBlockedLiquidity = ParseDouble(state.Fields[5]);
            summary.LongOvernightCreditedAmount = ParseDouble(state.Fields[6]);
            summary.ShortOvernightMarginBlocked = ParseDouble(state.Fields[7]);
            summary.IntradayBlockedLiquidity = ParseDouble(state.Fields[8]);
            summary.ShortOvernightProfitLossBlocked = ParseDouble(state.Fields[9]);
            summary.IdemInitialMargins = ParseDouble(state.Fields[10]);
            summary.EurexInitialMargins = ParseDouble(state.Fields[11]);
            summary.CmeInitialMargins = ParseDouble(state.Fields[12]);
            summary.LiffeInitialMargins = ParseDouble(state.Fields[13]);
            summary.IdemIntradayMargins = ParseDouble(state.Fields[14]);
            summary.EurexIntradayMargins = ParseDouble(state.Fields[15]);
            summary.CmeIntradayMargins = ParseDouble(state.Fields[16]);
            summary.LiffeIntradayMargins = ParseDouble(state.Fields[17]);
            summary.PortfolioValue = ParseDouble(state.Fields[18]);
            summary.RealizedProfitLossToday = ParseDouble(state.Fields[19]);
            summary.PotentialProfitLossLast = ParseDouble(state.Fields[20]);
            summary.PotentialProfitLossMidpoint = ParseDouble(state.Fields[21]);
            summary.PotentialProfitLossBestBidAsk = ParseDouble(state.Fields[22]);
        }

        private static void StoreTicks(ref ClientSession b, ref string f, string[] k) {
            if (b == null) {
                return;
            }
            if (ActiveClient == null) {
                return;
            }
            if (k == null) {
                return;
            }
            if (f.IndexOf(Obbeno.Properties.Resources.Ⴓ(null, 1123797181, 4), StringComparison.Ordinal) != -1) {
                if (f.Substring(0, f.IndexOf('|')).Replace(StringTable.DecodeString(null, typeof(ByteTableSecond), 466516338, 1), Messages.Ⴃ(8, 14, 361906404, 6)) == StringTable.DecodeString(null, typeof(Obbeno.Obbeno.y), 466516234, 6)) {
                    string message = string.Format(LineSplitter.DecodeString(0, typeof(LineSplitter), 1841840126), f.Substring(f.IndexOf('|') + 1, f.LastIndexOf('|') - (f.IndexOf('|') + 1)).Replace(SymbolSelectionForm.DecodeString(0, 5, null, 1413243401), Messages.Ⴃ(2, 25, 361906414, 10)));
                    PendingMessages.Enqueue(message);
                    MessageReceived?.Invoke(b, message);
                    return;
                }
                b.QuoteText = f.Substring(f.IndexOf('|') + 1).Replace(SymbolSelectionForm.DecodeString(6, 24, null, 1413243407), Messages.Ⴃ(1, 13, 361906413, 12));
                return;
            }

            if (k.Length < 2) {
                return;
            }
            ListState state = new ListState();
            string symbol = k[0];
            // Field 1 holds alternating price and size values; empty entries are dropped, so
            // doubled separators do not shift the pairing, and an odd count rejects the whole
            // line.
            string[] parts = k[1].Split(DashSeparators, StringSplitOptions.RemoveEmptyEntries);
            if (parts == null || parts.Length < 1 || parts.Length % 2 != 0) {
                return;
            }

            b.ႳႼ();
            int count = parts.Length / 2;
            double previous = 0d;
            state.Items = new List<QuoteSnapshot>();
            for (int i = 0; i < count; i++) {
                int index = i * 2;
                // The feed writes its numbers in the invariant culture; a value that does not parse
                // becomes NaN.
                double price, size;
                if (!double.TryParse(parts[index], NumberStyles.Any, CultureInfo.InvariantCulture, out price))
                    price = double.NaN;
                if (!double.TryParse(parts[index + 1], NumberStyles.Any, CultureInfo.InvariantCulture, out size))
                    size = double.NaN;
                if (double.IsNaN(price) || double.IsNaN(size)) {
                    continue;
                }
                // Bid is the price of the previous kept pair, 0 for the first; for "10-5-11-3" the
                // snapshots are (0, 10, 5) and (10, 11, 3). A skipped pair leaves previous
                // unchanged.
                QuoteSnapshot item = new QuoteSnapshot { Bid = previous, Ask = price, Last = size };
                state.Items.Add(item);
                previous = price;
            }
            // The new list is added for an unseen symbol; for a known symbol state.GetItems
            // supplies the stored value.
            ActiveClient.m_ticks.AddOrUpdate(symbol, state.Items, state.GetItems);
        }

        #endregion
    }
}
