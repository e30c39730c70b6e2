/*
 * Builds feed requests and processes their replies. Each Build method returns an empty string for
 * missing input. Otherwise it creates a new GUID key, stores an empty holder under that key in a
 * shared dictionary, sends a request string that contains the key, and returns the key.
 * RegisterOptionChain does the same for option chains, but it takes the key from its caller and
 * stores true where BuildOptionKey stores false. ImportLines joins buffered client text with new
 * text and splits it into lines. It passes each line to ProcessCommand and, when the flag comes
 * back set, runs the queued SQLite commands in one transaction.
 */
namespace App.Feed
{
    using zalneBex;
    using DataFeed;
    using IQFeed.Resources;
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;

    internal sealed partial class ChartDataCache : IDisposable
    {
        public string BuildChartKey(ChartSelection cs)
        {
            if ((cs == null) || (cs.SymbolSelection == null))
            {
                return string.Empty;
            }
            // The key is a new GUID, so AddOrUpdate almost always adds; on either path, both
            // dictionaries hold a fresh empty value for the key.
            string dictionaryKey = Guid.NewGuid().ToString();
            this.cacheKinds.AddOrUpdate(dictionaryKey, default(CacheKind), (k, v) => default(CacheKind));
            this.entries.AddOrUpdate(dictionaryKey, new BarBuffer(), (k, v) => new BarBuffer());
            // The requested amount is Interval times BarsCount, so 5 and 100 give 500. It is sent
            // with the symbol and the key.
            string barFeedLookup = string.Format(IQFeedAssetInfo.GetDataSecurityTypeBarReq, cs.SymbolSelection.Symbol, cs.Interval * cs.BarsCount, dictionaryKey);
            this.SendMessage(barFeedLookup);
            return dictionaryKey;
        }

        public string BuildSymbolKey(SymbolSelection symbolSelection)
        {
            if ((symbolSelection == null) || string.IsNullOrEmpty(symbolSelection.Symbol))
            {
                return string.Empty;
            }
            string dictionaryKey = Guid.NewGuid().ToString();
            string sequence = string.Empty;
            // Builds ten digits that count up from the last digit of the current year and wrap
            // after 9, so a year ending in 7 gives "7890123456".
            int digit = DateTime.Now.Year % 10;
            for (int q = 0; q < 10; ++q)
            {
                sequence = sequence + digit.ToString();
                digit++;
                if (digit > 9)
                {
                    digit -= 10;
                }
            }
            // Each new key starts with an empty list, replacing any list already stored.
            this.symbolSelections.AddOrUpdate(dictionaryKey, new List<SymbolSelection>(), (k, v) => new List<SymbolSelection>());
            string symbol = symbolSelection.Symbol;
            // A "_OPTS" suffix is removed before the symbol goes into the request.
            if (symbol.EndsWith("_OPTS"))
            {
                symbol = symbol.Substring(0, symbol.Length - "_OPTS".Length);
            }
            string s = string.Format(IQFeedAssetInfo.GetSymbolAvailableOptions, symbol, sequence, dictionaryKey);
            this.SendMessage(s);
            return dictionaryKey;
        }

        public string BuildOptionKey(SymbolSelection symbolSelection)
        {
            if ((symbolSelection == null) || string.IsNullOrEmpty(symbolSelection.Symbol))
            {
                return string.Empty;
            }
            string dictionaryKey = Guid.NewGuid().ToString();
            string sequence = string.Empty;
            int digit = DateTime.Now.Year % 10;
            for (int q = 0; q < 10; ++q)
            {
                sequence = sequence + digit.ToString();
                digit++;
                if (digit > 9)
                {
                    digit -= 10;
                }
            }
            this.optionChains.AddOrUpdate(dictionaryKey, new OptionChain(), (k, v) => new OptionChain());
            // The selection is stored with false; RegisterOptionChain stores the same kind of pair
            // with true.
            Tuple<SymbolSelection, bool> val = new Tuple<SymbolSelection, bool>(symbolSelection, false);
            this.selectionFlags.AddOrUpdate(dictionaryKey, val, (k, v) => val);
            string symbol = symbolSelection.Symbol;
            // Same suffix removal as in BuildSymbolKey before the symbol is formatted into the
            // request.
            if (symbol.EndsWith("_OPTS"))
            {
                symbol = symbol.Substring(0, symbol.Length - "_OPTS".Length);
            }
            string s = string.Format(IQFeedAssetInfo.GetSymbolOptionChain, symbol, sequence, dictionaryKey);
            this.SendMessage(s);
            return dictionaryKey;
        }

