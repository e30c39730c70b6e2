/*
 * This part of the futures depth-of-market control handles the order buttons (buy, sell, flatten
 * all, cancel orders), the pending-quantity label and a small price chart. The buy, sell and
 * flatten handlers share m_lastOrderDateTime, so a click within one second of the previous one is
 * ignored. Each of them then builds an order through the root-most symbol's IDataFeed, passes it
 * through ConfirmOrder and raises FireOnPlaceOrder. Buy and sell also attach smart-move settings
 * after confirmation and then clear the smart-move checkbox. UpdateMicroChart appends the latest
 * tick price and trims the point list to fit the chart's width.
 */
using System;
using System.Windows.Forms;

using SymbolManagerConnector2;
using DataFeed;
using Fendetix.Properties;

namespace Fendetix
{
	public partial class CtlFutureDOM : CtlBaseBook
	{
        protected virtual void UpdatePendingQuantity()
        {
            double pending = GetPendingQuantity(SymbolSelection);
            // Math.Sign turns the pending quantity into -1, 0 or 1, which is cast to the highlight
            // status; for example, a pending -3 gives status value -1.
            BookHighlightStatus status = (BookHighlightStatus)Math.Sign(pending);

            UpdateLabel(lblPendingQty, pending, false, status, false, false);
        }

        private void UpdateMicroChart()
        {
            bool processChange = false;
            double last = double.NaN;

            // The predicate always passes, and the second lambda only copies Last into a local and
            // returns the tick unchanged. If the lambda is not invoked, last stays NaN.
            m_currentMicroChartTick.TestAndSet( t => true,
                    curTick =>
                    {
                        last = curTick.Last;

                        return curTick;
                    });

            // NaN means no price was read, so no point is added.
            if (!double.IsNaN(last))
            {
                m_microChartData.Add(last);
                processChange = true;
            }

            // Capacity is half of the chart width minus 16, capped at NUM_CHART_POINTS and never
            // below 0. For example, a width of 216 allows up to 100 points, and a width under 18
            // allows none, which empties the list.
            int num = Math.Max(0, Math.Min( (microChart.Size.Width - 16) / 2, NUM_CHART_POINTS));

            // The oldest points sit at the front, so trimming from index 0 keeps the most recent
            // prices.
            while (m_microChartData.Count > num)
            {
                m_microChartData.RemoveAt(0);
                processChange = true;
            }

            // The chart is reassigned and redrawn only when a point was added or removed.
            if (processChange)
            {
                microChart.DataPoints = m_microChartData;
                microChart.InvalidateChart(false);
            }
        }

        private bool ConfirmOrder(ref OrderRequest _odr, double _price)
        {
            if (_odr == null)
                return false;

            // Confirmed is preset from the NeverAskConfirm setting before the overload decides,
            // and m_askConfirm is passed by ref so that overload can change it.
            _odr.Confirmed = beeSettings.brameDor.ManualOrders.NeverAskConfirm;

            return ConfirmOrder(_odr, _price, ref m_askConfirm);
        }

        private void ApplySmartMove(ref OrderRequest _odr)
        {
            if (_odr == null)
                return;

            // With smart move unchecked, the order still gets an explicit disabled OrderSmartMove
            // rather than keeping whatever it had.
            if (!chkSmartMove.Checked)
            {
                _odr.SmartMove = new OrderSmartMove() { Enabled = false };
                return;
            }

            OrderSmartMove smart = new OrderSmartMove();

            smart.Enabled = true;
            smart.MaxPriceDiffernce = txtSmartMoveTicks.Value;

            int days = 0, hours = 0, mins = 0;
            int interval = txtSmartMoveSeconds.Value;

            // These loops split the seconds into days, hours and minutes. Because the tests are
            // strict, 130 s gives 2 min 10 s but 120 s gives 1 min 60 s.
            while (interval > 60)
            {
                mins++;
                interval -= 60;
            }

            while (mins > 60)
            {
                hours++;
                mins -= 60;
            }

            while (hours > 24)
            {
                days++;
                hours -= 24;
            }

            // The TimeSpan constructor adds the parts together, so MoveTime always equals the
            // entered number of seconds.
            smart.MoveTime = new TimeSpan(days, hours, mins, interval);

            _odr.SmartMove = smart;
        }

        protected virtual void BtnFlatAll_Click(object sender, EventArgs e)
        {
            DateTime current = DateTime.Now;

            // The timestamp is stored before the remaining checks, so even a click that returns
            // early blocks the buy, sell and flatten buttons for the next second.
            if (m_lastOrderDateTime != DateTime.MinValue && 
                (current - m_lastOrderDateTime).TotalMilliseconds < 1000) // give a sec
                return;

            m_lastOrderDateTime = current;

            if (SymbolSelection == null)
                return;

            Symbol symbol = GetRootMostSymbol(this) as Symbol;

            if (symbol is IDataFeed == false)
                return;

            OpenPosition position = m_openPosition.Value;

            if (position == null)
                return;

            // The closing amount is the negated position. With UseAmountAsQuantity it is scaled by
            // the average price; for example, long 5 at 100 gives -500.
            double amount = -position.Quantity;

            if (SymbolSelection.UseAmountAsQuantity)
                amount = -position.Quantity * position.AveragePrice;

            // A flat position produces no order.
            if (Math.Abs(amount) < double.Epsilon)
                return;

            OrderRequest odr = (symbol as IDataFeed).GetDefaultMarketOrder(SymbolSelection, amount);

            if (odr == null)
                return;

            // The order is confirmed against the current last tick, and 0 is passed as the price
            // to FireOnPlaceOrder.
            if (ConfirmOrder(ref odr, CurrentTickLast.Value) == false)
                return;

            FireOnPlaceOrder(odr, 0);
        }

