/*
 * Feeds a virtual-mode grid from a preloaded symbol list, restores the selected row and turns
 * scrolling and keys into actions. When the grid is ready the list is sorted and the virtual row
 * count reset, and each row the grid then asks for is filled by matching column tags to the
 * symbol's fields. Vertical scrolling rearms a one-shot timer whose callback posts a column
 * autosize to the UI thread. Enter handling relies on the isRefreshing flag carried between key
 * presses, and GetSymbolSelection moves to the UI thread before building a selection from the
 * symbol stored in a row's Tag.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace OrderFeed
{
	internal sealed partial class SymbolBrowserControl : System.Windows.Forms.UserControl
	{
		private void OnGridReady(object sender, DevComponents.DotNetBar.SuperGrid.GridEventArgs e)
		{
			SortPreloadedSymbols();

			// Zeroing the count first makes the next assignment a change even when the sorted list
			// has the same length as before.
			superGrid.PrimaryGrid.VirtualRowCount = 0;
			superGrid.PrimaryGrid.VirtualRowCount = displayedSymbols == null ? 0 : displayedSymbols.Count;
		}

		private void OnLoadVirtualRow(object sender, DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs e)
		{
			// Indexes outside the list, or a missing list, leave the requested row unfilled
			// instead of throwing.
			if (e == null ||
				e.Index < 0 ||
				displayedSymbols == null ||
				e.Index >= displayedSymbols.Count)
				return;

			object item = displayedSymbols[e.Index];
			if (!(item is PreloadedSymbolData))
				return;

			PreloadedSymbolData symbol = (PreloadedSymbolData)item;
			// The symbol is kept on the row so GetSymbolSelection can read it back later.
			e.GridRow.Tag = symbol;

			foreach (DevComponents.DotNetBar.SuperGrid.GridCell cell in e.GridRow.Cells)
			{
				if (cell == null)
					continue;

				if (cell.GridColumn == null)
					continue;

				// Columns without a GenericColumnTag are skipped, and tag ids with no matching
				// case fall to default, leaving the cell value as it was.
				beeUI.GenericColumnTag tag = cell.GridColumn.Tag as beeUI.GenericColumnTag;
				if (tag == null)
					continue;

				switch ((SecuritiesColumns)tag.columnID)
				{
					case SecuritiesColumns.CategoryName:
						cell.Value = symbol.CategoryName;
						break;
					case SecuritiesColumns.CategoryID:
						cell.Value = symbol.CategoryID;
						break;
					case SecuritiesColumns.CurrencyName:
						cell.Value = symbol.CurrencyName;
						break;
					case SecuritiesColumns.CurrencyID:
						cell.Value = symbol.CurrencyID;
						break;
					case SecuritiesColumns.Expiry:
						cell.Value = symbol.Expiry;
						break;
					case SecuritiesColumns.HasOptions:
						cell.Value = symbol.HasOptions;
						break;
					case SecuritiesColumns.Isin:
						cell.Value = symbol.Isin;
						break;
					case SecuritiesColumns.LotSize:
						cell.Value = symbol.LotSize;
						break;
					case SecuritiesColumns.MarketName:
						cell.Value = symbol.MarketName;
						break;
					case SecuritiesColumns.MarketID:
						cell.Value = symbol.MarketID;
						break;
					case SecuritiesColumns.Name:
						cell.Value = symbol.Name;
						break;
					case SecuritiesColumns.Owner:
						cell.Value = symbol.Owner;
						break;
					case SecuritiesColumns.PointValue:
						cell.Value = symbol.PointValue;
						break;
					case SecuritiesColumns.SectorName:
						cell.Value = symbol.SectorName;
						break;
					case SecuritiesColumns.SectorID:
						cell.Value = symbol.SectorID;
						break;
					case SecuritiesColumns.Symbol:
						cell.Value = symbol.Symbol;
						break;
					case SecuritiesColumns.TickName:
						cell.Value = symbol.TickName;
						break;
					case SecuritiesColumns.TickID:
						cell.Value = symbol.TickID;
						break;
					case SecuritiesColumns.UseBidAsk:
						cell.Value = symbol.UseBidAsk;
						break;
					case SecuritiesColumns.TotalReturn:
						cell.Value = symbol.TotalReturn;
						break;
					default:
						break;
				}

				// A negative selectedSymbolId means there is no selection to restore. Otherwise
				// every loaded row is selected only if its ID matches, so with selectedSymbolId 42
				// the row for symbol 42 is selected and scrolled into view and all others are
				// deselected. The check sits inside the cell loop and so repeats for each tagged
				// cell.
				if (selectedSymbolId >= 0)
				{
					((DevComponents.DotNetBar.SuperGrid.GridContainer)e.GridRow).IsSelected = (symbol.ID == selectedSymbolId);

					if (((DevComponents.DotNetBar.SuperGrid.GridContainer)e.GridRow).IsSelected)
						((DevComponents.DotNetBar.SuperGrid.GridElement)e.GridRow).EnsureVisible(true);
				}
			}
		}

		#region Timer

		private void OnGridScroll(object sender, DevComponents.DotNetBar.SuperGrid.GridScrollEventArgs e)
		{
			if (e == null ||
				e.ScrollEventArgs == null ||
				e.ScrollEventArgs.ScrollOrientation != System.Windows.Forms.ScrollOrientation.VerticalScroll)
				return;

			// Each vertical scroll pushes the due time back to 500 ms with no period, so the
			// autosize runs once, 500 ms after the last scroll; horizontal scrolling never
			// triggers it.
			components.AutoSizeTimer?.Change(500, Timeout.Infinite);
		}

		#endregion

		#region Keyboard Shortcuts

		private void OnGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (displayedSymbols == null)
				return;

			switch (e.KeyCode)
			{
				case System.Windows.Forms.Keys.Enter:
					// The first Enter only sets the flag; a second Enter with no other key in
					// between flushes the grid and raises dataChanged. The flag stays set, so
					// later Enters keep doing so until another key clears it.
					if (!isRefreshing)
					{
						isRefreshing = true;
						break;
					}

					superGrid.PrimaryGrid.Flush();

					System.EventHandler handler = dataChanged;
					if (handler != null)
						handler(this, EventArgs.Empty);
					break;

				// Plain A only clears the Enter flag; with Ctrl held it also selects every row.
				case System.Windows.Forms.Keys.A:
					isRefreshing = false;

					if (e.Control)
						superGrid.PrimaryGrid.SelectAll();
					break;

				default:
					isRefreshing = false;
					break;
			}
		}

		#endregion

		#region Resizing and Style updating

		private void OnAutoSizeTimer(object state)
		{
			// The callback runs on a timer thread, so the refit is posted to the UI thread. Stopping
			// the timer first keeps the callback from repeating until the next scroll rearms it.
			System.Threading.Timer timer = components.AutoSizeTimer;
			if (timer != null)
				timer.Change(Timeout.Infinite, Timeout.Infinite);

			// BeginInvoke needs a window handle, so a disposed control or one without a handle
			// skips the refit.
			if (IsDisposed || !IsHandleCreated)
				return;

			BeginInvoke(new MethodInvoker(() => beeUI.GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, Font)));
		}

		#endregion

		#region Private Functions

		private DataFeed.SymbolSelection GetSymbolSelection(DevComponents.DotNetBar.SuperGrid.GridRow row)
		{
			DataFeed.SymbolSelection invokedSelection;

			try
			{
				if (IsDisposed)
					return null;

				// Invoke blocks until the recursive call finishes on the UI thread, and the
				// captured local carries its result back to this thread.
				if (InvokeRequired)
				{
					invokedSelection = null;
					Invoke(new MethodInvoker(() => invokedSelection = GetSymbolSelection(row)));
					return invokedSelection;
				}

				PreloadedSymbolData symbol = row.Tag as PreloadedSymbolData;

				if (symbol == null)
					return null;

				// With no RowFactory the context is null, so no broker parameters are passed and
				// OrderType keeps whatever BuildSymbolSelection gave it.
				SymbolCache.SelectionContext context = RowFactory?.Invoke();

				DataFeed.SymbolSelection selection = SymbolCache.BuildSymbolSelection(symbol, context?.BrokerParameters) as DataFeed.SymbolSelection;

				if (context != null)
					selection.OrderType = context.ContextId;

				return selection;
			}
			catch (Exception ex)
			{
				// Any exception is logged and turned into a null result, which callers get just as
				// they do for a row without a symbol.
				zalneBex.Logger.DFObbeno.Error(ex);
				return null;
			}
		}

		#endregion
	}
}
