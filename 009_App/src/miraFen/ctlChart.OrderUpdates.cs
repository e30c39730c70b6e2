/*
 * Turns chart order events into background modify and cancel requests. A quantity change finds the
 * order session by the event key, shows its quantity form near the clicked point, and builds a
 * limit or stop request from the entered quantity. A cancel does the same lookup and hands a
 * context object to a worker task. Both stop silently when no session or data feed is found.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Charting;
using miraFen.Resources;
using DataFeed;
using StockChartDX;

namespace miraFen
{
    public partial class ctlChart : System.Windows.Forms.UserControl
    {
        private void HandleOrderQuantityChange(object sender, OnOrderQuantityChangeRequestedEventArgs e)
        {
            var handler = new ModifyOrderRetryHandler();
            handler.Chart = this;
            handler.Order = FindSessionByName(e.Key);
            if (handler.Order == null)
            {
                return;
            }

            // Keep the quantity dialog clear of the bottom edge of the screen.
            var point = PointToScreen(new Point(e.X, e.Y));
            var screenBounds = Screen.PrimaryScreen.Bounds;
            // For example, with a screen bottom of 1080, a point at Y 1000 moves up to 880.
            if (point.Y > screenBounds.Bottom - 120)
            {
                point.Y = point.Y - 120;
            }

            if (handler.Order.GetQuantityForm() == null)
            {
                return;
            }

            handler.Order.GetQuantityForm().Location = point;
            if (handler.Order.GetQuantityForm().ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // An entered quantity equal to the order's current value sends no request.
            if (handler.Order.GetOrderValue() == handler.Order.GetQuantityForm().Quantity)
            {
                return;
            }

            double price = handler.Order.GetRequestPriceOrNaN();
            // The sign sets the direction: a form quantity of 5 becomes -5 when IsOrderPresent
            // returns false.
            double quantity = handler.Order.IsOrderPresent()
                ? handler.Order.GetQuantityForm().Quantity
                : -handler.Order.GetQuantityForm().Quantity;

            handler.DataFeed = StrategyOrderPanel.FindDataFeed(EffectiveOrdersSymbol, 865, 887);
            if (handler.DataFeed == null)
            {
                return;
            }

            double marketPrice = FrmColoredAreas.GetBarSerieLastPrice<BarSerieInterface>(objectProperties.BarSeries, '³', 143);
            // A NaN price fails both comparisons below, so the order stays LIMIT.
            var orderType = OrderType.LIMIT;

            // A buy above or a sell below the market price becomes a stop order.
            if (Math.Sign(quantity) == 1 && price > marketPrice)
            {
                orderType = OrderType.STOP;
            }

            if (Math.Sign(quantity) == -1 && price < marketPrice)
            {
                orderType = OrderType.STOP;
            }

            handler.Request = handler.DataFeed.GetDefaultOrder(EffectiveOrdersSymbol, quantity, price, marketPrice, orderType);
            if (IsConfirmationDisabled())
            {
                // With confirmation disabled, the request is marked confirmed before it is sent.
                handler.Request.Confirmed = true;
            }

            // Result fields are cleared before the worker task starts.
            handler.Modified = false;
            handler.OrderId = Guid.Empty;
            handler.ErrorMessage = string.Empty;
            // With no continuation options, the callback runs after the worker ends, even if it
            // faulted.
            Task.Run(new Action(handler.ModifyOrderRequest)).ContinueWith(new Action<Task>(handler.OnModifyCompleted));
        }

        private void HandleOrderCancelled(object sender, OnOrderCancelledEventArgs e)
        {
            var context = new CancelContext();
            context.Chart = this;
            context.Order = FindSessionByName(e.Key);
            if (context.Order == null)
            {
                return;
            }

            context.DataFeed = StrategyOrderPanel.FindDataFeed(EffectiveOrdersSymbol, 416, 438);
            if (context.DataFeed == null)
            {
                return;
            }

            context.Cancelled = false;
            context.ErrorMessage = string.Empty;
            // As with modify, the callback runs once the cancel task ends, whether or not it
            // faulted.
            Task.Run(new Action(context.CancelOrderRequest)).ContinueWith(new Action<Task>(context.OnCancelCompleted));
        }
    }
}
