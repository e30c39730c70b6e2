// More proxy members the watchlist grid (DataManagerUI2 pieces) calls that no file holds, written from their calls:
// one behaviour each where the name and arguments say it (the trailing char/int arguments are obfuscation and are ignored);
// the key-switched ones hold only the cases their callers pin.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using lorreRia;

namespace dalmeRel.Resources
{
	internal static partial class DataManagerUI2
	{
		// Key-switched: the grid's constructor sets the same hover tooltip true (keys 0, 1) and later false (key 2). No call site
		// pins which SuperTooltip setting each key is, so keys 0, 1 and 2 are not written: the call does nothing.
		internal static void ConfigureTooltip<T0>(T0 tooltip, bool value, int keyA, int keyB) where T0 : SuperTooltip
		{
		}

		// Key-switched: the constructor sets the same hover tooltip true (key 18) and later false (key 19). Neither key is pinned
		// to a SuperTooltip setting, so neither is written: the call does nothing.
		internal static void ConfigureTooltipState<T0>(T0 tooltip, bool value, int keyA, int keyB) where T0 : SuperTooltip
		{
		}

		internal static SymbolSelection GetSymbolSelection<T0>(T0 form, int keyA, int keyB) where T0 : FrmBaseDOM
		{
			return form.Symbol;
		}

		internal static bool HasPendingOrdersFor<T0>(T0 row, int keyA, int keyB) where T0 : RowTag
		{
			List<SingleRealMarketOrder> orders = SingleRealMarketOrder.GetPendingOrdersForSymbol(row.ChartSelection.SymbolSelection);
			return orders != null && orders.Count >= 1;
		}

		// One behaviour: its two calls give the same key (338 ^ 270 = 120 ^ 36 = 92, read as the family's other proxies read
		// theirs). The built call (DataManagerUI2.ChartGroups.cs) returns on true and clears the flag after its load, so it answers whether
		// the flag was already held (the load runs once it takes the flag); DataManagerUIVirtual.17.cs (left out) reads it the
		// other way round.
		internal static bool TryLockBool<T0>(T0 flag, bool checkValue, bool newValue, int keyA, int keyB) where T0 : ThreadSafeBool
		{
			return !flag.TestAndSet(checkValue, newValue);
		}

		internal static System.Drawing.Color InvertColor(System.Drawing.Color color, int keyA, int keyB)
		{
			return color.Inverse();
		}

		// Read as whether the grid released the box before its popup closed (ReleasePriceBox and OnContextMouseDown dispose it).
		internal static bool IsPopupCancelled<T0>(T0 box, int keyA, int keyB) where T0 : DataFeedUI.TextBoxPriceControl
		{
			return box.IsDisposed;
		}
	}

	internal static partial class frmWatchlistMoneyManagement
	{
		// 0 when the two selections are the same symbol (the class's own equality), as OpenChartWindows reads it.
		internal static int CompareSymbolSelections<T0, T1>(T0 first, T1 second, int keyA, int keyB) where T0 : SymbolSelection where T1 : SymbolSelection
		{
			return first == second ? 0 : 1;
		}

		// Both sites set the primary panel's rows to 28 pixels, beside SetPanelMetric(panel, 28).
		internal static void ConfigureGridRowHeights<T0>(T0 panel, int height, int keyA, int keyB) where T0 : GridPanel
		{
			panel.DefaultRowHeight = height;
		}
	}

	internal static partial class frmWatchlistLoadFromPortfolio
	{
		internal static void AddSelectionHandler<T0>(T0 grid, EventHandler handler, int keyA, int keyB) where T0 : SuperGridControl
		{
			grid.SelectionChanged += handler.Invoke;
		}

		// 77 the exchange (DataManagerUI2.Watchlist.cs fills the Exchange column with it). Key 76 (the Description column) is
		// not pinned: it gives null.
		internal static string GetSymbolDescriptor<T0>(T0 symbol, int keyA, int keyB) where T0 : SymbolSelection
		{
			switch ((keyA ^ keyB) - 77)
			{
				case 0:
					return symbol.Exchange;
				default:
					return null;
			}
		}

		// The obfuscated inequality of the two parameters: DataManagerUI2.Closures.cs reads the broker account of the first one when
		// it holds (its comment: "when broker parameters exist").
		internal static bool AreBrokerOrdersEqual<T0, T1>(T0 first, T1 second, int keyA, int keyB) where T0 : BrokerOrderParameters where T1 : BrokerOrderParameters
		{
			return first != second;
		}

