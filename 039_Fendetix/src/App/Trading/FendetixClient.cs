/*
 * Wraps a connection object held in the field `connection`, exposing its connection state, server
 * URL and five of its events through this client. The forwarded events attach handlers directly to
 * the connection's own delegate fields, so the connection raises them. Other events, such as
 * closing, errors and trades, are declared on this class itself. The remaining fields hold the
 * access token and currency and instrument dictionaries, plus pending callbacks, a message queue,
 * two threads and a running flag. Instances share one set of index prices and a start time through
 * static fields.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Windows.Forms;
using Fendetix;
using Fendetix.Properties;
using calneVo;
using beeBookDX;
using renlaVel;
using beeHistoricalData;
using zalneBex;
using beeSettings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json;
using RestSharp;
using WebSocketSharp;
using ErrorEventArgs = WebSocketSharp.ErrorEventArgs;

namespace App.Trading
{
	internal sealed partial class FendetixClient : IDisposable
	{
		/// <summary>
		/// Imports the Win32 call that sets the system clock. The return value is false on failure,
		/// and SetLastError lets the caller then read the error code through
		/// Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "SetSystemTime", SetLastError = true)]
		public static extern bool SetSystemTime(ref FendetixClient.SystemTime time);

		/// <summary>
		/// Reads the connection on every call instead of caching a value, so the result follows the
		/// connection's current state. It throws if `connection` has not been assigned yet.
		/// </summary>
		public bool IsConnected
		{
			get
			{
				return this.connection.IsConnected;
			}
		}

		public string AccessToken
		{
			get
			{
				return this.accessToken;
			}
			// The setter is private, so only this class can replace the token.
			private set
			{
				this.accessToken = value;
			}
		}

		/// <summary>
		/// No URL is stored here: both accessors go through to the connection, so setting it
		/// changes the connection's own ServerUrl.
		/// </summary>
		public string ServerUrl
		{
			get
			{
				return this.connection.ServerUrl;
			}
			private set
			{
				this.connection.ServerUrl = value;
			}
		}

		/// <summary>
		/// Returns the live dictionary, not a copy. Callers see later changes and can add or remove
		/// entries themselves.
		/// </summary>
		public ConcurrentDictionary<string, FendetixCurrency> Currencies
		{
			get
			{
				return this.currencies;
			}
		}

		public event EventHandler StateChanged
		{
			// Lock-free add: it reads the current delegate, builds the combined list, and
			// CompareExchange stores that list only if the field still holds what was read. If
			// another thread changed the field in between, the loop retries with the newer value,
			// so concurrent subscriptions are not lost.
			add
			{
				EventHandler eventHandler = this.connection.StateChanged;
				for (;;)
				{
					EventHandler eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.connection.StateChanged, value2, eventHandler2);
					if (eventHandler == eventHandler2)
					{
						break;
					}
				}
			}
			// Mirrors the add loop with Delegate.Remove. Removing a handler that was never added
			// leaves the list as it was, so the exchange succeeds without any change.
			remove
			{
				EventHandler eventHandler = this.connection.StateChanged;
				for (;;)
				{
					EventHandler eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.connection.StateChanged, value2, eventHandler2);
					if (eventHandler == eventHandler2)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Uses the same compare-and-swap loop as StateChanged, but against the connection's
		/// MessageReceived field.
		/// </summary>
		public event EventHandler<MessageEventArgs> MessageReceived
		{
			add
			{
				EventHandler<MessageEventArgs> eventHandler = this.connection.MessageReceived;
				for (;;)
				{
					EventHandler<MessageEventArgs> eventHandler2 = eventHandler;
					EventHandler<MessageEventArgs> value2 = (EventHandler<MessageEventArgs>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<MessageEventArgs>>(ref this.connection.MessageReceived, value2, eventHandler2);
					if (eventHandler == eventHandler2)
					{
						break;
					}
				}
			}
			remove
			{
				EventHandler<MessageEventArgs> eventHandler = this.connection.MessageReceived;
				for (;;)
				{
					EventHandler<MessageEventArgs> eventHandler2 = eventHandler;
					EventHandler<MessageEventArgs> value2 = (EventHandler<MessageEventArgs>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<MessageEventArgs>>(ref this.connection.MessageReceived, value2, eventHandler2);
					if (eventHandler == eventHandler2)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Uses the same forwarding loop, targeting the connection's IndexNameReceived field.
		/// </summary>
		public event EventHandler<string> IndexNameReceived
		{
			add
			{
				EventHandler<string> eventHandler = this.connection.IndexNameReceived;
				for (;;)
				{
					EventHandler<string> eventHandler2 = eventHandler;
					EventHandler<string> value2 = (EventHandler<string>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<string>>(ref this.connection.IndexNameReceived, value2, eventHandler2);
					if (eventHandler == eventHandler2)
					{
						break;
					}
				}
			}
			remove
			{
				EventHandler<string> eventHandler = this.connection.IndexNameReceived;
				for (;;)
				{
					EventHandler<string> eventHandler2 = eventHandler;
					EventHandler<string> value2 = (EventHandler<string>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<string>>(ref this.connection.IndexNameReceived, value2, eventHandler2);
					if (eventHandler == eventHandler2)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Uses the same forwarding loop, targeting the connection's OrderUpdated field.
		/// </summary>
		public event EventHandler<FendetixOpenOrder> OrderUpdated
		{
			add
			{
				EventHandler<FendetixOpenOrder> eventHandler = this.connection.OrderUpdated;
				for (;;)
				{
					EventHandler<FendetixOpenOrder> eventHandler2 = eventHandler;
					EventHandler<FendetixOpenOrder> value2 = (EventHandler<FendetixOpenOrder>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<FendetixOpenOrder>>(ref this.connection.OrderUpdated, value2, eventHandler2);
					if (eventHandler == eventHandler2)
					{
						break;
					}
				}
			}
			remove
			{
				EventHandler<FendetixOpenOrder> eventHandler = this.connection.OrderUpdated;
				for (;;)
				{
					EventHandler<FendetixOpenOrder> eventHandler2 = eventHandler;
					EventHandler<FendetixOpenOrder> value2 = (EventHandler<FendetixOpenOrder>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<FendetixOpenOrder>>(ref this.connection.OrderUpdated, value2, eventHandler2);
					if (eventHandler == eventHandler2)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Uses the same forwarding loop, targeting the connection's PositionUpdated field.
		/// </summary>
		public event EventHandler<FendetixPositionItem> PositionUpdated
		{
			add
			{
				EventHandler<FendetixPositionItem> eventHandler = this.connection.PositionUpdated;
				for (;;)
				{
					EventHandler<FendetixPositionItem> eventHandler2 = eventHandler;
					EventHandler<FendetixPositionItem> value2 = (EventHandler<FendetixPositionItem>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<FendetixPositionItem>>(ref this.connection.PositionUpdated, value2, eventHandler2);
					if (eventHandler == eventHandler2)
					{
						break;
					}
				}
			}
			remove
			{
				EventHandler<FendetixPositionItem> eventHandler = this.connection.PositionUpdated;
				for (;;)
				{
					EventHandler<FendetixPositionItem> eventHandler2 = eventHandler;
					EventHandler<FendetixPositionItem> value2 = (EventHandler<FendetixPositionItem>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<FendetixPositionItem>>(ref this.connection.PositionUpdated, value2, eventHandler2);
					if (eventHandler == eventHandler2)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Static and readonly, so it is set once per process and shared by every client instance.
		/// </summary>
		private static readonly DateTime StartTime;

		private string connectionId;

		/// <summary>
		/// Static, so every client instance reads and writes the same price map.
		/// </summary>
		private static readonly ConcurrentDictionary<string, double> indexPrices;

		/// <summary>
		/// The field reference is readonly, but the dictionary's entries can still change. The keys
		/// are strings, and each value is a callback that takes a string.
		/// </summary>
		private readonly ConcurrentDictionary<string, Action<string>> pendingCallbacks;

		private readonly ConcurrentQueue<string> pendingMessages;

		private Thread receiveThread;

		private Thread dispatchThread;

		private readonly ThreadSafeBool isRunning;

		/// <summary>
		/// Maps a string key to a 64-bit unsigned value. The next dictionary has the same shape.
		/// </summary>
		private readonly ConcurrentDictionary<string, ulong> lastTimestamps;

		private readonly ConcurrentDictionary<string, ulong> lastOrderIds;

		private readonly ConcurrentDictionary<string, FendetixCurrency> currencies;

		private readonly ConcurrentDictionary<string, List<FendetixInstrument>> instrumentsByCurrency;

		private readonly ConcurrentDictionary<string, FendetixInstrument> instruments;

		private string accessToken;

		/// <summary>
		/// These three events are ordinary field-like events declared on this class, unlike the
		/// forwarded events above that live on the connection.
		/// </summary>
		public event EventHandler<CloseEventArgs> ConnectionClosed;

		public event EventHandler<ErrorEventArgs> ErrorRaised;

		public event EventHandler<FendetixTrade> TradeReceived;

		private EventHandler<IndexSubscriptionData> indexDataHandler;

		/// <summary>
		/// This is a plain private delegate field, not an event, so only this class can attach
		/// handlers to it or invoke it.
		/// </summary>
		private EventHandler<TickerSubscriptionData> TickerReceived;

		private EventHandler<HistoricalDataSubscriptionParams> historicalDataHandler;

		/// <summary>
		/// Flag kept for the IDisposable implementation.
		/// </summary>
		private bool disposed;

		private static string PrimaryText;

		private static string SecondaryText;

		private static string TertiaryText;

		private static string QuaternaryText;

		private string authCode;

		/// <summary>
		/// Backs IsConnected, ServerUrl and every forwarded event. It must be assigned before any
		/// of them is used, or a NullReferenceException follows.
		/// </summary>
		private CollectionHelpers.FeedState connection;
	}
}
