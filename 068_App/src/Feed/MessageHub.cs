/*
 * Keeps a client socket, a description and a string-message event whose subscribers are added and
 * removed without locks, and raises that event to them. A static constructor makes sure a
 * resource-resolve handler is attached to the current AppDomain once, before any member of the
 * type is used. The remaining static methods each forward to one member of a socket, data reader,
 * control, panel, grid event or collection, and one maps an integer pair to a Logger.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Net.Sockets;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using zalneBex;

namespace App.Feed
{
    using SymbolSelection = DataFeed.SymbolSelection;
    internal sealed class MessageHub
    {
		/// <summary>
		/// Set only while holding the type lock, so the ResourceResolve handler is attached at most
		/// once per AppDomain.
		/// </summary>
		private static bool resolverRegistered;

		public Socket ClientSocket;

		public string Description = string.Empty;

		private EventHandler<string> messageHandler;

		public void AddMessageHandler(EventHandler<string> handler)
		{
			// Compare-exchange loop: build the combined delegate from the value read, store it
			// only if the field still holds that value, and otherwise retry with whatever another
			// thread wrote, so no concurrent subscription is lost.
			EventHandler<string> current = messageHandler;
			EventHandler<string> previous;
			do {
				previous = current;
				EventHandler<string> combined = (EventHandler<string>)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref messageHandler, combined, previous);
			}
			while (current != previous);
		}

		public void RemoveMessageHandler(EventHandler<string> handler)
		{
			// Same retry loop using Delegate.Remove; removing the last subscriber leaves the field
			// null, and removing a handler that is not attached leaves the list unchanged.
			EventHandler<string> current = messageHandler;
			EventHandler<string> previous;
			do {
				previous = current;
				EventHandler<string> remaining = (EventHandler<string>)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref messageHandler, remaining, previous);
			}
			while (current != previous);
		}

		internal void RaiseMessage(string message)
		{
			// The field is read once, so a subscriber removed on another thread cannot cause a
			// null dereference between the check and the call.
			this.messageHandler?.Invoke(this, message);
		}

		[SecuritySafeCritical]
		static MessageHub()
		{
			RegisterResourceResolver();
		}

		[SecuritySafeCritical]
		internal static void RegisterResourceResolver()
		{
			// Unlocked fast path; the flag is checked again under the lock so two racing threads
			// cannot both attach the handler.
			if (resolverRegistered)
			{
				return;
			}
			Type type = typeof(MessageHub);
			Monitor.Enter(type);
			try
			{
				if (!resolverRegistered)
				{
					resolverRegistered = true;
					// ChartDataCache.ResolveAssembly is called whenever a manifest resource lookup
					// in this AppDomain fails.
					AppDomain.CurrentDomain.ResourceResolve += ChartDataCache.ResolveAssembly;
				}
			}
			finally
			{
				Monitor.Exit(type);
			}
		}

		[SecuritySafeCritical]
		internal static void DisposeComponent<T>(T component, int key, short salt) where T : Component
		{
			component.Dispose();
		}

		[SecuritySafeCritical]
		internal static Logger ResolveLogger(int key, short salt)
		{
			// Example: key 10 and salt 2 give 10 ^ 2 = 8, so the selector is 0 and DFIQFeed is
			// returned; any selector other than 0 or 1 yields null.
			int selector = (key ^ salt) - 8;
			if (selector == 0)
			{
				return Logger.DFIQFeed;
			}
			if (selector == 1)
			{
				return Logger.DFObbeno;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static string ConcatPair<T0, T1>(T0 first, T1 second, short salt, int key) where T0 : class where T1 : class
		{
			// Both arguments are cast to string, so a non-string throws InvalidCastException,
			// while null is concatenated as empty.
			return string.Concat((string)(object)first, (string)(object)second);
		}

		/// <summary>
		/// The callback must be an OnSubscriptionCompletedDelegate or the cast throws; it runs
		/// synchronously on the caller's thread.
		/// </summary>
		[SecuritySafeCritical]
		internal static void NotifySubscriptionCompleted<T0, T1>(T0 callback, T1 selection, SubscriptionConnectionResult result, char key, short salt) where T0 : class where T1 : SymbolSelection
		{
			((OnSubscriptionCompletedDelegate)(object)callback)(selection, result);
		}

		[SecuritySafeCritical]
		internal static string GetIdentifier<T>(T selection, char key, int salt) where T : SymbolSelection
		{
			return selection.Identifier;
		}

		[SecuritySafeCritical]
		internal static int SendBuffer<T>(T socket, byte[] buffer, int size, SocketFlags flags, char key, char salt) where T : Socket
		{
			// Returns the byte count reported by Socket.Send, which callers can compare with size.
			return socket.Send(buffer, size, flags);
		}

		[SecuritySafeCritical]
		internal static bool IsAdmin(short key, char salt)
		{
			return calneVo.UserInfo.Admin;
		}

		[SecuritySafeCritical]
		internal static string ReadString<T>(T reader, int ordinal, short key, char salt) where T : DbDataReader
		{
			// GetString throws on a database null, so check IsColumnNull for that ordinal first.
			return reader.GetString(ordinal);
		}

		[SecuritySafeCritical]
		internal static Font GetControlFont<T>(T control, short key, int salt) where T : Control
		{
			return control.Font;
		}

		[SecuritySafeCritical]
		internal static IEnumerator GetItemsEnumerator<T>(T collection, short key, short salt) where T : CollectionBase
		{
			return collection.GetEnumerator();
		}

		[SecuritySafeCritical]
		internal static GridRow GetGridRow<T>(T args, char key, short salt) where T : GridVirtualRowEventArgs
		{
			return args.GridRow;
		}

		[SecuritySafeCritical]
		internal static bool IsColumnNull<T>(T reader, int ordinal, short key, int salt) where T : DbDataReader
		{
			return reader.IsDBNull(ordinal);
		}

		[SecuritySafeCritical]
		internal static IEnumerator GetElementEnumerator<T>(T collection, short key, int salt) where T : ArrangedElementCollection
		{
			return collection.GetEnumerator();
		}

		[SecuritySafeCritical]
		internal static void SetColorScheme<T>(T panel, eDotNetBarStyle style, short key, int salt) where T : PanelEx
		{
			panel.ColorSchemeStyle = style;
		}

		[SecuritySafeCritical]
		internal static void SetDisabledBackColor<T>(T panel, Color color, char key, char salt) where T : PanelEx
		{
			panel.DisabledBackColor = color;
		}

		[SecuritySafeCritical]
		internal static void AddControlToLayout<T0, T1>(T0 controls, T1 control, int column, int row, short key, int salt) where T0 : TableLayoutControlCollection where T1 : Control
		{
			// Places the control in the given column and row cell of the table layout.
			controls.Add(control, column, row);
		}

		[SecuritySafeCritical]
		internal static void SetPopupStyle<T>(T item, eDotNetBarStyle style, char key, short salt) where T : PopupItemControl
		{
			item.Style = style;
		}
	}
}
