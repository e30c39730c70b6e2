/*
 * Lets callers on any thread queue requests for an IB API EClientSocket, which a single background
 * worker thread then sends one at a time in queue order. Each public Queue method wraps its
 * arguments in a small PendingRequest subclass, and that subclass's Execute makes the matching
 * client call. The worker logs each request as indented JSON before executing it. Requests listed
 * in minimumIntervals are spaced apart using the per-type readings kept in lastExecutionTimes. An
 * IOException while executing raises the disconnected event, while any other exception is logged
 * and the loop goes on.
 */
using IBApi;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using zalneBex;
using Newtonsoft.Json;
using calneVo;

namespace SymbolGrid
{
    /// <summary>
    /// The worker starts in the constructor and Stop is the only way to end it; nothing here starts
    /// a new worker after Stop has cleared workerThread, so an instance is used once.
    /// </summary>
    internal sealed class RequestDispatcher
    {
        /// <summary>
        /// Adds a handler to the disconnected event without a lock, so subscribers may register
        /// from any thread while the worker may be raising the event.
        /// </summary>
        public void AddDisconnected(EventHandler b)
        {
            EventHandler eventHandler = this.disconnected;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, b);
                // The exchange only succeeds if the field still holds the delegate read at the
                // start of this pass; if another thread changed it in between, the new value is
                // returned and the loop combines again, so neither update is lost.
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref disconnected, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Lock-free removal that mirrors AddDisconnected; removing a handler that was never added
        /// leaves the invocation list as it was, since Delegate.Remove then returns its first
        /// argument.
        /// </summary>
        public void RemoveDisconnected(EventHandler b)
        {
            EventHandler eventHandler = this.disconnected;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                // Delegate.Remove returns null once the last handler is gone, which the
                // null-conditional raise in ProcessRequests relies on.
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, b);
                eventHandler = Interlocked.CompareExchange<EventHandler>(ref disconnected, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Creates the queue, the timing table and the stop flag before the worker starts, because
        /// the worker reads them at once.
        /// </summary>
        public RequestDispatcher(EClientSocket eClientSocket)
        {
            this.logContext = new SymbolGridPanel.LogContext();
            this.pendingRequests = new ConcurrentQueue<RequestDispatcher.PendingRequest>();
            this.lastExecutionTimes = new ConcurrentDictionary<Type, int>();
            this.isRunning = new ThreadSafeBool(false);
            // The logger stored in logContext.LogWriter is the one ProcessRequests writes each
            // request's JSON to.
            this.logContext.LogWriter = ResourceBootstrap.GetLogger<string>(ref this.logContext.LogWriter, SymbolGridPanel.DecryptCachedString(6L, typeof(IB.IBDataFeed.bq), 7, 1489256831), 'H', 118) as Logger;
            this.client = eClientSocket;
            Thread thread = new Thread(new ThreadStart(this.RunWorker));
            thread.Name = ContractSetters.Ⴍ(typeof(IB.IBDataFeed.an), 1, 1692290896);
            // A background thread does not keep the process alive, so an app that exits without
            // calling Stop is not blocked by this worker.
            thread.IsBackground = true;
            this.workerThread = thread;
            // From here on, anything queued is picked up by RunWorker, even before the
            // constructor's caller has used the instance.
            this.workerThread.Start();
        }

        /// <summary>
        /// Blocks the caller until the queue is drained and the worker has ended, so every request
        /// queued before Stop is still sent.
        /// </summary>
        public void Stop()
        {
            // Polls every 25 ms until the worker has taken every entry; the request taken last may
            // still be executing when this loop exits.
            while (!this.pendingRequests.IsEmpty)
            {
                Thread.Sleep(25);
            }
            // Setting the flag to true makes the worker's while condition false, so it leaves
            // after finishing its current pass, including that pass's final 25 ms sleep.
            this.isRunning.Value = true;
            if (this.workerThread != null)
            {
                // Waits up to 10000 ms for the worker to end on its own, and aborts it only if
                // that time runs out.
                if (!this.workerThread.Join(10000))
                {
                    this.workerThread.Abort();
                }
                this.workerThread = null;
            }
        }

        /// <summary>
        /// Worker loop: takes at most one request per pass, applies any spacing for its type, logs
        /// it, records the reading, executes it, then sleeps 25 ms, so at most about 40 requests
        /// per second leave here even with a full queue.
        /// </summary>
        private void ProcessRequests()
        {
            while (!this.isRunning.Value)
            {
                try
                {
                    RequestDispatcher.PendingRequest request;
                    // On an empty queue nothing happens in this pass apart from the 25 ms sleep
                    // below.
                    if (this.pendingRequests.TryDequeue(out request))
                    {
                        try
                        {
                            // A null entry ends the loop and with it the worker thread; the Queue
                            // methods here never enqueue null.
                            if (request == null)
                            {
                                return;
                            }
                            // The integer returned by DeltaReaders.Ⴗ is taken as the current
                            // reading; it is compared against the reading saved for the last
                            // request of the same type.
                            int now = DeltaReaders.Ⴗ('ƶ', 466);
                            Type requestType = request.GetType();
                            int minimumInterval;
                            // int.MinValue marks a type with no entry in minimumIntervals; such
                            // requests are never delayed.
                            if (!minimumIntervals.TryGetValue(requestType, out minimumInterval))
                            {
                                minimumInterval = int.MinValue;
                            }
                            if (minimumInterval != int.MinValue)
                            {
                                int lastExecution;
                                if (!this.lastExecutionTimes.TryGetValue(requestType, out lastExecution))
                                {
                                    lastExecution = int.MinValue;
                                }
                                // The first request of a throttled type has no saved reading and
                                // is sent without waiting.
                                if (lastExecution != int.MinValue)
                                {
                                    // For StringRequest the interval is 1000: with a last reading
                                    // of 5000 and a current reading of 5400, the difference 400 is
                                    // below 1000, so the loop sleeps in 25 ms steps and re-reads
                                    // until the difference reaches 1000.
                                    while (now - lastExecution < minimumInterval)
                                    {
                                        Thread.Sleep(25);
                                        now = DeltaReaders.Ⴗ('ƽ', 473);
                                    }
                                }
                            }
                            // Logging sits in its own try with an empty catch, so a request that
                            // fails to serialize or log is still recorded and executed.
                            try
                            {
                                // Serializes the whole request object, so every public field of
                                // the subclass, contracts and orders included, appears in the log
                                // entry.
                                string json = JsonConvert.SerializeObject(request, Formatting.Indented);
                                string requestName = requestType.Name;
                                IB.ctlBookSettings.ႤႥ<Logger, object, string, object, object>(this.logContext.LogWriter, MarketDataState.DecodeString(953091131, 10, 0), requestName, json, IB.Properties.Resources.ႣႤ(811, 848), 63, '&');
                            }
                            catch
                            {
                            }
                            // The reading is saved for every request type, not just throttled
                            // ones, and before Execute runs, so a request that throws still counts
                            // as the last execution for spacing.
                            this.lastExecutionTimes.AddOrUpdate(requestType, now, (Type key, int previous) => now);
                            // Executes on the worker thread, so all client calls made through this
                            // class come from this one thread in queue order.
                            request.Execute(this.client);
                        }
                        catch (IOException)
                        {
                            // An IOException is treated as a lost connection; subscribers are
                            // notified on the worker thread, and the loop keeps running and takes
                            // later requests.
                            this.disconnected?.Invoke(this, EventArgs.Empty);
                        }
                        catch (Exception ex)
                        {
                            // Any other failure of one request is logged and does not stop the
                            // requests queued behind it.
                            Logger.DFIB.Error(ex);
                        }
                    }
                    // Runs after every pass, whether or not a request was taken.
                    Thread.Sleep(25);
                }
                catch (Exception exception)
                {
                    // The outer catch keeps the loop alive if something outside the per-request
                    // handling throws.
                    Logger.DFIB.Error(exception);
                }
            }
        }

        /// <summary>
        /// Every Queue method only enqueues and returns at once; the client call happens later on
        /// the worker, so callers never see its exceptions, and requests are sent in the order they
        /// were queued.
        /// </summary>
        public void QueueHistoricalEdit(int reqId, string underlyingSymbol, string futFopExchange, string underlyingSecType, int underlyingConId)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.HistoricalDataEditRequest { RequestId = reqId, UnderlyingSymbol = underlyingSymbol, FutFopExchange = futFopExchange, UnderlyingSecType = underlyingSecType, UnderlyingConId = underlyingConId });
        }

