/*
 * Queues outgoing brokerage API calls and sends them one at a time from a single background worker
 * thread, so callers on any thread return at once without touching the socket. Each Enqueue method
 * packs its arguments into a small Request object and puts it on a concurrent FIFO queue. The
 * worker dequeues each item and writes a JSON debug log entry for it. It then calls the item's
 * Send, which makes exactly one client call or helper call. Requests of a type listed in
 * throttleIntervals are spaced out in time. An IOException raised while sending fires the
 * disconnected event on the worker thread, and Stop drains the queue before ending the worker.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using IBApi;
using calneVo;
using Newtonsoft.Json;
using zalneBex;

namespace OrderEntry
{
	internal sealed partial class RequestDispatcher
	{
		/// <summary>
		/// Each subclass holds its call arguments as public fields and replays them in Send against
		/// the socket passed in by the worker. The public fields are also what JsonConvert writes
		/// into the debug log before the call.
		/// </summary>
		internal abstract class Request
		{
			public abstract void Send(EClientSocket client);
		}

		/// <summary>
		/// Carries the arguments for reqSecDefOptParams. Send passes them in the order symbol,
		/// exchange, security type, contract id, not in field order.
		/// </summary>
		private sealed class AccountSummaryRequest : Request
		{
			public int RequestId;

			public string FutFopExchange;

			public int UnderlyingConId;

			public string UnderlyingSecType;

			public string UnderlyingSymbol;

			public override void Send(EClientSocket client)
			{
				// A null socket makes Send do nothing, and the request is dropped silently.
				// ProcessQueue has still recorded a send time for its type, so a throttled type is
				// delayed as if it had been sent.
				if (client != null)
				{
					client.reqSecDefOptParams(RequestId, UnderlyingSymbol, FutFopExchange, UnderlyingSecType, UnderlyingConId);
				}
			}
		}

		private sealed class ContractDetailsRequest2 : Request
		{
			public int RequestId;

			public Contract Contract;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqContractDetails(RequestId, Contract);
				}
			}
		}

		/// <summary>
		/// Sends reqMatchingSymbols. It is the only type in throttleIntervals, so two sends of this
		/// type are spaced at least 1000 ms apart.
		/// </summary>
		private sealed class ScannerRequest : Request
		{
			public string Pattern;

			public int RequestId;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqMatchingSymbols(RequestId, Pattern);
				}
			}
		}

		/// <summary>
		/// Holds no data and sends reqManagedAccts.
		/// </summary>
		private sealed class CurrentTimeRequest : Request
		{
			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqManagedAccts();
				}
			}
		}

		/// <summary>
		/// Sends reqMarketDataType with the stored type code.
		/// </summary>
		private sealed class IdRequest : Request
		{
			public int MarketDataType;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqMarketDataType(MarketDataType);
				}
			}
		}

		private sealed class NamedRequest : Request
		{
			public int RequestId;

			public string Group;

			public string Tags;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqAccountSummary(RequestId, Group, Tags);
				}
			}
		}

		/// <summary>
		/// Holds no data and sends reqAllOpenOrders.
		/// </summary>
		private sealed class ManagedAccountsRequest : Request
		{
			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqAllOpenOrders();
				}
			}
		}

		/// <summary>
		/// Sends reqIds, passing NumIds through unchanged.
		/// </summary>
		private sealed class CancelMarketDataRequest : Request
		{
			public int NumIds;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqIds(NumIds);
				}
			}
		}

		private sealed class BoolStringRequest : Request
		{
			public string Account;

			public bool Subscribe;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqAccountUpdates(Subscribe, Account);
				}
			}
		}

		/// <summary>
		/// Sends reqMktData. Options is the caller's list object, not a copy.
		/// </summary>
		internal sealed class MarketDataRequest : Request
		{
			public Contract Contract;

			public string GenericTickList;

			public System.Collections.Generic.List<TagValue> Options;

			public bool RegulatorySnapshot;

			public bool Snapshot;

			public int TickerId;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqMktData(TickerId, Contract, GenericTickList, Snapshot, RegulatorySnapshot, Options);
				}
			}
		}

		internal sealed class MarketDepthRequest : Request
		{
			public Contract Contract;

			public bool IsSmartDepth;

			public System.Collections.Generic.List<TagValue> Options;

			public int NumRows;

			public int TickerId;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqMarketDepth(TickerId, Contract, NumRows, IsSmartDepth, Options);
				}
			}
		}

		/// <summary>
		/// Holds no data and sends startApi.
		/// </summary>
		private sealed class AllOpenOrdersRequest : Request
		{
			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.startApi();
				}
			}
		}

		private sealed class StringPairRequest : Request
		{
			public string Account;

			public string ModelCode;

			public int RequestId;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqPositionsMulti(RequestId, Account, ModelCode);
				}
			}
		}

		/// <summary>
		/// Sends reqMarketRule for the stored rule id.
		/// </summary>
		private sealed class AccountUpdatesRequest : Request
		{
			public int MarketRuleId;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqMarketRule(MarketRuleId);
				}
			}
		}

		private sealed class HistoricalDataRequest : Request
		{
			public string BarSize;

			public System.Collections.Generic.List<TagValue> ChartOptions;

			public Contract Contract;

			public string Duration;

			public string EndDateTime;

			public int FormatDate;

			public bool KeepUpToDate;

			public int TickerId;

			public int UseRth;

			public string WhatToShow;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqHistoricalData(TickerId, Contract, EndDateTime, Duration, BarSize, WhatToShow, UseRth, FormatDate, KeepUpToDate, ChartOptions);
				}
			}
		}

		/// <summary>
		/// Sends reqPnLSingle for one account, model code and contract id.
		/// </summary>
		private sealed class ScanSubscriptionRequest : Request
		{
			public string Account;

			public int ConId;

			public string ModelCode;

			public int RequestId;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqPnLSingle(RequestId, Account, ModelCode, ConId);
				}
			}
		}

		/// <summary>
		/// Sends reqHeadTimestamp.
		/// </summary>
		internal sealed class ExerciseOptionRequest : Request
		{
			public Contract Contract;

			public int FormatDate;

			public int TickerId;

			public int UseRth;

			public string WhatToShow;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqHeadTimestamp(TickerId, Contract, WhatToShow, UseRth, FormatDate);
				}
			}
		}

		private sealed class ExecutionsRequest : Request
		{
			public ExecutionFilter Filter;

			public int RequestId;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqExecutions(RequestId, Filter);
				}
			}
		}

		private sealed class CancelHistoricalRequest : Request
		{
			public int Id;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					// Hands the client and Id to an outside helper together with fixed trailing
					// arguments. What reaches the socket is decided inside that helper.
					IB.ctlBookSettings.cancelPositionsMulti<EClient>(client, Id, 567, 518);
				}
			}
		}

		private sealed class CancelDepthRequest : Request
		{
			public int TickerId;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.cancelMktData(TickerId);
				}
			}
		}

		private sealed class BoolIdRequest : Request
		{
			public bool IsSmartDepth;

			public int TickerId;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.cancelMktDepth(TickerId, IsSmartDepth);
				}
			}
		}

		internal sealed class ServerLogRequest : Request
		{
			public int Value;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					// Like the request above, this passes the client and a single int to an
					// outside helper with fixed extra arguments.
					ExpirySelectionForm.ႳႠ<EClient>(client, Value, 525, 'Ɋ');
				}
			}
		}

		private sealed class TickByTickRequest : Request
		{
			public int Id;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					// Same outside-helper pattern. TickByTickRequest and CancelContractRequest
					// call this helper with different constant arguments.
					SymbolDetailsPanel.RunAccountRequests<EClient>(client, Id, 67, 'd');
				}
			}
		}

		private sealed class PlaceOrderRequest : Request
		{
			public Contract Contract;

			public int OrderId;

			public Order Order;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.placeOrder(OrderId, Contract, Order);
				}
			}
		}

		private sealed class CancelOrderRequest : Request
		{
			public int OrderId;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					// Each cancel sends a newly created, default OrderCancel, so no cancel
					// settings can be set through this path.
					client.cancelOrder(OrderId, new OrderCancel());
				}
			}
		}

		private sealed class HistoricalTicksRequest : Request
		{
			public Contract Contract;

			public string EndDateTime;

			public bool IgnoreSize;

			public System.Collections.Generic.List<TagValue> Options;

			public int NumberOfTicks;

			public int RequestId;

			public string StartDateTime;

			public int UseRth;

			public string WhatToShow;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					client.reqHistoricalTicks(RequestId, Contract, StartDateTime, EndDateTime, NumberOfTicks, WhatToShow, UseRth, IgnoreSize, Options);
				}
			}
		}

		private sealed class CancelAccountSummaryRequest : Request
		{
			public int Id;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					ExpirySelectionForm.cancelHistoricalData<EClient>(client, Id, 'f', 54);
				}
			}
		}

		private sealed class OptionCalcRequest : Request
		{
			public Contract Contract;

			public bool IgnoreSize;

			public int NumberOfTicks;

			public int RequestId;

			public string TickType;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					// Sends reqTickByTickData.
					client.reqTickByTickData(RequestId, Contract, TickType, NumberOfTicks, IgnoreSize);
				}
			}
		}

		private sealed class CancelTickByTickRequest : Request
		{
			public int Id;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					ExpirySelectionForm.ႳႠ<EClient>(client, Id, 946, 'Ϻ');
				}
			}
		}

		private sealed class CancelContractRequest : Request
		{
			public int Id;

			public override void Send(EClientSocket client)
			{
				if (client != null)
				{
					SymbolDetailsPanel.RunAccountRequests<EClient>(client, Id, 380, 'Ŕ');
				}
			}
		}

		/// <summary>
		/// Minimum spacing in milliseconds between two sends of the same request type. Types not
		/// listed here are sent without waiting. The table is static and never changed after it is
		/// set up, so the worker reads it without locking.
		/// </summary>
		private static readonly System.Collections.Generic.Dictionary<System.Type, int> throttleIntervals = new System.Collections.Generic.Dictionary<System.Type, int>
		{
			{
				typeof(ScannerRequest),
				1000
			}
		};

		/// <summary>
		/// ProcessQueue loops while this is false. Stop sets it to true to end the loop after the
		/// current iteration.
		/// </summary>
		public readonly ThreadSafeBool IsRunning;

		/// <summary>
		/// Environment.TickCount taken at the last send, keyed by request type. It is written for
		/// every type but read only for throttled ones.
		/// </summary>
		private readonly ConcurrentDictionary<Type, int> lastSentTicks;

		private readonly Logger logger;

		/// <summary>
		/// Any thread may add to this queue. Only the worker thread removes items, so requests go
		/// out in the order they were enqueued.
		/// </summary>
		private readonly ConcurrentQueue<Request> queue;

		/// <summary>
		/// Raised on the worker thread when a Send throws IOException. Handlers must marshal any UI
		/// work themselves.
		/// </summary>
		private System.EventHandler disconnected;

		/// <summary>
		/// Holds the socket every Send uses and the worker thread that Stop joins.
		/// </summary>
		private ItemGridControl.ConnectionState2 connection;

		public void AddDisconnected(System.EventHandler handler)
		{
			// Lock-free subscribe. The combined delegate is stored only if the field still holds
			// the value that was read. If another thread changed it in between, the loop retries
			// with the new value, so no concurrent add or remove is lost.
			System.EventHandler current;
			System.EventHandler previous;
			do
			{
				current = disconnected;
				System.EventHandler combined = (System.EventHandler)Delegate.Combine(current, handler);
				previous = Interlocked.CompareExchange<System.EventHandler>(ref disconnected, combined, current);
			}
			while (previous != current);
		}

		public void RemoveDisconnected(System.EventHandler handler)
		{
			// Same compare-and-swap retry as AddDisconnected. Removing a handler that is not
			// subscribed leaves the list unchanged, because Delegate.Remove returns its source in
			// that case.
			System.EventHandler current;
			System.EventHandler previous;
			do
			{
				current = disconnected;
				System.EventHandler remaining = (System.EventHandler)Delegate.Remove(current, handler);
				previous = Interlocked.CompareExchange<System.EventHandler>(ref disconnected, remaining, current);
			}
			while (previous != current);
		}

		/// <summary>
		/// The worker starts before the constructor returns, so requests are sent as soon as they
		/// are enqueued. If the client is null, every Send is skipped.
		/// </summary>
		public RequestDispatcher(EClientSocket client)
		{
			connection = new ItemGridControl.ConnectionState2();
			IsRunning = new ThreadSafeBool(false);
			lastSentTicks = new ConcurrentDictionary<Type, int>();
			queue = new ConcurrentQueue<Request>();
			logger = IB.Properties.Resources.GetLoggerInstance<string>(ref logger, IB.SerializationSupport.Ⴃ(0, null, 1076821454), 518, 'ɟ');
			connection.clientSocket = client;
			Thread thread = new Thread(RunWorker);
			thread.Name = ItemGridControl.ReadResourceName(7, 'e', 2125342218, 7L);
			// As a background thread, the worker does not keep the process alive on exit if Stop
			// is never called.
			thread.IsBackground = true;
			connection.workerThread = thread;
			connection.workerThread.Start();
		}

		/// <summary>
		/// The wait ends when the last item has been dequeued, not when it has been sent. The
		/// in-flight Send finishes before the loop checks the flag again, and Join gives it up to
		/// 10 seconds. Clearing workerThread makes a second Stop skip the join.
		/// </summary>
		public void Stop()
		{
			while (!queue.IsEmpty)
			{
				Thread.Sleep(25);
			}
			IsRunning.Value = true;
			if (connection.workerThread != null)
			{
				if (!connection.workerThread.Join(10000))
				{
					connection.workerThread.Abort();
				}
				connection.workerThread = null;
			}
		}

		private void ProcessQueue()
		{
			// Each pass takes at most one request, so requests go out strictly in FIFO order and
			// never overlap.
			while (!IsRunning.Value)
			{
				try
				{
					Request request;
					if (queue.TryDequeue(out request))
					{
						try
						{
							if (request == null)
							{
								// A null item ends the worker for good. It returns without setting
								// IsRunning, and the requests still queued behind it are never
								// sent.
								return;
							}
							int now = Environment.TickCount;
							Type type = request.GetType();
							int interval;
							if (!throttleIntervals.TryGetValue(type, out interval))
							{
								// int.MinValue serves as a "not throttled" marker. Throttled types
								// skip the lookup entirely.
								interval = int.MinValue;
							}
							if (interval != int.MinValue)
							{
								int lastSent;
								if (!lastSentTicks.TryGetValue(type, out lastSent))
								{
									lastSent = int.MinValue;
								}
								// The first send of a throttled type goes out at once, because no
								// earlier time exists to wait from.
								if (lastSent != int.MinValue)
								{
									// Example: last send at tick 5000, now 5400 with a 1000 ms
									// interval. Since 400 < 1000, the worker sleeps in 25 ms steps
									// until TickCount reaches at least 6000. In the default
									// unchecked context the subtraction still gives the right gap
									// when TickCount wraps. Nothing else is sent during the wait.
									while (now - lastSent < interval)
									{
										Thread.Sleep(25);
										now = Environment.TickCount;
									}
								}
							}
							try
							{
								// Logging is best effort. Any failure in serializing or formatting
								// is swallowed, so it can never stop the request from being sent.
								string json = JsonConvert.SerializeObject(request, Formatting.Indented);
								string typeName = request.GetType().Name;
								MarketOrderForm.LogDebugFormat<object, object, object, Logger, string>(logger, ItemGridControl.ReadResourceString(79191381, 25, 8), typeName, json, IB.ctlBookSettings.ႠႥ(578, 'ȑ'), 795, 814);
							}
							catch
							{
							}
							// The time stored is the one after any throttle wait. It is recorded
							// before Send, so a send that throws still counts toward the interval.
							lastSentTicks.AddOrUpdate(type, now, (key, previous) => now);
							request.Send(connection.clientSocket);
						}
						catch (IOException)
						{
							// The handler list is copied to a local before the null check, so a
							// handler removed at the same moment cannot cause a null call.
							System.EventHandler eventHandler = disconnected;
							if (eventHandler != null)
							{
								eventHandler(this, System.EventArgs.Empty);
							}
						}
						catch (Exception ex)
						{
							// Any other failure in Send is only logged. The request is not
							// retried, and the loop moves on.
							Logger.DFIB.Error(ex);
						}
					}
					// The worker sleeps after every pass, whether a request was sent or the queue
					// was empty. This polls an empty queue and limits sending to about one request
					// per 25 ms.
					Thread.Sleep(25);
				}
				catch (Exception ex)
				{
					// Keeps the worker alive if something outside the send block throws, for
					// example the disconnected handlers.
					Logger.DFIB.Error(ex);
				}
			}
		}

		/// <summary>
		/// Each Enqueue method builds one request and returns at once. The call happens later on
		/// the worker thread, and a failure there is not reported back to the caller.
		/// </summary>
		public void EnqueueAccountSummary(int requestId, string underlyingSymbol, string futFopExchange, string underlyingSecType, int underlyingConId)
		{
			ConcurrentQueue<Request> pending = queue;
			AccountSummaryRequest request = new AccountSummaryRequest();
			request.RequestId = requestId;
			request.UnderlyingSymbol = underlyingSymbol;
			request.FutFopExchange = futFopExchange;
			request.UnderlyingSecType = underlyingSecType;
			request.UnderlyingConId = underlyingConId;
			pending.Enqueue(request);
		}

		public void EnqueueContractDetails(int requestId, Contract contract)
		{
			// Contract is stored by reference, so changes the caller makes to it before the worker
			// sends it are what gets sent.
			ConcurrentQueue<Request> pending = queue;
			Request request = new ContractDetailsRequest2
			{
				RequestId = requestId,
				Contract = contract
			};
			pending.Enqueue(request);
		}

		public void EnqueueNamedRequest(int requestId, string pattern)
		{
			// Builds a ScannerRequest, which goes through the 1000 ms throttle.
			ConcurrentQueue<Request> pending = queue;
			Request request = new ScannerRequest
			{
				RequestId = requestId,
				Pattern = pattern
			};
			pending.Enqueue(request);
		}

		public void EnqueueCurrentTime()
		{
			queue.Enqueue(new CurrentTimeRequest());
		}

		public void EnqueueIdRequest(int marketDataType)
		{
			ConcurrentQueue<Request> pending = queue;
			IdRequest request = new IdRequest();
			request.MarketDataType = marketDataType;
			pending.Enqueue(request);
		}

		public void EnqueueScannerRequest(int requestId, string group, string tags)
		{
			ConcurrentQueue<Request> pending = queue;
			Request request = new NamedRequest
			{
				RequestId = requestId,
				Group = group,
				Tags = tags
			};
			pending.Enqueue(request);
		}

		public void EnqueueManagedAccounts()
		{
			queue.Enqueue(new ManagedAccountsRequest());
		}

		public void EnqueueCancelMarketData(int numIds)
		{
			ConcurrentQueue<Request> pending = queue;
			CancelMarketDataRequest request = new CancelMarketDataRequest();
			request.NumIds = numIds;
			pending.Enqueue(request);
		}

		public void EnqueueBoolStringRequest(bool subscribe, string account)
		{
			ConcurrentQueue<Request> pending = queue;
			BoolStringRequest request = new BoolStringRequest();
			request.Subscribe = subscribe;
			request.Account = account;
			pending.Enqueue(request);
		}

		public void EnqueueCancelDepth(int id)
		{
			ConcurrentQueue<Request> pending = queue;
			CancelHistoricalRequest request = new CancelHistoricalRequest();
			request.Id = id;
			pending.Enqueue(request);
		}

		public void EnqueueAccountUpdates(int tickerId)
		{
			ConcurrentQueue<Request> pending = queue;
			CancelDepthRequest request = new CancelDepthRequest();
			request.TickerId = tickerId;
			pending.Enqueue(request);
		}

		public void EnqueueBoolIdRequest(int tickerId, bool isSmartDepth)
		{
			ConcurrentQueue<Request> pending = queue;
			Request request = new BoolIdRequest
			{
				TickerId = tickerId,
				IsSmartDepth = isSmartDepth
			};
			pending.Enqueue(request);
		}

		public void EnqueueMarketData(int tickerId, Contract contract, string genericTickList, bool snapshot, bool regulatorySnapshot, System.Collections.Generic.List<TagValue> options)
		{
			ConcurrentQueue<Request> pending = queue;
			MarketDataRequest request = new MarketDataRequest();
			request.TickerId = tickerId;
			request.Contract = contract;
			request.GenericTickList = genericTickList;
			request.Snapshot = snapshot;
			request.RegulatorySnapshot = regulatorySnapshot;
			request.Options = options;
			pending.Enqueue(request);
		}

		public void EnqueueMarketDepth(int tickerId, Contract contract, int numRows, bool isSmartDepth, System.Collections.Generic.List<TagValue> options)
		{
			queue.Enqueue(new MarketDepthRequest
			{
				TickerId = tickerId,
				Contract = contract,
				NumRows = numRows,
				IsSmartDepth = isSmartDepth,
				Options = options
			});
		}

		public void EnqueueCancelOrder(int orderId)
		{
			ConcurrentQueue<Request> pending = queue;
			CancelOrderRequest request = new CancelOrderRequest();
			request.OrderId = orderId;
			pending.Enqueue(request);
		}

		public void EnqueuePlaceOrder(int orderId, Contract contract, Order order)
		{
			ConcurrentQueue<Request> pending = queue;
			Request request = new PlaceOrderRequest
			{
				OrderId = orderId,
				Contract = contract,
				Order = order
			};
			pending.Enqueue(request);
		}

		public void EnqueueAllOpenOrders()
		{
			queue.Enqueue(new AllOpenOrdersRequest());
		}

		public void EnqueueStringPair(int requestId, string account, string modelCode)
		{
			ConcurrentQueue<Request> pending = queue;
			Request request = new StringPairRequest
			{
				RequestId = requestId,
				Account = account,
				ModelCode = modelCode
			};
			pending.Enqueue(request);
		}

		public void EnqueueTickByTick(int value)
		{
			queue.Enqueue(new ServerLogRequest
			{
				Value = value
			});
		}

		public void EnqueueCancelAccountSummary(int marketRuleId)
		{
			queue.Enqueue(new AccountUpdatesRequest
			{
				MarketRuleId = marketRuleId
			});
		}

		public void EnqueueScanSubscription(int tickerId, Contract contract, string endDateTime, string duration, string barSize, string whatToShow, int useRth, int formatDate, bool keepUpToDate, System.Collections.Generic.List<TagValue> chartOptions)
		{
			ConcurrentQueue<Request> pending = queue;
			HistoricalDataRequest request = new HistoricalDataRequest();
			request.TickerId = tickerId;
			request.Contract = contract;
			request.EndDateTime = endDateTime;
			request.Duration = duration;
			request.BarSize = barSize;
			request.WhatToShow = whatToShow;
			request.UseRth = useRth;
			request.FormatDate = formatDate;
			request.KeepUpToDate = keepUpToDate;
			request.ChartOptions = chartOptions;
			pending.Enqueue(request);
		}

		public void EnqueueScanRequest(int requestId, string account, string modelCode, int conId)
		{
			ConcurrentQueue<Request> pending = queue;
			Request request = new ScanSubscriptionRequest
			{
				RequestId = requestId,
				Account = account,
				ModelCode = modelCode,
				ConId = conId
			};
			pending.Enqueue(request);
		}

		public void EnqueueCancelTickByTick(int id)
		{
			queue.Enqueue(new TickByTickRequest
			{
				Id = id
			});
		}

		public void EnqueueExerciseOption(int tickerId, Contract contract, string whatToShow, int useRth, int formatDate)
		{
			ConcurrentQueue<Request> pending = queue;
			Request request = new ExerciseOptionRequest
			{
				TickerId = tickerId,
				Contract = contract,
				WhatToShow = whatToShow,
				UseRth = useRth,
				FormatDate = formatDate
			};
			pending.Enqueue(request);
		}

		public void EnqueueExecutions(int requestId, ExecutionFilter filter)
		{
			ConcurrentQueue<Request> pending = queue;
			Request request = new ExecutionsRequest
			{
				RequestId = requestId,
				Filter = filter
			};
			pending.Enqueue(request);
		}

		public void EnqueueHistoricalTicks(int requestId, Contract contract, string startDateTime, string endDateTime, int numberOfTicks, string whatToShow, int useRth, bool ignoreSize, System.Collections.Generic.List<TagValue> options)
		{
			ConcurrentQueue<Request> pending = queue;
			HistoricalTicksRequest request = new HistoricalTicksRequest();
			request.RequestId = requestId;
			request.Contract = contract;
			request.StartDateTime = startDateTime;
			request.EndDateTime = endDateTime;
			request.NumberOfTicks = numberOfTicks;
			request.WhatToShow = whatToShow;
			request.UseRth = useRth;
			request.IgnoreSize = ignoreSize;
			request.Options = options;
			pending.Enqueue(request);
		}

		public void EnqueueCancelRealTime(int id)
		{
			queue.Enqueue(new CancelAccountSummaryRequest
			{
				Id = id
			});
		}

		public void EnqueueOptionCalc(int requestId, Contract contract, string tickType, int numberOfTicks, bool ignoreSize)
		{
			ConcurrentQueue<Request> pending = queue;
			Request request = new OptionCalcRequest
			{
				RequestId = requestId,
				Contract = contract,
				TickType = tickType,
				NumberOfTicks = numberOfTicks,
				IgnoreSize = ignoreSize
			};
			pending.Enqueue(request);
		}

		public void EnqueueCancelContract(int id)
		{
			queue.Enqueue(new CancelTickByTickRequest
			{
				Id = id
			});
		}

		public void EnqueueCancelFundamental(int id)
		{
			queue.Enqueue(new CancelContractRequest
			{
				Id = id
			});
		}

		/// <summary>
		/// Entry point of the worker thread. The thread ends when ProcessQueue returns, either
		/// because Stop set the flag or because a null request was dequeued.
		/// </summary>
		private void RunWorker()
		{
			ProcessQueue();
		}
	}
}
