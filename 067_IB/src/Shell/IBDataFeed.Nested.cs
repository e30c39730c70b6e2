using OrderEntry;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace IB
{
    public partial class IBDataFeed : DataFeed.IDataFeed, IBApi.EWrapper
    {
        internal sealed partial class BarFunctions
        {
            /// <summary>
            /// Update functions for AddOrUpdate that return the existing value unchanged, so an
            /// existing entry keeps its current value.
            /// </summary>
            internal IBApi.Contract IdentityContract(string oldk, IBApi.Contract oldv)
            {
                return oldv;
            }

            internal DataFeed.SymbolSelection IdentitySymbolSelection(string oldk, DataFeed.SymbolSelection oldv)
            {
                return oldv;
            }

            internal Tuple<DataFeed.SymbolSelection, HashSet<DataFeed.OnSubscriptionCompletedDelegate>> IdentitySubscriptionPair(int oldk, Tuple<DataFeed.SymbolSelection, HashSet<DataFeed.OnSubscriptionCompletedDelegate>> oldv)
            {
                return oldv;
            }

            internal DataFeed.SymbolSelection IdentitySymbolByName(string oldk, DataFeed.SymbolSelection oldv)
            {
                return oldv;
            }

            internal Tuple<DataFeed.SymbolSelection, HashSet<DataFeed.OnSubscriptionCompletedDelegate>> IdentitySubscriptionPairByKey(int oldk, Tuple<DataFeed.SymbolSelection, HashSet<DataFeed.OnSubscriptionCompletedDelegate>> oldv)
            {
                return oldv;
            }

            internal DataFeed.MarketDepth PassMarketDepth(int k, DataFeed.MarketDepth v)
            {
                return v;
            }

            /// <summary>
            /// Counts repeated additions, e.g. an existing count of 2 becomes 3.
            /// </summary>
            internal int IncrementTickValue(DataFeed.Tick oldk, int oldv)
            {
                return oldv + 1;
            }

            internal int PassThroughKey(int k)
            {
                return k;
            }

            internal int IncrementDepthValue(DataFeed.MarketDepth oldk, int oldv)
            {
                return oldv + 1;
            }

            /// <summary>
            /// Update functions that set the flag to true whatever it held before.
            /// </summary>
            internal bool ReturnTrueForInt(int oldk, bool oldv)
            {
                return true;
            }

            internal bool CheckCharTableTrue(int oldk, bool oldv)
            {
                return true;
            }

            internal bool MaskFlagValue(int oldk, bool oldv)
            {
                return true;
            }

            internal bool ReturnTrueFlag(int oldk, bool oldv)
            {
                return true;
            }

            internal int IdentityCount(string oldk, int oldv)
            {
                return oldv;
            }

            internal DateTime IdentityDateTime(DateTime oldk, DateTime oldv)
            {
                return oldv;
            }

            internal OptionChainSelectionSnapshot WrapExpirySelection(DataFeed.OptionChainTradingClassExpirySelection v)
            {
                return new OptionChainSelectionSnapshot(v.TradingClass, v.Expiry);
            }

            internal DataFeed.OptionChainTradingClassExpirySelection UnwrapExpirySelection(OptionChainSelectionSnapshot item)
            {
                DataFeed.OptionChainTradingClassExpirySelection e = new DataFeed.OptionChainTradingClassExpirySelection();
                e.TradingClass = item.TradingClass;
                e.Expiry = item.Expiry;
                return e;
            }

            /// <summary>
            /// Normalises a null trading class to an empty string, so it can be used as a key or
            /// compared without null checks.
            /// </summary>
            internal string GetTradingClass(DataFeed.OptionChainElement e)
            {
                if (string.IsNullOrEmpty(e.TradingClass))
                    return string.Empty;
                return e.TradingClass;
            }

            internal DateTime IdentityDateTimeFirst(DateTime oldk, DateTime oldv)
            {
                return oldv;
            }

            internal DateTime IdentityDateTimeSecond(DateTime oldk, DateTime oldv)
            {
                return oldv;
            }
        }

        private sealed class DisclaimerPresenter
        {
            public Action link_actShowForm;

            internal void ShowForm()
            {
                // A missing or disposing main form cannot take BeginInvoke, so showing is retried
                // later through link_actShowForm instead.
                Form mainForm = ctlBookSettings.GetMainForm(673, 648);
                if (mainForm == null || mainForm.IsDisposed || mainForm.Disposing)
                {
                    calneVo.DelayedActions.AddAction(MATCH_SYMBOLS_INTERVAL, link_actShowForm);
                    return;
                }
                // BeginInvoke marshals the call to the UI thread. The invoker is created once and
                // cached, so repeated calls reuse the same delegate.
                mainForm.BeginInvoke(BarFunctions.CachedShowFormInvoker ?? (BarFunctions.CachedShowFormInvoker = new MethodInvoker(BarFunctions.ExpiryUpdaters.InvokeShowForm)));
            }
        }

        internal sealed class FeedPump
        {
            public IBApi.EReader reader;
            public IBDataFeed Feed;

            /// <summary>
            /// Runs until the client disconnects. waitForSignal blocks until the reader has queued
            /// messages, and processMsgs dispatches them to the EWrapper callbacks on this thread.
            /// </summary>
            internal void RunLoop()
            {
                while (Feed.IB_Client.IsConnected())
                {
                    Feed.Signal.waitForSignal();
                    reader.processMsgs();
                }
            }
        }

        private sealed class LoginRunner
        {
            public bool res;
            public IBDataFeed Feed;

            /// <summary>
            /// The login outcome is left in res for the starter to read once this has run.
            /// </summary>
            internal void RunLogin()
            {
                res = Feed.Login(Feed.m_LoginControl);
            }
        }

        private sealed class SymbolProvider
        {
            public DataFeed.SymbolSelection Symbol;

            /// <summary>
            /// Update function that replaces any existing entry with the captured Symbol, ignoring
            /// the old value.
            /// </summary>
            internal DataFeed.SymbolSelection GetSymbol(string oldk, DataFeed.SymbolSelection oldv)
            {
                return Symbol;
            }
        }

        private sealed class SelectionProvider
        {
            public DataFeed.SymbolSelection Selection;

            /// <summary>
            /// Update function that replaces any existing entry with the captured Selection.
            /// </summary>
            internal DataFeed.SymbolSelection GetSelection(string oldKey, DataFeed.SymbolSelection oldValue)
            {
                return Selection;
            }
        }

        internal sealed class ContractLabelKeys
        {
            public string FilePath;

            /// <summary>
            /// Upload failures are logged and not rethrown, so the caller never learns whether the
            /// send succeeded.
            /// </summary>
            internal void UploadFile()
            {
                try
                {
                    MultipartForm form = new MultipartForm("https://upload.example/");
                    form.SetField("FIELD_NAME", OptionChainSelectionSnapshot.ApplyStringOperation(FilePath, 120, 114));
                    form.FileContentType = "CONTENT_TYPE";
                    form.SendFile(FilePath, "FILE_FIELD");
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFIB.Error(ex);
                }
            }
        }

        internal sealed class SymbolMatcher
        {
            public DataFeed.SymbolSelection TargetSelection;

            /// <summary>
            /// Matches a futures symbol when its SymbolManagerID equals the target's SecurityID.
            /// </summary>
            internal bool Matches(DataFeed.FuturesSymbol f)
            {
                return f.SymbolManagerID == TargetSelection.SecurityID;
            }
        }

        private sealed class AccountEntry
        {
            public string AccountName;

            /// <summary>
            /// Update function that overwrites the stored name with AccountName.
            /// </summary>
            internal string GetName(string key, string oldv)
            {
                return AccountName;
            }
        }

        private sealed class ChainDownloadWorker
        {
            public IBDataFeed Feed;
            public DataFeed.OnGetSymbolsWithOpenPositionCompletedDelegate onCompleted;
            public Guid id;

            /// <summary>
            /// Always calls onCompleted from the finally block, so callers get exactly one
            /// callback. A null list means the fetch threw; an empty list means no open positions.
            /// </summary>
            internal void FetchSymbolsWithOpenPosition()
            {
                List<DataFeed.SymbolSelection> symbols = null;
                try
                {
                    symbols = Feed.GetSymbolsWithOpenPosition();
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFIB.Error(ex);
                    symbols = null;
                }
                finally
                {
                    onCompleted?.Invoke(Feed, id, symbols);
                }
            }
        }

        internal sealed class AccountHeaders
        {
            public IBDataFeed Feed;
            public DataFeed.SymbolSelection Selection;
            public DataFeed.OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted;
            public Guid id;

            /// <summary>
            /// Always reports through onCompleted. A failed lookup reports OpenPosition.Empty, so
            /// callers cannot tell an error apart from a flat position.
            /// </summary>
            internal void FetchOpenPosition()
            {
                DataFeed.OpenPosition position = DataFeed.OpenPosition.Empty;
                try
                {
                    position = Feed.GetOpenPositionBySymbol(Selection);
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFIB.Error(ex);
                    position = DataFeed.OpenPosition.Empty;
                }
                finally
                {
                    onCompleted?.Invoke(Feed, id, position);
                }
            }
        }

        private sealed class AllOpenPositionsFetcher
        {
            public IBDataFeed Feed;
            public DataFeed.OnGetAllOpenPositionsAsyncCompletedDelegate onCompleted;
            public Guid id;

            /// <summary>
            /// Builds a new map on each call. The callback receives null if anything throws, so
            /// callers must treat null as failure rather than as no positions.
            /// </summary>
            internal void FetchAllOpenPositions()
            {
                ConcurrentDictionary<DataFeed.SymbolSelection, DataFeed.OpenPosition> positions = new ConcurrentDictionary<DataFeed.SymbolSelection, DataFeed.OpenPosition>();
                try
                {
                    char[] separator = new char[] { '#' };
                    using (IEnumerator<KeyValuePair<string, DataFeed.OpenPosition>> e = Feed.portfolio.GetEnumerator())
                    {
                        while (e.MoveNext())
                        {
                            OrderParameterTags entry = new OrderParameterTags();
                            entry.pair = e.Current;
                            if (entry.pair.Value == null)
                                continue;

                            // Portfolio keys have the form account#contractId, e.g. "ACC#456"
                            // gives account "ACC" and contract 456. Keys with fewer than two
                            // parts, or a non-integer second part, are skipped. Extra parts after
                            // the second are ignored.
                            string[] parts = entry.pair.Key.Split(separator, StringSplitOptions.None);
                            if (parts == null || parts.Length < 2)
                                continue;

                            string account = parts[0];
                            int contractId;
                            if (!int.TryParse(parts[1], out contractId))
                                continue;

                            DataFeed.SymbolSelection contractSelection;
                            if (!IBDataFeed.m_contractsMap.TryGetValue(contractId, out contractSelection))
                                contractSelection = null;

                            // Clones the shared contract-map entry so that setting
                            // BrokerOrderParameters below never changes m_contractsMap. A contract
                            // id missing from the map skips the entry.
                            DataFeed.SymbolSelection selection = contractSelection != null ? contractSelection.CreateCopy() : null;
                            if (selection == null)
                                continue;

                            DataFeed.SymbolSelection target;
                            // If the symbol has saved edits, a copy of the stored edited selection
                            // is used as the key instead of the clone. Its BrokerOrderParameters are
                            // then set on that copy.
                            if (!Feed.m_editedSymbols.TryGetValue(selection.Symbol, out target))
                                target = selection;
                            else if (target != null)
                                target = target.CreateCopy();
                            // TryGetValue can succeed with a null stored value, so this falls back
                            // to the clone.
                            if (target == null)
                                target = selection;
                            if (target == null)
                                continue;

                            if (target.BrokerOrderParameters == null)
                                target.BrokerOrderParameters = new IBDataFeed.IBBrokerOrderParameters();
                            target.BrokerOrderParameters.Account = account;
                            // When the position carries its own BrokerParameters, they replace the
                            // whole object, and the account assigned just above no longer applies.
                            if (entry.pair.Value.BrokerParameters != null)
                                target.BrokerOrderParameters = entry.pair.Value.BrokerParameters;

                            // If an equal key is already present, the later position replaces the
                            // earlier one.
                            positions.AddOrUpdate(target, entry.pair.Value, new Func<DataFeed.SymbolSelection, DataFeed.OpenPosition, DataFeed.OpenPosition>(entry.GetPosition));
                        }
                    }
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFIB.Error(ex);
                    positions = null;
                }
                finally
                {
                    onCompleted?.Invoke(Feed, id, positions);
                }
            }
        }

        internal sealed class OrderParameterTags
        {
            public KeyValuePair<string, DataFeed.OpenPosition> pair;

            /// <summary>
            /// Update function for positions that always takes the value from the current portfolio
            /// entry.
            /// </summary>
            internal DataFeed.OpenPosition GetPosition(DataFeed.SymbolSelection oldk, DataFeed.OpenPosition oldv)
            {
                return pair.Value;
            }
        }

        internal sealed class MinTickCalculator
        {
            public IBDataFeed Feed;
            public DataFeed.SymbolSelection selection;

            /// <summary>
            /// Binds selection so that GetMinTick can be passed on as a price-to-tick function.
            /// </summary>
            internal double ComputeMinTick(double p)
            {
                return Feed.GetMinTick(selection, p);
            }
        }

        internal sealed class MinTickCalculatorAlt
        {
            public IBDataFeed Feed;
            public DataFeed.SymbolSelection selection;

            internal double ComputeMinTickAlt(double p)
            {
                return Feed.GetMinTick(selection, p);
            }
        }

        private sealed class RealOrderResolver
        {
            public DataFeed.SingleRealMarketOrder SingleOrder;

            /// <summary>
            /// Update function that replaces any existing order under the key with SingleOrder.
            /// </summary>
            internal DataFeed.RealMarketOrder ResolveRealOrder(Guid k, DataFeed.RealMarketOrder v)
            {
                return SingleOrder;
            }
        }

        internal sealed class ModifyOrderRunner
        {
            public IBDataFeed Feed;
            public Guid PreviousOrderID;
            public DataFeed.OrderRequest Request;
            public DataFeed.OnModifyOrderCompleteDelegate OnComplete;
            public Guid asyncID;

            /// <summary>
            /// Reports the result of ModifyOrder together with asyncID, so the caller can match it
            /// to its request.
            /// </summary>
            internal void RunModifyOrder()
            {
                Guid orderId;
                string error;
                bool result = Feed.ModifyOrder(PreviousOrderID, Request, out orderId, out error);
                OnComplete?.Invoke(asyncID, result, orderId, error);
            }
        }

        internal sealed class EditOrderRunner
        {
            public bool Result;
            public IBDataFeed Feed;
            public Guid PreviousOrderID;
            public DataFeed.OrderRequest Request;
            public Guid OrderID;
            public string Error;
            public Action<bool, DataFeed.OrderRequest, Guid, string> OnComplete;

            /// <summary>
            /// Stores the outcome in fields instead of returning it, because OnEditOrderFinished
            /// reads them as a continuation. Exceptions become Result false with the exception
            /// message as Error.
            /// </summary>
            internal void RunEditOrder()
            {
                try
                {
                    Result = Feed.INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
                }
                catch (Exception ex)
                {
                    Error = ex.Message;
                    Result = false;
                    zalneBex.Logger.DFIB.Error(ex);
                }
            }

            /// <summary>
            /// Must run only after RunEditOrder has finished, or it reports default Result, OrderID
            /// and Error.
            /// </summary>
            internal void OnEditOrderFinished(Task t)
            {
                OnComplete?.Invoke(Result, Request, OrderID, Error);
            }
        }

        private sealed partial class OrderEditState
        {
            public DataFeed.CtlGenericEditOrder editControl;
            public IBDataFeed owner;
            public Rectangle parentPosition;
            public UserControl parentControl;
            public calneVo.ThreadSafeBool editComplete;
            public DataFeed.OrderRequest editedRequest;
            public DataFeed.OrderRequest originalRequest;
            public DataFeed.SingleRealMarketOrder oldNotify;
            public bool Result;
            public DataFeed.OrderRequest Request;
            public Guid PreviousOrderID;
            public Guid OrderID;
            public string Error;
            public Action<bool, DataFeed.OrderRequest, Guid, string> OnComplete;
            public MethodInvoker refreshInvoker;
        }
    }
}
