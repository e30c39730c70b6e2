/*
 * Thin generic helpers forward one property read or write to a Windows Forms text box, a DotNetBar
 * expandable panel or a SuperGrid panel. FeedState groups the state of a feed connection: a worker
 * thread, concurrent string-keyed maps of symbol selections, market depths and Guid lists, a queue
 * of pending actions, two run flags and the event callbacks.
 */
namespace App.Trading;

using calneVo;
using DataFeed;
using SymbolManagerConnector;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal sealed partial class EmbeddedAssemblyResolver : SymbolSelection
{
	internal sealed partial class ResourceAssemblyLoader : DataFeed.SymbolSelectionSerializer
	{
		[SecuritySafeCritical]
		internal static void SetTextAlign<T0>(T0 textBox, System.Windows.Forms.HorizontalAlignment alignment, short reserved1, char reserved2) where T0 : System.Windows.Forms.TextBox
		{
			textBox.TextAlign = alignment;
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.ItemStyle GetTitleStyle<T0>(T0 panel, int reserved1, int reserved2) where T0 : DevComponents.DotNetBar.ExpandablePanel
		{
			return panel.TitleStyle;
		}

		[SecuritySafeCritical]
		internal static void SetAllowRowResize<T0>(T0 panel, bool allow, int reserved1, short reserved2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			panel.AllowRowResize = allow;
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct FeedState
		{
			internal Thread WorkerThread;
			internal ConcurrentDictionary<string, SymbolSelection> SymbolSelections;
			internal ConcurrentDictionary<string, MarketDepth> MarketDepths;
			/// <summary>
			/// ConcurrentDictionary guards only the map itself; a List&lt;Guid&gt; stored in it is
			/// not thread-safe on its own.
			/// </summary>
			internal ConcurrentDictionary<string, List<Guid>> SubscriptionIds;
			/// <summary>
			/// A ConcurrentQueue lets threads enqueue and dequeue actions without extra locking.
			/// </summary>
			internal ConcurrentQueue<Action> PendingActions;
			internal ThreadSafeBool IsRunning;
			internal ThreadSafeBool IsStopping;
			internal UpdateMarketDepthHandler OnMarketDepthUpdate;
			internal OrderStatusNotificationHandler OrderStatusHandler;
			internal PortfolioChangedDelegate PortfolioChanged;
			internal EventHandler Disposed;
			internal OnUpdateHistoricalDataDelegate HistoricalDataUpdated;
			internal NewMultiLegQuoteHandler MultiLegQuoteReceived;
		}
	}
}
