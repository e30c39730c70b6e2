	/*
	 * Shades each option chain grid cell when the grid asks for its style. It finds the column
	 * group that holds the cell, that group's expiry price from the cache and the row's strike,
	 * then picks an in-the-money or out-of-the-money background, with a separate color for
	 * selected states. It then looks up the strategy's option for the row's chain element and
	 * adjusts text or background by column id. Missing data at any step returns early and keeps
	 * whatever was already set.
	 */
	using System;
	using System.Linq;
	
	using System.Drawing;
	
	using DevComponents.DotNetBar.SuperGrid;
	using DevComponents.DotNetBar.SuperGrid.Style;
	using DataFeed;
	using galdaLio.Options;
	using calneVo;

	namespace OptionChainGrid
	{
		internal sealed partial class ChainGridPanel : IxroLio.UI.AbstractPartControl
		{
		void OnGetCellStyle(object c, GridGetCellStyleEventArgs e)
		{
			var filter = new CellStyleFilter();
			filter.CellStyleArgs = e;

			if (filter.CellStyleArgs == null)
			{
				return;
			}

			var gc = e.GridCell;

			if (gc == null || gc.GridColumn == null || gc.GridRow == null || e.Style == null)
			{
				return;
			}

			// Cells that fall outside every column group keep the grid's default style.
			var col = columnGroups.FirstOrDefault(filter.ContainsCellColumn);

			if (col == null)
			{
				return;
			}

			// underlying price of the expiry the column group belongs to
			if (!_missingPriceForm.priceCache.TryGetValue(col.ExpirySelection, out double underlying_price))
			{
				return;
			}

			// A row without a tag gives NaN here, which ends styling at the next check.
			double strike = gc.GridRow.Tag != null
				? OptionChainGridControl.GetNumericValue(gc.GridRow.Tag, 865, 813)
				: double.NaN;

			if (double.IsNaN(strike))
			{
				return;
			}

			// At-the-money counts as in the money for both sides: with underlying 100, strike 100
			// is ITM; strike 95 is ITM for calls and OTM for any other series.
			bool is_itm = (Series == OptionSeries.CALL) ? underlying_price >= strike : underlying_price <= strike;

			var order_col_color = is_itm ? beeUI.beeSuperGrid.ITM_BackColor : beeUI.beeSuperGrid.OTM_BackColor;

			var highlighted_order_col_color = is_itm ? beeUI.beeSuperGrid.ITM_SelectedBackColor : beeUI.beeSuperGrid.OTM_SelectedBackColor;

			var style = (VisualStyle)e.Style;

			// Every selected variant, read-only or not, with or without mouse over, gets the
			// selected shade.
			switch (e.StyleType)
			{
				case StyleType.Selected:
				case StyleType.SelectedMouseOver:
				case StyleType.ReadOnlySelected:
				case StyleType.ReadOnlySelectedMouseOver:
					style.Background.Color1 = highlighted_order_col_color;
					style.Background.Color2 = highlighted_order_col_color;
					break;
				default:
					style.Background.Color1 = order_col_color;
					style.Background.Color2 = order_col_color;
					break;
			}

			var row = gc.Tag as OptionChainRow;

			if (row == null)
			{
				return;
			}

			var element = row.GetChainElement();

			if (element == null || element.Symbol == null)
			{
				return;
			}

			// With no strategy the option is null and position_value stays 0, so Position keeps
			// the moneyness background.
			Option option = strategy == null
				? null
				: IxroLio.Chain.Resources.ctlComparison.FindOptionForStrategy(strategy,
					IxroLio.Chain.Properties.Resources.GetStrategyUnderlying(strategy, 168, 'Ñ'),
					OptionChainGridControl.GetTradingClass(element, 934, 952),
					Series, element.Strike, element.Expiry, 195, 222);

			double position_value = option != null
				? IxroLio.Chain.Controls.ctlQuickComparison.GetSecurityValue(option, 863, 769)
				: 0d;

			var column_tag = gc.GridColumn.Tag as beeUI.GenericColumnTag;

			if (column_tag == null)
			{
				return;
			}

			switch ((ColumnId)column_tag.columnID)
			{
				case ColumnId.Bid:
					// Mode 0 shows highlightColor; any other mode shows downColor.
					style.TextColor = row.GetPriceMode() == 0 ? highlightColor : _missingPriceForm.downColor;
					return;
				case ColumnId.Ask:
					style.TextColor = row.GetVolatilityMode() == 0 ? highlightColor : _missingPriceForm.downColor;
					return;
				case ColumnId.Position:
					if (option != null && option.Trades != null && option.Trades.HasPendingOrders)
					{
						style.Background.Color1 = beeUI.QuantityGridCell.DEFAULT_PENDING_COLOR;
						style.Background.Color2 = beeUI.QuantityGridCell.DEFAULT_PENDING_COLOR;
					}

					// Zero, tiny and NaN values all return here, keeping the pending or moneyness
					// background.
					if (!(Math.Abs(position_value) > double.Epsilon))
						return;

					// Long positions get highlightColor and short ones downColor, with text
					// derived from that background.
					style.Background.Color1 = position_value > double.Epsilon ? highlightColor : _missingPriceForm.downColor;
					style.Background.Color2 = style.Background.Color1;
					style.TextColor = style.Background.Color1.InverseBW();
					break;
				case ColumnId.Description:
					style.TextColor = Color.White;
					return;
				default:
					return;
			}
		}
		}
	}
