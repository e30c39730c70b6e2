#pragma warning disable 1591

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using calneVo;
using zalneBex;

namespace SymbolGrid
{
	internal sealed partial class FeedBridge
	{
		static readonly char[] DashSeparator;
		static readonly char[] PipeSeparator;

		#region Events
		public static event ConnectedHandler Connected;
		public static event MessageHandler MessageCallback;
		public static event ErrorHandler Failed;
		#endregion

		internal static readonly ConcurrentDictionary<Socket, FeedBridge> Connections = new ConcurrentDictionary<Socket, FeedBridge>();
		internal static AutoResetEvent ConnectionAvailable = new AutoResetEvent(true);

		internal static readonly ThreadSafeBool IsRunning = new ThreadSafeBool(false);
		internal static readonly ConcurrentQueue<string> OutgoingMessages = new ConcurrentQueue<string>();
		internal static Obbeno.Obbeno Client;
		static AutoResetEvent ReadSignal = new AutoResetEvent(false);
		static Thread ReceiveThread;
		static Thread SendThread;
		static ConcurrentQueue<Tuple<FeedBridge, string>> PendingMessages = new ConcurrentQueue<Tuple<FeedBridge, string>>();
		static ConcurrentQueue<Tuple<FeedBridge, string, string[]>> IncomingQueue = new ConcurrentQueue<Tuple<FeedBridge, string, string[]>>();
		static ConcurrentQueue<Tuple<FeedBridge, string, string[]>> OutgoingQueue = new ConcurrentQueue<Tuple<FeedBridge, string, string[]>>();
		static object SyncRoot = new object();
		static List<FeedBridge> Sessions = new List<FeedBridge>();
		static DataFeed.SymbolSelectionCache SymbolCache = new DataFeed.SymbolSelectionCache();
		static ConcurrentDictionary<string, double> LastPrices = new ConcurrentDictionary<string, double>();
		static readonly ThreadSafeLong Sequence = new ThreadSafeLong(0);
		static readonly ConcurrentDictionary<string, DataFeed.Tick> Ticks = new ConcurrentDictionary<string, DataFeed.Tick>();

		private readonly ConnectionState Feed;
		public readonly ThreadSafeBool IsReady;
		private Obbeno.Resources.Errors.ErrorSource Data;

		public string GetSymbol() => this.Data.Ⴍ;

		public static void StartThreads()
		{
			IsRunning.Value = false;
			// Fresh handles replace any left by an earlier StopThreads, which disposes and nulls
			// them; ConnectionAvailable starts signalled so the first waiter passes at once.
			ReadSignal = new AutoResetEvent(false);
			ConnectionAvailable = new AutoResetEvent(true);
			ReceiveThread = new Thread(ReceiveLoop)
			{
				Name = SymbolSelectionDialog.GetCachedString(911228005, 8L, 5, 13),
				IsBackground = true
			};
			ReceiveThread.Start();
			SendThread = new Thread(SendLoop)
			{
				Name = global::SymbolGrid.SelectionHolder.DecodeString(0, 277568491, null),
				Priority = ThreadPriority.AboveNormal,
				IsBackground = true
			};
			SendThread.Start();
		}
		public static void StopThreads()
		{
			// IsRunning works as a stop flag here: StartThreads clears it and StopThreads sets it
			// before joining, so the loops presumably exit when it turns true.
			IsRunning.Value = true;

			if (ReceiveThread != null)
			{
				// Each worker gets up to ten seconds to finish on its own before it is aborted, so
				// shutdown can block for as long as twenty seconds in total.
				if (!ReceiveThread.Join(10000))
					ReceiveThread.Abort();
				ReceiveThread = null;
			}

			if (SendThread != null)
			{
				if (!SendThread.Join(10000))
					SendThread.Abort();
				SendThread = null;
			}

			// The events are disposed only after both threads have stopped, so neither loop is
			// left waiting on a disposed handle.
			if (ReadSignal != null)
			{
				ReadSignal.Dispose();
				ReadSignal = null;
			}

			if (ConnectionAvailable != null)
			{
				ConnectionAvailable.Dispose();
				ConnectionAvailable = null;
			}

		}