		internal static GridCell GetEditorCell<T0>(T0 grid, int keyA, int keyB) where T0 : SuperGridControl
		{
			return grid.ActiveCell;
		}
	}

	internal static partial class ctlChart
	{
		// The depth-of-market window for a row's symbol; isExisting tells a window already open (DataManagerUI2.BookWindows.cs opens it
		// with frmBook.CreateBook the same way).
		internal static FrmBaseDOM CreateBookForm<T0>(T0 symbol, double price, ref bool isExisting, int keyA, int keyB) where T0 : SymbolSelection
		{
			return beeBookDX.frmBook.CreateBook(symbol, price, out isExisting);
		}
	}
}

namespace Support
{
	internal sealed partial class SettingsForm
	{
		// 75 creates the control (DataManagerUI2's constructor: InitializeComponent(); RefreshControl(this); then the CreateHandle
		// fallback, as 086's SymbolSelectionForm.RefreshControl case 0 at the same place). Keys 77 and 78 are not pinned: they do nothing.
		internal static void RefreshControl<T0>(T0 control, int keyA, int keyB) where T0 : Control
		{
			switch ((keyA ^ keyB) - 75)
			{
				case 0:
					control.CreateControl();
					break;
			}
		}

		internal static int ShowTaskDialogResult<T0, T1, T2, T3, T4, T5>(T0 title, T2 heading, string[] buttons, T1 owner, T3 footer, T4 icon, bool dontShowAgain, T5 footerSymbol, int keyA, int keyB) where T0 : class where T1 : IWin32Window where T2 : class where T3 : class where T4 : class where T5 : class
		{
			return beeUI.beeDialogs.ShowTaskDialog(title as string, heading as string, buttons, owner, footer as string, icon as string, dontShowAgain, footerSymbol as string);
		}

		// Key-switched: 83 fills the watchlist's currency text column, 84 (DataManagerUIVirtual.7.cs) a cell format. Neither is
		// pinned to a member of the symbol: they give null.
		internal static string GetCurrencyText<T0>(T0 symbol, int keyA, int keyB) where T0 : SymbolSelection
		{
			return null;
		}

		internal static IDataFeed SelectFeed(string defaultDataFeed, int keyA, int keyB)
		{
			return DataManager.SelectDataFeed(defaultDataFeed);
		}

		// The column's tooltip: the header tooltip shows the column's header text with it (DataManagerUI2.GridEvents.cs).
		internal static string GetColumnText<T0>(T0 column, int keyA, int keyB) where T0 : GridColumn
		{
			return column.ToolTip;
		}
	}

	internal sealed partial class ControlHelpers
	{
		internal static bool HasPermission(calneVo.UserPermissions permission)
		{
			return calneVo.UserInfo.HasPermission(permission);
		}

		internal static void AddOrderManagerHandler<T0>(T0 manager, EventHandler handler, int keyA, int keyB) where T0 : ctlBaseOrderManager
		{
			manager.OnUIChanged += handler;
		}

		// The grid's handlers attached here release the open price box (ReleasePriceBox) or do nothing (HandleNoOp). Which grid
		// event it is can't be worked out from the calls (the grid's Leave would release the box as soon as it takes the focus,
		// its three early exits, IsControlReady 76-78, being unpinned): it attaches nothing; the box is released by a click
		// elsewhere in the grid (OnContextMouseDown) or by leaving it.
		internal static void AddControlHandler<T0>(T0 control, EventHandler handler, int keyA, int keyB) where T0 : Control
		{
		}
	}

	internal sealed partial class ProgressForm
	{
		// Both handlers attached here only clear the grid's selection; which event it is is not pinned: VisibleChanged (a guess).
		internal static void AddChangedHandler<T0>(T0 control, EventHandler handler, int keyA, int keyB) where T0 : Control
		{
			control.VisibleChanged += handler;
		}
	}
}

namespace dalmeRel
{
	public partial class DataManagerUI2
	{
		private sealed partial class Cache
		{
			internal static readonly Cache Instance = new Cache();

			// The update of a feed's request count when its guid comes back twice: the count stays, as ApplySymbolSelection keeps
			// the selection.
			internal int GetGuidOrder(Guid requestId, int count)
			{
				return count;
			}

			// The per-row callback on the grid's own thread (DataManagerUI2.UIData.cs): nothing in the tree says what it did.
			internal void ResetState()
			{
			}
		}
	}

	public partial class frmDataManagerIndicatorParameters2
	{
		internal static Task ExecuteOnAppropriateThread<T0>(T0 action, int keyA, int keyB) where T0 : Delegate
		{
			return Task.Run(() => action.DynamicInvoke());
		}
	}
}
