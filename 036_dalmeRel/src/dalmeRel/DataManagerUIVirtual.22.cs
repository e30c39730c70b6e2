/*
 * Opens an order-entry panel over the watchlist for one item, at the mouse position.
 * AttachChartOrderPanel prepares a buy order and AttachScanOrderPanel prepares a sell order; both
 * follow the same steps. Each one checks the item's selection chain, asks the item's data feed for
 * an order-parameters control, rounds the last price to the feed's tick, applies broker settings
 * from the selected account, places the panel inside the host's bounds, and connects its submit
 * and cancel events to a context object. ResetOrders passes its arguments on to ClearOrders.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DataFeed;
using lorreRia;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        /// <summary>
        /// Builds a buy panel whose submit event goes to OrderContext.SubmitOrder; m is passed
        /// unchanged to the panel's Initialize call.
        /// </summary>
        private void AttachChartOrderPanel(WatchlistItem e, bool m)
        {
            // The context keeps the host, item, feed and panel so its handlers can act on them
            // after this method returns.
            var context = new OrderContext();
            context.Host = this;
            context.Item = e;
            // ClearSelection runs before the checks, so the selection is cleared even when the
            // method returns early without a panel.
            ClearSelection();
            #region "Ensure valid parameters"
            if (context.Item == null) return;
            if (context.Item.ChartSelection == null) return;
            if (context.Item.ChartSelection.SymbolSelection == null) return;
            if (context.Item.Symbol == null) return;
            #endregion
            #region "Set up pop-up window"
            // Every null in the feed lookup or control creation silently stops the method, and no
            // panel is shown.
            context.DataFeed = global::DataFeed.AvailableDataFeeds.GetByChartSelection(context.Item.ChartSelection);
            if (context.DataFeed == null) return;
            context.OrderParameters = context.DataFeed.GetChartOrderParametersControl();
            if (context.OrderParameters == null) return;
            ChartOrderParameters ctl = context.OrderParameters;
            // The default price is the item's Last value rounded by the feed to its tick size, and
            // the unrounded Last value is also passed to Initialize.
            double price = context.DataFeed.RoundTick(context.Item.ChartSelection.SymbolSelection, context.Item.Last);
            // Broker parameters are set on the object returned by CreateCopy, not on the item's
            // own SymbolSelection reference.
            SymbolSelection symbolSelection = context.Item.ChartSelection.SymbolSelection.CreateCopy() as SymbolSelection;
            BrokerOrderParameters brokerParameters = null;
            var account = accountComboBox.SelectedItem as AccountBinding;
            if (account != null && account.Feed != null)
            {
                brokerParameters = account.Feed.GetBrokerOrderParametersFromAccountString(account.Name);
            }
            if (brokerParameters != null)
            {
                symbolSelection.BrokerOrderParameters = brokerParameters;
            }
            // Sets up a buy on Side.Buy with a default quantity of 1.
            ctl.Initialize(symbolSelection, Side.Buy, price, 1d, m, context.Item.Last);
            #endregion
            // The cursor position is converted from screen coordinates to this control's client
            // coordinates.
            var loc = PointToClient(Cursor.Position);
            #region "Show the window"
            ctl.Left = loc.X;
            ctl.Top = loc.Y;
            #region "Ensure window is positioned on the screen"
            //Handle right edge off screen
            if (ctl.Left + ctl.Width > Left + Width)
            {
                // The panel is shifted left until its right edge lines up with Left + Width; for
                // example, Left 0, Width 800, panel width 200 and cursor X 700 gives 900 > 800, so
                // the panel's Left becomes 600.
                ctl.Left = Left + Width - ctl.Width;
            }
            //Handle bottom edge off screen
            if (ctl.Top + ctl.Height > Top + Height)
            {
                ctl.Top = Top + Height - ctl.Height;
            }
            #endregion
            // The panel is added as a child control and brought to the front so the watchlist rows
            // do not cover it.
            Controls.Add(ctl);
            ctl.Visible = true;
            ctl.BringToFront();
            #endregion
            #region "Add Handlers"
            // Cancel and submit are both handled by the context, which owns removing the panel.
            ctl.OnSubmitOrder += context.SubmitOrder;
            ctl.OnCancelOrder += context.RemoveAndRefreshControl;
            #endregion
        }

        /// <summary>
        /// Same steps as the buy panel, but it uses a ChartContext, Side.Sell, and submits through
        /// SubmitMarketOrder.
        /// </summary>
        private void AttachScanOrderPanel(WatchlistItem e, bool m)
        {
            var context = new ChartContext();
            context.Host = this;
            context.Item = e;
            ClearSelection();
            #region "Ensure valid parameters"
            if (context.Item == null) return;
            if (context.Item.ChartSelection == null) return;
            if (context.Item.ChartSelection.SymbolSelection == null) return;
            if (context.Item.Symbol == null) return;
            #endregion
            #region "Set up pop-up window"
            context.DataFeed = global::DataFeed.AvailableDataFeeds.GetByChartSelection(context.Item.ChartSelection);
            if (context.DataFeed == null) return;
            context.OrderParameters = context.DataFeed.GetChartOrderParametersControl();
            if (context.OrderParameters == null) return;
            ChartOrderParameters ctl = context.OrderParameters;
            double price = context.DataFeed.RoundTick(context.Item.ChartSelection.SymbolSelection, context.Item.Last);
            SymbolSelection symbolSelection = context.Item.ChartSelection.SymbolSelection.CreateCopy() as SymbolSelection;
            BrokerOrderParameters brokerParameters = null;
            var account = accountComboBox.SelectedItem as AccountBinding;
            if (account != null && account.Feed != null)
            {
                brokerParameters = account.Feed.GetBrokerOrderParametersFromAccountString(account.Name);
            }
            if (brokerParameters != null)
            {
                symbolSelection.BrokerOrderParameters = brokerParameters;
            }
            ctl.Initialize(symbolSelection, Side.Sell, price, 1d, m, context.Item.Last);
            #endregion
            var loc = PointToClient(Cursor.Position);
            #region "Show the window"
            ctl.Left = loc.X;
            ctl.Top = loc.Y;
            #region "Ensure window is positioned on the screen"
            //Handle right edge off screen
            if (ctl.Left + ctl.Width > Left + Width)
            {
                ctl.Left = Left + Width - ctl.Width;
            }
            //Handle bottom edge off screen
            if (ctl.Top + ctl.Height > Top + Height)
            {
                ctl.Top = Top + Height - ctl.Height;
            }
            #endregion
            Controls.Add(ctl);
            ctl.Visible = true;
            ctl.BringToFront();
            #endregion
            #region "Add Handlers"
            // Submit here goes to SubmitMarketOrder instead of SubmitOrder.
            ctl.OnSubmitOrder += context.SubmitMarketOrder;
            ctl.OnCancelOrder += context.RemoveAndRefreshControl;
            #endregion

        }

        /// <summary>
        /// Calls ClearOrders with the third argument fixed to false, and m defaults to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void ResetOrders(object e, bool m = true)
        {
            ClearOrders(e, m, false);
        }

    }
}