		#region Part of lib
		public FeedBridge(string symbol, ConnectionState mode)
		{
			Data = new Obbeno.Resources.Errors.ErrorSource
			{
				Ⴃ = string.Empty,
				Ⴄ = new byte[1024],
			};
			IsReady = new ThreadSafeBool(false);
			lock (SyncRoot)
				Sessions.Add(this);

			this.Feed = mode;
			this.Data.Ⴍ = symbol;
			this.Connect();
		}

		public void Disconnect()
		{

			// A session whose connect failed or that was already disconnected has no socket, so it
			// is only logged and left in Sessions.
			if (this.Data.Ⴈ == null)
			{
				SymbolGridPanel.WriteLog<Logger, object>(LiquiditySummary.SelectLogger(122, 50), SymbolSelectionDialog.GetCachedString(911227986, 10L, 7, 9), 'ʤ', 'ʇ');

				return;
			}

			Socket socket = null;
			try
			{
				if (Connections.TryRemove(this.Data.Ⴈ, out FeedBridge instance))
					SymbolGridPanel.WriteLog<Logger, object>(LiquiditySummary.SelectLogger(65, 9), Bootstrap.Ⴐ(448981268, typeof(ConnectionDetails), 6), 'ů', 'ŋ');

				// The field is cleared before shutdown so that a second Disconnect takes the early
				// return instead of closing the same socket twice.
				socket = this.Data.Ⴈ;
				this.Data.Ⴈ = null;

				if (socket.Connected)
					socket.Shutdown(SocketShutdown.Both);
				socket.Disconnect(false);
				socket.Close();
				socket.Dispose();
				socket = null;
			}
			catch (Exception ex)
			{
				Logger.DFObbeno.Error(ex);
			}
			finally
			{
				// Removal runs in finally, so the session leaves Sessions even when the socket
				// teardown throws.
				lock (SyncRoot)
					Sessions.Remove(this);
			}
		}

		private void Connect()
		{
			try
			{
				this.Data.Ⴈ = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				// The socket is registered before connecting; when the connect fails it is closed
				// but stays a key in Connections.
				Connections.TryAdd(this.Data.Ⴈ, this);

				this.Data.Ⴈ.LingerState.Enabled = false;
				Obbeno.Resources.Obbeno.SetNoDelay(this.Data.Ⴈ, true, 'U', 'H');
				SymbolEditor.SetSocketTimeout(this.Data.Ⴈ, 1000, '\u000C', 46);
				SymbolEditor.SetSocketTimeout(this.Data.Ⴈ, 10, 'Ƨ', 388);
				try
				{
					// Connect failures are swallowed here and handled below by checking Connected.
					this.Data.Ⴈ.Connect(ResolveHost(SymbolSelectionDialog.GetCachedString(911227709, 11L, 3, 14)), 5333);
				}
				catch
				{
				}

				if (!this.Data.Ⴈ.Connected)
				{
					// A failed connect is reported to the queue and the listeners (as FeedSession.Connect does).
					IsReady.Value = true;
					this.Data.Ⴈ.Close();
					this.Data.Ⴈ.Dispose();
					this.Data.Ⴈ = null;
					string message = Obbeno.Resources.Obbeno.Ⴄ(2128345945, 2, '\u001D', 5) + this.Data.Ⴍ;
					OutgoingMessages.Enqueue(message);
					MessageCallback?.Invoke(this, message);
					return;
				}

				// A connected bridge reads its lines and sends its request first, in ASCII (as FeedSession.Connect).
				this.Data.Reader = new ControlHelpers();
				this.Data.Ⴈ.Send(System.Text.Encoding.ASCII.GetBytes(this.Data.Ⴍ));
			}
			catch (Exception ex)
			{
				string error = $"{ex.Message}{Obbeno.Resources.Obbeno.Ⴄ(2128345817, 8, '\u0004', 8)}{AsyncLogger.PendingCount()}";
    
				IsReady.Value = true;
				MessageCallback?.Invoke(this, error);
			}
		}

		public string GetName() => this.Data.Ⴃ;
		public ConnectionState GetFeed() => Feed;
		#endregion
	}
}
