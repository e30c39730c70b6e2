/*
 * Connects and disconnects a trading data feed. Login refuses users holding a given permission,
 * then makes an HTTP GET built from the login control's address and requires an exact reply. It
 * then opens a TCP socket, starts a message thread and a socket-reading thread, sends four
 * start-up messages, loads accounts and ticks, and opens the history database. Logout undoes these
 * steps: it flags and aborts both threads, stops the subscription feed, closes the socket taken
 * under socketLock, closes the database and can raise the logged-out event. Shared state lives in
 * concurrent dictionaries and thread-safe flags.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using LannoVia.Resources;
using Trading.Ui;

namespace LannoVia
{
	public partial class LannoVia : IDataFeed
	{
		/// <summary>
		/// Runs once before the type is first used and attaches cache validation to symbol
		/// deserialization for the life of the process.
		/// </summary>
		static LannoVia()
		{
			SymbolSelection.OnSymbolDeserialized += BarSelectorCache.Instance.ValidateSelection;
		}

		private readonly ConcurrentDictionary<string, OpenPosition> portfolio
			   = new ConcurrentDictionary<string, OpenPosition>();
		private SymbolSelectionCache m_editedSymbols = new SymbolSelectionCache();
		private readonly ConcurrentDictionary<string, SingleRealMarketOrder> m_orderMap
			 = new ConcurrentDictionary<string, SingleRealMarketOrder>();
		private readonly ConcurrentDictionary<string, OrderRequest> m_orderRequests
			 = new ConcurrentDictionary<string, OrderRequest>();
		private readonly ConcurrentDictionary<string, AccountSummary> m_accountDetails
			 = new ConcurrentDictionary<string, AccountSummary>();
		private readonly SymbolSelectionCache m_createdSymbolsCache = new SymbolSelectionCache();
		private readonly ConcurrentDictionary<string, double> m_ticks
			  = new ConcurrentDictionary<string, double>();
		private readonly ThreadSafeBool HasReceivedRealTimeData = new ThreadSafeBool(false);
		private readonly object socketLock = new object();
		private readonly List<byte> m_ReceivedData = new List<byte>();
		private ConcurrentQueue<Message> m_Messages = new ConcurrentQueue<Message>();
		private readonly List<QuoteRecord> m_Orders = new List<QuoteRecord>();
		private DateTime m_lastQuoteDateTime = DateTime.MinValue;

		private readonly ThreadSafeBool RealTimeNotifications = new ThreadSafeBool(true);
		private readonly ThreadSafeBool EXIT_THREADS = new ThreadSafeBool(false);
		private readonly ThreadSafeBool SuspendMessages = new ThreadSafeBool(false);

		/// <summary>
		/// The edited symbols are loaded before this object is published as the current instance,
		/// so if loading throws, no instance is set.
		/// </summary>
		public LannoVia()
		{
			LoadEditedSymbols();
			SetCurrentInstance(this);
		}

		private static void SetCurrentInstance(LannoVia df)
		{
			instance = df;
		}

		#region IDataFeed implementation
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void OrderConfirmationDisabled()
		{
		}

		public void ShowDisclaimers() { }

		public LoginControl GetLoginControl() { return new ctlLogin(); }

		/// <summary>
		/// A null control returns false without a cast, but a non-null control of another type
		/// throws InvalidCastException.
		/// </summary>
		public bool ValidateLoginParameters(LoginControl ctl)
		{
			return null != ctl && ((ctlLogin)ctl).ValidateLoginParameters();
		}

		private readonly ThreadSafeBool m_readMifidTicks = new ThreadSafeBool(false);

		public int GetProtocolVersion() { return 1; }
		public void LogOut() { INT_LogOut(true); }

		public bool Login(LoginControl ctl) { return INT_Login(ctl, true); }

		private readonly ThreadSafeLong m_lastSubscription = new ThreadSafeLong(Properties.Resources.ComputeSeed(501, 445));

		/// <summary>
		/// withEvents is false on the failed-login path, so subscribers never see a logout for a
		/// login that did not complete.
		/// </summary>
		private void INT_LogOut(bool withEvents)
		{
			// The exit flag is raised before the threads are aborted, and login clears it again
			// before starting new threads.
			EXIT_THREADS.Value = true;
			if (m_DataThread != null)
			{
				m_DataThread.Abort();
				m_DataThread = null;
			}
			if (m_MessagesThread != null)
			{
				m_MessagesThread.Abort();
				m_MessagesThread = null;
			}
			SubscriptionHub.StopFeed();
			try
			{
				Socket s;
				// Swapping the field to null under the lock lets only one caller get the socket
				// and close it; a concurrent caller sees null and skips it.
				lock (socketLock)
				{
					s = m_Socket;
					m_Socket = null;
				}
				if (s != null)
				{
					s.Shutdown(SocketShutdown.Both);
					// Waits up to five seconds for queued data to be sent before the socket is
					// released.
					s.Close(5);
					s.Dispose();
				}
			}
			catch (Exception ex)
			{
				Logger.DFIWBank.Error(Properties.Resources.DecryptString(864817720, 0L, null, 2) + ex.Message);
			}
			// Socket errors are caught above, so they never stop the database cleanup; the
			// database is optimized only when open but is disposed either way.
			try
			{
				if (historyDB != null)
				{
					if (historyDB.State == System.Data.ConnectionState.Open)
					{
						OptimizeHistoryDatabase();
						historyDB.Close();
					}
					historyDB.Dispose();
					historyDB = null;
				}
			}
			catch (Exception err)
			{
				Logger.DFIWBank.Error(Properties.Resources.DecryptString(864817723, 4L, null, 1) + err.Message);
			}
			if (withEvents && LoggedOutHandler != null)
				LoggedOutHandler(this, EventArgs.Empty); // Disconnected
		}
		#endregion

		#region LOGIN

		private bool INT_Login(LoginControl ctl, bool withEvents)
		{
			// A negative user ID skips the permission check.
			if (UserInfo.ID >= 0)
			{
				if (UserInfo.HasPermission(UserPermissions.FENDETIX_ONLY))
				{
					string msg = Resources.LannoVia.ResourceText17();
					Logger.DFIWBank.Error(msg);
					ctlLogin.ShowMessageBox<IWin32Window, string, string>(Resources.LannoVia.ResourceText15(), msg, true, null, 499, 'Ƈ');
					return false;
				}
			}
			// Cleared so that a failed attempt leaves no stored control; it is set again only
			// after both threads have started.
			m_LoginControl = null;
			ctlLogin c = ctl as ctlLogin;
			if (c == null)
				return false;
			bool success = false;

			string response = null;
			Exception err = null;
			string url = string.Format(ErrCodes.DecodeString(267999992, 9, 2, 1),
				HttpUtility.UrlEncode(c.GetIP()),
				QuoteRecord.DecodeString(8, 1849356453, '1'),
				QuoteRecord.DecodeString(3, 1849356469, ','));
			// If the HTTP request fails, the error is logged when present and login returns before
			// any socket exists.
			if (!SymbolEditForm.TryHttpGet(url, ref response, ref err, 2, 0,
					QuoteRecord.DecodeString(1, 1849357038, '\u0093'),
					QuoteRecord.DecodeString(2, 1849357037, '§'), 664, 'ʏ'))
			{
				if (err != null)
					Logger.DFIWBank.Error(SymbolDetailsPanel.DecodeString(1063058171, 1, 30), err);
				return false;
			}
			// Needs exact string equality, so a null or differently cased reply fails.
			success = response == SymbolDetailsPanel.DecodeString(1063057810, 0, 22);
			if (!success)
			{
				m_LoginControl = null;
				Logger.DFIWBank.Error(SymbolDetailsPanel.DecodeString(1063058120, 0, 1) + response);
				return false;
			}
			Logger.DFIWBank.Info(Properties.Resources.DecryptString(864817707, 6L, null, 8));
			try
			{
				m_Socket =
					 new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

				// Connect blocks until the fixed TCP port answers or throws, and the catch below
				// handles that throw.
				m_Socket.Connect(c.GetIP(), 12367);
				m_Socket.NoDelay = true;
				EXIT_THREADS.Value = false;
				SubscriptionHub.StartFeed(this, m_Socket);
				Thread th_message = new Thread(ProcessMessages);
				th_message.Name = SymbolDetailsPanel.DecodeString(1063058138, 2, 31);
				th_message.IsBackground = true;
				m_MessagesThread = th_message;
				m_MessagesThread.Start();

				Thread thread = new Thread(ProcessSocketData);
				thread.Name = ErrCodes.DecodeString(267999546, 7, 7, 7);
				thread.IsBackground = true;
				// Both threads are background threads, so they never keep the process alive. The
				// reader runs below normal priority.
				thread.Priority = ThreadPriority.BelowNormal;
				m_DataThread = thread;
				m_DataThread.Start();
				m_LoginControl = c;
				// The messages go out only after the reader thread has started, so replies can be
				// read as they arrive; Encoding.Default uses the system's default code page.
				m_Socket.Send(
					Encoding.Default.GetBytes(SymbolDetailsPanel.DecodeString(1063057953, 1, 15)));
				m_Socket.Send(
					Encoding.Default.GetBytes(ErrCodes.DecodeString(267999562, 11, 3, 14)));
				m_Socket.Send(
					Encoding.Default.GetBytes(OrderEntryPanel.DecodeString('x', 5, 1955416248)));
				m_Socket.Send(
					Encoding.Default.GetBytes(Properties.Resources.DecryptString(864817688, 13L, null, 0)));
				m_Accounts = GetAccountsFromBroker(ctl as ctlLogin);
				GetMifidTicks(c.GetIP());
				// Logout disposes the database and nulls it, so a new one is normally opened on
				// each login.
				if (historyDB == null)
					historyDB = InitializeHistoryDB();
				if (withEvents && LoggedInHandler != null)
				{
					LoggedInHandler(this, EventArgs.Empty); // Connection succeeded
				}
			}
			catch (Exception exception2)
			{
				// An exception from any step, including the logged-in handler, tears down the
				// partial connection without events and makes login return false.
				Logger.DFIWBank.Error(exception2);
				INT_LogOut(false);
				success = false;
			}
			return success;
		}
		#endregion
	}
}
