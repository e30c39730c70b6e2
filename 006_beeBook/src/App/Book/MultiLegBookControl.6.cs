/*
 * Drives part of a multi-leg order book control: it opens the editor for the newest pending order,
 * recolors the buy and close buttons on hover and on theme change, and fills the price and
 * quantity displays. It also reads the effective order price, syncs the profit/loss context menu
 * checks and colors quantity cells in a grid. UpdateButtonStyles2 stores the buy style in
 * buttonStyle and the close style in state.Style, which the hover handlers read later. Afterwards
 * SendRedrawMessage posts window messages chosen by where the cursor sits. SetTargetQuantity keeps
 * its input in lastPrice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using beeBook;
using zalneBex;
using beeUI;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using BookResources = beeBook.Resources.beeBook;

namespace App.Book
{
	internal sealed partial class MultiLegBookControl : CtlBaseBook
	{
		/// <summary>
		/// Returns without feedback when no data feed is available or when the pending-order result
		/// for the multi-leg symbol is not a List of SingleRealMarketOrder.
		/// </summary>
		private void OnEditOrderClick(object e, EventArgs m)
		{
			IDataFeed dataFeed = ButtonStyle.AssemblyResolver.GetDataFeed<CtlBaseBook>(this, 629, 553) as IDataFeed;
			if (dataFeed == null)
			{
				return;
			}
			object objA = dataFeed.GetPendingOrders(ButtonStyle.AssemblyResolver.GetMultiLegSymbol<CtlBaseBook>(this, 'ʻ', '˹'));
			if (!(objA is List<SingleRealMarketOrder>))
			{
				return;
			}
			if (((List<SingleRealMarketOrder>)objA).Count < 1)
			{
				// An empty order list shows a task dialog and stops before any edit starts.
				BookResources.ControlAccessors.ShowTaskDialog<string, IWin32Window, string>(BookResources.GetMessageText(), BookResources.GetMessageCaption(), true, null, '\u0011', 86);
				return;
			}
			// Sorting by CreatedDate ascending and taking the last element picks the newest order.
			// For example, orders created at 10:00 and 10:05 yield the 10:05 one. OrderBy is
			// stable, so among equal dates the one latest in list order wins.
			SingleRealMarketOrder order = ((List<SingleRealMarketOrder>)objA).OrderBy((SingleRealMarketOrder or) => or.CreatedDate).LastOrDefault();
			if (order == null)
			{
				BookResources.ControlAccessors.ShowTaskDialog<string, IWin32Window, string>(BookResources.GetMessageText(), BookResources.GetMessageCaption(), true, null, 'ˈ', 655);
				return;
			}
			// The rectangle uses buyButtonsLayout's width and height and is handed to EditOrder as
			// recOnParent together with this control.
			Rectangle recOnParent = new Rectangle(BookResources.ControlAccessors.MeasureControlEdge<Control>(buyButtonsLayout, 430, 'Ǿ'), BookResources.ControlAccessors.MeasureControlEdge<Control>(buyButtonsLayout, 834, '̓'), buyButtonsLayout.Width, buyButtonsLayout.Height);
			// SubmitMultiLegOrder is the callback EditOrder receives for completion, so an edited
			// order goes through the same submit path.
			Action<bool, MultiLegOrderRequest, Guid, string> onEditOrderCompleted = SubmitMultiLegOrder;
			dataFeed.EditOrder(order.ID, onEditOrderCompleted, this, recOnParent);
		}

		/// <summary>
		/// Copies a color pair onto a button, but only the parts that are set and differ from the
		/// current colors. An ARGB of 0 is treated as nothing to apply. A null button or pair does
		/// nothing.
		/// </summary>
		private static void ApplyButtonColors(ButtonX e, ButtonColorsPair m)
		{
			if (e == null || m == null)
			{
				return;
			}
			bool flag = false;
			int argb = ButtonStyle.ReadColorArgb(ref m.BackGround, 927, 912);
			if (argb != 0)
			{
				Color backColor = BookResources.ControlAccessors.GetControlBackColor<Control>(e, 678, 673);
				if (argb != ButtonStyle.ReadColorArgb(ref backColor, 262, 265))
				{
					BookResources.SetColors<Control>(e, m.BackGround, '͉', 846);
					flag = true;
				}
			}
			argb = ButtonStyle.ReadColorArgb(ref m.ForeGround, 358, 361);
			if (argb != 0 && argb != ButtonStyle.ControlHelpers.GetButtonTextColor<ButtonX>(e, 'Σ', '\u03A2').ToArgb())
			{
				e.TextColor = m.ForeGround;
				flag = true;
			}
			// The repaint runs only when a color actually changed; Update forces it to happen now
			// rather than on the next paint cycle.
			if (flag)
			{
				e.Invalidate();
				e.Update();
			}
		}

		private void OnBuyButtonMouseEnter(object e, EventArgs m)
		{
			// A null buttonStyle yields a null pair, which ApplyButtonColors ignores.
			ApplyButtonColors(buyButton, buttonStyle?.MouseOver);
		}

		private void OnBuyButtonMouseLeave(object e, EventArgs m)
		{
			// Leaving restores the Default pair of the same style, undoing the MouseOver colors.
			ApplyButtonColors(buyButton, buttonStyle?.Default);
		}

		private void OnSellButtonMouseEnter(object sender, EventArgs e)
		{
			// The close button takes its colors from state.Style, set alongside buttonStyle in
			// UpdateButtonStyles2.
			ApplyButtonColors(state.CloseButton, state.Style?.MouseOver);
		}

		private void OnSellButtonMouseLeave(object sender, EventArgs e)
		{
			ApplyButtonColors(state.CloseButton, state.Style?.Default);
		}

		/// <summary>
		/// Picks light or dark button styles from the luminance of the theme base color. Luminance
		/// 200 selects BuyLightNormal and SellLightNormal. Exactly 127 is not above the threshold
		/// and selects the dark variants.
		/// </summary>
		private void UpdateButtonStyles2()
		{
			MetroColorGeneratorParameters parameters = BookResources.ControlAccessors.GetMetroColorParameters(85, 76);
			int num = ButtonStyle.GetColorLuminance(ButtonStyle.GetParametersColor(ref parameters, 927, 'φ'), 123, 104);
			buttonStyle = ((num > 127) ? ButtonsStyles.BUTTONS_STYLES.BuyLightNormal : ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal);
			state.Style = ((num > 127) ? ButtonsStyles.BUTTONS_STYLES.SellLightNormal : ButtonsStyles.BUTTONS_STYLES.SellDarkNormal);
			// Redrawing afterwards lets the new styles apply to whichever button the cursor is
			// over.
			SendRedrawMessage();
		}

		/// <summary>
		/// The cursor position is converted to this control's client coordinates and tested against
		/// each button's client rectangle.
		/// </summary>
		private void SendRedrawMessage()
		{
			Point point = ButtonStyle.GetCursorPosition(309, 'Ż');
			point = ButtonStyle.AssemblyResolver.ToClientPoint<Control>(this, point, 'Ǹ', 497);
			Rectangle bounds = BookResources.ControlAccessors.GetClientRectangle<Control>(buyButton, 'κ', 981);
			// Posts 1032 when the point lies inside the buy button rectangle, otherwise 1033.
			uint message = ButtonStyle.ControlHelpers.RectangleContainsPoint(ref bounds, point, 16, '\u0001') ? 1032u : 1033u;
			ButtonStyle.ControlHelpers.PostWindowMessage(HWND, message, IntPtr.Zero, IntPtr.Zero, 868, 778);
			bounds = BookResources.ControlAccessors.GetClientRectangle<Control>(state.CloseButton, 'Ŗ', 313);
			// The close button gets its own test: 1034 inside, 1035 outside.
			message = bounds.Contains(point) ? 1034u : 1035u;
			UIExtensions.PostMessage(HWND, message, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// Shows the target text, stores quantity in lastPrice and logs it. LimitPriceLabel is then
		/// formatted with a highlight status derived from quantity's sign, and both panels are made
		/// visible.
		/// </summary>
		public override void SetTargetQuantity(double quantity)
		{
			BookResources.ControlAccessors.SetControlText<Control, string>(state.ValueLabel, BookResources.GetTargetText(), '̻', 773);
			lastPrice = quantity;
			ButtonStyle.AssemblyResolver.LogDebugMessage<Logger, object>(ButtonStyle.ControlHelpers.GetMainLogger(994, 'ϥ'), ButtonStyle.ConcatPair<string, string>(BookResources.GetResourceString(null, 1821902216, 12, 6), quantity.ToString(), 971, 'ϖ'), '̅', '̝');
			BookHighlightStatus status = (BookHighlightStatus)BookResources.GetDecimalSign(quantity, 'ξ', 'ό');
			FormatPriceLabel(LimitPriceLabel, quantity, false, status, false, false);
			contentPanel.Visible = true;
			state.ValueLabel.Visible = true;
		}

		public override void SetOrderQuantity(double quantity)
		{
			// The absolute value is applied, so -5 is shown as 5. The display format and the price
			// label are refreshed after the value changes.
			ButtonStyle.ControlHelpers.ApplyDoubleInputValues<DoubleInput>(IncrementInput, ButtonStyle.AssemblyResolver.GetAbsoluteValue(quantity, 472, 'ƒ'), 242, 241);
			IncrementInput.SetDisplayFormat();
			RefreshPriceLabel();
		}

		public override void SetWarningVisibility(bool flag)
		{
			// Only contentPanel2's visibility follows the flag.
			BookResources.ApplyVisibility<Control>(contentPanel2, flag, 203, '\u008F');
		}

		public override void ChangeChartSelection(SymbolSelection S, double time, bool ShowMessage)
		{
		}

		public override void SetMicroChartSymbol(SymbolSelection S)
		{
		}

		public override void SetSelectionList(List<SymbolSelection> SL)
		{
		}

		/// <summary>
		/// Resolves the price: with no order type selected or a non-market type it comes from
		/// priceBox, and a Market type uses MidPrice. If anything throws, priceBox.CurrentValue is
		/// returned instead.
		/// </summary>
		protected double GetPriceValue()
		{
			double price;
			try
			{
				if (ButtonStyle.GetSelectedItem<ComboBox>(orderTypeCombo, '˶', 687) == null)
				{
					price = ButtonStyle.GetCurrentPrice<TextBoxPriceControl>(priceBox, 'ĩ', 278);
				}
				else if ((OrderType)ButtonStyle.GetSelectedItem<ComboBox>(orderTypeCombo, 'ͷ', 814) == OrderType.Market)
				{
					price = MidPrice;
				}
				else
				{
					price = ButtonStyle.GetCurrentPrice<TextBoxPriceControl>(priceBox, 'Ǜ', 484);
				}
			}
			catch
			{
				price = priceBox.CurrentValue;
			}
			return price;
		}

		private void OnButtonColorsChanged(object e, EventArgs m)
		{
			// Both quantity inputs are visible exactly when SubmitButton is checked.
			BookResources.ApplyVisibility<Control>(QuantityInput, ButtonStyle.IsButtonChecked<ButtonX>(SubmitButton, 155, 145), 564, 'ɱ');
			BookResources.ApplyVisibility<Control>(DisplayQuantityInput, ButtonStyle.IsButtonChecked<ButtonX>(SubmitButton, 165, 175), 925, 'Ϙ');
			BookResources.SetColorTable<ButtonX>(SubmitButton, (eButtonColor)8, 429, 465);
			MetroColorGeneratorParameters parameters;
			// Checked uses the inverse of the theme base color as background, unchecked uses the
			// base color itself.
			if (ButtonStyle.IsButtonChecked<ButtonX>(SubmitButton, 768, 778))
			{
				parameters = BookResources.ControlAccessors.GetMetroColorParameters(168, 177);
				SubmitButton.BackColor = Extensions.Inverse(parameters.BaseColor);
			}
			else
			{
				parameters = BookResources.ControlAccessors.GetMetroColorParameters(842, 851);
				BookResources.SetColors<Control>(SubmitButton, BookResources.GetBaseColor(ref parameters, 0, 'O'), 'ț', 540);
			}
			// Text turns black on backgrounds with luminance above 127 and white otherwise,
			// keeping it readable on either background.
			SubmitButton.ForeColor = ((SubmitButton.BackColor.Luminance() > 127) ? Color.Black : Color.White);
			SubmitButton.TextColor = SubmitButton.ForeColor;
			SubmitButton.Invalidate();
			SubmitButton.Update();
		}

		/// <summary>
		/// Hides PasteItem and clears every check, then checks the single item matching the current
		/// profit/loss price type. Any type not listed leaves all items unchecked.
		/// </summary>
		private void OnContextMenuOpening(object e, CancelEventArgs m)
		{
			BookResources.ControlAccessors.SetToolItemVisible<ToolStripItem>(state.PasteItem, false, 405, 'ǎ');
			BookResources.SetItemChecked<ToolStripMenuItem>(state.EditItem, false, 169, 134);
			BookResources.SetItemChecked<ToolStripMenuItem>(state.DeleteItem, false, 358, 329);
			BookResources.SetItemChecked<ToolStripMenuItem>(state.PasteItem, false, 621, 578);
			BookResources.SetItemChecked<ToolStripMenuItem>(state.RefreshItem, false, 425, 390);
			BookResources.SetItemChecked<ToolStripMenuItem>(state.ExportItem, false, 107, 68);
			switch (BookResources.GetProfitLossPriceType<CtlBaseBook>(this, 'É', 'ä'))
			{
			case ProfitLossPrice.BookPrice:
				state.DeleteItem.Checked = true;
				break;
			case ProfitLossPrice.TeorPrice:
				BookResources.SetItemChecked<ToolStripMenuItem>(state.EditItem, true, 305, 286);
				break;
			case ProfitLossPrice.OTCPrice:
				state.PasteItem.Checked = true;
				break;
			case ProfitLossPrice.LastPrice:
				state.RefreshItem.Checked = true;
				break;
			case ProfitLossPrice.MidPrice:
				state.ExportItem.Checked = true;
				break;
			}
		}

		/// <summary>
		/// Only cells of state.QuantityColumn with a row, a cell and a style are colored; all
		/// others keep their default style.
		/// </summary>
		private void OnGridGetCellStyle(object e, GridGetCellStyleEventArgs m)
		{
			if (m == null || ButtonStyle.AssemblyResolver.GetCellVisualStyle<GridGetCellStyleEventArgs>(m, 472, 451) == null || BookResources.ControlAccessors.GetEventGridCell<GridCellEventArgs>(m, 280, 261) == null)
			{
				return;
			}
			if (ButtonStyle.AssemblyResolver.GetGridRow<GridCell>(BookResources.ControlAccessors.GetEventGridCell<GridCellEventArgs>(m, 717, 720), '̇', 776) == null)
			{
				return;
			}
			if (ButtonStyle.AssemblyResolver.GetGridColumn<GridCell>(BookResources.ControlAccessors.GetEventGridCell<GridCellEventArgs>(m, 775, 794), 'S', 91) != state.QuantityColumn)
			{
				return;
			}
			try
			{
				object value = BookResources.GetCellValue<GridCell>(BookResources.ControlAccessors.GetEventGridCell<GridCellEventArgs>(m, 11, 22), 918, 1015);
				double? num = (value == null) ? null : new double?(BookResources.ControlAccessors.ConvertValueToDouble<object>(value, 499, 410));
				if (!num.HasValue)
				{
					return;
				}
				// Magnitudes below double.Epsilon count as zero and get askColor. Otherwise 3
				// takes HighlightColor and -3 takes alternateTextColor.
				if (Math.Abs(num.Value) < double.Epsilon)
				{
					m.Style.TextColor = askColor;
				}
				else
				{
					m.Style.TextColor = (num.Value > double.Epsilon) ? state.HighlightColor : alternateTextColor;
				}
			}
			catch
			{
			}
		}
	}
}
