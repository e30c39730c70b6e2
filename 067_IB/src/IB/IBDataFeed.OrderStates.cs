/*
 * Holds the small state objects that the data feed gives to background tasks and to update
 * callbacks that take a key and the current value and return the value to store. Each object
 * captures what one step needs, runs it, and reports either through the feed or through a stored
 * delegate. The edit-order context waits for an edit to finish, removes the editing control on the
 * UI thread, then submits the edit and reports the outcome. The contract cache uploader uploads
 * and then schedules actUpload again after ten minutes. The chain cleaners wait for a contract
 * details request, pause, and then clear the matching shared slot so a new request can start.
 */
namespace IB
{
    using calneVo;
    using zalneBex;
    using DataFeed;
    using IBApi;
    using OrderEntry;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        private sealed partial class EditOrderContext
        {
            /// <summary>
            /// Polls editComplete every 50 ms and blocks the calling thread until it turns true, so
            /// running it on the UI thread would stall message processing while the edit is open.
            /// </summary>
            internal void EditOrder2()
            {
                while (!editComplete.Value)
                    Task.Delay(50).Wait();

                // Control changes must run on the thread that owns parentControl, hence Invoke;
                // the disposal checks keep Invoke away from a disposed control, which would throw.
                // The MethodInvoker is created once and then reused.
                if (!parentControl.IsDisposed && !parentControl.Disposing && EditControl != null)
                {
                    if (Invoker == null)
                        Invoker = new MethodInvoker(RemoveControl);
                    parentControl.Invoke(Invoker);
                }

                // With no edited request, or once the original order is no longer pending, nothing
                // is sent and Result is false; OrderID and Error keep whatever they held before.
                if (editedRequest == null || !oldNotify.IsPending)
                {
                    Result = false;
                    return;
                }

                try
                {
                    // Request is set before the call so that NotifyComplete can report it even if
                    // INT_EditOrder throws.
                    Request = editedRequest;
                    Result = Feed.INT_EditOrder(PreviousOrderID, editedRequest, out OrderID, out Error);
                }
                catch (Exception ex)
                {
                    // A failure in the edit call is turned into a false Result carrying the
                    // exception message, so the completion callback still runs with an
                    // explanation.
                    Error = ex.Message;
                    Result = false;
                    Logger.DFIB.Error(ex);
                }
            }

            internal void RemoveControl()
            {
                parentControl.Controls.Remove(EditControl);
                EditControl.Dispose();
            }

            /// <summary>
            /// Its Task parameter lets it serve as a continuation; the task itself is ignored and
            /// the fields that EditOrder2 left behind are reported.
            /// </summary>
            internal void NotifyComplete(Task t)
            {
                OnComplete?.Invoke(Result, Request, OrderID, Error);
            }
        }

        internal sealed class AsyncOpenPositionState
        {
            public IBDataFeed Feed;
            public MultiLegSymbol Selection;
            public OnGetOpenPositionBySymbolAsyncCompletedDelegate onCompleted;
            public Guid requestId;

            internal void GetOpenPosition()
            {
                // OpenPosition.Empty is the fallback, and the finally block makes sure onCompleted
                // is called even when the lookup throws, so a caller waiting on requestId always
                // gets an answer.
                OpenPosition result = OpenPosition.Empty;
                try
                {
                    result = Feed.GetOpenPositionByMultiLegSymbol(Selection);
                }
                catch (Exception ex)
                {
                    Logger.DFIB.Error(ex);
                    result = OpenPosition.Empty;
                }
                finally
                {
                    if (onCompleted != null)
                        onCompleted(Feed, requestId, result);
                }
            }
        }

        private sealed class SubscribeState
        {
            public SymbolSelection Selection;
            public IBDataFeed Feed;
            public Subscriber newItem;

            /// <summary>
            /// Update callback for an existing entry under key k. If the stored key's exchange or
            /// primary exchange differs from a decoded constant while the new Selection matches
            /// one, the entry is replaced: k is unsubscribed once for each current subscriber and
            /// newItem takes the count plus one. For example, 2 subscribers give two UnSubscribe
            /// calls and newItem.Subscribers = 3. Otherwise the existing entry's count simply goes
            /// up by one.
            /// </summary>
            internal Subscriber AddSubscriber(SymbolSelection k, Subscriber v)
            {
                if ((k.Exchange != ProgressForm.DecodeString(14L, 4, 1883873008) && Selection.Exchange == ProgressForm.DecodeString(13L, 1, 1883873013))
                    || (k.PrimaryExchange != ProgressForm.DecodeString(3L, 7, 1883873011) && Selection.PrimaryExchange == ProgressForm.DecodeString(4L, 5, 1883873009)))
                {
                    int subs = v.Subscribers;
                    for (int i = 0; i < subs; i++)
                        Feed.UnSubscribe(k);
                    newItem.Subscribers = subs + 1;
                    return newItem;
                }

                v.Subscribers++;
                return v;
            }
        }

