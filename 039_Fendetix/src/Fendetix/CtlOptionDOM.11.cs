/*
 * Part of a trading order-entry control: it keeps the buy and sell button styles in step with the
 * gap between the open position and a target quantity, shows the pending quantity, feeds last
 * prices into a rolling micro chart, and handles the flat-all, cancel-orders and buy buttons. The
 * order buttons share m_lastOrderDateTime as a one-second click throttle. Each order request
 * passes through ConfirmOrder before FireOnPlaceOrder, and the buy path also applies the
 * smart-move settings between those two steps.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.Editors;
using zalneBex;
using calneVo;
using renlaVel;
using beeSettings;
using beeUI;
using beeBook;
using Fendetix.Properties;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Fendetix
{
    public partial class CtlOptionDOM : CtlBaseBook
    {
        private void UpdateButtonStyles()
        {
            if (IsDisposed || Disposing)
                return;

            // Off the UI thread, the update is routed through a window message to the control's
            // own thread instead of touching the controls here.
            if (this.InvokeRequired)
            {
                SendMessage(WindowHandle, WM_UPDATE_BUTTONS_STYLE, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            // Without a target quantity there is nothing to compare, so the plain metro colors are
            // applied and no redraw is posted.
            if (m_targetQty == null)
            {
                ApplyMetroColors();
                return;
            }

            var metroParameters = StyleManager.MetroColorGeneratorParameters;
            // A canvas red channel above 127 selects the light styles, e.g. R=240 gives light and
            // R=30 gives dark.
            bool isLightColors = metroParameters.CanvasColor.R > 127;

            var currentPosition = m_openPosition.Value as DataFeed.OpenPosition;
            var currentQuantity = currentPosition == null ? 0 : currentPosition.Quantity;

            var targetQuantity = m_targetQty.GetValueOrDefault();

            // Equal quantities disable both buttons. A higher target enables only Buy (current 2,
            // target 5), and a lower one enables only Sell. If either value is NaN, no branch
            // matches and the styles stay as they were.
            if (Math.Abs(currentQuantity - targetQuantity) < double.Epsilon)
            {
                BuyButtonStyle = isLightColors ? ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled : ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled;
                SellButtonStyle = isLightColors ? ButtonsStyles.BUTTONS_STYLES.SellLightDisabled : ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled;
            }
            else if (targetQuantity > currentQuantity)
            {
                BuyButtonStyle = isLightColors ? ButtonsStyles.BUTTONS_STYLES.BuyLightNormal : ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal;
                SellButtonStyle = isLightColors ? ButtonsStyles.BUTTONS_STYLES.SellLightDisabled : ButtonsStyles.BUTTONS_STYLES.SellDarkDisabled;
            }
            else if (targetQuantity < currentQuantity)
            {
                BuyButtonStyle = isLightColors ? ButtonsStyles.BUTTONS_STYLES.BuyLightDisabled : ButtonsStyles.BUTTONS_STYLES.BuyDarkDisabled;
                SellButtonStyle = isLightColors ? ButtonsStyles.BUTTONS_STYLES.SellLightNormal : ButtonsStyles.BUTTONS_STYLES.SellDarkNormal;
            }

            // The redraw is posted after whichever branch ran.
            PostRedrawMessage();
        }

        protected virtual void UpdatePendingQuantity()
        {
            var pendingQuantity = props.GetCurrentSymbol().GetUnmuliplyedPendingQuantity();

            // The sign of the pending quantity, as an integer, picks the highlight status for the
            // label.
            var status = (BookHighlightStatus) pendingQuantity.SignInt();
           
            ApplyLabelStyle(lblPendingQty, pendingQuantity, false, status, false, false);
        }

        private void UpdateMicroChart()
        {
            double lastPrice = double.NaN;
            bool updateMicroChart = false;

            // Reads the Last price of the pending tick only when one is present; otherwise
            // lastPrice stays NaN and no point is added.
            m_currentMicroChartTick.TestAndSet(t => t != null, t =>
            {
                lastPrice = t.Last;
                return null;
            });

            if (!double.IsNaN(lastPrice))
            {
                m_microChartData.Add(lastPrice);
                updateMicroChart = true;
            }

            var size = microChart.Size;

            // Allows one point per two pixels after a 16-pixel margin, capped at NUM_CHART_POINTS
            // and never negative. For example, width 216 allows up to 100 points, while width 10
            // gives 0 and empties the chart.
            var pointsCount = Math.Max(Math.Min((size.Width - 16) / 2, NUM_CHART_POINTS), 0);

            // The oldest points are dropped first, and trimming alone is enough to force a
            // repaint, e.g. after the chart shrinks.
            while (m_microChartData.Count > pointsCount)
            {
                m_microChartData.RemoveAt(0);

                updateMicroChart = true;
            }

            // Skips the repaint when no new price arrived and nothing was trimmed.
            if (!updateMicroChart)
                return;

            microChart.DataPoints = m_microChartData;
            microChart.InvalidateChart(false);
        }

        private bool ConfirmOrder(ref OrderRequest orderRequest, double price)
        {
            bool confirmResult;

            {
                // A null request yields false, so callers abort without placing anything.
                if (orderRequest == null)
                {
                    return false;
                }

                // The global never-ask setting pre-marks the request as confirmed, and
                // m_askConfirm goes in by reference so AskConfirm can change it.
                orderRequest.Confirmed = beeSettings.brameDor.ManualOrders.NeverAskConfirm;

                confirmResult = AskConfirm(orderRequest, price, ref m_askConfirm);
            }
            return confirmResult;
        }

        private void ApplySmartMove(ref OrderRequest orderRequest)
        {
            if (orderRequest == null)
            {
                return;
            }

            // When unchecked, an explicit disabled SmartMove is still set rather than leaving
            // whatever the request held.
            if (!chkSmartMove.Checked)
            {
                orderRequest.SmartMove = new OrderSmartMove { Enabled = false };
                return;
            }

            var smartMove = new OrderSmartMove();
            smartMove.Enabled = true;
            smartMove.Ticks = txtSmartMoveTicks.Value;

            int days = 0;
            int hours = 0;
            int minutes = 0;
            int loopSeconds = txtSmartMoveSeconds.Value;
            
            // Splits the seconds box into days, hours, minutes and seconds. Because the tests are
            // strictly greater-than, 3725 becomes 62 minutes 5 seconds, then 1 hour 2 minutes 5
            // seconds, while exactly 60 stays as 60 seconds, which TimeSpan accepts and carries
            // over.
            while (loopSeconds > 60)
            {
                minutes++;
                loopSeconds -= 60;
            }

            while (minutes > 60)
            {
                hours++;
                minutes -= 60;
            }

            while (hours > 24)
            {
                days++;
                hours -= 24;
            }

            var timeSpan = new TimeSpan(days, hours, minutes, loopSeconds);
            smartMove.MoveTime = timeSpan;

            orderRequest.SmartMove = smartMove;
        }

        protected virtual void BtnFlatAll_Click(object sender, EventArgs e)
        {
            // A click within one second of the last order click, from this button or Buy, is
            // ignored. The timestamp is stored before the later checks, so even a click that
            // places nothing restarts the window.
            var utcNow = DateTime.Now;
            if (m_lastOrderDateTime != DateTime.MinValue)
            {
                if (utcNow.Subtract(m_lastOrderDateTime).TotalMilliseconds < 1000.0)
                    return;
            }

            m_lastOrderDateTime = utcNow;

            if (props.GetCurrentSymbol() == null)
            {
              return;
            }

            var dataFeed = DataFeed as IDataFeed;
            if (dataFeed == null)
                return;

            var openPosition = m_openPosition.Value;

            if (openPosition == null)
                return;


            // Negating the position gives the closing amount, so long 3 becomes -3. When amounts
            // are used as quantity, this is multiplied by the average price, so 3 at 50 gives
            // -150.
            var amount = -1 * ((OpenPosition)openPosition).Quantity;
            if (props.GetCurrentSymbol().UseAmountAsQuantity)
            {
                amount = -1 * ((OpenPosition)openPosition).Quantity * ((OpenPosition)openPosition).AveragePrice;
            }

            // A zero amount means the position is already flat.
            if (Math.Abs(amount) < double.Epsilon)
                return;

            OrderRequest orderRequest = (OrderRequest)dataFeed.GetDefaultMarketOrder(SymbolSelection, amount);

            if (orderRequest == null)
                return;

            // Confirmation is shown with the current tick's last price, and the market order is
            // fired with price 0.0.
            if (!ConfirmOrder(ref orderRequest, CurrentTickLast.Value))
                return;

            FireOnPlaceOrder(orderRequest, 0.0);
        }

        protected virtual void BtnCancelOrders_Click(object sender, EventArgs e)
        {
            var symbol = props.GetCurrentSymbol();

            // Proceeds only when the dialog returns 100; any other result cancels without touching
            // pending orders.
            if (100 != beeUI.beeDialogs.ShowTaskDialog(Resources.QAR_QAP(), string.Format(Resources.QUO_IJAJS_QJRPh(), symbol), new[] { string.Format(Resources.QUP_XKBLC(), symbol), string.Format(Resources.QUQ_JOINS_QKRQh(), symbol) }))
            {
                return;
            }

            FireOnClearPendingOrders(false);
        }

        protected virtual void BtnBuy_Click(object sender, EventArgs e)
        {
            DateTime dateTimeNow = DateTime.Now;
            if (m_lastOrderDateTime != DateTime.MinValue)
            {
                var span = dateTimeNow.Subtract(m_lastOrderDateTime);
                if (span.TotalMilliseconds < 1000.0)
                    return;
            }

            m_lastOrderDateTime = dateTimeNow;

            var dataFeed = DataFeed as IDataFeed;
            if (dataFeed == null)
                return;

            // A selection that is not an OrderType puts focus back on the combo so the user can
            // pick one.
            var selectedOrderType = cmbOrderType.GetValueInvokeIfRequired();
            if (!(selectedOrderType is OrderType))
            {
                cmbOrderType.Focus();
                return;
            }

            OrderType orderType = (OrderType)selectedOrderType;

            double amount = txtQuantity.Value;

            // A zero quantity is rejected with an error box before any request is built.
            if (Math.Abs(amount) < double.Epsilon)
            {
                Resources.ShowErrorMsgBox(Resources.UAS_KST(), Resources.UAT_KST(), true, null);
                return;
            }

            double lastPrice = props.GetCurrentSymbol().LastPrice;

            double price = 0.0;
            OrderRequest orderRequest = null;

            if (orderType == OrderType.Market)
            {
                orderRequest = (OrderRequest)dataFeed.GetDefaultMarketOrder(SymbolSelection, amount);
            }
            else
            {
                // The absolute value of the entered price is used, and a zero result is rejected.
                price = Math.Abs(GetOrderPrice());
                if (price < double.Epsilon)
                {
                    Resources.ShowErrorMsgBox(Resources.UAU_LJB(), Resources.UAV_LJC(), true, null);
                    return;
                }

                orderRequest = (OrderRequest) dataFeed.GetDefaultOrder(SymbolSelection, amount, price, lastPrice, orderType);
            }

            if (orderRequest == null)
            {
                return;
            }

            // For market orders the price stays 0.0; whenever IsValidPrice rejects the price, the
            // symbol's last price is shown in the confirmation instead.
            if (!ConfirmOrder(ref orderRequest, calneVo.Extensions.IsValidPrice(price) ? price : lastPrice))
            {
                return;
            }

            // Smart move is applied only after confirmation, so the confirmed request does not yet
            // carry it.
            ApplySmartMove(ref orderRequest);

            FireOnPlaceOrder(orderRequest, price);

            // The box is cleared after each order, so smart move has to be armed again for the
            // next one.
            chkSmartMove.Checked = false;
        }

    }
}
