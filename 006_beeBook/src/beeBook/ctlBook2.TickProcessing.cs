/*
 * Drives the book control's periodic refresh and its order buttons. A timer callback pauses its
 * timer, queues a refresh onto the UI thread behind the isUpdating flag and restarts at 50 ms.
 * ProcessTickBatch drains the shared tick queue and repaints the grids, bars, position and orders
 * in a fixed order. The buy, sell, limit and close handlers turn the quantity input into a signed
 * combo order: positive buys, negative sells, and a NaN price when there is no limit.
 * HandleComboOrder then places the order and shows any errors in a dialog.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using zalneBex;
using beeUI;

namespace beeBook
{
    public partial class ctlBook2 : UserControl
    {
        #region FrmBaseDom actions

        private void ProcessTickBatch()
        {
            try
            {
                // New Tick, new data. Check this and repaint the Book tables if needed.
                List<Tick> ticksBuf = new List<Tick>();
                Tick tick;
                // Drains everything queued so far in one pass, so one repaint covers a burst of
                // ticks. Null entries are dropped before the grids see them.
                while (tickQueue.TryDequeue(out tick))
                {
                    if (tick != null) ticksBuf.Add(tick);
                }

                // Each step gets the same batch, which is empty when no tick arrived. The book is
                // refreshed before the depth bars, position and order grid are redrawn.
                UpdateTickGrid(ticksBuf);
                UpdateDepthGrid(ticksBuf);
                RefreshBook();

                // Refresh Book part
                UpdateDepthBars();
                UpdatePositionDisplay();
                RefreshOrderGrid();
                PumpTicks();
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so one bad batch doesn't stop later
                // refreshes.
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Runs as the timer callback, off the UI thread. Any exception in it is ignored.
        /// </summary>
        void UpdateTimerState(object state)
        {
            try
            {
                if (isActive) return;
                if (IsDisposed || Disposing) return;

                // Pausing the timer first keeps callbacks from piling up while the refresh is
                // queued.
                if (refreshTimer != null)
                    refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);

                // A refresh is queued only when TestAndSet(false, true) on isUpdating reports
                // success.
                if (isUpdating.TestAndSet(false, true))
                    BeginInvoke(new MethodInvoker(RefreshOnUiThread));

                // Restarts at a 50 ms period, unless isActive became true in the meantime.
                if (refreshTimer != null && !isActive)
                    refreshTimer.Change(50, 50);
            }
            catch
            {
            }
        }

        private OrderSmartMove BuildSmartMove()
        {
            // When the button is unchecked, the order carries a disabled smart move and the
            // duration and quantity inputs are ignored.
            if (!askConfirmButton.Checked)
                return new OrderSmartMove { Enabled = false };

            OrderSmartMove smartMove = new OrderSmartMove();
            smartMove.Enabled = true;
            smartMove.MoveTicks = quantityInput.Value;

            int days = 0, hours = 0, minutes = 0, seconds = durationInput.Value;

            // Splits durationInput's seconds into larger units. For example, 3725 gives 62 minutes
            // and 5 seconds, and then 1 hour and 2 minutes. The tests use >, so exactly 60 stays
            // in seconds; TimeSpan still counts it as a full minute.
            while (seconds > 60)    // extract minutes
            {
                minutes++;
                seconds -= 60;
            }
            while (minutes > 60)    // extract hours
            {
                hours++;
                minutes -= 60;
            }
            while (hours > 24)      // extract days
            {
                days++;
                hours -= 24;
            }

            smartMove.MoveTime = new TimeSpan(days, hours, minutes, seconds);
            return smartMove;
        }

        private void HandleComboOrder(ComboRealMarketOrder combOrder)
        {
            if (combOrder == null)
                return;

            if (combOrder.Events == null)
                return;

            if (chartSource != null)
            {
                // The status handler is attached only when chartSource is set, and it is attached
                // before the order is placed.
                combOrder.Events.OnOrderStatusChanged += HandleOrderStatusChanged;
            }

            List<string> combinedErrors = new List<string>();
            // Errors are collected through the ref list. A true result means the order was placed,
            // so nothing is reported.
            if (combOrder.PlaceRealMarket(ref combinedErrors, ref bookView.IsRunning))
                return;

            // Makes sure the dialog has some text even when placement fails without giving a
            // reason.
            if (combinedErrors.Count < 1)
            {
                combinedErrors.Add(Resources.beeBook.BadOrder);
            }

            string combined = string.Join(Environment.NewLine, combinedErrors);
            TaskDialogHelper.ShowTaskDialog(Resources.beeBook.CannotCreateCombOrder, combined, true, null);
            Logger.Main.ErrorFormat("CreateNewComboOrder failed: {0}", combined);
        }

        void CloseOpenPosition(object sender, EventArgs e)
        {
            if (bookView.ChartSource == null)
                return;

            OpenPosition p = bookView.ChartSource.GetOpenPosition();
            if (p == null)
                return;

            if (p.Quantity == 0)
                return;

            // Offsets the position with an order of the opposite sign: a position of 5 sends -5.
            // Like the plain buy and sell buttons, it has no limit price and no smart move.
            ComboRealMarketOrder comb = bookView.ChartSource.CreateNewComboOrder(-p.Quantity, double.NaN, null);

            HandleComboOrder(comb);
        }

        void CancelOrders(object sender, EventArgs e)
        {
            if (bookView.ChartSource == null)
                return;
            string instrumentName = bookView.ChartSource.GetChartName(false);
            // Goes on only when the dialog returns 100; any other result keeps the orders.
            if (TaskDialogHelper.ShowTaskDialogWithResult(
                    Resources.beeBook.AreYouSure,
                    string.Format(Resources.beeBook.CancelPendingOrdersForInstrument, instrumentName),
                    new string[]
                    {
                        string.Format(Resources.beeBook.ConfirmCancelOrders, instrumentName),
                        string.Format(Resources.beeBook.KeepPendingOrders, instrumentName)
                    },
                    null,
                    string.Empty,
                    string.Empty,
                    false,
                    string.Empty) != 100)
                return;
            bookView.ChartSource.CancelPendingOrders();
            // When the chartSource field is set, its orders are cancelled too, and it is notified
            // with a null status.
            if (chartSource != null)
            {
                chartSource.CancelPendingOrders();
                chartSource.NotifyExternalOrderStatus(null);
            }
        }

        void OnBuyClicked(object sender, EventArgs e)
        {
            if (bookView.ChartSource == null)
                return;

            // The Epsilon test rejects a zero quantity before any order is built.
            double quantity = QuantityInput.Value;
            if (Math.Abs(quantity) < double.Epsilon)
            {
                TaskDialogHelper.ShowTaskDialog(Resources.beeBook.MakingRealOrder, Resources.beeBook.BadOrder, true, null);
                return;
            }

            ComboRealMarketOrder comb = bookView.ChartSource.CreateNewComboOrder(quantity, double.NaN, null);

            HandleComboOrder(comb);
        }

        void OnSellClicked(object sender, EventArgs e)
        {
            if (bookView.ChartSource == null)
                return;

            // Negating the quantity marks the sell side, so the same CreateNewComboOrder call
            // serves both directions.
            double quantity = -QuantityInput.Value;
            if (Math.Abs(quantity) < double.Epsilon)
            {
                TaskDialogHelper.ShowTaskDialog(Resources.beeBook.MakingRealOrder, Resources.beeBook.BadOrder, true, null);
                return;
            }

            ComboRealMarketOrder comb = bookView.ChartSource.CreateNewComboOrder(quantity, double.NaN, null);

            HandleComboOrder(comb);
        }

        void OnBuyLimitClicked(object sender, EventArgs e)
        {
            if (bookView.ChartSource == null)
                return;

            double quantity = QuantityInput.Value;
            if (Math.Abs(quantity) < double.Epsilon)
            {
                TaskDialogHelper.ShowTaskDialog(Resources.beeBook.MakingRealOrder, Resources.beeBook.BadOrder, true, null);
                return;
            }

            double price = GetSelectedPrice();
            if (!bookView.ChartSource.IsValidPrice(price))
            {
                TaskDialogHelper.ShowTaskDialog(Resources.beeBook.InvalidPrice, Resources.beeBook.BadPrice, true, null);
                return;
            }

            // Limit orders carry the selected price and a smart move built from the inputs.
            ComboRealMarketOrder combOrder = bookView.ChartSource.CreateNewComboOrder(quantity, price, BuildSmartMove());

            HandleComboOrder(combOrder);
            // Unchecking the button makes the smart move apply to this one order. It is cleared
            // whether placement succeeded or not.
            askConfirmButton.Checked = false;
        }

        void OnSellLimitClicked(object sender, EventArgs e)
        {
            if (bookView.ChartSource == null)
                return;

            double quantity = -QuantityInput.Value;
            if (Math.Abs(quantity) < double.Epsilon)
            {
                TaskDialogHelper.ShowTaskDialog(Resources.beeBook.MakingRealOrder, Resources.beeBook.BadOrder, true, null);
                return;
            }

            double price = GetSelectedPrice();
            if (!bookView.ChartSource.IsValidPrice(price))
            {
                TaskDialogHelper.ShowTaskDialog(Resources.beeBook.InvalidPrice, Resources.beeBook.BadPrice, true, null);
                return;
            }

            ComboRealMarketOrder combOrder = bookView.ChartSource.CreateNewComboOrder(quantity, price, BuildSmartMove());

            HandleComboOrder(combOrder);
            // Same reset as the buy limit handler, whatever the outcome of the order.
            askConfirmButton.Checked = false;
        }
        #endregion
    }
}
