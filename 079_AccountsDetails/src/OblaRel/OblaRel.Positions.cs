/*
 * Tears down a data-feed session and answers position queries against the order cache. LogOut
 * unsubscribes symbol and order feeds, resets the queue, stops the worker, closes the active
 * component and disposes the importer, then raises ClosedHandler. The position queries read
 * orderCache.SelectionsByKey, which maps a composite key to a (selection, position) tuple. Each
 * async variant returns a new Guid at once and later passes the same Guid to its callback on a
 * thread-pool thread, so callers can match results to requests.
 */
using XRemoting.Flow;
using AccountsDetails;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using OblaRel.Resources;
using System.Globalization;
using Strings = OblaRel.Properties.Resources;

namespace OblaRel
{
    public partial class OblaRel : IDataFeed
    {
        #region methods
        /// <summary>
        /// Steps run in a fixed order inside one try block. An exception stops every step after it,
        /// is logged, and ClosedHandler is not raised.
        /// </summary>
        public void LogOut()
        {
            zalneBex.Logger.DFZenvirel.Debug(Strings.LogoutLog);

            try
            {
                orderCache.IsRefreshing.Value = true;
                // The subscriptions are copied and the field is cleared before unsubscribing, so
                // the loop walks a snapshot while the field is already empty. Entries with a null
                // value or a null Subscription are skipped.
                var _symbols = new Dictionary<string, OrderEntry>(subscriptions);
                subscriptions.Clear();

                foreach (var _symbol in _symbols)
                    if (_symbol.Value != null)
                        if (_symbol.Value.Subscription != null)
                            _symbol.Value.Subscription.Unsubscribe();

                if (ordersSubscription != null)
                    ordersSubscription.Unsubscribe();

                if (orderCache.ActiveSubscription != null)
                    orderCache.ActiveSubscription.Unsubscribe();
                // Both references are nulled whether or not they were unsubscribed, so a second
                // LogOut finds nothing to release.
                orderCache.ActiveSubscription = null;
                ordersSubscription = null;

                if (orderCache.Queue != null)
                {
                    AccountTabsControl.ResetQueue(orderCache.Queue, 0, 0);
                    AccountTabsControl.ResetQueue(orderCache.Queue, 0, 0);
                }
                orderCache.Queue = null;

                SymbolSelectionControl.DoEventsAndLogout(0, 0);

                // close all threads
                if (worker != null)
                {
                    worker.Abort();
                    worker = null;
                }

                if (ActiveComponent != null)
                {
                    // The field is cleared before ScheduleClose and Dispose, so it no longer
                    // points at the component while it is being closed.
                    var _component = ActiveComponent;
                    ActiveComponent = null;
                    _component.ScheduleClose();
                    _component.Dispose();
                }

                if (importer != null)
                {
                    importer.Dispose();
                    importer = null;
                }
                
                zalneBex.Logger.DFZenvirel.Debug(Strings.LogoutLogDone);
                // Runs only when every step above succeeded; with no handler attached nothing is
                // raised.
                orderCache.ClosedHandler?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFZenvirel.Error(ex);
            }

        }



        /// <summary>
        /// Always returns false without attempting a reconnection.
        /// </summary>
        public bool Reconnect()
        {
            return false;
        }

        public bool IsConnected()
        {
            // Connection state comes entirely from NamedEntry.IsSessionLoggedIn, called with fixed
            // arguments.
            return NamedEntry.IsSessionLoggedIn(0, '\0');
        }

        public int GetProtocolVersion()
        {
            return 1;
        }

        public AccountsDetailsControl GetAccountDetailsControl()
        {
            return new AccountTabsControl();
        }

