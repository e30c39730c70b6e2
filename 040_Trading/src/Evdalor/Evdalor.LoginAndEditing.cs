/*
 * Manages the broker session and order changes for this data feed. Login takes the ports and user
 * ID from a CtlLogin, starts the shared TCP worker, builds the default account and opens the
 * datafeed and trading sockets; LogOut closes them, and Reconnect reopens them only while
 * connected. CancelOrder looks up a stored order by GUID and runs a fixed chain of rejections
 * before it either cancels an unsent bracket order locally or marks the order PendingCancel,
 * reports it over the trading socket and recurses into its children. The EditOrder overloads show
 * an edit form and then run ModifyOrder on a background task, reporting rejections and results
 * through the OnComplete callback.
 */
namespace Evdalor
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Collections.Generic;
    using DataFeed;
    using zalneBex;
    using calneVo;
    using Utils = global::Evdalor.Resources.Evdalor;
    using System.Threading.Tasks;
    using global::Evdalor.Controls;
    using global::Evdalor.Resources;
    using Trading.Helpers;

    public partial class Evdalor : IDataFeed
    {
        /// <summary>
        /// Calling it you start a login process to connect with the used broker
        /// </summary>
        public bool Login(LoginControl ctl)
        {
            CtlLogin c = null;

            // Login is refused while a session is already connected, so a second call never
            // reopens live sockets.
            if (this.IsConnected())
                return false;

            // Only a CtlLogin carries the user ID and the three ports; any other LoginControl
            // makes Login return false before anything is started.
            c = ctl as CtlLogin;
            if (c == null)
                return false;

            this.m_minRegistryFileDateTime = QuoteSnapshot.GetCurrentTime('ȶ', 'Ɉ');
            // The shared TCP worker is started before either socket is opened; LogOut stops it
            // only after both sockets are stopped.
            TcpConnection.StartWorker();
            this.m_historyPort = c.HistoryPort;
            {
                // A fresh account object is built from the control's user ID and stored as the
                // default account before the sockets start.
                BrokerOrderParameters account = new BrokerOrderParameters();
                MarketDataFeed.SetAccount<BrokerOrderParameters, string>(account, c.UserID, 315, 284);
                this.m_defaultAccount = account;
                this.GetAccountString(this.m_defaultAccount);
                this.StartDatafeedSocket(c.DatafeedPort);
                this.StartTradingSocket(c.TradingPort);
            }
            // Success is judged by IsConnected after both sockets have been started; when it is
            // false, Login returns false and no logged-in event is raised.
            if (!this.IsConnected())
                return false;

            // Copying the handler to a local keeps a concurrent unsubscribe from nulling it
            // between the check and the call.
            EventHandler temp = this.loggedInHandler;
            if (temp != null)
                temp(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Calling it you logout from data feed to close the session
        /// </summary>
        public void LogOut()
        {
            // The connection state is captured before the sockets are stopped, so the logout event
            // fires only if a session was open, while the stops run in every case.
            bool t = this.IsConnected();
            StopDatafeedSocket();
            StopTradingSocket();
            TcpConnection.StopWorker();
            if (t)
            {
                EventHandler temp = this.logOutHandler;
                if (temp != null)
                    temp(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Calling it you restart the data feed after some fails in the processing
        /// </summary>
        public bool Reconnect()
        {
            // Nothing is touched when not connected; the call returns false and both sockets keep
            // their current state.
            if (!IsConnected())
                return false;

            ReconnectDatafeedSocket();
            ReconnectTradingSocket();
            return true;
        }

        public void ShowDisclaimers()
        {
        }

        /// <summary>
        /// Calling it you check if the control passed during the login process is in the correct status
        /// to has all required informations to login
        /// </summary>
        public bool ValidateLoginParameters(LoginControl ctl)
        {
            CtlLogin c = ctl as CtlLogin;
            // Returns true only when the control is a CtlLogin and its own validity check passes;
            // a null or foreign control yields false.
            return c != null && CtlLogin.IsLoginValid<LoginControl>(c, '̚', 'Ϳ');
        }

        /// <summary>
        /// Calling it you load the information of a well-known account (usually saved in settings).
        /// The parameter can be a password or a login or both... it depends from the configuration of the data feed
        /// </summary>
        public static void SetLoginInfo(LoginControl ctl, string accountInfo)
        {
            CtlLogin c = null;
            // A null or non-CtlLogin control is silently ignored, so the saved account info is
            // applied only to a CtlLogin.
            if (ctl == null)
                return;
            c = ctl as CtlLogin;
            if ((c == null))
                return;

            c.SetLoginInfo(accountInfo);
        }

        public void OrderConfirmationDisabled()
        {
            QuoteSnapshot.ShowTaskDialog<IWin32Window, string, string>(Utils.GetMessage42(), Utils.GetMessage41(), true, null, 278, 'Ų');
        }

        // Stop an order already sent
        public bool CancelOrder(Guid OrderID, out string Error)
        {
            SingleRealMarketOrder toCancel = null;
            string err = string.Empty;
            string err2 = string.Empty;
            string err3 = string.Empty;
            // Error is assigned on every path because it is an out parameter, and it stays empty
            // on success.
            Error = string.Empty;

            // In paper-trading-only mode no order is cancelled; the paper-trading message is
            // logged and returned as Error.
            if (ErrorMessages.IsPaperTradingOnly('ț', 'ɏ'))
            {
                Error = BracketOrderForm.GetPaperTradingMessage(521, 594);
                PriceSnapshot.LogError<object, Logger>(ConfigLoader.GetLogger(646, 'ː'), Error, 'ˣ', 'ʗ');
                return false;
            }

            // An order that is missing or is not a SingleRealMarketOrder is treated as not found.
            toCancel = CtlLogin.GetOrderById(OrderID, 38, 71) as SingleRealMarketOrder;
            if (toCancel == null)
            {
                Error = ConfigLoader.DecodeString(null, 1, 2, 939903050);
                err = ValueHelpers.FormatText<string, object, object>(ConfigLoader.DecodeString(null, 15, 5, 939903010), Error, OrderID.ToString(), 'ɵ', 'ȧ');
                PriceSnapshot.LogError<object, Logger>(ConfigLoader.GetLogger(469, 'ƃ'), err, '˼', 'ʈ');
                return false;
            }
            // Only an order that is still pending can be cancelled; filled or closed orders are
            // rejected with a logged error.
            if (!MarketDataFeed.IsOrderPending<RealMarketOrder>(toCancel, 175, '¯'))
            {
                Error = ConfigLoader.DecodeString(null, 14, 1, 939903032);
                err2 = ValueHelpers.FormatText<string, object, object>(ConfigLoader.DecodeString(null, 4, 5, 939903010), Error, OrderID.ToString(), 'ϡ', 'γ');
                PriceSnapshot.LogError<object, Logger>(ConfigLoader.GetLogger(546, 'ɴ'), err2, 'Ȋ', 'ɾ');
                return false;
            }
            // An order already in PendingCancel is rejected, so repeated calls do not send a
            // second cancel request.
            bool gg1 = toCancel.Status == OrderStatus.PendingCancel;
            if (gg1)
            {
                Error = ConfigLoader.DecodeString(null, 14, 5, 939903221);
                err3 = ValueHelpers.FormatText<string, object, object>(ConfigLoader.DecodeString(null, 1, 2, 939903013), Error, OrderID.ToString(), '̗', 'ͅ');
                PriceSnapshot.LogError<object, Logger>(ConfigLoader.GetLogger(283, 'ō'), err3, '÷', '\u0083');
                return false;
            }

            bool isBracket = InstrumentRecord.GetBracketOrderType<RealMarketOrder>(toCancel, 'ɇ', 555) != BracketOrderType.None;
            // A bracket order that is still New or Waiting is cancelled locally: its status
            // becomes Cancelled, listeners are notified and it is dropped from the notification
            // map, with no report sent over the trading socket.
            if (isBracket && (toCancel.Status == OrderStatus.New || toCancel.Status == OrderStatus.Waiting))
            {
                Logger dfEvdalor = ConfigLoader.GetLogger(496, 'Ʀ');
                string log = MarketDataFeed.LookupString(325514311, 'j', 8);
                Guid orderID = toCancel.ID;
                ConfigLoader.LogDebug<Logger, object>(dfEvdalor, ErrorMessages.JoinStrings<string, string>(log, orderID.ToString(), 327, 267), 713, 657);

                RealMarketOrder tmp = null;
                toCancel.Status = OrderStatus.Cancelled;
                if (orderStatusHandler != null)
                    orderStatusHandler(this, toCancel);
                // The TryRemove result is ignored, so an order that is already missing from the
                // map still counts as cancelled.
                RealMarketOrder.Notifications.TryRemove(toCancel.ID, out tmp);
                return true;
            }

            Logger.DFEvdalor.DebugFormat(QuoteSnapshot.DecodeString(3, 5, 1590637769, 5), toCancel.OrderID);
            // The status is set before the report is sent, so any later call on this order stops
            // at the PendingCancel check above.
            toCancel.Status = OrderStatus.PendingCancel;
            m_tradingSocket.SendOrderReport(toCancel);
            if (toCancel.Childs != null)
            {
                // Iterating a copy of Childs keeps the loop valid if the list changes while
                // children are cancelled; child errors are discarded, and the parent still returns
                // true.
                foreach (RealMarketOrder child in new List<RealMarketOrder>(toCancel.Childs))
                {
                    string childError = string.Empty;
                    CancelOrder(child.ID, out childError);
                }
            }
            return true;
        }

        public CtlBaseBook CreateDOM(SymbolSelection symbol)
        {
            // This feed provides no depth-of-market control and returns null.
            return null;
        }

        public FrmBaseDOM CreateDOM(MultiLegSymbol symbol, double last)
        {
            // No multi-leg depth-of-market form is provided; null is returned.
            return null;
        }

        /// <summary>
        /// A true return means only that ModifyOrder was started on a background task; the real
        /// outcome arrives later through OnComplete.
        /// </summary>
        public bool EditOrder(System.Guid PreviousOrderID, System.Action<bool, OrderRequest, System.Guid, string> OnComplete)
        {
            System.Guid OrderID = System.Guid.Empty;
            string Error = string.Empty;
            bool Result = false;
            OrderRequest Request = null;
            if (ErrorMessages.IsPaperTradingOnly('ɗ', 'ȃ'))
            {
                Error = BracketOrderForm.GetPaperTradingMessage(628, 559);
                PriceSnapshot.LogError<object, Logger>(ConfigLoader.GetLogger(180, 'â'), Error, 'Ǫ', 'ƞ');
                OnComplete?.Invoke(Result, Request, OrderID, Error);
                return false;
            }

            // A missing order, or one that is not a SingleRealMarketOrder, falls through to the
            // not-found error at the end.
            SingleRealMarketOrder oldNotify = CtlLogin.GetOrderById(PreviousOrderID, 104, 9) as SingleRealMarketOrder;
            if (oldNotify != null)
            {
                if (ErrorMessages.GetOrderRequest<SingleRealMarketOrder>(oldNotify, 185, 219) == null)
                {
                    Error = MarketDataFeed.LookupString(325514266, 'Ö', 5);
                    OnComplete?.Invoke(Result, Request, OrderID, Error);
                    return false;
                }

                // The editor is disposed in the finally block whether the dialog is confirmed,
                // cancelled or throws.
                FrmGenericEditOrder editor = new FrmGenericEditOrder(ErrorMessages.GetOrderRequest<SingleRealMarketOrder>(oldNotify, 74, 40), this);
                try
                {
                    if (editor == null)
                    {
                        Error = QuoteSnapshot.DecodeString(9, 9, 1590637723, 1);
                        OnComplete?.Invoke(Result, Request, OrderID, Error);
                        return false;
                    }
                    // A dialog closed with anything other than OK reports false with an empty
                    // Error, so callers can tell a cancel from a failure.
                    if (ValueHelpers.ShowFormDialog<Form>(editor, 348, 261) != DialogResult.OK)
                    {
                        OnComplete?.Invoke(Result, Request, OrderID, Error);
                        return false;
                    }
                    // Pending is checked again after the dialog, because the order can change
                    // state while the form is open.
                    if (!MarketDataFeed.IsOrderPending<RealMarketOrder>(oldNotify, 864, '͠'))
                    {
                        OnComplete?.Invoke(Result, Request, OrderID, Error);
                        return false;
                    }
                    Request = AccountTabsControl.GetOrderResult<FrmGenericEditOrder>(editor, 921, 'φ');
                }
                finally
                {
                    if (editor != null)
                    {
                        editor.Dispose();
                    }
                }

                if (Request == null)
                {
                    OnComplete?.Invoke(Result, Request, OrderID, Error);
                    return false;
                }

                // ModifyOrder runs on the thread pool, so OnComplete is invoked from that worker
                // thread and callers must marshal any UI work; if the task faults, the exception
                // is only logged and OnComplete is not called.
                Task.Run(() =>
                {
                    Result = this.ModifyOrder(PreviousOrderID, Request, out OrderID, out Error);
                    OnComplete?.Invoke(Result, Request, OrderID, Error);
                }).ContinueWith(t => { Logger.DFEvdalor.Error("Unhandled exception here"); Logger.DFEvdalor.Error(t.Exception); }, TaskContinuationOptions.OnlyOnFaulted);
                return true;
            }

            Error = QuoteSnapshot.DecodeString(12, 9, 1590637746, 2);
            OnComplete?.Invoke(Result, Request, OrderID, Error);
            return false;
        }

        public bool EditOrder(System.Guid PreviousOrderID, Action<bool, OrderRequest, System.Guid, string> OnComplete, UserControl parentControl, Rectangle parentPosition)
        {
            System.Guid OrderID = System.Guid.Empty;
            string Error = string.Empty;
            bool Result = false;
            OrderRequest Request = null;
            if (ErrorMessages.IsPaperTradingOnly('͋', '̟'))
            {
                Error = BracketOrderForm.GetPaperTradingMessage(755, 680);
                PriceSnapshot.LogError<object, Logger>(ConfigLoader.GetLogger(583, 'ȑ'), Error, 'Ō', 'ĸ');
                OnComplete?.Invoke(Result, Request, OrderID, Error);
                return false;
            }
            // A parent control is required, because the edit dialog is shown on its UI thread.
            if (parentControl == null)
            {
                Error = ConfigLoader.DecodeString(null, 12, 1, 939905022);
                OnComplete?.Invoke(Result, Request, OrderID, Error);
                return false;
            }

            SingleRealMarketOrder oldNotify = CtlLogin.GetOrderById(PreviousOrderID, 499, 402) as SingleRealMarketOrder;
            if (oldNotify != null)
            {
                if (ErrorMessages.GetOrderRequest<SingleRealMarketOrder>(oldNotify, 1016, 922) == null)
                {
                    Error = MarketDataFeed.LookupString(325514268, '¯', 3);
                    OnComplete?.Invoke(Result, Request, OrderID, Error);
                    return false;
                }

                // editComplete is set in the finally block inside the invoked delegate, so the
                // background wait always ends, even when the dialog throws.
                ThreadSafeBool editComplete = new ThreadSafeBool(false);
                OrderRequest editedRequest = null;
                // Control.Invoke runs the delegate synchronously on the parent's UI thread, so
                // ctl, editedRequest and Error are all set before Task.Run begins.
                FrmGenericEditOrder ctl = null;

                // Replicating Settings.ShowAccountFields(this.parentControl);
                // as I've to put the call in Invoke to avoid Form/Control cross thread issues
                parentControl.Invoke(new MethodInvoker(() =>
                {
                    try
                    {
                        Settings.ShowAccountFields(parentControl);

                        if (ctl == null)
                            ctl = new FrmGenericEditOrder(ErrorMessages.GetOrderRequest<SingleRealMarketOrder>(oldNotify, 74, 40), this);
                        if (ctl.ShowDialog(parentControl) == DialogResult.OK)
                            editedRequest = AccountTabsControl.GetOrderResult<FrmGenericEditOrder>(ctl, 921, 'φ');

                        // Even a confirmed edit is dropped if the order stopped pending meanwhile,
                        // because a non-empty Error stops the modification below.
                        if (!MarketDataFeed.IsOrderPending<RealMarketOrder>(oldNotify, 864, '͠'))
                            Error = "Order already being closed";

                        // "User cancelled" is set only when no other error was recorded, so a more
                        // specific message is kept.
                        if (editedRequest == null && string.IsNullOrEmpty(Error))
                            Error = "User cancelled";
                    }
                    catch (Exception e)
                    {
                        // An exception from the dialog becomes the Error text and is reported
                        // through OnComplete instead of reaching the caller.
                        Error = e.ToString();
                    }
                    finally
                    {
                        editComplete.SetTrue();
                    }
                }));

                Task.Run(() =>
                {
                    if (!editComplete.WaitForTrue(-1))
                    {
                        Error = "User cancelled";
                        OnComplete?.Invoke(Result, Request, OrderID, Error);
                        return;
                    }

                    // No modification is sent without an edited request or with any recorded
                    // error; OnComplete still receives the error text.
                    if (editedRequest == null || !string.IsNullOrEmpty(Error))
                    {
                        OnComplete?.Invoke(Result, Request, OrderID, Error);
                        return;
                    }

                    Result = this.ModifyOrder(PreviousOrderID, editedRequest, out OrderID, out Error);
                    OnComplete?.Invoke(Result, Request, OrderID, Error);
                }).ContinueWith(t => { Logger.DFEvdalor.Error("Unhandled exception here"); Logger.DFEvdalor.Error(t.Exception); }, TaskContinuationOptions.OnlyOnFaulted);
                return true;
            }

            // Reached when the order is not found or is not a SingleRealMarketOrder.
            Error = QuoteSnapshot.DecodeString(7, 7, 1590637748, 4);
            OnComplete?.Invoke(Result, Request, OrderID, Error);
            return false;
        }

        public bool EditOrder(Guid PreviousOrderID, Action<bool, MultiLegOrderRequest, System.Guid, string> OnComplete)
        {
            // Multi-leg orders cannot be edited here: OnComplete always gets false, a null request
            // and Guid.Empty, and the method returns false.
            OnComplete?.Invoke(false, null, Guid.Empty, ConfigLoader.DecodeString(null, 10, 8, 939903150));
            return false;
        }
    }
}