        private sealed class SubscribeState2
        {
            public SymbolSelection Selection;
            public IBDataFeed Feed;
            public Subscriber newItem;

            /// <summary>
            /// Uses the same replace-or-increment rule as AddSubscriber, checking against its own
            /// set of decoded constants.
            /// </summary>
            internal Subscriber UpdateSubscriberSelection(SymbolSelection k, Subscriber v)
            {
                if ((k.Exchange != ProgressForm.DecodeString(5L, 0, 1883873012) && Selection.Exchange == ProgressForm.DecodeString(9L, 1, 1883873013))
                    || (k.PrimaryExchange != ProgressForm.DecodeString(15L, 2, 1883873014) && Selection.PrimaryExchange == ProgressForm.DecodeString(1L, 3, 1883873015)))
                {
                    int subs = v.Subscribers;
                    for (int i = 0; i < subs; i++)
                        Feed.UnSubscribe(k);
                    newItem.Subscribers = subs + 1;
                    return newItem;
                }

                v.Subscribers++;
                return v;
            }
        }

        private sealed class ContractRequestContext
        {
            public SymbolSelection Selection;
            public IBDataFeed Feed;
            public Subscriber Subscriber;

            internal void RequestContract()
            {
                // Any failure in GetContract is swallowed and treated as having no contract, and
                // in that case no market data request is queued.
                Contract _contract = null;
                try
                {
                    _contract = GetContract(Selection, false);
                }
                catch
                {
                    _contract = null;
                }

                if (_contract == null)
                    return;
                // When m_clientSender is null nothing is sent; the request is keyed by the
                // subscriber id so that incoming ticks can be routed back to it.
                Feed.m_clientSender?.EnqueueMarketData(this.Subscriber.id, _contract, "100,101,104,107,318,356,387", false, false, null);
            }
        }

        private sealed class BarRecord
        {
            public SymbolSelection Selection;
            public IBDataFeed Feed;
            public Subscriber subscriber;

            /// <summary>
            /// Unlike RequestContract, an exception from GetContract reaches the caller here; the
            /// depth request asks for subscriber.NumRows rows.
            /// </summary>
            internal void RequestMarketData()
            {
                Contract contract = GetContract(Selection, false);
                Feed.m_clientSender?.EnqueueMarketDepth(subscriber.id, contract, subscriber.NumRows, false, null);
            }
        }

        private sealed class CancelOrderState
        {
            public int id;

            /// <summary>
            /// Update callback that ignores the old key and value and always stores id.
            /// </summary>
            internal int GetSubscriberId(int oldk, int oldv)
            {
                return id;
            }
        }

        private sealed class ItemUpdater
        {
            public MarketDepthItem item;

            /// <summary>
            /// Replace-style update callback: whatever is stored is overwritten with item.
            /// </summary>
            internal MarketDepthItem GetMarketDepthItem(int oldk, MarketDepthItem oldv)
            {
                return item;
            }
        }

        internal sealed class DepthItemHolder
        {
            public MarketDepthItem dest;

            internal MarketDepthItem CopyMarketDepthItem(int oldk, MarketDepthItem oldv)
            {
                return dest;
            }
        }

        private sealed class MarketDepthItemHolder
        {
            public MarketDepthItem item;

            internal MarketDepthItem GetHeldMarketDepthItem(int oldk, MarketDepthItem oldv)
            {
                return item;
            }
        }

        internal sealed class OpenPositionMerger
        {
            public OpenPosition prevOpenPosition;
            public OpenPosition item;
            public bool changed;

            /// <summary>
            /// Records the stored value in prevOpenPosition. When quantity and average price match,
            /// the old object is kept and only ProfitLoss is refreshed, with changed set to false;
            /// otherwise item replaces it and changed stays as the caller set it. double.Epsilon is
            /// the smallest positive double, so in practice this is exact equality: 100 vs 100
            /// keeps the old object, 100 vs 100.0001 replaces it.
            /// </summary>
            internal OpenPosition MergeOpenPosition(string oldKey, OpenPosition oldValue)
            {
                prevOpenPosition = oldValue;
                if (oldValue != null
                    && Math.Abs(oldValue.Quantity - item.Quantity) < double.Epsilon
                    && Math.Abs(oldValue.AveragePrice - item.AveragePrice) < double.Epsilon)
                {
                    changed = false;
                    oldValue.ProfitLoss = item.ProfitLoss;
                    return oldValue;
                }

                return item;
            }
        }

        internal sealed class BarSizeFormatter
        {
            public Measurements pnlData;

            /// <summary>
            /// Predicate that picks the entry whose int value equals pnlData.Level.
            /// </summary>
            internal bool MatchesPnlValue(KeyValuePair<string, int> kvp)
            {
                return kvp.Value == pnlData.Level;
            }
        }

        private sealed class ContractsCacheUploader
        {
            public Action actUpload;
            public ThreadSafeObject<ContractDetailsRequest> reqOptionsChain;
            public ThreadSafeObject<ContractDetailsRequest> reqFuturesChain;
            public ThreadSafeObject<ContractDetailsRequest> reqTicks;
            public ThreadSafeObject<ContractDetailsRequest> reqContractId;