        public void QueueContract(int reqId, Contract contract)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.ContractRequest { RequestId = reqId, Contract = contract });
        }

        public void QueueStringRequest(int reqId, string text)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.StringRequest { RequestId = reqId, Text = text });
        }

        public void QueueDisclaimer()
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.DisclaimerRequest());
        }

        public void QueueSingleInt(int value)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.SingleIntRequest { Value = value });
        }

        public void QueueTwoStrings(int reqId, string first, string second)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.TwoStringRequest { RequestId = reqId, First = first, Second = second });
        }

        public void QueueEmpty()
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.EmptyRequest());
        }

        public void QueueDisclaimerInt(int value)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.DisclaimerIntRequest { Value = value });
        }

        public void QueueLoginNotice(bool subscribe, string accountCode)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.LoginNoticeRequest { Subscribe = subscribe, AccountCode = accountCode });
        }

        public void QueueIntOnly(int value)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.IntOnlyRequest { Value = value });
        }

        public void QueueByteInt(int value)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.ByteIntRequest { Value = value });
        }

        public void QueueFlag(int reqId, bool isSmartDepth)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.FlagRequest { RequestId = reqId, IsSmartDepth = isSmartDepth });
        }

        /// <summary>
        /// The options list is stored by reference in the request, so changes the caller makes to
        /// it before the worker sends it may show up in what is sent.
        /// </summary>
        public void QueueMarketData(int tickerId, Contract contract, string genericTickList, bool snapshot, bool regulatorySnapshot, List<TagValue> options)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.MarketDataRequest { TickerId = tickerId, Contract = contract, GenericTickList = genericTickList, Snapshot = snapshot, RegulatorySnapshot = regulatorySnapshot, Options = options });
        }

        public void QueueMarketDepth(int tickerId, Contract contract, int numRows, bool isSmartDepth, List<TagValue> options)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.MarketDepthRequest { TickerId = tickerId, Contract = contract, NumRows = numRows, IsSmartDepth = isSmartDepth, Options = options });
        }

        /// <summary>
        /// The value passed here is wrapped in a CancelOrderRequest, whose Execute calls
        /// cancelOrder with a new, default OrderCancel.
        /// </summary>
        public void QueueOneInt(int orderId)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.CancelOrderRequest { OrderId = orderId });
        }

        /// <summary>
        /// The contract and order objects are kept by reference until the worker calls placeOrder.
        /// </summary>
        public void QueueOrder(int orderId, Contract contract, IBApi.Order order)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.OrderRequest2 { OrderId = orderId, Contract = contract, Order = order });
        }

        public void QueueNoArg()
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.NoArgRequest());
        }

        public void QueueStringPair(int reqId, string first, string second)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.StringPairRequest { RequestId = reqId, First = first, Second = second });
        }

        /// <summary>
        /// The value goes into a OneIntRequest, which passes it to
        /// ContractSerializer.ExecuteClientRequest with the constants 314 and 310.
        /// </summary>
        public void QueueOrderInt(int value)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.OneIntRequest { Value = value });
        }

        /// <summary>
        /// The value goes into an OrderIntRequest, which passes it to
        /// ContractSerializer.ExecuteClientRequest with the constants 251 and 240.
        /// </summary>
        public void QueueIntValue(int value)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.OrderIntRequest { Value = value });
        }

        public void QueueHistoricalBars(int tickerId, Contract contract, string endDateTime, string duration, string barSize, string whatToShow, int useRth, int formatDate, bool keepUpToDate, List<TagValue> chartOptions)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.HistoricalBarsRequest { TickerId = tickerId, Contract = contract, EndDateTime = endDateTime, Duration = duration, BarSize = barSize, WhatToShow = whatToShow, UseRth = useRth, FormatDate = formatDate, KeepUpToDate = keepUpToDate, ChartOptions = chartOptions });
        }

        public void QueueTick(int reqId, string account, string modelCode, int conId)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.TickRequest { RequestId = reqId, Account = account, ModelCode = modelCode, ConId = conId });
        }

        public void QueueIntValueB(int value)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.IntValueRequest { Value = value });
        }

        public void QueueContractString(int reqId, Contract contract, string whatToShow, int useRth, int formatDate)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.ContractStringRequest { RequestId = reqId, Contract = contract, WhatToShow = whatToShow, UseRth = useRth, FormatDate = formatDate });
        }

        public void QueueExecutionFilter(int reqId, ExecutionFilter filter)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.ExecutionFilterRequest { RequestId = reqId, Filter = filter });
        }

        public void QueueHistoricalTicks(int reqId, Contract contract, string startDateTime, string endDateTime, int numberOfTicks, string whatToShow, int useRth, bool ignoreSize, List<TagValue> miscOptions)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.HistoricalTicksRequest { RequestId = reqId, Contract = contract, StartDateTime = startDateTime, EndDateTime = endDateTime, NumberOfTicks = numberOfTicks, WhatToShow = whatToShow, UseRth = useRth, IgnoreSize = ignoreSize, MiscOptions = miscOptions });
        }

        /// <summary>
        /// The value goes into an ExpiriesRequest, which passes it to ColorHelpers.ႤႨ with the
        /// constants 58 and 88.
        /// </summary>
        public void QueueCancelOrder(int value)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.ExpiriesRequest { Value = value });
        }

        public void QueueContractFlag(int reqId, Contract contract, string tickType, int numberOfTicks, bool ignoreSize)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.EditHistoricalRequest { RequestId = reqId, Contract = contract, TickType = tickType, NumberOfTicks = numberOfTicks, IgnoreSize = ignoreSize });
        }

        public void QueueIntRequestB(int value)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.IntRequestB { Value = value });
        }

        public void QueueIntRequestC(int value)
        {
            this.pendingRequests.Enqueue(new RequestDispatcher.IntRequestC { Value = value });
        }

        /// <summary>
        /// Thread entry point; returns when ProcessRequests ends, which ends the worker thread.
        /// </summary>
        private void RunWorker()
        {
            this.ProcessRequests();
        }

        /// <summary>
        /// Minimum spacing per request type, in the units of the readings compared in
        /// ProcessRequests; StringRequest is the only entry, so every other type is sent without
        /// spacing.
        /// </summary>
        private static readonly Dictionary<Type, int> minimumIntervals = new Dictionary<Type, int>
        {
            { typeof(RequestDispatcher.StringRequest), 1000 }
        };

        /// <summary>
        /// Set to null by Stop after the worker has ended or been aborted.
        /// </summary>
        private Thread workerThread;

        /// <summary>
        /// The same client instance is passed to every request's Execute; Execute does nothing when
        /// it is null.
        /// </summary>
        private readonly EClientSocket client;

        /// <summary>
        /// Written by the Queue methods on any thread and read only by the worker; Stop also polls
        /// IsEmpty.
        /// </summary>
        private readonly ConcurrentQueue<RequestDispatcher.PendingRequest> pendingRequests;

        /// <summary>
        /// Keyed by the request's runtime type, so all requests of one subclass share one spacing
        /// slot.
        /// </summary>
        private readonly ConcurrentDictionary<Type, int> lastExecutionTimes;

        /// <summary>
        /// The worker loops while this is false; Stop sets it to true. It is public, so code
        /// outside this class can also set it and end the worker.
        /// </summary>
        public readonly ThreadSafeBool isRunning;

        /// <summary>
        /// Raised only from ProcessRequests when a request throws IOException.
        /// </summary>
        private EventHandler disconnected;

        /// <summary>
        /// Holds the logger that ProcessRequests writes each request to.
        /// </summary>
        private SymbolGridPanel.LogContext logContext;

        /// <summary>
        /// Base for all queued requests: each subclass holds plain public fields captured at queue
        /// time, which is what the JSON log shows, and turns them into one client call.
        /// </summary>
        private abstract class PendingRequest
        {
            /// <summary>
            /// Receives the dispatcher's client; every override shown checks it for null and sends
            /// nothing when it is.
            /// </summary>
            public abstract void Execute(EClientSocket eClientSocket);

            protected PendingRequest()
            {
            }
        }

        /// <summary>
        /// Queued by QueueHistoricalEdit; sends reqSecDefOptParams with its id, underlying symbol,
        /// exchange, security type and contract id.
        /// </summary>
        private sealed class HistoricalDataEditRequest : RequestDispatcher.PendingRequest
        {
            public int RequestId;

            public string UnderlyingSymbol;

            public string FutFopExchange;

            public string UnderlyingSecType;

            public int UnderlyingConId;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    eClientSocket.reqSecDefOptParams(this.RequestId, this.UnderlyingSymbol, this.FutFopExchange, this.UnderlyingSecType, this.UnderlyingConId);
                }
            }
        }

        /// <summary>
        /// Queued by QueueContract; sends reqContractDetails for its contract.
        /// </summary>
        private sealed class ContractRequest : RequestDispatcher.PendingRequest
        {
            public int RequestId;

            public Contract Contract;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    eClientSocket.reqContractDetails(this.RequestId, this.Contract);
                }
            }
        }

        /// <summary>
        /// The only throttled type: ProcessRequests keeps executions of this class at least 1000
        /// reading units apart. Execute passes the id and text to IB.SerializationSupport.ႠႠ.
        /// </summary>
        private sealed class StringRequest : RequestDispatcher.PendingRequest
        {
            public int RequestId;

            public string Text;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    IB.SerializationSupport.ႠႠ<string, EClient>(eClientSocket, this.RequestId, this.Text, 'Ϛ', 1010);
                }
            }
        }

        /// <summary>
        /// Carries no data; Execute passes only the client to IB.FrmDisclaimer.ႥႭ.
        /// </summary>
        private sealed class DisclaimerRequest : RequestDispatcher.PendingRequest
        {
            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    IB.FrmDisclaimer.ႥႭ<EClient>(eClientSocket, 665, 'ʿ');
                }
            }
        }

        private sealed class SingleIntRequest : RequestDispatcher.PendingRequest
        {
            public int Value;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    DeltaReaders.ႣႰ<EClient>(eClientSocket, this.Value, 504, 'Ƒ');
                }
            }
        }

        /// <summary>
        /// Queued by QueueTwoStrings; passes the id and both strings to IB.SerializationSupport.ႠႳ
        /// with the constants 765 and 734, while StringPairRequest calls the same helper with 310
        /// and 274.
        /// </summary>
        private sealed class TwoStringRequest : RequestDispatcher.PendingRequest
        {
            public int RequestId;

            public string First;

            public string Second;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    IB.SerializationSupport.ႠႳ<EClient, string, string>(eClientSocket, this.RequestId, this.First, this.Second, 765, 734);
                }
            }
        }

        /// <summary>
        /// Carries no data; Execute passes only the client to ComboLegWriters.ႠႭ.
        /// </summary>
        private sealed class EmptyRequest : RequestDispatcher.PendingRequest
        {
            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    ComboLegWriters.ႠႭ<EClient>(eClientSocket, 286, 'ĕ');
                }
            }
        }

        private sealed class DisclaimerIntRequest : RequestDispatcher.PendingRequest
        {
            public int Value;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    IB.FrmDisclaimer.ႥႼ<EClient>(eClientSocket, this.Value, 575, 606);
                }
            }
        }

        /// <summary>
        /// Queued by QueueLoginNotice; sends reqAccountUpdates with the subscribe flag and account
        /// code.
        /// </summary>
        private sealed class LoginNoticeRequest : RequestDispatcher.PendingRequest
        {
            public bool Subscribe;

            public string AccountCode;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    eClientSocket.reqAccountUpdates(this.Subscribe, this.AccountCode);
                }
            }
        }

        /// <summary>
        /// Queued by QueueMarketData; sends reqMktData with every field unchanged.
        /// </summary>
        private sealed class MarketDataRequest : RequestDispatcher.PendingRequest
        {
            public int TickerId;

            public Contract Contract;

            public string GenericTickList;

            public bool Snapshot;

            public bool RegulatorySnapshot;

            public List<TagValue> Options;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    eClientSocket.reqMktData(this.TickerId, this.Contract, this.GenericTickList, this.Snapshot, this.RegulatorySnapshot, this.Options);
                }
            }
        }

        /// <summary>
        /// Queued by QueueMarketDepth; sends reqMarketDepth with every field unchanged.
        /// </summary>
        private sealed class MarketDepthRequest : RequestDispatcher.PendingRequest
        {
            public int TickerId;

            public Contract Contract;

            public int NumRows;

            public bool IsSmartDepth;

            public List<TagValue> Options;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    eClientSocket.reqMarketDepth(this.TickerId, this.Contract, this.NumRows, this.IsSmartDepth, this.Options);
                }
            }
        }

        /// <summary>
        /// Carries no data; Execute passes only the client to StreamHelpers.ႨႤ.
        /// </summary>
        private sealed class NoArgRequest : RequestDispatcher.PendingRequest
        {
            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    StreamHelpers.ႨႤ<EClient>(eClientSocket, 'ȕ', 628);
                }
            }
        }

        private sealed class StringPairRequest : RequestDispatcher.PendingRequest
        {
            public int RequestId;

            public string First;

            public string Second;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    IB.SerializationSupport.ႠႳ<EClient, string, string>(eClientSocket, this.RequestId, this.First, this.Second, 310, 274);
                }
            }
        }

        /// <summary>
        /// Created by QueueIntValue.
        /// </summary>
        private sealed class OrderIntRequest : RequestDispatcher.PendingRequest
        {
            public int Value;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    ContractSerializer.ExecuteClientRequest<EClient>(eClientSocket, this.Value, 251, 240);
                }
            }
        }

        /// <summary>
        /// Queued by QueueHistoricalBars; sends reqHistoricalData with all ten fields in their
        /// declared order.
        /// </summary>
        private sealed class HistoricalBarsRequest : RequestDispatcher.PendingRequest
        {
            public int TickerId;

            public Contract Contract;

            public string EndDateTime;

            public string Duration;

            public string BarSize;

            public string WhatToShow;

            public int UseRth;

            public int FormatDate;

            public bool KeepUpToDate;

            public List<TagValue> ChartOptions;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    eClientSocket.reqHistoricalData(this.TickerId, this.Contract, this.EndDateTime, this.Duration, this.BarSize, this.WhatToShow, this.UseRth, this.FormatDate, this.KeepUpToDate, this.ChartOptions);
                }
            }
        }

        /// <summary>
        /// Queued by QueueTick; sends reqPnLSingle for its account, model code and contract id.
        /// </summary>
        private sealed class TickRequest : RequestDispatcher.PendingRequest
        {
            public int RequestId;

            public string Account;

            public string ModelCode;

            public int ConId;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    eClientSocket.reqPnLSingle(this.RequestId, this.Account, this.ModelCode, this.ConId);
                }
            }
        }

        /// <summary>
        /// Queued by QueueContractString; sends reqHeadTimestamp with the contract, data type, RTH
        /// flag and date format.
        /// </summary>
        private sealed class ContractStringRequest : RequestDispatcher.PendingRequest
        {
            public int RequestId;

            public Contract Contract;

            public string WhatToShow;

            public int UseRth;

            public int FormatDate;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    eClientSocket.reqHeadTimestamp(this.RequestId, this.Contract, this.WhatToShow, this.UseRth, this.FormatDate);
                }
            }
        }

        /// <summary>
        /// Queued by QueueExecutionFilter; sends reqExecutions with its filter.
        /// </summary>
        private sealed class ExecutionFilterRequest : RequestDispatcher.PendingRequest
        {
            public int RequestId;

            public ExecutionFilter Filter;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    eClientSocket.reqExecutions(this.RequestId, this.Filter);
                }
            }
        }

        /// <summary>
        /// Created by QueueIntOnly; IntRequestB calls the same MarketDataState.CancelSubscriptions
        /// helper with other constants.
        /// </summary>
        private sealed class IntOnlyRequest : RequestDispatcher.PendingRequest
        {
            public int Value;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    MarketDataState.CancelSubscriptions<EClient>(eClientSocket, this.Value, 'Ż', 297);
                }
            }
        }

        /// <summary>
        /// Created by QueueByteInt; IntValueRequest and ExpiriesRequest call the same
        /// ColorHelpers.ႤႨ helper with their own constants.
        /// </summary>
        private sealed class ByteIntRequest : RequestDispatcher.PendingRequest
        {
            public int Value;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    ColorHelpers.ႤႨ<EClient>(eClientSocket, this.Value, 156, 252);
                }
            }
        }

        /// <summary>
        /// Created by QueueFlag; sends cancelMktDepth for its request id and smart-depth flag.
        /// </summary>
        private sealed class FlagRequest : RequestDispatcher.PendingRequest
        {
            public int RequestId;

            public bool IsSmartDepth;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    eClientSocket.cancelMktDepth(this.RequestId, this.IsSmartDepth);
                }
            }
        }

        /// <summary>
        /// Created by QueueOrderInt.
        /// </summary>
        private sealed class OneIntRequest : RequestDispatcher.PendingRequest
        {
            public int Value;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    ContractSerializer.ExecuteClientRequest<EClient>(eClientSocket, this.Value, 314, 310);
                }
            }
        }

        /// <summary>
        /// Created by QueueIntValueB.
        /// </summary>
        private sealed class IntValueRequest : RequestDispatcher.PendingRequest
        {
            public int Value;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    ColorHelpers.ႤႨ<EClient>(eClientSocket, this.Value, 519, 614);
                }
            }
        }

        /// <summary>
        /// Created by QueueOrder; sends placeOrder with its order id, contract and order.
        /// </summary>
        private sealed class OrderRequest2 : RequestDispatcher.PendingRequest
        {
            public int OrderId;

            public Contract Contract;

            public IBApi.Order Order;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    eClientSocket.placeOrder(this.OrderId, this.Contract, this.Order);
                }
            }
        }

        /// <summary>
        /// Created by QueueOneInt; cancels the order with the given id.
        /// </summary>
        private sealed class CancelOrderRequest : RequestDispatcher.PendingRequest
        {
            public int OrderId;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    eClientSocket.cancelOrder(this.OrderId, new IBApi.OrderCancel());
                }
            }
        }

        /// <summary>
        /// Queued by QueueHistoricalTicks; sends reqHistoricalTicks with all nine fields in their
        /// declared order.
        /// </summary>
        private sealed class HistoricalTicksRequest : RequestDispatcher.PendingRequest
        {
            public int RequestId;

            public Contract Contract;

            public string StartDateTime;

            public string EndDateTime;

            public int NumberOfTicks;

            public string WhatToShow;

            public int UseRth;

            public bool IgnoreSize;

            public List<TagValue> MiscOptions;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    eClientSocket.reqHistoricalTicks(this.RequestId, this.Contract, this.StartDateTime, this.EndDateTime, this.NumberOfTicks, this.WhatToShow, this.UseRth, this.IgnoreSize, this.MiscOptions);
                }
            }
        }

        /// <summary>
        /// Created by QueueCancelOrder.
        /// </summary>
        private sealed class ExpiriesRequest : RequestDispatcher.PendingRequest
        {
            public int Value;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    ColorHelpers.ႤႨ<EClient>(eClientSocket, this.Value, 58, 88);
                }
            }
        }

        /// <summary>
        /// Queued by QueueContractFlag; sends reqTickByTickData with the contract, tick type, tick
        /// count and ignore-size flag.
        /// </summary>
        private sealed class EditHistoricalRequest : RequestDispatcher.PendingRequest
        {
            public int RequestId;

            public Contract Contract;

            public string TickType;

            public int NumberOfTicks;

            public bool IgnoreSize;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    eClientSocket.reqTickByTickData(this.RequestId, this.Contract, this.TickType, this.NumberOfTicks, this.IgnoreSize);
                }
            }
        }

        /// <summary>
        /// Created by QueueIntRequestB.
        /// </summary>
        private sealed class IntRequestB : RequestDispatcher.PendingRequest
        {
            public int Value;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    MarketDataState.CancelSubscriptions<EClient>(eClientSocket, this.Value, 'Ϫ', 953);
                }
            }
        }

        /// <summary>
        /// Created by QueueIntRequestC; passes the value to StartupForm.RequestFA with the
        /// constants 512 and 'ɪ'.
        /// </summary>
        private sealed class IntRequestC : RequestDispatcher.PendingRequest
        {
            public int Value;

            public override void Execute(EClientSocket eClientSocket)
            {
                bool flag = eClientSocket != null;
                if (flag)
                {
                    StartupForm.RequestFA<EClient>(eClientSocket, this.Value, 512, 'ɪ');
                }
            }
        }
    }
}
