/*
 * Turns chart, symbol and option selections into feed requests and parses the feed's replies. Each
 * Build method creates a GUID key, registers empty result storage under that key, sends a
 * formatted request that carries the key, and returns the key to the caller. Empty input gives an
 * empty string. FlushCommands splits incoming text into lines and passes each one to
 * ProcessCommand under a lock. When ProcessCommand reports ready, it runs any queued SQLite
 * commands in one transaction.
 */
namespace App.SymbolSelection
{
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using zalneBex;
    using DataFeed;

    sealed partial class FeedSession : IDisposable
    {
        public string BuildChartKey(ChartSelection cs)
        {
            // A missing selection or a missing symbol selection gives an empty key, and nothing is
            // registered or sent.
            if (cs == null || cs.SymbolSelection == null) return string.Empty;
            var id = Guid.NewGuid().ToString(LoginPanel.LookupCachedString(null, 5, 559565903, null));
            // AddOrUpdate stores a fresh default CacheState and a new ByteTable under the id,
            // replacing anything already held for it, so replies that carry this id start from
            // empty storage.
            entries2.AddOrUpdate(id, default(CacheState), (key, value) => default(CacheState));
            entries.AddOrUpdate(id, new ByteTable(), (key, value) => new ByteTable());
            // The requested span is Interval times BarsCount, so an interval of 5 with 100 bars
            // sends 500.
            var msg = string.Format(LoginPanel.LookupCachedString(null, 4, 559566124, null), cs.SymbolSelection.Symbol, cs.Interval * cs.BarsCount, id);
            SendPayload(msg);
            return id;
        }

        public string BuildSymbolKey(SymbolSelection ss)
        {
            if (ss == null || string.IsNullOrEmpty(ss.Symbol)) return string.Empty;
            var id = Guid.NewGuid().ToString(LoginPanel.LookupCachedString(null, 7, 559565901, null));
            var digits = string.Empty;
            // The ten-digit field starts at the last digit of the current year and counts up,
            // wrapping from 9 to 0; a year ending in 7 gives "7890123456".
            var digit = DateTime.Now.Year % 10;
            for (var i = 0; i < 10; i++)
            {
                digits += digit.ToString();
                digit++;
                if (digit > 9)
                {
                    digit -= 10;
                }
            }
            // The reply list for this key starts empty before the request goes out, so replies can
            // be collected under the id.
            symbolSelections.AddOrUpdate(id, new List<SymbolSelection>(), (key, value) => new List<SymbolSelection>());
            var alias = ss.Symbol;
            // When the symbol ends with the looked-up suffix, the alias drops its last character
            // before it is sent.
            if (alias.EndsWith(LoginPanel.LookupCachedString(null, 1, 559566080, null)))
            {
                alias = alias.Substring(0, alias.Length - 1);
            }
            var msg = string.Format("OEC,{0},{1},{2}\r\n", alias, digits, id);
            SendPayload(msg);
            return id;
        }

        public string BuildOptionKey(SymbolSelection ss)
        {
            if (ss == null || string.IsNullOrEmpty(ss.Symbol)) return string.Empty;
            var id = Guid.NewGuid().ToString(LoginPanel.LookupCachedString(null, 1, 559565899, null));
            var digits = string.Empty;
            var digit = DateTime.Now.Year % 10;
            for (var i = 0; i < 10; i++)
            {
                digits += digit.ToString();
                digit++;
                if (digit > 9)
                {
                    digit -= 10;
                }
            }
            state.OptionChains.AddOrUpdate(id, new OptionChain(), (key, value) => new OptionChain());
            // The selection is stored with its flag false. An existing tuple under the same key is
            // kept, because the update delegate returns it unchanged.
            state.SelectionTuples.AddOrUpdate(id, new Tuple<SymbolSelection, bool>(ss, false), (key, value) => value);
            var alias = ss.Symbol;
            if (ss.Symbol.EndsWith("/"))
            {
                alias = ss.Symbol.Substring(0, ss.Symbol.Length - 1);
            }
            var msg = string.Format("CEF,{0},{1},{2}\r\n", alias, digits, id);
            SendPayload(msg);
            return id;
        }

        private void SetSelectionFlag(SymbolSelection ss, string key)
        {
            if (ss == null || string.IsNullOrEmpty(ss.Symbol) || string.IsNullOrEmpty(key)) return;
            // An existing option chain is kept, so chain data already gathered for this key
            // survives. Only a missing key gets a new chain.
            state.OptionChains.AddOrUpdate(key, new OptionChain(), (k, value) => value);
            var selection = new Tuple<SymbolSelection, bool>(ss, true);
            // Unlike BuildOptionKey, this overwrites any stored tuple and sets the flag to true.
            state.SelectionTuples.AddOrUpdate(key, selection, (k, value) => selection);
            var msg = string.Format(SelectionWindowHelpers.LookupString(typeof(SubscriptionManager), 7, 1477613702), ss.Symbol, key);
            SendPayload(msg);
        }

        private void FlushCommands(object sender, string data)
        {
            try
            {
                if (session == null) return;
                // Text left over from the previous call is put in front of the new data, so a line
                // split across two reads is joined before parsing.
                var msg = session.FeedMessage + data;
                session.FeedMessage = string.Empty;
                var cmdList = new List<string>();
                var start = 0;
                var end = msg.IndexOf('\n');
                while (end >= 0)
                {
                    // Each line keeps the text before its '\n' minus one more character, so
                    // "ABC\r\n" gives "ABC".
                    cmdList.Add(msg.Substring(start, end - 1 - start));
                    start = end + 1;
                    end = msg.IndexOf('\n', start);
                }
                if (msg.Length > start)
                {
                    // A trailing fragment with no '\n' is kept for the next call instead of being
                    // processed.
                    session.FeedMessage = msg.Substring(start);
                }
                var ready = false;
                foreach (var v in cmdList)
                {
                    lock (this)
                    {
                        ProcessCommand(v, ref ready);
                        // Queued commands run only after ProcessCommand sets ready and the queue
                        // is not empty.
                        if (!ready || state.CommandQueue.Count <= 0) continue;
                        using (var dbTransaction = Connection.BeginTransaction())
                        {
                            try
                            {
                                SQLiteCommand cmd;
                                while (state.CommandQueue.TryDequeue(out cmd))
                                {
                                    if (cmd == null) continue;
                                    cmd.ExecuteNonQuery();
                                    cmd.Dispose();
                                }
                                dbTransaction.Commit();
                            }
                            catch
                            {
                                // If any queued command throws, the whole batch is rolled back.
                                // Commands already dequeued are not put back.
                                dbTransaction.Rollback();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.DFIQFeed.Error(e);
            }
        }
    }
}
