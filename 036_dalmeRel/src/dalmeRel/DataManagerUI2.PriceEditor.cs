/*
 * Opens an inline price editor over a selected grid cell. ShowPriceEditor checks the selection,
 * its row tag, the selected account and that account's broker order parameters, and returns
 * silently when any of them is missing. It then copies the row's symbol with those parameters,
 * removes any earlier editor and places a new price box over the cell. The box is kept in
 * priceTextBox2, and its popup-closed event goes to the edit state's DisposePriceBox handler.
 * UpdateMenuText hides the layout panel and resets the copy item's text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using lorreRia;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using DataFeedUI;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        #region UI

        private void ShowPriceEditor(GridCell currentSelection, double price, DataFeed.Side side)
        {
            var state = new EditState();
            state.Owner = this;

            if (currentSelection == null) return;
            if (currentSelection.GridRow == null) return;

            state.Row = ((GridRow) currentSelection.GridRow).Tag as RowTag;

            if (state.Row == null) return;
            if (state.Row.ChartSelection == null) return;
            if (state.Row.ChartSelection.SymbolSelection == null) return;

            if (watchlistComboBox.SelectedItem == null) return;
            var myAccount = watchlistComboBox.SelectedItem as AccountItem;
            if (myAccount == null) return;
            if (myAccount.Feed == null) return;

            DataFeed.BrokerOrderParameters myStopParameters =
                myAccount.Feed.GetBrokerOrderParametersFromAccountString(myAccount.Name);
            if ((myStopParameters == null))
            {
                return;
            }

            state.Price = dalmeRel.Properties.Resources.GetRowValue(state.Row, 898, 'Φ');
            // A row value whose magnitude is below double.Epsilon counts as zero and stops the
            // editor.
            if (Math.Abs(state.Price) < double.Epsilon)
            {
                return;
            }

            // The four sell sides flip the sign, so a row value of 12.5 becomes -12.5.
            if (side == DataFeed.Side.Sell
                || side == DataFeed.Side.SellShort
                || side == DataFeed.Side.SellPT
                || side == DataFeed.Side.SellShortPT)
            {
                state.Price = -state.Price;
            }

            var symbol = state.Row?.ChartSelection?.SymbolSelection?.CreateCopy();
            if (symbol == null) return;
            symbol.BrokerOrderParameters = myStopParameters;

            // Only one editor exists at a time: an earlier box that is not yet disposed is
            // disposed and the field cleared.
            if (priceTextBox2 != null && !priceTextBox2.IsDisposed)
            {
                hasChanges = true;
                priceTextBox2.Dispose();
                priceTextBox2 = null;
            }
            hasChanges = false;

            // Taking this control's screen origin from the cell's screen rectangle gives the
            // cell's offset inside this control. A cell at screen (500,300) with the control at
            // (400,250) gives (99,50) after the -1.
            Rectangle cellBounds = symbolGrid.RectangleToScreen(currentSelection.Bounds);
            Rectangle ownBounds = this.RectangleToScreen(new Rectangle(0, 0, 0, 0));

            state.PriceTextBox = new DataFeedUI.TextBoxPriceControl();
            state.PriceTextBox.Location =
                new System.Drawing.Point(
                    cellBounds.Left - ownBounds.Left - 1, cellBounds.Top - ownBounds.Top);
            state.PriceTextBox.Size = new System.Drawing.Size(cellBounds.Width, cellBounds.Height);


            // This centres the box vertically when its height differs from the cell's. A 20-pixel
            // cell and a 16-pixel box move it down 2.
            state.PriceTextBox.Top = state.PriceTextBox.Top +
                                (int) Math.Round((cellBounds.Height - state.PriceTextBox.Size.Height)*0.5);
            state.PriceTextBox.CurrentValue = price;
            state.PriceTextBox.AcceptNegatives = false;
            state.PriceTextBox.TextAlign = HorizontalAlignment.Center;

            var df = DataFeed.AvailableDataFeeds.GetBySymbolSelection(symbol);
            // The tick size is set only when a feed matches the symbol; otherwise the control
            // keeps its own default.
            if (df != null)
            {
                state.PriceTextBox.TickSize = df.GetMinTick(symbol, state.Row.GetLastPrice());
            }
            state.PriceTextBox.SetupSymbol(symbol, double.NaN);

            state.PriceTextBox.OnPopupClosed += state.DisposePriceBox;

            priceTextBox2 = state.PriceTextBox;
            this.Controls.Add(state.PriceTextBox);
            state.PriceTextBox.BringToFront();
            // The box is added, raised and focused before Popup is called.
            state.PriceTextBox.Focus();
            state.PriceTextBox.Popup();
        }

        private void UpdateMenuText(object sender, EventArgs e)
        {
            dataManagerState.LayoutPanel.Visible = false;
            copyItem.Text = dalmeRel.Resources.DataManagerUI2.LocalizedText79();
        }
        #endregion UI
    }
}
