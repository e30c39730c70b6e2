/*
 * Styles the order-entry controls and the buy and sell columns of the watchlist grid, sends an
 * order built from a price box, and opens a floating price editor over a grid cell. The order path
 * takes a signed quantity, rounds it to the symbol's block size, picks a market or limit type,
 * asks for confirmation through FrmOrderConfirmation and then calls the feed's PlaceOrder. The
 * cell editor path creates a TextBoxPriceControl placed over the cell and keeps it in a
 * PriceBoxDisposer object together with the owner, the watchlist item and the price.
 * DisposePriceBox on that object is hooked to the box's OnPopupClosed event.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using lorreRia;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using DataFeedUI;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        #region Column colors
        /// <summary>
        /// Enables the account combo box and the price label outright, while the enabled state of
        /// the price box and the quantity label follows IsButtonChecked on submitButton. The submit
        /// button's back color comes from one of two color-parameter sets, and in the checked
        /// branch the base color also goes through InvertColor.
        /// </summary>
        private void ApplyColumnColors(object e, EventArgs m)
        {
            Properties.Resources.SetControlEnabled<Control>(accountComboBox, true, 354, 'Ě');
            Properties.Resources.SetControlEnabled<Control>(priceLabel, true, 891, '̃');
            Properties.Resources.SetControlEnabled<Control>(priceTextBox,
                Support.ChartSelectionForm.IsButtonChecked<ButtonX>(submitButton, 740, 644), 617, 'ȑ');
            Properties.Resources.SetControlEnabled<Control>(quantityLabel,
                Support.ChartSelectionForm.IsButtonChecked<ButtonX>(submitButton, 837, 805), 588, 'ȴ');

            Support.SettingsForm.SetColorTable<ButtonX>(submitButton, eButtonColor.Flat, '˳', 657);

            MetroColorGeneratorParameters colorParameters;
            if (Support.ChartSelectionForm.IsButtonChecked<ButtonX>(submitButton, 302, 334))
            {
                colorParameters = Support.ProgressForm.GetColorParameters(1022, 1014);
                Support.ProgressForm.SetBackColor<Control>(submitButton,
                    Resources.DataManagerUI2.InvertColor(
                        Support.SettingsForm.GetBaseColor(ref colorParameters, 1011, 'ϑ'), '©', 'ä'), '«', 215);
            }
            else
            {
                colorParameters = Support.ProgressForm.GetColorParameters(326, 334);
                Support.ProgressForm.SetBackColor<Control>(submitButton,
                    Support.SettingsForm.GetBaseColor(ref colorParameters, 304, 'Ē'), 'ǻ', 391);
            }

            // The fore color depends on the luminance index of the button's color: an index above
            // 127, such as 200, takes SettingsForm.PickColor, and 127 or less takes
            // PickStatusColor.
            Resources.ctlChart.SetForeColor<Control>(submitButton,
                Resources.frmWatchlistLoadFromPortfolio.ComputeLuminanceIndex(
                    Properties.Resources.GetControlColor<Control>(submitButton, 657, 755), 483, 486) > 127
                    ? Support.SettingsForm.PickColor(1017, '\u0381')
                    : Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('^', 72), 740, 677);
            Resources.DataManagerUI2.SetButtonTextColor<ButtonX>(submitButton,
                Properties.Resources.GetControlColor<Control>(submitButton, 864, 771), 857, 844);
            // These two calls come after all color changes, so every change is applied before the
            // control is refreshed.
            Support.ControlHelpers.SuspendOrInvalidate<Control>(submitButton, '̮', 870);
            Support.SettingsForm.RefreshControl<Control>(submitButton, 'ƶ', 504);

            // GetColumnByID with a cast through "as" yields null when a column is absent. Each
            // column is styled on its own, so a missing one does not stop the others.
            GridColumn sellPriceColumn = gridHost.MainGrid.GetColumnByID(ColumnId.SellPrice, null) as GridColumn;
            GridColumn sellSizeColumn = gridHost.MainGrid.GetColumnByID(ColumnId.SellSize, null) as GridColumn;
            GridColumn buyPriceColumn = gridHost.MainGrid.GetColumnByID(ColumnId.BuyPrice, null) as GridColumn;
            GridColumn buySizeColumn = gridHost.MainGrid.GetColumnByID(ColumnId.BuySize, null) as GridColumn;

            // Sell columns get a maroon header and buy columns a dark green one, both with white
            // text.
            if (sellPriceColumn != null)
                ApplyColumnHeaderStyle(sellPriceColumn, Color.Maroon, Color.White);
            if (sellSizeColumn != null)
                ApplyColumnHeaderStyle(sellSizeColumn, Color.Maroon, Color.White);
            if (buyPriceColumn != null)
                ApplyColumnHeaderStyle(buyPriceColumn, Color.DarkGreen, Color.White);
            if (buySizeColumn != null)
                ApplyColumnHeaderStyle(buySizeColumn, Color.DarkGreen, Color.White);
        }
        #endregion Column colors

        #region Place order
        private void PlaceOrderFromPriceBox(TextBoxPriceControl e, double m, double @as)
        {
            if (e == null ||
                frmDataManagerIndicatorParameters2.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(
                    Support.ChartSelectionForm.GetSymbolSelection<TextBoxPriceControl>(e, '̙', 829), null, 'i', 'F'))
                return;

            try
            {
                SymbolSelection symbol = Support.ChartSelectionForm.GetSymbolSelection<TextBoxPriceControl>(e, 'Ȑ', 564);
                // When the block size passes the check, the magnitude of m is rounded with the
                // block size and the sign from GetSign is put back, so a sell quantity stays
                // negative. If the rounded magnitude is below one block, no order is sent.
                if (Resources.DataManager.IsValidPriceInput(symbol.OrdersQuantityBlockSize, 'ǁ', 'Ʈ'))
                {
                    m = Properties.Resources.RoundToTick(Support.SettingsForm.RoundOrAbs(m, 562, 522),
                            symbol.OrdersQuantityBlockSize, 12, 102) *
                        frmDataManagerIndicatorParameters2.GetSign(m, 'ʎ', '˄');

                    if (Support.SettingsForm.RoundOrAbs(m, 230, 222) < symbol.OrdersQuantityBlockSize)
                        return;
                }

                IDataFeed feed = Support.ChartSelectionForm.GetDataFeedForSelection<SymbolSelection>(symbol, 731, 'ʉ') as IDataFeed;
                if (feed == null)
                    return;

                double price = Support.ChartSelectionForm.GetCurrentPrice<TextBoxPriceControl>(e, 690, '˻');
                // The order defaults to MARKET and becomes LIMIT only when the box price is
                // positive and lies on the far side of @as for the direction. For a buy with @as =
                // 10.00, a box price of 10.05 gives LIMIT and 9.95 gives MARKET; a sell needs a
                // price below @as.
                OrderType type = OrderType.MARKET;
                if (price > double.Epsilon)
                {
                    if (frmDataManagerIndicatorParameters2.GetSign(m, '̋', '́') == 1)
                    {
                        if (price > @as)
                            type = OrderType.LIMIT;
                    }
                    else if (frmDataManagerIndicatorParameters2.GetSign(m, '¢', 'è') == -1 &&
                             price < @as)
                    {
                        type = OrderType.LIMIT;
                    }
                }

                OrderRequest orderRequest = feed.GetDefaultOrder(symbol, m, price, @as, type) as OrderRequest;
                if (orderRequest == null)
                    return;

                // The price box is hidden before the confirmation dialog opens, whether or not the
                // user confirms.
                Support.ProgressForm.SetVisible<Control>(e, false, 98, 75);

                // The isLoaded2 field is passed by reference, so the dialog can change it.
                if (!FrmOrderConfirmation.AskOrderConfirm(
                    orderRequest,
                    price,
                    ref isLoaded2))
                    return;

                Guid requestId = Guid.Empty;
                string error = string.Empty;
                // A true result ends the method. On false, a message is shown only when the feed
                // returned error text, formatted with that text and the symbol name; a false
                // result with empty text passes silently.
                if (feed.PlaceOrder(
                    orderRequest,
                    out requestId,
                    out error))
                    return;

                if (!string.IsNullOrEmpty(error))
                {
                    error = string.Format(Resources.CommonWatchlistScanner.GetResourceString15(), error, symbol.Name);
                    beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString16(), error, false);
                }
            }
            catch (Exception exception)
            {
                // Any exception in the order path is logged here and not rethrown, so the caller
                // never sees it.
                Logger.Main.Error(exception);
            }
        }
        #endregion Place order

        #region Edit value
        private void UpdateGridCellEditor(GridCell e, double m, Side @as)
        {
            // The closure object holds the owner, item, price and box, so the popup-closed handler
            // can work on them later.
            PriceBoxDisposer closure = new PriceBoxDisposer();
            closure.Owner = this;

            if (e == null ||
                Support.ChartSelectionForm.GetCellRow<GridCell>(e, 646, 654) == null)
                return;

            closure.Item = Support.ChartSelectionForm.GetElementTag<GridElement>(
                Support.ChartSelectionForm.GetCellRow<GridCell>(e, 988, 980), 212, 'Á') as WatchlistItem;
            if (closure.Item == null)
                return;

            // A chain of guards follows: the item needs a chart selection with a symbol selection,
            // the combo box needs a selected AccountBinding with a feed, and that feed must return
            // broker order parameters for the account name.
            if (Support.ChartSelectionForm.AreChartSelectionsEqual<ChartSelection, ChartSelection>(
                    frmDataManagerIndicatorParameters2.GetChartSelection<WatchlistItem>(closure.Item, 758, 667), null, '̨', 846))
                return;

            if (frmDataManagerIndicatorParameters2.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(
                    frmDataManagerIndicatorParameters2.GetChartSelection<WatchlistItem>(closure.Item, 105, 4).SymbolSelection, null, '̪', '̅'))
                return;

            if (Support.ControlHelpers.GetSelectedItem<ComboBox>(accountComboBox, 'ɴ', 'ɍ') == null)
                return;

            AccountBinding account = Support.ControlHelpers.GetSelectedItem<ComboBox>(accountComboBox, '\u0089', '°') as AccountBinding;
            if (account == null || account.Feed == null)
                return;

            BrokerOrderParameters parametersHolder =
                account.Feed.GetBrokerOrderParametersFromAccountString(account.Name) as BrokerOrderParameters;
            if (Resources.DataManager.AreOrdersEqual<BrokerOrderParameters, BrokerOrderParameters>(parametersHolder, null, 411, 500))
                return;

            // The price comes from priceTextBox, and a magnitude below double.Epsilon stops the
            // editor from opening.
            closure.price = Support.ChartSelectionForm.GetCurrentPrice<TextBoxPriceControl>(priceTextBox, 767, 'ʶ');
            if (Support.SettingsForm.RoundOrAbs(closure.price, 281, 289) < double.Epsilon)
                return;

            // Every side other than Buy and BuyToCover stores a negative price, so Sell at 12.5 is
            // kept as -12.5.
            if (@as != Side.Buy && @as != Side.BuyToCover)
                closure.price = -closure.price;

            SymbolSelection symbol = frmDataManagerIndicatorParameters2
                .GetChartSelection<WatchlistItem>(closure.Item, 544, 629)?.SymbolSelection;
            if (symbol != null)
                symbol = Support.ControlHelpers.CloneSymbolSelection<SymbolSelection>(symbol, 611, 541);

            if (frmDataManagerIndicatorParameters2.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(symbol, null, 'ȍ', 'Ȣ'))
                return;

            // BrokerOrderParameters is set on the symbol returned by CloneSymbolSelection, not on
            // the selection object read from the item.
            symbol.BrokerOrderParameters = parametersHolder;

            // The cell's screen bounds minus this control's screen origin give client coordinates.
            // The extra -1 shifts the box one pixel left.
            Rectangle cellBounds = Resources.frmWatchlistLoadFromPortfolio.GetControlScreenBounds<Control>(gridHost.MainGrid,
                Resources.frmWatchlistLoadFromPortfolio.GetElementBounds<GridElement>(e, 'Ɓ', 410), '̹', 818);
            Rectangle ownBounds = Support.SettingsForm.ToScreenRectangle<Control>(this, new Rectangle(0, 0, 0, 0), '̓', 864);

            TextBoxPriceControl priceBox = new TextBoxPriceControl();
            Support.ChartSelectionForm.SetControlLocation<Control>(priceBox,
                new Point(
                    Support.ChartSelectionForm.GetRectangleLeft(ref cellBounds, 'ȉ', 614) -
                    Support.ChartSelectionForm.GetRectangleLeft(ref ownBounds, 'M', 34) - 1,
                    Resources.DataManagerUI2.GetRectangleTop(ref cellBounds, 226, 206) -
                    Resources.DataManagerUI2.GetRectangleTop(ref ownBounds, 867, 847)), 673, 700);
            priceBox.Size = new Size(Support.ControlHelpers.GetRectangleWidth(ref cellBounds, 24, 60),
                frmDataManagerIndicatorParameters2.GetRectangleHeight(ref cellBounds, 'õ', 227));
            closure.PriceBox = priceBox;

            // Centers the box vertically in the cell: a cell 24 high with a box 20 high moves the
            // box down by 2.
            closure.PriceBox.Top += (int)Math.Round((cellBounds.Height - closure.PriceBox.Size.Height) * 0.5);

            closure.PriceBox.CurrentValue = m;
            closure.PriceBox.AcceptNegatives = false;
            closure.PriceBox.TextAlign = HorizontalAlignment.Center;

            // The tick size is set only when a data feed is found for the symbol; otherwise the
            // box keeps its own default.
            object formattingProvider = AvailableDataFeeds.GetBySymbolSelection(symbol);
            if (formattingProvider is IDataFeed)
            {
                closure.PriceBox.TickSize = ((IDataFeed)formattingProvider)
                    .GetMinTick(symbol, closure.Item.Last);
            }

            closure.PriceBox.Symbol = symbol;
            // The handler is attached before the box is added and opened, so closing the popup
            // always reaches DisposePriceBox.
            closure.PriceBox.OnPopupClosed += closure.DisposePriceBox;

            this.Controls.Add(closure.PriceBox);
            closure.PriceBox.BringToFront();
            closure.PriceBox.Focus();
            closure.PriceBox.Popup();
        }
        #endregion Edit value

        #region Generic
        /// <summary>
        /// Hides the grid host's toolbar layout and resets the close menu item's text to its
        /// localized string.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RefreshMenuText(object e, EventArgs m)
        {
            Support.ProgressForm.SetVisible<Control>(gridHost.ToolbarLayout, false, 821, 796);
            gridHost.ContextCloseMenuItem.Text = Resources.DataManagerUI2.LocalizedText79();
        }
        #endregion Generic
    }
}
