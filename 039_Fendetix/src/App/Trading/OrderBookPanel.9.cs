/*
 * Handles the order book panel's price entry, button colouring and grid column layout. Clicks on
 * bid or ask quantity cells, price buttons and the average-price control all end in SetPrice,
 * which writes to the price input only while a data feed is attached. Button colour sets are
 * picked from the theme canvas luminance, and hover state is then refreshed by posting messages to
 * the panel's own window handle. Grid size changes are debounced through the refresh timer, whose
 * callback stops the timer and posts a message to the window.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Trading
{
	using beeUI;

	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using DevComponents.DotNetBar.Metro.ColorTables;
	using DevComponents.DotNetBar.SuperGrid;

	using beeBook;
	using calneVo;
	using DataFeed;
	using zalneBex;
	using SymbolManagerConnector2;

	internal sealed partial class OrderBookPanel : CtlBaseBook
	{
		/// <summary>
		/// The two fallbacks differ: no selection gives 1.0, but a selection whose resolved symbol
		/// is not a non-empty string gives NaN.
		/// </summary>
		private double ParseSymbolPrice()
		{
			if(SymbolSelection == null)
			{
				return 1.0;
			}

			object symbol = InstrumentSymbol.ResolveSymbol(SymbolSelection.Symbol);
			double price = double.NaN;
			if(string.IsNullOrEmpty(symbol as string))
			{
				return price;
			}

			price = cellCache.ParseValue((string)symbol);
			return price;
		}

		internal static void UpdateButtonStyle(DevComponents.DotNetBar.ButtonX button, beeBook.ButtonColorsPair bcp)
		{
			if(button == null || bcp == null)
			{
				return;
			}

			bool changed = false;

			// An ARGB of 0 (fully transparent black) counts as "not set" and leaves that colour
			// alone; a colour is only assigned when it differs, so the repaint happens only on a
			// real change.
			int argb = bcp.BackGround.ToArgb();
			if(argb != 0 && argb != button.BackColor.ToArgb())
			{
				button.BackColor = bcp.BackGround;
				changed = true;
			}

			argb = bcp.ForeGround.ToArgb();
			if(argb != 0 && argb != button.TextColor.ToArgb())
			{
				button.TextColor = bcp.ForeGround;
				changed = true;
			}

			if(!changed)
			{
				return;
			}

			// Invalidate followed by Update repaints the button at once instead of waiting for the
			// next paint cycle.
			button.Invalidate();
			button.Update();
		}

		private void OnBuyButtonMouseEnter(object o, System.EventArgs e)
		{
			// A null style set makes the null-conditional yield null, and UpdateButtonStyle then
			// does nothing; the buy styles go to closeButton.
			UpdateButtonStyle(closeButton, BuyButtonStyle?.MouseOver);
		}

		private void OnBuyButtonMouseLeave(object o, System.EventArgs e)
		{
			UpdateButtonStyle(closeButton, BuyButtonStyle?.Default);
		}

		private void OnSellButtonMouseEnter(object o, System.EventArgs e)
		{
			UpdateButtonStyle(refreshButton2, ButtonLook?.MouseOver);
		}

		private void OnSellButtonMouseLeave(object o, System.EventArgs e)
		{
			UpdateButtonStyle(refreshButton2, ButtonLook?.Default);
		}

		private void UpdateButtonStyles()
		{
			MetroColorGeneratorParameters metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
			// Luminance above 127 selects the light variants, so a value of 200 picks
			// BuyLightNormal and SellLightNormal, while 100 picks the dark ones.
			int luminance = FendetixOrderRequest.GetLuminanceCode(metroColorGeneratorParameters.CanvasColor, 828, 802);
			BuyButtonStyle = luminance > 127 ? ButtonsStyles.BUTTONS_STYLES.BuyLightNormal : ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal;
			ButtonLook = luminance > 127 ? ButtonsStyles.BUTTONS_STYLES.SellLightNormal : ButtonsStyles.BUTTONS_STYLES.SellDarkNormal;
			// The cursor may already be over a button when styles change, so hover state is
			// re-evaluated right away.
			UpdateButtonsHoverState();
		}

		private void UpdateButtonsHoverState()
		{
			System.Drawing.Point point = Cursor.Position;
			point = PointToClient(point);

			// The screen cursor is converted to client coordinates, and each button gets one of
			// two message codes depending on whether it contains the cursor.
			uint message = closeButton.Bounds.Contains(point) ? 1031u : 1032u;
			beeUI.UIExtensions.PostMessage(WindowHandle, message, System.IntPtr.Zero, System.IntPtr.Zero);

			message = refreshButton2.Bounds.Contains(point) ? 1033u : 1034u;
			beeUI.UIExtensions.PostMessage(WindowHandle, message, System.IntPtr.Zero, System.IntPtr.Zero);
		}

		private void ResizeColumns()
		{
			Size tableSize;
			if(IsInitialized)
			{
				tableSize = OrdersGrid.PrimaryGrid.Size;
				// For a 1001-pixel grid: unit 100, narrow 150, wide 250, used (100+150+250)*2 =
				// 1000, leaving 1 for the status column.
				int unit = (tableSize.Width - 1) / 10;
				int narrow = (int)(unit * 1.5);
				int wide = (int)(unit * 2.5);

				OrderIdColumn.Visible = true;
				OrderIdColumn.Width = unit - 3;
				PriceColumn.Width = narrow + 1;
				AmountColumn.Width = wide - 1;
				OrderStatusColumn.Width = wide - 1;
				OrderTimeColumn.Width = narrow + 1;
				ColumnQuantity.Width = unit - 3;
				ColumnQuantity.Visible = true;

				int used = (unit + narrow + wide) * 2;
				tableSize = OrdersGrid.PrimaryGrid.Size;
				int rest = tableSize.Width - used;
				if(rest < 0)
				{
					rest = 0;
				}

				StatusColumn.Width = rest - 1;
			}
			else
			{
				tableSize = OrdersGrid.PrimaryGrid.Size;
				// Without initialization the id and quantity columns are hidden; at 1001 pixels:
				// unit 100, narrow 200, wide 300, used 1000.
				int unit = (tableSize.Width - 1) / 10;
				int narrow = unit * 2;
				int wide = unit * 3;

				OrderIdColumn.Visible = false;
				OrderIdColumn.Width = 0;
				PriceColumn.Width = narrow - 1;
				AmountColumn.Width = wide - 1;
				OrderStatusColumn.Width = wide - 1;
				OrderTimeColumn.Width = narrow - 1;
				ColumnQuantity.Width = 0;
				ColumnQuantity.Visible = false;

				int used = (narrow + wide) * 2;
				tableSize = OrdersGrid.PrimaryGrid.Size;
				int rest = tableSize.Width - used;
				if(rest < 0)
				{
					rest = 0;
				}

				StatusColumn.Width = rest - 1;
			}

			tableSize = PriceGrid.PrimaryGrid.Size;
			// The price grid's width, minus the size column and scroll bar, is split into thirds:
			// (400-60-17-1)/3 = 107, so each column gets 106.
			int columnWidth = (tableSize.Width - sizeColumn.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth - 1) / 3;
			BookData.LeftColumn.Width = columnWidth - 1;
			BookData.RightColumn.Width = columnWidth - 1;
			priceColumn.Width = columnWidth - 1;
		}

		private void OnRefreshTimer(object o)
		{
			if(IsPaused)
			{
				return;
			}

			if(IsDisposed || Disposing)
			{
				return;
			}

			if(RefreshTimer != null)
			{
				// Stopping the timer makes one tick per burst of resizes; the work then continues
				// on the window's message loop, not in the timer callback.
				RefreshTimer.Change(-1, -1);
			}

			beeUI.UIExtensions.PostMessage(WindowHandle, 1027u, System.IntPtr.Zero, System.IntPtr.Zero);
		}

		protected void OnGridSizeChanged(object sender, System.EventArgs e)
		{
			if(RefreshTimer == null)
			{
				ResizeColumns();
				return;
			}

			// Each size change pushes the tick 250 ms further out, so a drag settles into one
			// update; with no timer, columns are resized at once.
			RefreshTimer.Change(250, 250);
		}

		private void SetPrice(double price)
		{
			if(Datafeed == null)
			{
				return;
			}

			PriceInput.CurrentValue = price;
		}

		private void OnGridCellClick(object sender, GridCellClickEventArgs e)
		{
			if(e == null || e.GridCell == null || e.GridCell.GridColumn == null)
			{
				return;
			}

			if(e.GridCell.GridColumn.Tag == null)
			{
				return;
			}

			DOMColumns columnIndex;
			try
			{
				// A Tag that is not a DOMColumns value throws here, and the click is ignored.
				columnIndex = (DOMColumns)e.GridCell.GridColumn.Tag;
			}
			catch
			{
				return;
			}

			// Only the bid and ask quantity columns set the price, taken from the cell's CellInfo
			// value.
			if(columnIndex != DOMColumns.QTY_BID && columnIndex != DOMColumns.QTY_ASK)
			{
				return;
			}

			CellInfo tag = e.GridCell.Tag as CellInfo;
			if(tag == null)
			{
				return;
			}

			if(!calneVo.Extensions.IsValidPrice(tag.CurrentValue))
			{
				return;
			}

			SetPrice(tag.CurrentValue);
		}

		private void OnPriceButtonClick(object sender, System.EventArgs e)
		{
			double price = double.NaN;
			try
			{
				System.Windows.Forms.Control control = sender as System.Windows.Forms.Control;
				if(control != null && control.Tag != null)
				{
					// A missing, unconvertible or invalid Tag falls back to the last price.
					price = Convert.ToDouble(control.Tag);
				}
			}
			catch
			{
				price = double.NaN;
			}

			if(!calneVo.Extensions.IsValidPrice(price))
			{
				price = LastPriceValue.Value;
			}

			SetPrice(price);
		}

		private void OnAveragePriceClick(object o, System.EventArgs e)
		{
			if(Datafeed == null)
			{
				return;
			}

			if(SymbolSelection == null)
			{
				return;
			}

			OpenPosition position = CurrentPosition.Value as OpenPosition;
			if(position == null)
			{
				return;
			}

			// An average below double.Epsilon, zero or negative, counts as no position price, so
			// nothing is set.
			if(position.AveragePrice < double.Epsilon)
			{
				return;
			}

			SetPrice(position.GetRealAveragePrice(SymbolSelection));
		}
	}
}
