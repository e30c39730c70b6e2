/*
 * Presents an in-memory list of preloaded symbols in a virtual-mode grid. A row-count handler
 * sorts the list and resets the row count. A per-row handler fills each cell from the list entry
 * at that index, chosen by the column tag's id, and reselects the remembered id. Each vertical
 * scroll restarts a one-shot timer whose callback auto-sizes the columns on the UI thread. A
 * second Enter in a row commits grid edits and raises the confirmation handler. A row can also be
 * turned into a symbol selection, marshalled to the UI thread when called from another thread.
 */
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace UnderlyingSymbols.Ui
{
	internal sealed partial class SymbolGridControl : UserControl
	{
		private void UpdateVirtualRowCount(object sender, GridEventArgs e)
		{
			this.ApplySymbolSort();
			// Zero is assigned before the real count so the second assignment is a change even
			// when the count stays the same; a null list gives zero rows.
			this.symbolGrid.PrimaryGrid.VirtualRowCount = 0;
			this.symbolGrid.PrimaryGrid.VirtualRowCount = ((this.preloadedSymbols == null) ? 0 : this.preloadedSymbols.Count);
		}

		/// <summary>
		/// Runs for each virtual row the grid needs. An index outside the list or a null entry
		/// leaves the row unfilled. The row's Tag keeps the entry, which GetSelectedSymbol later
		/// reads back.
		/// </summary>
		private void PopulateVirtualRow(object sender, GridVirtualRowEventArgs e)
		{
			GridVirtualRowEventArgs args = e;
			bool flag = args != null;
			if (flag)
			{
				bool flag2 = this.preloadedSymbols != null;
				if (flag2)
				{
					bool flag3 = args.Index >= 0 && args.Index < this.preloadedSymbols.Count;
					if (flag3)
					{
						PreloadedSymbolData symbolData = this.preloadedSymbols[args.Index];
						bool flag4 = symbolData == null;
						if (!flag4)
						{
							args.GridRow.Tag = symbolData;
							foreach (GridCell gridCell in args.GridRow.Cells)
							{
								bool flag5 = gridCell != null && gridCell.GridColumn != null;
								if (flag5)
								{
									GenericColumnTag genericColumnTag = gridCell.GridColumn.Tag as GenericColumnTag;
									bool flag6 = genericColumnTag != null;
									if (flag6)
									{
										// The column tag's id is cast to the column enum; an id
										// that matches no case leaves that cell's value unchanged.
										SecuritiesColumns securitiesColumns = (SecuritiesColumns)genericColumnTag.columnID;
										switch (securitiesColumns)
										{
										case SecuritiesColumns.SYMBOL:
											gridCell.Value = symbolData.Symbol;
											break;
										case SecuritiesColumns.NAME:
											gridCell.Value = symbolData.Name;
											break;
										case SecuritiesColumns.MARKET_ID:
											gridCell.Value = symbolData.MarketID;
											break;
										case SecuritiesColumns.MARKET:
											gridCell.Value = symbolData.MarketName;
											break;
										case SecuritiesColumns.SECTOR_ID:
											gridCell.Value = symbolData.SectorID;
											break;
										case SecuritiesColumns.SECTOR:
											gridCell.Value = symbolData.SectorName;
											break;
										case SecuritiesColumns.CATEGORY_ID:
											gridCell.Value = symbolData.CategoryID;
											break;
										case SecuritiesColumns.CATEGORY:
											gridCell.Value = symbolData.CategoryName;
											break;
										case SecuritiesColumns.TICK_ID:
											gridCell.Value = symbolData.TickID;
											break;
										case SecuritiesColumns.TICK:
											gridCell.Value = symbolData.TickName;
											break;
										case SecuritiesColumns.CURRENCY_ID:
											gridCell.Value = symbolData.CurrencyID;
											break;
										case SecuritiesColumns.CURRENCY:
											gridCell.Value = symbolData.CurrencyName;
											break;
										case SecuritiesColumns.EXPIRY:
											gridCell.Value = symbolData.Expiry;
											break;
										case SecuritiesColumns.ISIN:
											gridCell.Value = symbolData.Isin;
											break;
										case SecuritiesColumns.POINT_VALUE:
											gridCell.Value = symbolData.PointValue;
											break;
										case SecuritiesColumns.LOT_SIZE:
											gridCell.Value = symbolData.LotSize;
											break;
										case SecuritiesColumns.HAS_OPTIONS:
											gridCell.Value = symbolData.HasOptions;
											break;
										case SecuritiesColumns.USE_BIDASK:
											gridCell.Value = symbolData.UseBidAsk;
											break;
										case SecuritiesColumns.OWNER:
											gridCell.Value = symbolData.Owner;
											break;
										}
										// The check sits inside the cell loop, so it repeats for
										// each tagged cell. A negative SelectedId turns it off;
										// otherwise only the row whose ID matches is selected and
										// scrolled into view, and every other populated row is
										// deselected.
										if (this.columnState.SelectedId >= 0)
										{
											args.GridRow.IsSelected = (symbolData.ID == this.columnState.SelectedId);
											if (args.GridRow.IsSelected)
											{
												args.GridRow.EnsureVisible(true);
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		private void OnGridScroll(object sender, GridScrollEventArgs e)
		{
			GridScrollEventArgs scrollArgs = e;
			bool flag4 = scrollArgs != null;
			if (flag4)
			{
				bool flag5 = scrollArgs.ScrollEventArgs != null;
				if (flag5)
				{
					bool flag6 = scrollArgs.ScrollEventArgs.ScrollOrientation == ScrollOrientation.VerticalScroll;
					if (flag6)
					{
						bool flag7 = this.refreshTimer != null;
						if (flag7)
						{
							// A due time of 500 ms with period -1 fires once, and each scroll
							// pushes it back. For example, scrolls at 0 ms and 300 ms give a
							// single auto-size at about 800 ms.
							this.refreshTimer.Change(500, -1);
						}
					}
				}
			}
		}

		private void AutoSizeGridColumns(object state)
		{
			bool flag2 = this.refreshTimer != null;
			if (flag2)
			{
				// Disables the timer so it stays idle until the next vertical scroll restarts it.
				this.refreshTimer.Change(-1, -1);
			}
			// Runs as the timer callback, off the UI thread, so the resize is posted to the UI
			// thread.
			if (base.IsDisposed || !base.IsHandleCreated)
			{
				return;
			}
			base.BeginInvoke(new MethodInvoker(() => GridStyle.AutoSizeColumns(this.symbolGrid.PrimaryGrid, this.Font)));
		}

		private void OnGridKeyDown(object sender, KeyEventArgs e)
		{
			bool flag = this.preloadedSymbols == null;
			if (!flag)
			{
				KeyEventArgs keyEventArgs = e;
				// The first Enter only arms the flag, the second consecutive Enter commits, and
				// any other key disarms it. While the list is null, keys are ignored and the flag
				// is left as it was.
				bool flag6 = keyEventArgs.KeyCode == Keys.Return;
				if (flag6)
				{
					bool flag2 = !this.columnState.EnterPressed;
					if (flag2)
					{
						this.columnState.EnterPressed = true;
					}
					else
					{
						this.symbolGrid.PrimaryGrid.AcceptChanges();
						EventHandler handler = this.columnState.SymbolConfirmed;
						bool flag7 = handler != null;
						if (flag7)
						{
							handler(this, EventArgs.Empty);
						}
					}
				}
				else
				{
					this.columnState.EnterPressed = false;
				}
			}
		}

		/// <summary>
		/// Returns null when the control is disposed, when the row's Tag is not preloaded data, or
		/// when an exception is thrown and logged.
		/// </summary>
		private DataFeed.SymbolSelection GetSelectedSymbol(GridRow row)
		{
			object obj;
			SelectionContext context = new SelectionContext();
			context.Owner = this;
			context.Row = row;
			try
			{
				bool isDisposed = base.IsDisposed;
				if (isDisposed)
				{
					obj = null;
				}
				else if (base.InvokeRequired)
				{
					// From another thread, the blocking Invoke runs context.ResolveSelection on
					// the UI thread, and whatever it stores in Selection is returned.
					context.Selection = null;
					base.Invoke(new MethodInvoker(context.ResolveSelection));
					obj = context.Selection;
				}
				else
				{
					PreloadedSymbolData preloadedSymbolData = context.Row.Tag as PreloadedSymbolData;
					bool flag3 = preloadedSymbolData == null;
					if (flag3)
					{
						obj = null;
					}
					else
					{
						// The order parameters come from an optional provider; a result that is
						// not BrokerOrderParameters is passed on as null.
						object parameters = null;
						bool flag4 = this.OrderParametersProvider != null;
						if (flag4)
						{
							parameters = this.OrderParametersProvider();
						}
						obj = SymbolCache.BuildSymbolSelection(preloadedSymbolData, parameters as BrokerOrderParameters);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.DFZenvirel.Error(ex);
				obj = null;
			}
			return obj as DataFeed.SymbolSelection;
		}
	}
}
