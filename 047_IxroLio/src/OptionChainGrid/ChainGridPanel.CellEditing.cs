/*
 * Turns user input in an options-chain grid into a target quantity for one option of the current
 * strategy, which is then passed to ApplyTradeAction. HandleEditBegin sets up the double editor
 * for the Quantity column, starting from the quantity of the matching strategy option and using
 * the symbol's order block size as increment and display precision. HandleEditCommit reads the
 * edited value, rounds it and applies it. HandleCellClick moves the option's quantity up or down
 * by one block on a left-click in the Buy or Sell column and then redraws the row.
 */
using System;
using System.Windows.Forms;

using calneVo;
using beeUI;
using galdaLio.Options;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace OptionChainGrid
{
	/// <summary>
	/// The control used to display the options chain of a basket to trade for a strategy.
	/// </summary>
	internal sealed partial class ChainGridPanel : IxroLio.UI.AbstractPartControl
	{
		#region UI Event handlers

		/// <summary>
		/// Called when the grid is beginning a cell edit.
		/// </summary>
		/// <param name="sender">Specifies the grid sending the event.</param>
		/// <param name="e">Contains the event data.</param>
		private void HandleEditBegin(object sender, GridEditEventArgs e)
		{
			EditControlHolder editControlHolder;
			OptionChainRow chainElement;
			GenericColumnTag columnTag;
			Option option;
			SymbolSelection symbol;
			double quantity;
			int decimalDigits;

			editControlHolder = new EditControlHolder();

			if (strategy == null)
				return;

			if (e == null)
				return;

			if (e.GridCell == null)
				return;
			if (e.GridCell.GridRow == null)
				return;
			if (e.GridCell.GridColumn == null)
				return;

			// From here on the edit is refused by default, so every early return below blocks
			// editing; Cancel is set back to false only after the editor is fully configured.
			e.Cancel = true;

			if ((columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag) == null)
				return;
			if ((ColumnId)columnTag.columnID != ColumnId.Quantity)
				return;

			if ((chainElement = e.GridCell.Tag as OptionChainRow) == null)
				return;
			if (chainElement.GetChainElement() == null)
				return;

			// Looks up an existing option by main underlying, trading class, Series, strike and
			// expiry; when nothing matches, the editor starts at 0.
			option = strategy != null
				? strategy.FindOption(strategy.MainUnderlying, chainElement.GetChainElement().TradingClass, Series, chainElement.GetChainElement().Strike, chainElement.GetChainElement().Expiry)
				: null;

			quantity = option != null ? option.Quantity : 0d;

			editControlHolder.Editor = e.EditControl as beeGridDoubleInputEditControl;
			if (editControlHolder.Editor == null)
				return;

			// The bounds are left open so negative quantities, which Sell clicks can produce, can
			// be typed in.
			editControlHolder.Editor.MinValue = double.NegativeInfinity;
			editControlHolder.Editor.MaxValue = double.PositiveInfinity;
			editControlHolder.Editor.Value = quantity;
			editControlHolder.Editor.ValueChangedTrigger = eTriggerType.Update;

			// Decimal places come from the block size when it is valid; otherwise an integer
			// format is used.
			decimalDigits = 0;
			symbol = chainElement.GetChainElement().Symbol;
			if (symbol != null && calneVo.Extensions.IsValidPrice(symbol.OrdersQuantityBlockSize))
			{
				editControlHolder.Editor.Increment = symbol.OrdersQuantityBlockSize;
				decimalDigits = calneVo.Extensions.GetDecimalDigits(symbol.OrdersQuantityBlockSize);
			}

			// Appends decimalDigits + 1 zeros, so 2 decimal digits give three zeros.
			if (decimalDigits > 0)
				editControlHolder.Editor.DisplayFormat = "DISPLAY_FORMAT_PREFIX" + new String('0', decimalDigits + 1);
			else
				editControlHolder.Editor.DisplayFormat = "INTEGER_DISPLAY_FORMAT";
			// The handler is attached each time an edit begins, on the editor held by this holder.
			editControlHolder.Editor.MouseWheel += editControlHolder.OnMouseWheel;
			e.Cancel = false;
		}

		/// <summary>
		/// Called when the grid is ending a cell edit.
		/// </summary>
		/// <param name="sender">Specifies the grid sending the event.</param>
		/// <param name="e">Contains the event data.</param>
		private void HandleEditCommit(object sender, GridEditEventArgs e)
		{
			GenericColumnTag columnTag;
			beeGridDoubleInputEditControl editControl;
			OptionChainRow chainElement;
			double quantity;

			if (e == null)
			{
				return;
			}

			// The commit is rejected by default; it is accepted only once a finite value and a
			// valid chain row are confirmed.
			e.Cancel = true;

			if (strategy == null)
				return;

			if (e.GridCell == null)
				return;
			if (e.GridCell.GridRow == null)
				return;
			if (e.GridCell.GridColumn == null)
				return;

			if ((columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag) == null)
				return;
			if ((ColumnId)columnTag.columnID != ColumnId.Quantity)
				return;

			if ((editControl = e.EditControl as beeGridDoubleInputEditControl) == null)
				return;

			quantity = editControl.Value;
			// NaN and infinities are rejected here, because the editor bounds set in
			// HandleEditBegin do not exclude them.
			if (double.IsNaN(quantity))
				return;
			if (double.IsInfinity(quantity))
				return;

			if ((chainElement = e.GridCell.Tag as OptionChainRow) == null)
				return;
			if (chainElement.GetChainElement() == null)
				return;

			e.Cancel = false;
			// A valid block size rounds the value through RoundTick; otherwise Math.Round gives a
			// whole number, for example 2.5 becomes 2 under banker's rounding. With no symbol, the
			// value is used unrounded.
			if (chainElement.GetChainElement().Symbol != null)
			{
				if (calneVo.Extensions.IsValidPrice(chainElement.GetChainElement().Symbol.OrdersQuantityBlockSize))
				{
					quantity = calneVo.Extensions.RoundTick(quantity, chainElement.GetChainElement().Symbol.OrdersQuantityBlockSize);
				}
				else
				{
					quantity = Math.Round(quantity);
				}
			}
			ApplyTradeAction(chainElement, quantity);
		}

		/// <summary>
		/// Called when the chain control is clicked with the mouse.
		/// </summary>
		/// <param name="sender">Specifies the grid sending the event.</param>
		/// <param name="gridCellClickEventArgs">Contains the event data.</param>
		private void HandleCellClick(object sender, GridCellClickEventArgs gridCellClickEventArgs)
		{
			double quantity;
			Option option;
			OptionChainRow chainElement;
			GenericColumnTag columnTag;
			GridRow gridRow;

			if (gridCellClickEventArgs == null)
				return;

			if (gridCellClickEventArgs.GridCell == null)
				return;
			if (gridCellClickEventArgs.GridCell.GridColumn == null)
				return;

			// Only left-clicks trade; other buttons leave the strategy unchanged.
			if (gridCellClickEventArgs.MouseEventArgs.Button != MouseButtons.Left)
			{
				return;
			}

			if ((chainElement = gridCellClickEventArgs.GridCell.Tag as OptionChainRow) == null)
				return;
			if (chainElement.GetChainElement() == null)
				return;

			// The step is one block size, or 1 when the symbol has no valid block size.
			quantity = 1;
			if (chainElement.GetChainElement().Symbol != null && calneVo.Extensions.IsValidPrice(chainElement.GetChainElement().Symbol.OrdersQuantityBlockSize))
				quantity = chainElement.GetChainElement().Symbol.OrdersQuantityBlockSize;

			if ((columnTag = gridCellClickEventArgs.GridCell.GridColumn.Tag as GenericColumnTag) == null)
				return;

			if (strategy == null)
				return;

			switch ((ColumnId)columnTag.columnID)
			{
				case ColumnId.Sell:
					// Uses UserDefinedMainUnderlying, not the MainUnderlying that HandleEditBegin
					// searches with. The resulting absolute quantity is passed on: a quantity of 3
					// with a step of 1 becomes 2 here.
					option = strategy.CreateOption(strategy.UserDefinedMainUnderlying, chainElement.GetChainElement(), true, false);
					if (option == null)
						return;

					quantity = option.Quantity - quantity;
					ApplyTradeAction(chainElement, quantity);
					break;

				case ColumnId.Buy:
					option = strategy.CreateOption(strategy.UserDefinedMainUnderlying, chainElement.GetChainElement(), true, false);
					if (option == null)
						return;

					// With the same numbers, a Buy click turns 3 into 4.
					quantity = option.Quantity + quantity;
					ApplyTradeAction(chainElement, quantity);
					break;

				// Clicks in any other column return without redrawing.
				default:
					return;
			}

			// The render and style are invalidated so the row repaints with the changed quantity.
			gridRow = gridCellClickEventArgs.GridCell.GridRow as GridRow;
			if (gridRow == null)
				return;
			gridRow.InvalidateRender();
			((GridContainer)gridRow).InvalidateStyle();
		}

		#endregion UI Event handlers
	}
}