            /// <summary>
            /// If UploadContractsCache throws, the next upload is never scheduled; otherwise
            /// actUpload runs 600000 ms (ten minutes) later.
            /// </summary>
            internal void UploadCachedContracts()
            {
                UploadContractsCache();
                Task.Delay(600000).ContinueWith(t => actUpload());
            }
        }

        private sealed class OptionsChainCleaner
        {
            public ContractDetailsRequest req;
            public ContractsCacheUploader owner;

            internal void WaitAndResetOptionsChain()
            {
                // Holds the slot for CONTRACT_DETAILS_INTERVAL after the request finishes before
                // clearing it, which spaces out chain requests. Only this variant passes its slot
                // to Wait; the others pass null.
                req.Wait(owner.reqOptionsChain);
                Task.Delay(CONTRACT_DETAILS_INTERVAL).Wait();
                owner.reqOptionsChain.Value = null;
            }
        }

        private sealed class FuturesChainCleaner
        {
            public ContractDetailsRequest req;
            public ContractsCacheUploader owner;

            internal void WaitAndResetFuturesChain()
            {
                req.Wait(null);
                Task.Delay(CONTRACT_DETAILS_INTERVAL).Wait();
                owner.reqFuturesChain.Value = null;
            }
        }

        private sealed class TicksChainContext
        {
            public ContractDetailsRequest req;
            public ContractsCacheUploader owner;

            internal void WaitAndResetTicks()
            {
                req.Wait(null);
                Task.Delay(CONTRACT_DETAILS_INTERVAL).Wait();
                owner.reqTicks.Value = null;
            }
        }

        private sealed class ContractIdChainContext
        {
            public ContractDetailsRequest req;
            /// <summary>
            /// Per-instance delay, where the other cleaners use CONTRACT_DETAILS_INTERVAL.
            /// </summary>
            public int interval;
            public ContractsCacheUploader owner;

            internal void WaitAndResetContractId()
            {
                req.Wait(null);
                Task.Delay(interval).Wait();
                owner.reqContractId.Value = null;
            }
        }

        private sealed class OptionChainApplier
        {
            public SymbolSelection selection;

            /// <summary>
            /// Keeps the symbol's own sizing when its Multiplier parses and equals PointValue ×
            /// LotSize. For example, "100" with PointValue 100 and LotSize 1 is left unchanged. An
            /// empty, unparsable or mismatched multiplier leads to overwriting from the selection's
            /// OptionsData.
            /// </summary>
            internal void ApplyOptionSelection(OptionChainElement elem)
            {
                if (elem == null)
                    return;
                if (elem.Symbol == null)
                    return;

                bool usedOptionsData = true;
                double multiplier = 0.0;
                if (!string.IsNullOrEmpty(elem.Symbol.Multiplier)
                    && double.TryParse(elem.Symbol.Multiplier, NumberStyles.Any, CultureInfo.InvariantCulture, out multiplier)
                    && Math.Abs(elem.Symbol.PointValue * elem.Symbol.LotSize - multiplier) < double.Epsilon)
                {
                    usedOptionsData = false;
                }

                if (!usedOptionsData)
                    return;

                elem.Symbol.PointValue = selection.OptionsData.PointValue;
                elem.Symbol.LotSize = selection.OptionsData.LotSize;

                elem.Symbol.TickID = selection.OptionsData.TickID;
                elem.Symbol.BrokerCostsID = selection.OptionsData.BrokerCostsID;

                elem.Symbol.BrokerOrderParameters = BrokerOrderParameters.CreateCopyOrEmpty(selection.BrokerOrderParameters);
                elem.Symbol.SmartExchangeCombo = selection.OptionsData.IB_Symbol.SmartExchangeCombo;
            }
        }

        internal sealed class ChainDataSet
        {
            public Dictionary<string, SortedDictionary<double, double>> maps;

            internal void ApplyTicksMap(OptionChainElement elem)
            {
                if (elem == null)
                    return;
                if (elem.Symbol == null)
                    return;

                // An existing ticks map is never replaced. Lookup is by TradingClass, which must
                // be non-null for Dictionary.TryGetValue; a missing entry leaves the symbol
                // without a map.
                if (elem.Symbol.TicksMap == null)
                {
                    SortedDictionary<double, double> value;
                    if (!maps.TryGetValue(elem.Symbol.TradingClass, out value))
                        value = null;

                    if (value != null)
                        elem.Symbol.SetTicksMap(value);
                }
            }
        }

        private sealed partial class StartupInitializer
        {
            public string tradingClass;

            internal bool MatchesTradingClass(OptionChainElement e)
            {
                // Null and empty trading classes are treated alike, so both match an empty
                // tradingClass.
                string value = string.IsNullOrEmpty(e.TradingClass) ? string.Empty : e.TradingClass;
                return value == tradingClass;
            }
        }
    }
}