        /// <summary>
        /// Returns without changes if the control, its Symbol or its Selection is null.
        /// </summary>
        public void FillInfoFutureBlock(ctlInfoFutureBlock control)
        {
            if (control == null)
                return;

            if (control.Symbol == null)
                return;

            if (control.Selection == null)
                return;

            string marketCode = control.Symbol.Zenvirel_MarketCode;
            string st_Market = string.Empty;
            string st_Id = string.Empty;
            ExtractSymbol(control.Selection.Symbol, out st_Market, out st_Id);

            // If either underlying code is non-empty, both parsed values are replaced. For
            // example, underlying market "M" with an empty stock code gives market "M" and an
            // empty id.
            if (!string.IsNullOrEmpty(control.Symbol.Zenvirel_UnderlyingMarketCode)
                || !string.IsNullOrEmpty(control.Symbol.Zenvirel_UnderlyingStockCode))
            {
                st_Market = control.Symbol.Zenvirel_UnderlyingMarketCode;
                st_Id = control.Symbol.Zenvirel_UnderlyingStockCode;
            }

            control.label6.Text = Strings.Information_MarketCode;
            control.txt6.Text = BalanceGridControl.TrimText(st_Market, false, 0, 0);

            control.label7.Text = Strings.Information_Id;
            control.txt7.Text = BalanceGridControl.TrimText(st_Id, false, 0, 0);

            control.label8.Text = Strings.Information_LotSize;
            control.txt8.Text = marketCode;

            control.label6.Visible = true;
            control.label7.Visible = true;
            control.label8.Visible = true;
            control.txt6.Visible = true;
            control.txt7.Visible = true;
            control.txt8.Visible = true;

            // The height grows by 78 on every call, so filling the same control twice adds 156.
            control.IdealHeight += 78;
            // PointValue is formatted with the invariant culture, so the title does not depend on
            // the current culture.
            control.Title = String.Format(Strings.Symbol_Info_frmt, marketCode, st_Market, st_Id, control.Symbol.PointValue.ToString(CultureInfo.InvariantCulture));
        }

        public System.Windows.Forms.UserControl GetOptionInfoControl(SymbolSelection symbol)
        {
            // Builds a new control on each call, docked to fill its parent.
            ComponentHelpers _control = new ComponentHelpers();

            _control.Dock = DockStyle.Fill;
            _control.ShowSelection(symbol);
            return _control;
        }

        public List<SymbolSelection> GetSymbolsWithOpenPosition()
        {
            List<SymbolSelection> known = new List<SymbolSelection>();
            // Iterates a copy of the cache rather than the live map. Entries with a null tuple,
            // selection or position, or with zero quantity, are dropped. Quantities 5, 0 and -2
            // yield two selections, because negative quantities are kept.
            Dictionary<string, Tuple<SymbolSelection, OpenPosition>> dictionary = new Dictionary<string, Tuple<SymbolSelection, OpenPosition>>(this.orderCache.SelectionsByKey);
            foreach (KeyValuePair<string, Tuple<SymbolSelection, OpenPosition>> _cache in dictionary)
            {
                if ((_cache.Value == null) || (_cache.Value.Item1 == null) || (_cache.Value.Item2 == null))
                {
                    continue;
                }

                if(_cache.Value.Item2.Quantity == 0)
                {
                    continue;
                }

                known.Add(_cache.Value.Item1);
            }
            return known;
        }

        public Guid GetSymbolsWithOpenPositionAsync(OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted)
        {
            Guid requestGUID = Guid.NewGuid();

            // With a null callback the null-conditional call skips everything, including the
            // position lookup. The Guid may reach the callback before the caller has stored the
            // return value.
            ThreadPool.QueueUserWorkItem(delegate (object p2)
            {
                onCompleted?.Invoke(this, requestGUID, this.GetSymbolsWithOpenPosition());
            });
            return requestGUID;
        }


