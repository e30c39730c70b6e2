/*
 * Restyles the add button and the bid, ask and size column headers, then shows or hides the Trade
 * column depending on whether the add button is checked. When it is shown, Trade is slotted into
 * the visible column order next to related price columns. PlaceOrderFromPrice turns a price
 * control's symbol, a quantity and a price into an order request. It picks market or limit by
 * comparing the current price with the requested price, asks for confirmation, and reports
 * placement errors.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

using zalneBex;

using DataFeed;
using DataFeedUI;
using beeUI;
using lorreRia;

namespace dalmeRel
{
	public partial class DataManagerUI2 : ctlWatchlist
	{
		/// <summary>
		/// Trade is inserted just before whichever of these columns appears earliest in the visible
		/// order.
		/// </summary>
		private static readonly ColumnId[] LeadingColumns = new ColumnId[]
		{
			ColumnId.Bid,
			ColumnId.BidSize,
			ColumnId.Ask,
			ColumnId.AskSize,
			ColumnId.High,
			ColumnId.Low
		};

		/// <summary>
		/// Fallback anchors used only when no leading column is visible. Trade goes in front of the
		/// one that appears latest.
		/// </summary>
		private static readonly ColumnId[] TrailingColumns = new ColumnId[]
		{
			ColumnId.ChangePercent,
			ColumnId.Change,
			ColumnId.Last,
			ColumnId.Volume
		};

		private void ApplyColumnVisibility(object sender, EventArgs e)
		{
			watchlistComboBox.Enabled = true;
			statusLabel2.Enabled = true;
			addButton.ColorTable = eButtonColor.Flat;

			MetroColorGeneratorParameters colorParameters;
			if (addButton.Checked)
			{
				colorParameters = Support.ProgressForm.GetColorParameters(220, 212);
				addButton.BackColor = Support.SettingsForm.GetBaseColor(ref colorParameters, 723, '˱');
			}
			else
			{
				colorParameters = Support.ProgressForm.GetColorParameters(349, 341);
				addButton.BackColor = dalmeRel.Resources.DataManagerUI2.InvertColor(Support.SettingsForm.GetBaseColor(ref colorParameters, 124, '^'), '˼', 'ʱ');
			}

			addButton.ForeColor = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.ComputeLuminanceIndex(dalmeRel.Properties.Resources.GetControlColor<Control>(addButton, 429, 463), 349, 344) > 127
				? Support.SettingsForm.PickColor(194, 'º')
				: dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('˦', 752);
			addButton.TextColor = dalmeRel.Properties.Resources.GetControlColor<Control>(addButton, 67, 32);

			Support.ControlHelpers.SuspendOrInvalidate<Control>(addButton, 'ƻ', 499);
			Support.SettingsForm.RefreshControl<Control>(addButton, '́', 847);

			// Each lookup may return null when the grid lacks that column. Every later use is
			// guarded, so missing columns are simply skipped.
			GridColumn bidColumn = dalmeRel.Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.Bid, null, 654, '˗') as GridColumn;
			GridColumn askColumn = dalmeRel.Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.Ask, null, 924, 'υ') as GridColumn;
			GridColumn bidSizeColumn = dalmeRel.Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.BidSize, null, 782, '͗') as GridColumn;
			GridColumn askSizeColumn = dalmeRel.Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.AskSize, null, 588, 'ȕ') as GridColumn;
			GridColumn tradeColumn = dalmeRel.Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(symbolGrid, ColumnId.Trade, null, 517, 'ɜ') as GridColumn;

			if (bidColumn != null)
			{
				ApplyColumnHeaderStyle(bidColumn, Support.SettingsForm.PickColorPair(954, 963), dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('η', 929));
			}
			if (askColumn != null)
			{
				ApplyColumnHeaderStyle(askColumn, Support.SettingsForm.PickColorPair(312, 321), dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u000C', 26));
			}
			if (bidSizeColumn != null)
			{
				ApplyColumnHeaderStyle(bidSizeColumn, dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('͉', 850), dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('1', 39));
			}
			if (askSizeColumn != null)
			{
				ApplyColumnHeaderStyle(askSizeColumn, dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u0012', 9), dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('\u0099', 143));
			}

			// Without a Trade column only the styling above takes effect.
			if (tradeColumn == null)
				return;

			// An unchecked add button hides Trade outright and leaves the order untouched.
			if (!addButton.Checked)
			{
				tradeColumn.Visible = false;
				return;
			}

			// Collects the visible column IDs sorted by map key. Entries that are null, hidden or
			// have no ID are left out.
			Dictionary<int, DataManagerUIColumn> columnMap = BuildColumnMap();
			List<ColumnId> columnOrder = new List<ColumnId>();
			foreach (KeyValuePair<int, DataManagerUIColumn> pair in columnMap.OrderBy(kvp => kvp.Key))
			{
				if (pair.Value != null && pair.Value.Visible && pair.Value.ColumnID.HasValue)
					columnOrder.Add((ColumnId)pair.Value.ColumnID.Value);
			}

			// Trade is already placed, so nothing is reordered.
			if (columnOrder.Contains(ColumnId.Trade))
				return;

			// For example, with the order [Symbol, Ask, Bid], Bid is at index 2 and Ask at 1. The
			// minimum is 1, giving [Symbol, Trade, Ask, Bid].
			int insertIndex = int.MaxValue;
			foreach (ColumnId columnId in LeadingColumns)
			{
				if (columnOrder.Contains(columnId))
					insertIndex = Math.Min(insertIndex, columnOrder.IndexOf(columnId));
			}

			// For example, with [Last, Change, Volume], the trailing indexes are 0, 1 and 2. The
			// maximum is 2, giving [Last, Change, Trade, Volume].
			if (insertIndex == int.MaxValue)
			{
				insertIndex = int.MinValue;
				foreach (ColumnId columnId in TrailingColumns)
				{
					if (columnOrder.Contains(columnId))
						insertIndex = Math.Max(insertIndex, columnOrder.IndexOf(columnId));
				}
			}

			// When neither list matched, the sentinel survives and Trade is appended at the end.
			if (insertIndex == int.MinValue || insertIndex == int.MaxValue)
				columnOrder.Add(ColumnId.Trade);
			else
				columnOrder.Insert(insertIndex, ColumnId.Trade);

			ApplyColumnOrder(columnOrder);
		}

		private void PlaceOrderFromPrice(TextBoxPriceControl priceControl, double quantity, double price)
		{
			if (priceControl == null || Support.ChartSelectionForm.GetSymbolSelection<TextBoxPriceControl>(priceControl, ':', 30) == null)
				return;

			try
			{
				SymbolSelection symbol = Support.ChartSelectionForm.GetSymbolSelection<TextBoxPriceControl>(priceControl, 'Ū', 334);
				if (dalmeRel.Resources.DataManager.IsValidPriceInput(symbol.OrdersQuantityBlockSize, 'į', 'ŀ'))
				{
					// The quantity is recomputed against the symbol's block size and then
					// multiplied by its own sign, so buy or sell direction is kept.
					quantity = dalmeRel.Properties.Resources.RoundToTick(Support.SettingsForm.RoundOrAbs(quantity, 1001, 977), symbol.OrdersQuantityBlockSize, 144, 250) * frmDataManagerIndicatorParameters2.GetSign(quantity, 'Ά', 'ό');
					// Sizes that end up smaller than one block are dropped without placing
					// anything.
					if (Support.SettingsForm.RoundOrAbs(quantity, 457, 497) < symbol.OrdersQuantityBlockSize)
						return;
				}

				IDataFeed dataFeed = Support.ChartSelectionForm.GetDataFeedForSelection<SymbolSelection>(symbol, 588, 'Ȟ');
				if (dataFeed == null)
					return;

				double currentPrice = Support.ChartSelectionForm.GetCurrentPrice<TextBoxPriceControl>(priceControl, 322, 'ċ');
				// The negated comparison also rejects zero, negative and NaN prices.
				if (!(currentPrice > double.Epsilon))
					return;

				// A quantity with sign 1 and a current price above the target becomes LIMIT, for
				// example current 52 with target 50. A quantity with sign -1 and a current price
				// below the target also becomes LIMIT. Every other case stays MARKET.
				OrderType orderType = OrderType.MARKET;
				if (frmDataManagerIndicatorParameters2.GetSign(quantity, 'Ƒ', 'Ǜ') == 1 && currentPrice > price)
					orderType = OrderType.LIMIT;
				if (frmDataManagerIndicatorParameters2.GetSign(quantity, 'ɧ', 'ȭ') == -1 && currentPrice < price)
					orderType = OrderType.LIMIT;

				OrderRequest order = dataFeed.GetDefaultOrder(symbol, quantity, currentPrice, price, orderType);
				if (order == null)
					return;

				// The price control is hidden before the dialog, whether or not the user confirms.
				priceControl.Visible = false;
				if (!FrmOrderConfirmation.AskOrderConfirm(order, currentPrice, ref isLoading))
					return;

				Guid orderId = Guid.Empty;
				string errorMessage = string.Empty;
				// An error dialog appears only when placement fails and returns a non-empty
				// message. A failure with an empty message is silent.
				if (!dataFeed.PlaceOrder(order, out orderId, out errorMessage) && !string.IsNullOrEmpty(errorMessage))
				{
					errorMessage = string.Format(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString15(), errorMessage, symbol.Name);
					beeDialogs.ShowTaskError(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString16(), errorMessage, false, null);
				}
			}
			catch (Exception ex)
			{
				// Any exception is logged and swallowed, so the caller never sees it.
				Logger.Main.Error(ex);
			}
		}
	}
}
