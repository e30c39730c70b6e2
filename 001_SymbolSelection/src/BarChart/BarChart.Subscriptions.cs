/*
 * Implements the symbol side of the BarChart data feed: dialogs for picking and editing symbols,
 * reference-counted real-time subscriptions, and a background loop that sends the subscribed
 * symbol list to the feed client. Subscribe, UnSubscribe and RestartSubscription change the counts
 * in m_connectedSymbols and set m_changeSymbols. SymbolsThread waits on that signal and then calls
 * SetClientSymbolsList. That method rebuilds m_subscriptionSymbolMap and passes the whole list to
 * m_Client in one call. Market depth requests are answered with NOT_CONNECTED.
 */
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using ddfplus;
using zalneBex;
using calneVo;
using MySql.Data.MySqlClient;
using System.Text.RegularExpressions;
using SymbolSelection;

namespace BarChart
{
    using SymbolSelection = DataFeed.SymbolSelection;

    public partial class BarChart : IDataFeed
    {
        #region DataFeed members
        /// <summary>
        /// Returns an empty list when the dialog is cancelled or throws, so callers never get null;
        /// on OK it returns every symbol chosen in the picker.
        /// </summary>
        public List<SymbolSelection> SelectSymbols(SymbolSelectionFlags flags, SymbolSelection previousSymbol = null, List<int> filterCategories = null)
        {
            List<SymbolSelection> symbolSelections = new List<SymbolSelection>();
            try
            {
                using (SymbolPickerWindow ssw = new SymbolPickerWindow(this))
                {
                    // Each flag is tested on its own, so several asset classes can be enabled in
                    // the picker at once.
                    ssw.IsFuturesSelection = flags.HasFlag(SymbolSelectionFlags.Futures);
                    ssw.IsStockSelection = flags.HasFlag(SymbolSelectionFlags.Stock);
                    ssw.IsIndexSelection = flags.HasFlag(SymbolSelectionFlags.Index);
                    ssw.IsForexSelection = flags.HasFlag(SymbolSelectionFlags.Forex);
                    ssw.FilterCategories = filterCategories;
                    if (previousSymbol != null)
                        ssw.RestoreSelectorFromSymbol(previousSymbol);

                    if (ssw.ShowDialog() != DialogResult.OK)
                        return symbolSelections;
                    symbolSelections.AddRange(ssw.MultipleSelection);
                }

            }
            catch (Exception ex)
            {
                Logger.DFBarChart.Error(ex);
            }

            return symbolSelections;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SymbolSelection GetSymbolSelectionFromSymbolManagerID(int symbolManagerID, BrokerOrderParameters bop)
        {
            // The broker parameters are not used; the lookup goes only by the symbol manager ID in
            // SymbolCache.
            return SymbolCache.FindSymbolSelection(symbolManagerID);
        }

        public void PreloadSymbolsList()
        {
            SymbolCache.Reload(false);
        }

        public bool EditSymbol(SymbolSelection Selection)
        {
            using (global::SymbolSelection.SymbolSettingsForm ssw = new global::SymbolSelection.SymbolSettingsForm(this, Selection))
                if (ssw.ShowDialog() == DialogResult.OK)
                {
                    var key = Selection.ToString();
                    // Edits are keyed by Selection.ToString(), so a later edit of a symbol with
                    // the same string replaces the earlier entry before the set is saved.
                    m_editedSymbols.AddOrUpdate(key, Selection, (s, info) => Selection);
                    
                    SaveEditedSymbols();
                    return true;
                }

            return false;
        }

        #endregion

        #region Fields

        private void SymbolsThread()
        {
            bool sleepingMet = false;
            int sleepingTime = 0;

            while (!EXIT_SYMBOLS)
            {
                sleepingMet = false;
                sleepingTime = 0;

                // Each round waits up to 100 slices of 30 ms, about 3 seconds, for
                // m_changeSymbols. EXIT_SYMBOLS is checked only between rounds, so stopping can
                // take up to that long.
                while (sleepingTime < 100)
                {
                    if (m_changeSymbols.WaitOne(30))
                    {
                        sleepingMet = true;
                        break;
                    }
                    sleepingTime++;
                }

                // A round that times out does nothing; the list is resent only after a change was
                // signalled.
                if (sleepingMet)
                    SetClientSymbolsList();
            }
        }

        private void SetClientSymbolsList()
        {
            try
            {
                // The map is rebuilt from scratch on every change, so names of dropped symbols do
                // not linger.
                m_subscriptionSymbolMap.Clear();
                List<string> symbols = new List<string>();

                // The pattern matches any symbol containing an E or an X, because the leading .*
                // and the optional pipes let that letter sit anywhere.
                Regex re = new Regex(@"^.*\|*[EX]");

                foreach (var selection in m_connectedSymbols.Keys)
                {
                    if (selection == null)
                        continue;
                    string sm_Symbol = selection.Symbol;

                    // For a matching symbol longer than two characters, the next-to-last character
                    // is dropped: "XYZ25" becomes "XYZ5".
                    if (sm_Symbol.Length > 2 && re.IsMatch(sm_Symbol))
                        sm_Symbol = sm_Symbol.Substring(0, sm_Symbol.Length - 2) + sm_Symbol[sm_Symbol.Length - 1];

                    // Maps the name sent to the client back to the selection's own symbol; if two
                    // selections produce the same sent name, the last one wins.
                    m_subscriptionSymbolMap.AddOrUpdate(sm_Symbol, selection.Symbol, (s, s1) => selection.Symbol);

                    symbols.Add(sm_Symbol);
                }

                var str = string.Join(",", symbols);
                // The client gets one comma-separated string holding every subscribed name.
                m_Client.SetSymbols(str);

                DateTime st = DateTime.Now;
                // Polls every 50 ms for about 10 seconds until the feed reports CONNECTED. The
                // connection is then flagged as changed, whether or not it connected.
                while ((DateTime.Now - st).TotalSeconds <= 10)
                {
                    Thread.Sleep(50);
                    if (CURRENT_STATUS == ddfplus.Net.Status.CONNECTED)
                        break;
                }

                Connection.Changed = true;
            }
            catch (Exception ex)
            {
                Logger.DFBarChart.Error(ex);
            }
        }

        public void Subscribe(SymbolSelection Selection, bool withPreciseVolume = true, bool withCache = true, OnSubscriptionCompletedDelegate onComplete = null)
        {
            try
            {
                if (Selection == null)
                {
                    Logger.DFBarChart.Error("Bad subscription");
                    onComplete?.Invoke(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
                    return;
                }
                // Counts subscriptions per selection: the first call stores 1 and later calls
                // increment it.
                var counter = m_connectedSymbols.AddOrUpdate(Selection, 1, (selection, i) => ++i);
                // Only a newly added symbol changes the client list, so only then is the thread
                // signalled and the limit warning shown with the current count.
                if (counter == 1)
                {
                    m_changeSymbols?.Set();
                    SymbolSettingsControl.ShowRealTimeWarning(this, m_connectedSymbols.Count, MAX_REALTIME_CONNECTIONS);
                }

                // A snapshot is sent when caching is requested or the symbol was already
                // subscribed, and in either case only while RealTimeNotifications is on.
                if ((withCache || counter > 1) && RealTimeNotifications)
                    TickCache.SendDelayedSnapshot(Selection, FireOnNewQuote);

                // CONNECTED is reported at once, before the background thread has sent the new
                // list to the client.
                onComplete?.Invoke(Selection, SubscriptionConnectionResult.CONNECTED);
            }
            catch (Exception ex)
            {
                Logger.DFBarChart.Error(ex);
            }
        }

        public void UnSubscribe(SymbolSelection Selection)
        {
            try
            {
                if (Selection == null)
                {
                    Logger.DFBarChart.Error($"can't unsubscribe symbol with null Selection");
                    return;
                }
                // An unknown selection is stored as 0 and then removed. A known one is
                // decremented: 2 becomes 1 and the method returns, while 1 becomes 0 and the entry
                // is removed.
                var counter = m_connectedSymbols.AddOrUpdate(Selection, 0, (selection, i) => --i);
                if (counter >= 1)
                    return;
                m_connectedSymbols.TryRemove(Selection, out counter);

                // The thread is signalled only when the symbol leaves the list, mirroring the
                // first-call signal in Subscribe.
                m_changeSymbols?.Set();
            }
            catch (Exception ex)
            {
                Logger.DFBarChart.Error(ex);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SubscribeMarketDepth(SymbolSelection Selection, int numRows, OnSubscriptionCompletedDelegate onComplete = null)
        {
            // Depth is not served here, so the callback always reports NOT_CONNECTED.
            onComplete?.Invoke(Selection,  SubscriptionConnectionResult.NOT_CONNECTED);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void UnSubscribeMarketDepth(SymbolSelection Selection)
        {
        }

        public void RestartSubscription(SymbolSelection Selection)
        {
            var counter = 0;
            // A selection that is not subscribed is left alone.
            if (!m_connectedSymbols.TryRemove(Selection, out counter))
                return;

            // Removing the entry and signalling drops the symbol from the client list. After the
            // delay of 50 given to DelayedActions, the same count is put back and the list resent.
            // TryAdd keeps any count that a Subscribe call stored in between.
            m_changeSymbols?.Set();


            DelayedActions.AddAction(50, () =>
            {
                m_connectedSymbols.TryAdd(Selection, counter);
                m_changeSymbols?.Set();
            });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void RestartMarketDepth(SymbolSelection Selection)
        {
        }

        public List<ConnectedItemInfo> GetConnectedItems()
        {
            List<ConnectedItemInfo> items = new List<ConnectedItemInfo>();
            if (m_connectedSymbols == null)
                return items;
            foreach (var item in m_connectedSymbols)
            {
                if (item.Key == null)
                    continue;
                // Each entry reports its reference count as NumSubscriptions and uses the symbol
                // as both Symbol and Key.
                var ci = new ConnectedItemInfo()
                {
                    Function = ConnectedItemFunction.REALTIME,
                    NumSubscriptions = item.Value,
                    Name = string.Empty,
                    Symbol = item.Key.Symbol,
                    Key = item.Key.Symbol,
                    DataFeed = this,
                    SymbolSelection = item.Key
                };
                items.Add(ci);
            }

            return items;
        }

        public double GetNextTick(SymbolSelection selection, double price)
        {
            // Invalid prices and a null selection are returned unchanged. Otherwise the connector
            // computes the next tick, asking for the selection's minimum tick at each price it
            // needs.
            if (!AssemblyResolver.HasValidPrice(price))
                return price;
            if (selection == null)
                return price;
            return SymbolManagerConnector.Connection.GetNextTick((p) => GetMinTick(selection, p), price);
        }
        #endregion
    }
}