        /// <summary>
        /// Returns nothing and sends nothing if the selection, symbol or key is missing. Unlike the
        /// Build methods, it does not remove the "_OPTS" suffix from the symbol.
        /// </summary>
        private void RegisterOptionChain(SymbolSelection symbolSelection, string dictionaryKey)
        {
            if ((symbolSelection == null) || string.IsNullOrEmpty(symbolSelection.Symbol) || string.IsNullOrEmpty(dictionaryKey))
            {
                return;
            }
            this.optionChains.AddOrUpdate(dictionaryKey, new OptionChain(), (k, v) => new OptionChain());
            Tuple<SymbolSelection, bool> key = new Tuple<SymbolSelection, bool>(symbolSelection, true);
            this.selectionFlags.AddOrUpdate(dictionaryKey, key, (k, v) => key);
            string s = string.Format(GridSymbolWindow.DecodeString(747020456, 1, 6), symbolSelection.Symbol, dictionaryKey);
            this.SendMessage(s);
        }

        private void ImportLines(object sender, string type)
        {
            try
            {
                if (this.client == null)
                {
                    return;
                }
                // Text left over from the previous call is kept in Description and placed before
                // the new text, so a line split across two calls is rebuilt.
                string keyValuePair = this.client.Description + type;
                this.client.Description = string.Empty;
                int start = 0;
                int lastnl = keyValuePair.IndexOf('\n');
                List<string> lines = new List<string>();
                while (lastnl >= 0)
                {
                    // Each line drops both the newline and the character just before it, such as
                    // the "\r" of a "\r\n" ending, so "AB\r\n" yields "AB".
                    lines.Add(keyValuePair.Substring(start, lastnl - 1 - start));
                    start = lastnl + 1;
                    lastnl = keyValuePair.IndexOf('\n', start);
                }
                // Text after the last newline is an unfinished line and is saved back into
                // Description for the next call.
                if (keyValuePair.Length > start)
                {
                    this.client.Description = keyValuePair.Substring(start);
                }

                // The flag is declared once for all lines and passed by ref, so a value that
                // ProcessCommand sets carries over to later lines.
                bool flag = false;
                foreach (string line in lines)
                {
                    // The lock is taken for each line, so ProcessCommand and any flush for that
                    // line run together while this object is locked.
                    lock (this)
                    {
                        this.ProcessCommand(line, ref flag);
                        if (flag && (this.commandQueue.Count > 0))
                        {
                            // All queued commands run in one transaction. Any exception rolls back
                            // the whole batch, and commands already dequeued are not put back.
                            using (SQLiteTransaction transaction = this.Connection.BeginTransaction())
                            {
                                try
                                {
                                    SQLiteCommand command;
                                    while (this.commandQueue.TryDequeue(out command))
                                    {
                                        if (command == null)
                                        {
                                            continue;
                                        }
                                        command.ExecuteNonQuery();
                                        command.Dispose();
                                    }
                                    transaction.Commit();
                                }
                                catch
                                {
                                    transaction.Rollback();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // An exception outside the transaction block is logged and ends the call, so any
                // remaining lines in the list are not processed.
                Logger.DFIQFeed.Error(exc);
            }
        }
    }
}