        public OpenPosition GetOpenPositionBySymbol(SymbolSelection Selection)
        {
            // Any missing input, unknown key, null tuple or null position falls back to
            // OpenPosition.Empty.
            if (Selection == null
                    || string.IsNullOrEmpty(Selection.Symbol)
                    || Selection.BrokerOrderParameters == null)
                return OpenPosition.Empty;

            // The cast throws if the parameters are not ZenvirelOrderParameters. Order is account,
            // currency, market, product, trading code, symbol: "A1", "EUR", "M", "P", "T", "XYZ"
            // gives "A1-EUR-M-P-T-XYZ". A key in another order finds nothing.
            var _symbol = String.Format("{0}-{1}-{2}-{3}-{4}-{5}",
                                   ((ZenvirelOrderParameters)Selection.BrokerOrderParameters).ZenvirelAccountNominative,
                                   ((ZenvirelOrderParameters)Selection.BrokerOrderParameters).ZenvirelCurrency,
                                   ((ZenvirelOrderParameters)Selection.BrokerOrderParameters).ZenvirelMarketCode,
                                   ((ZenvirelOrderParameters)Selection.BrokerOrderParameters).ZenvirelProduct,
                                   ((ZenvirelOrderParameters)Selection.BrokerOrderParameters).ZenvirelTradingCode,
                                   Selection.Symbol);

            Tuple<SymbolSelection, OpenPosition> _op;
            if(!orderCache.SelectionsByKey.TryGetValue(_symbol, out _op))
                return OpenPosition.Empty;

            if (_op == null)
                return OpenPosition.Empty;

            return _op.Item2 ?? OpenPosition.Empty;
        }




        public Guid GetOpenPositionBySymbolAsync(SymbolSelection Selection, OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted)
        {
            Guid guid = Guid.NewGuid();
            ThreadPool.QueueUserWorkItem(delegate (object p2)
            {
                // A null callback skips the lookup entirely.
                if (onCompleted != null)
                {
                    OpenPosition arg = this.GetOpenPositionBySymbol(Selection);
                    onCompleted(this, guid, arg);
                }
            });
            return guid;
        }

        public Guid GetAllOpenPositionsAsync(OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted)
        {
            Guid asyncOpId = Guid.NewGuid();

            ThreadPool.QueueUserWorkItem(delegate (object p2)
            {
                // An empty cache returns without calling onCompleted, so the caller gets no reply
                // for this Guid.
                if (orderCache.SelectionsByKey.Count == 0)
                    return;

                ConcurrentDictionary<SymbolSelection, OpenPosition> arg = new ConcurrentDictionary<SymbolSelection, OpenPosition>();
                // ToList takes a snapshot of the values. If two keys share the same selection, the
                // entry visited later overwrites the earlier one in the map.
                foreach (Tuple<SymbolSelection, OpenPosition> tuple in orderCache.SelectionsByKey.Values.ToList())
                {
                    // An entry whose position is null puts null into the map.
                    arg[tuple.Item1] = tuple.Item2;
                }
                onCompleted(this, asyncOpId, arg);
            });
            return asyncOpId;
        }

        public string GetAccountString(BrokerOrderParameters parameters)
        {
            // This five-part key differs from the six-part lookup key in GetOpenPositionBySymbol,
            // so it cannot be used to look up SelectionsByKey.
            return BuildAccountString(parameters);
        }





        #region helper
        /// <summary>
        /// Null parameters give an empty string. Otherwise the order is account, product, currency,
        /// operator, operation: "A1", "P", "EUR", "O", "B" gives "A1-P-EUR-O-B". A null part
        /// formats as empty text, so a null product gives "A1--EUR-O-B".
        /// </summary>
        private static string BuildAccountString(BrokerOrderParameters parameters)
        {
            if (parameters == null)
                return string.Empty;

            var _account = parameters.GetAccountNominative();
            var _product = parameters.GetProduct();
            var _currency = parameters.GetCurrency();
            var _operator = parameters.GetOperator();
            var _operation = parameters.GetOperation();


            return String.Format("{0}-{1}-{2}-{3}-{4}",
                                   _account,
                                   _product,
                                   _currency,
                                   _operator,
                                   _operation
                                   );
        }
        #endregion


        #endregion

    }
}