        protected virtual void BtnCancelOrders_Click(object sender, EventArgs e)
        {
            var ss = SymbolSelection; ;

            // Any dialog result other than 100 returns without cancelling anything.
            if (beeUI.beeDialogs.ShowTaskDialog(Resources.Question, string.Format(Resources.BookCancelOrder, ss), new string[] { string.Format(Resources.cmdYes, ss), string.Format(Resources.cmdNo, ss) }) != 100)
                return;

            FireOnClearPendingOrders(false);
        }

        protected virtual void BtnBuy_Click(object sender, EventArgs e)
        {
            DateTime current = DateTime.Now;

            if (m_lastOrderDateTime != DateTime.MinValue && 
                (current - m_lastOrderDateTime).TotalMilliseconds < 1000) // give a sec
                return;

            m_lastOrderDateTime = current;

            Symbol symbol = GetRootMostSymbol(this) as Symbol;

            if (symbol is IDataFeed == false)
                return;

            // With no order type selected, focus moves to the combo box and no order is built.
            if (cmbOrderType.SelectedItem is OrderType == false)
            {
                cmbOrderType.Focus();
                return;
            }

            OrderType type = (OrderType)cmbOrderType.SelectedItem;

            double quantity = txtQuantity.Value;

            // The zero check below runs after block-size adjustment, so an adjustment to zero is
            // also rejected.
            if (autoMoveCheckBox.Checked)
                quantity = AdjustToBlockSize(quantity);
            
            if (Math.Abs(quantity) < double.Epsilon)
            {
                beeUI.beeDialogs.ShowInformation(Resources.trInformation, Resources.beeInvalidQuantity);
                return;
            }

            double lastPrice = SymbolSelection.LastTickPrice;

            double price = 0;
            OrderRequest odr = null;

            // Market orders need no price, so price stays 0. Confirmation then uses price only
            // when IsValidPrice accepts it, and otherwise falls back to the last tick price.
            if (type == OrderType.Market)
            {
                odr = (symbol as IDataFeed).GetDefaultMarketOrder(SymbolSelection, quantity);
            }
            else
            {
                // The absolute value is taken, and anything below double.Epsilon is reported as an
                // invalid price.
                price = Math.Abs(GetOrderPrice());

                if (price < double.Epsilon)
                {
                    beeUI.beeDialogs.ShowError(Resources.beeError, Resources.trInvalidPriceError);
                    return;
                }

                odr = (symbol as IDataFeed).GetDefaultOrder(SymbolSelection, quantity, price, lastPrice, type);
            }

            if (odr == null)
                return;

            if (ConfirmOrder(ref odr, calneVo.Extensions.IsValidPrice(price) ? price : lastPrice) == false)
                return;

            // Smart move is attached only after confirmation. The checkbox is reset afterwards, so
            // the next order does not inherit it.
            ApplySmartMove(ref odr);

            FireOnPlaceOrder(odr, price);

            chkSmartMove.Checked = false;
        }

        protected virtual void BtnSell_Click(object sender, EventArgs e)
        {
            DateTime current = DateTime.Now;

            if (m_lastOrderDateTime != DateTime.MinValue && 
                (current - m_lastOrderDateTime).TotalMilliseconds < 1000) // give a sec
                return;

            m_lastOrderDateTime = current;

            Symbol symbol = GetRootMostSymbol(this) as Symbol;

            if (symbol is IDataFeed == false)
                return;

            if (cmbOrderType.SelectedItem is OrderType == false)
            {
                cmbOrderType.Focus();
                return;
            }

            OrderType type = (OrderType)cmbOrderType.SelectedItem;

            double quantity = txtQuantity.Value;

            if (autoMoveCheckBox.Checked)
                quantity = AdjustToBlockSize(quantity);
            
            if (Math.Abs(quantity) < double.Epsilon)
            {
                beeUI.beeDialogs.ShowInformation(Resources.trInformation, Resources.beeInvalidQuantity);
                return;
            }

            double lastPrice = SymbolSelection.LastTickPrice;

            double price = 0;
            OrderRequest odr = null;

            if (type == OrderType.Market)
            {
                // A sell is the buy flow with the quantity negated; the same negation is applied
                // to the limit order below.
                odr = (symbol as IDataFeed).GetDefaultMarketOrder(SymbolSelection, -quantity);
            }
            else
            {
                price = Math.Abs(GetOrderPrice());

                if (price < double.Epsilon)
                {
                    beeUI.beeDialogs.ShowError(Resources.beeError, Resources.trInvalidPriceError);
                    return;
                }

                odr = (symbol as IDataFeed).GetDefaultOrder(SymbolSelection, -quantity, price, lastPrice, type);
            }

            if (odr == null)
                return;

            if (ConfirmOrder(ref odr, calneVo.Extensions.IsValidPrice(price) ? price : lastPrice) == false)
                return;

            ApplySmartMove(ref odr);

            FireOnPlaceOrder(odr, price);

            // Unchecking smart move here too means each sell has to re-enable it explicitly.
            chkSmartMove.Checked = false;
        }
	}
}
