/*
 * Opens an order-entry panel at the mouse position over the watchlist for a chosen item, with one
 * path for buying and one for selling. Each method fills a helper object with the owner, item,
 * feed and panel control, and stops without showing anything when the item, chart selection,
 * symbol selection, feed or panel is missing. The panel is initialized with the result of
 * CreateCopy on the item's symbol selection, which may carry broker parameters taken from the
 * selected account. It is then added to this control and its submit and cancel events are wired to
 * the helper.
 */
using lorreRia;
using DataFeed;
using System.Drawing;
using System.Windows.Forms;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        #region Methods

        /// <summary>
        /// Buy path: the helper gets Owner and Item before any check runs.
        /// </summary>
        private void ShowOrderPanel(WatchlistItem e)
        {
            var submitter = new BuyOrderSubmitter();

            submitter.Owner = this;

            submitter.Item = e;

            // Runs before the early returns, so the selection is cleared even when no panel
            // appears.
            ClearSelection();

            if (submitter.Item == null)
                return;

            if (submitter.Item.ChartSelection == null)
                return;

            if (submitter.Item.ChartSelection.SymbolSelection == null)
                return;

            if (submitter.Item.ChartSelection.SymbolSelection == null)
                return;

            // A null feed for the chart selection ends the method with no panel.
            submitter.Feed = global::DataFeed.AvailableDataFeeds.GetByChartSelection(submitter.Item.ChartSelection);

            if (submitter.Feed == null)
                return;

            submitter.Parameters = submitter.Feed.GetChartMarketOrderParametersControl();

            if (submitter.Parameters == null)
                return;

            // The panel works on the object returned by CreateCopy, not on the item's own symbol
            // selection.
            var selection = (SymbolSelection)submitter.Item?.ChartSelection?.SymbolSelection?.CreateCopy();

            BrokerOrderParameters p = null;

            // Broker parameters replace the selection's only when an account and its feed exist
            // and the feed returns non-null parameters.
            var account = accountComboBox.SelectedItem as AccountBinding;

            if (account != null && account.Feed != null)
                p = account.Feed.GetBrokerOrderParametersFromAccountString(account.Name);

            if (p != null)
                selection.BrokerOrderParameters = p;

            submitter.Parameters.Initialize(selection, null, Side.Buy);

            // The cursor is converted to this control's client coordinates, so the panel's
            // top-left corner starts under the mouse.
            Point location = PointToClient(Cursor.Position);

            submitter.Parameters.Left = location.X;

            submitter.Parameters.Top = location.Y;

            // Example: with Left 0, Width 400, panel width 150 and cursor X 300, 300 + 150 exceeds
            // 400, so the panel's Left becomes 250.
            if (submitter.Parameters.Left + submitter.Parameters.Width > Width + Left)
                submitter.Parameters.Left = Left + Width - submitter.Parameters.Width;

            if (submitter.Parameters.Top + submitter.Parameters.Height > Top + Height)
                submitter.Parameters.Top = Top + Height - submitter.Parameters.Height;

            Controls.Add(submitter.Parameters);

            submitter.Parameters.Visible = true;

            submitter.Parameters.BringToFront();

            // These subscriptions keep the helper reachable after the method returns.
            submitter.Parameters.OnSubmitOrder += submitter.SubmitOrder;

            submitter.Parameters.OnCancelOrder += submitter.RemoveControl;
        }

        /// <summary>
        /// Sell path: same checks and placement as the buy path, but with its own helper type and
        /// handlers.
        /// </summary>
        private void ShowSecondaryOrderPanel(WatchlistItem e)
        {
            var context = new SecondaryOrderContext();

            context.Owner = this;

            context.Item = e;

            ClearSelection();

            if (context.Item == null)
                return;

            if (context.Item.ChartSelection == null)
                return;

            if (context.Item.ChartSelection.SymbolSelection == null)
                return;

            if (context.Item.ChartSelection.SymbolSelection == null)
                return;

            context.Feed = global::DataFeed.AvailableDataFeeds.GetByChartSelection(context.Item.ChartSelection);

            if (context.Feed == null)
                return;

            context.Parameters = context.Feed.GetChartMarketOrderParametersControl();

            if (context.Parameters == null)
                return;

            var selection = (SymbolSelection)context.Item?.ChartSelection?.SymbolSelection?.CreateCopy();

            BrokerOrderParameters p = null;

            var account = accountComboBox.SelectedItem as AccountBinding;

            if (account != null && account.Feed != null)
                p = account.Feed.GetBrokerOrderParametersFromAccountString(account.Name);

            if (p != null)
                selection.BrokerOrderParameters = p;

            // Side.Sell is the only difference in how the panel is initialized.
            context.Parameters.Initialize(selection, null, Side.Sell);

            Point location = PointToClient(Cursor.Position);

            context.Parameters.Left = location.X;

            context.Parameters.Top = location.Y;

            // Uses the same edge clamping as the buy path.
            if (context.Parameters.Left + context.Parameters.Width > Width + Left)
                context.Parameters.Left = Left + Width - context.Parameters.Width;

            if (context.Parameters.Top + context.Parameters.Height > Top + Height)
                context.Parameters.Top = Top + Height - context.Parameters.Height;

            Controls.Add(context.Parameters);

            context.Parameters.Visible = true;

            context.Parameters.BringToFront();

            context.Parameters.OnSubmitOrder += context.SubmitSellOrder;

            context.Parameters.OnCancelOrder += context.RefreshControls;
        }

        #endregion
    }
}
