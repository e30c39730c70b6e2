/*
 * Keeps TCP clients connected to a feed port and turns their byte stream into text lines handed to
 * subclasses. Each constructor connects once to the port it is given and, on success, registers
 * the instance in the shared Instances set and calls OnConnected. StartWorker runs one background
 * thread that repeatedly walks a snapshot of that set, and each client's ProcessInput drains
 * available bytes under its lock, splits complete lines and passes each one to HandleMessage.
 * Dispose removes the client from the set and closes the socket under the same lock, so the worker
 * does not read from a socket while it is being torn down.
 */
using calneVo;
using zalneBex;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AccountTabs
{
	internal abstract class FeedClientBase : IDisposable
	{
		internal static readonly char[] Separators;
		/// <summary>
		/// Used as a thread-safe set of connected clients; the value is always 0 and only the keys
		/// matter.
		/// </summary>
		protected static readonly ConcurrentDictionary<FeedClientBase, int> Instances;
		protected static readonly ThreadSafeBool ShutdownFlag;
		protected static Thread WorkerThread;
		protected Socket socket;
		/// <summary>
		/// Holds the received text after the last '\n', carried into the next ProcessInput call
		/// until its line is completed.
		/// </summary>
		protected string pendingText;
		/// <summary>
		/// Set from the constructor's port argument, so GetState returns the port number.
		/// </summary>
		private int state;
		private EventHandler<string> messageReceived;
		private bool disposed;

		internal bool IsConnected;
		/// <summary>
		/// Its tag is the lock object shared by CloseConnection and ReceiveAvailable, so a receive
		/// and socket disposal never overlap.
		/// </summary>
		private ChartOrderPanel.TagHolder lockHolder;
		internal DataFeed.NewQuoteHandler QuoteHandler;

		protected abstract void OnConnected();

		protected abstract void HandleMessage(ref string message);

		public virtual int GetState() => this.state;

		private void SetState(int value)
		{
			this.state = value;
		}

		public virtual bool IsSocketOpen()
		{
			return socket != null && socket.Connected;
		}

		public void AddMessageHandler(EventHandler<string> handler)
		{
			EventHandler<string> current = messageReceived;
			EventHandler<string> original;
			// Retries the swap until no other thread changed messageReceived between the read and
			// CompareExchange, so concurrent adds are not lost.
			do
			{
				original = current;
				EventHandler<string> combined = (EventHandler<string>)Delegate.Combine(original, handler);
				current = Interlocked.CompareExchange(ref messageReceived, combined, original);
			}
			while (current != original);
		}

		public void RemoveMessageHandler(EventHandler<string> handler)
		{
			EventHandler<string> current = messageReceived;
			EventHandler<string> original;
			// Same compare-and-swap retry as AddMessageHandler; removing a handler that is not in
			// the list leaves it unchanged.
			do
			{
				original = current;
				EventHandler<string> remaining = (EventHandler<string>)Delegate.Remove(original, handler);
				current = Interlocked.CompareExchange(ref messageReceived, remaining, original);
			}
			while (current != original);
		}

		public FeedClientBase(int port)
		{
			lockHolder = new ChartOrderPanel.TagHolder();
			object syncRoot = new object();
			lockHolder.tag = syncRoot;
			this.pendingText = string.Empty;
			try
			{
				SetState(port);
				socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				// Disables lingering on close and Nagle batching so small feed messages go out
				// without delay.
				socket.LingerState.Enabled = false;
				socket.NoDelay = true;
				try
				{
					// A connection failure is swallowed here and detected by the Connected check
					// below.
					socket.Connect(ViewMetrics.ResolveString('E', 8, 839187456), port);
				}
				catch
				{
				}
				// On failure the socket is released and set to null, so IsSocketOpen returns false
				// and ProcessInput returns early; the instance is never registered with the
				// worker.
				if (!socket.Connected)
				{
					socket.Close();
					socket.Dispose();
					socket = null;
					messageReceived?.Invoke(this, string.Format(EmbeddedResources.DecodeStringEntry(2, null, 1020555470), port));
					return;
				}
				// Registering lets the worker thread poll this client; OnConnected runs
				// afterwards, so the worker may already be polling while OnConnected runs.
				Instances.AddOrUpdate(this, 0, (FeedClientBase client, int count) => 0);
				this.OnConnected();
			}
			catch (Exception ex)
			{
				Logger.DFEvdalor.Error(ex);
				string str = ex.Message;
				this.messageReceived?.Invoke(this, str);
			}
		}

		protected virtual void CloseConnection(bool disposing)
		{
			// Repeat calls do nothing once disposed is set.
			if (disposed)
			{
				return;
			}
			// Removed from the set first so the worker stops picking up this client.
			Instances.TryRemove(this, out _);
			if (disposing)
			{
				object syncRoot = lockHolder.tag;
				bool lockTaken = false;
				try
				{
					Monitor.Enter(syncRoot, ref lockTaken);
					if (socket != null)
					{
						if (socket.Connected)
						{
							socket.Close();
						}
						socket.Dispose();
						socket = null;
					}
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(syncRoot);
					}
				}
			}
			// Set even when disposing is false, in which case the socket is left untouched.
			disposed = true;
		}

		public void Dispose()
		{
			CloseConnection(disposing: true);
		}

		static FeedClientBase()
		{
			Separators = new char[] { ';' };
			Instances = new ConcurrentDictionary<FeedClientBase, int>();
			ShutdownFlag = new ThreadSafeBool(value: false);
			FeedClientBase.WorkerThread = null;
		}

		public static void StartWorker()
		{
			ShutdownFlag.Value = false;
			Thread thread = new Thread(FeedClientBase.PollInstances);
			thread.Name = ViewMetrics.ResolveString('\u001F', 6, 839187474);
			thread.IsBackground = true;
			thread.Priority = ThreadPriority.BelowNormal;
			FeedClientBase.WorkerThread = thread;
			FeedClientBase.WorkerThread.Start();
		}

		public static void StopWorker()
		{
			ShutdownFlag.Value = true;
			if (FeedClientBase.WorkerThread != null)
			{
				// Waits up to 10 seconds for PollInstances to see the flag and exit before
				// aborting the thread.
				if (!FeedClientBase.WorkerThread.Join(10000))
				{
					FeedClientBase.WorkerThread.Abort();
				}
				FeedClientBase.WorkerThread = null;
			}
		}

		protected static void PollInstances()
		{
			while (!ShutdownFlag.Value)
			{
				try
				{
					bool result = false;
					// ConcurrentDictionary.Keys returns a snapshot, so clients added or removed
					// during the loop do not disturb iteration.
					object keys = FeedClientBase.Instances.Keys;
					if (keys is ICollection<FeedClientBase> collection)
					{
						foreach (FeedClientBase client in collection)
						{
							// A client disposed after the snapshot was taken is skipped.
							if (client == null || client.disposed)
							{
								continue;
							}
							result |= client.ProcessInput();
						}
					}
					// Sleeps 20 ms only when no client received bytes this pass, so busy feeds are
					// drained back to back.
					if (!result)
					{
						Thread.Sleep(20);
					}
				}
				catch (Exception e)
				{
					Logger.DFEvdalor.Error(e);
				}
			}
		}

		protected virtual void RaiseMessage(string value)
		{
			messageReceived?.Invoke(this, value);
		}

		protected virtual bool ProcessInput()
		{
			if (socket == null)
			{
				return false;
			}
			if (disposed)
			{
				return false;
			}
			// A fresh 1 MB buffer on each call; one receive reads at most that much and the rest
			// stays in the socket for later passes.
			byte[] buffer = new byte[1048576];
			bool flag = false;
			Queue<string> queue = new Queue<string>();
			try
			{
				ReceiveAvailable(ref buffer, out int num);
				if (num > 0)
				{
					// The return value reports that bytes arrived, even if no complete line did.
					flag = true;
					try
					{
						pendingText += Encoding.ASCII.GetString(buffer, 0, num);
						int index;
						// For example, pendingText "A;1\r\nB;2" yields the line "A;1" and leaves
						// "B;2" waiting for more bytes.
						while ((index = pendingText.IndexOf('\n')) >= 0)
						{
							// Cuts the '\n' and a '\r' directly before it, so a "\r\n" terminator
							// is dropped and a bare "\n" line keeps all of its characters.
							string item = pendingText.Substring(0, index > 0 && pendingText[index - 1] == '\r' ? index - 1 : index);
							pendingText = pendingText.Substring(index + 1);
							queue.Enqueue(item);
						}
					}
					catch (Exception ex)
					{
						Logger.DFEvdalor.Error(ex);
					}
				}
				// Only for port 10003, logs at debug level any partial line still waiting after
				// this read.
				if (GetState() == 10003 && !string.IsNullOrWhiteSpace(pendingText))
				{
					Logger.DFEvdalor.Debug(EmbeddedResources.DecodeStringEntry(6, null, 1020555313) + pendingText);
				}
				// Lines are handled in arrival order; an exception from HandleMessage ends this
				// call and the lines still queued are dropped.
				while (queue.Count > 0)
				{
					string line = queue.Dequeue();
					HandleMessage(ref line);
				}
			}
			catch (Exception ex)
			{
				Logger.DFEvdalor.Error(ex);
			}
			return flag;
		}

		/// <summary>
		/// Expects parts[1] as a text prefix and parts[2] as an integer code; any other shape, or a
		/// code absent from ErrorCodeTable.Messages, is logged as invalid and ignored.
		/// </summary>
		protected static void ParseCommand(ref string message, ref string[] parts)
		{
			if (parts == null || parts.Length < 3)
			{
				Logger.DFEvdalor.Error("DFSyncCodeBook.SetQuote. not valid message: " + message);
				return;
			}
			string arg = parts[1];
			if (!int.TryParse(parts[2], NumberStyles.Any, CultureInfo.InvariantCulture, out int result))
			{
				Logger.DFEvdalor.Error("DFSyncCodeBook.SetQuote. not valid message: " + message);
				return;
			}
			if (!ErrorCodeTable.Messages.TryGetValue(result, out Tuple<string, string> value))
			{
				Logger.DFEvdalor.Error("DFSyncCodeBook.SetQuote. not valid message: " + message);
				return;
			}
			string text = string.Format(ViewMetrics.ResolveString('E', 2, 839187504), value.Item1, value.Item2);
			// The prefix is added only when parts[1] is non-empty and differs from the resource
			// string it is compared with.
			if (!string.IsNullOrEmpty(arg) && arg != EmbeddedResources.DecodeStringEntry(5, null, 1020555379))
			{
				text = string.Format(ViewMetrics.ResolveString('Y', 6, 839187508), arg, text);
			}
			Logger.DFEvdalor.Error(text);
		}

		/// <summary>
		/// Leaves value at defaultValue for a null array, an out-of-range index, a blank field or
		/// unparsable text. With NumberStyles.Any and the invariant culture, "1,000" parses as 1000
		/// and "(5)" as -5.
		/// </summary>
		protected static void ParseValue(ref string[] parts, int index, out double value, double defaultValue = 0.0)
		{
			value = defaultValue;
			if (parts == null || index < 0 || index >= parts.Length)
			{
				return;
			}
			if (string.IsNullOrWhiteSpace(parts[index]))
			{
				return;
			}
			if (!double.TryParse(parts[index], NumberStyles.Any, CultureInfo.InvariantCulture, out value))
			{
				// TryParse writes 0 on failure, so the default is restored here.
				value = defaultValue;
			}
		}

		/// <summary>
		/// Reads only bytes already available so the worker never blocks on one quiet client; count
		/// ends as the number of bytes Receive copied, which is limited by the buffer length.
		/// </summary>
		private void ReceiveAvailable(ref byte[] buffer, out int count)
		{
			count = 0;
			if (buffer == null || buffer.Length < 1)
			{
				return;
			}
			if (disposed)
			{
				return;
			}
			object syncRoot = lockHolder.tag;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(syncRoot, ref lockTaken);
				Socket current = socket;
				count = current == null ? 0 : current.Available;
				if (count > 0)
				{
					count = Math.Min(count, buffer.Length);
					// Receive fills the buffer from index 0 and returns the number of bytes
					// actually read.
					count = socket?.Receive(buffer) ?? 0;
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(syncRoot);
				}
			}
		}
	}
}
