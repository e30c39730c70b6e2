/*
 * Builds buy, sell, close-position and clear-orders requests from the controls of a trading book
 * control and keeps a small price chart up to date. Buy and sell read the order type, size and
 * price from the inputs, ask a data feed for a default order, confirm it, attach optional
 * smart-move settings, and then fire the place-order event. The close-position handler sends a
 * market order opposite to the open position. The three order handlers share one timestamp, so
 * only one order can start per second. The chart method appends the latest captured price and
 * trims the history to fit the chart width.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using calneVo;
using beeSettings;
using beeUI;

namespace App.Trading
{
    internal sealed partial class BookFeedControl : CtlBaseBook
    {
        protected readonly HandleRef WindowHandle;

        protected readonly ThreadSafeObject<SymbolSelection> SharedSelection;

        protected SymbolSelection CurrentSymbol;

        protected readonly ThreadSafeObject<OpenPosition> SharedPosition;

        protected int DecimalPlaces;

        protected bool IsActive2;

        /// <summary>
        /// Source of the prices that UpdatePriceChart samples.
        /// </summary>
        protected ThreadSafeObject<Tick> LastTick;

        /// <summary>
        /// Oldest point first; the same list is handed to DepthChart as its data points, so
        /// trimming here also changes what the chart draws.
        /// </summary>
        protected List<double> PriceHistory;

        protected bool IsInitialized;

        protected readonly ThreadSafeBool Busy;

        /// <summary>
        /// Price passed to the confirmation when closing a position.
        /// </summary>
        protected ThreadSafeDouble LastPrice;

        protected MarketDepth Depth;

        private SymbolSelection selectedSymbol;

        private Panel mainPanel;

        protected beeSuperGrid OrdersGrid;

        private GridColumn priceColumn;

        private SuperTabItem detailsTab;

        private SuperTabControlPanel tabPanel;

        /// <summary>
        /// Its client width sets how many price points are kept.
        /// </summary>
        protected MicroChart DepthChart;

        protected beeTableLayoutPanel OrderLayout;

        private Label statusLabel;

        /// <summary>
        /// When checked, the next buy or sell carries smart-move settings; a placed buy or sell
        /// clears it again.
        /// </summary>
        protected ButtonX PlaceOrderButton;

        /// <summary>
        /// Number of ticks used for the smart move.
        /// </summary>
        protected IntegerInput QuantityInput;

        /// <summary>
        /// Smart-move time in seconds.
        /// </summary>
        protected IntegerInput CountInput;

        /// <summary>
        /// Its value is used as the order size: buy passes it as it is, and sell negates it.
        /// </summary>
        protected beeDoubleInput PriceInput;

        private Label priceLabel;

        private Label titleLabel;

        /// <summary>
        /// Must hold an OrderType item before buy or sell will go on.
        /// </summary>
        protected ComboBoxEx OrderTypeCombo;

        protected beeSuperGrid OrderGrid;

        protected GridColumn HistoryTimeColumn;

        protected GridColumn BidColumn;

        protected GridColumn HistoryQuantityColumn;

        protected GridColumn AskColumn;

        protected Label TimeLabel;

        private Panel bottomPanel;

        protected LabelX TitleLabel;

        protected Label CellFormatter;

        private Panel ControlStrings;

        protected Label AmountLabel;

        private Panel ChangePanel;

        protected Label CountBytes;

        protected beeTableLayoutPanel LayoutPanel;

        protected ComboBoxEx SymbolCombo;

        private ProgressForm.FormControls OptionsPanel;

        private void UpdatePriceChart()
        {
            // NaN marks that no price has been captured yet.
            PriceCapture capture = new PriceCapture();
            bool updated = false;
            capture.LastPrice = double.NaN;
            // The tick is handed to CapturePrice only through TestAndSet with the shared
            // predicate, so the price is read under that lock.
            LastTick.TestAndSet(PredicateCache.Instance.IsTickLocked, capture.CapturePrice);
            if (calneVo.Extensions.IsValidPrice(capture.LastPrice))
            {
                PriceHistory.Add(capture.LastPrice);
                updated = true;
            }
            // The number of points kept follows the chart width, at two pixels per point after a
            // 16-pixel margin, and is capped at 200. For example, a width of 216 keeps 100 points.
            // A width under 16 gives a limit of 0 and empties the history.
            int maxCount = Math.Max(0, Math.Min((DepthChart.ClientSize.Width - 16) / 2, 200));
            // Oldest points are dropped first until the history fits the limit.
            while (PriceHistory.Count > maxCount)
            {
                PriceHistory.RemoveAt(0);
                updated = true;
            }
            // The chart is only redrawn when a point was added or removed.
            if (updated)
            {
                DepthChart.DataPoints = PriceHistory;
                DepthChart.InvalidateChart(false);
            }
        }

        /// <summary>
        /// Returns false for a null request. Otherwise it returns the result of the confirmation
        /// prompt, and IsActive2 is passed by reference so the prompt can update it.
        /// </summary>
        private bool ConfirmOrderRequest(ref OrderRequest place, double v)
        {
            if (place == null)
            {
                return false;
            }
            // The confirmed flag is seeded from the manual-order setting before the prompt runs.
            place.Confirmed = brameDor.ManualOrders.NeverAskConfirm;
            return ProgressForm.ConfirmOrderRequest(place, v, ref IsActive2, '\u03E4', 1014);
        }

        /// <summary>
        /// Always replaces the request's SmartMove: a disabled one when the button is unchecked,
        /// otherwise one built from the tick and time inputs.
        /// </summary>
        private void BuildSmartMove(ref OrderRequest place)
        {
            if (place == null)
            {
                return;
            }
            if (!PlaceOrderButton.Checked)
            {
                place.SmartMove = new OrderSmartMove { Enabled = false };
                return;
            }
            OrderSmartMove orderSmartMove = new OrderSmartMove();
            orderSmartMove.Enabled = true;
            EmbeddedAssemblyResolver.SetMoveTicks(orderSmartMove, QuantityInput.Value, '\u0342', '\u031C');
            int days = 0;
            int hours = 0;
            int minutes = 0;
            // Splits a count of seconds into days, hours, minutes and seconds. For example, 3725
            // gives 62 minutes and 5 seconds, then 1 hour and 2 minutes, so the result is 1:02:05.
            // Because the tests are strict, exactly 60 stays in the lower unit, and TimeSpan
            // accepts that.
            int seconds = CountInput.Value;
            while (seconds > 60)
            {
                minutes++;
                seconds -= 60;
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
            orderSmartMove.MoveTime = new TimeSpan(days, hours, minutes, seconds);
            place.SmartMove = orderSmartMove;
        }

        /// <summary>
        /// Closes the open position with a market order for the opposite quantity, after the
        /// confirmation.
        /// </summary>
        protected void HandleOrderRefresh(object sender, EventArgs e)
        {
            DateTime dateTime = DateTime.Now;
            // Ignores the call if any order handler ran less than 1000 ms ago. The timestamp is
            // stored before the later checks, so a call that stops early still blocks the next
            // second.
            if (m_lastOrderDateTime != DateTime.MinValue && (dateTime - m_lastOrderDateTime).TotalMilliseconds < 1000.0)
            {
                return;
            }
            m_lastOrderDateTime = dateTime;
            if (SymbolSelection == null)
            {
                return;
            }
            IDataFeed dataFeed = (IDataFeed)EmbeddedAssemblyResolver.GetDatafeed(this, 569, 592);
            if (dataFeed == null)
            {
                return;
            }
            if (!(SharedPosition.Value is OpenPosition openPosition))
            {
                return;
            }
            double num = -openPosition.Quantity;
            if (SymbolSelection.UseAmountAsQuantity)
            {
                // In amount mode the size is the position's value: a position of 3 at an average
                // of 50 gives -150.
                num = -openPosition.Quantity * openPosition.AveragePrice;
            }
            // A flat position sends nothing.
            if (Math.Abs(num) < double.Epsilon)
            {
                return;
            }
            OrderRequest defaultMarketOrder = dataFeed.GetDefaultMarketOrder(SymbolSelection, num);
            if (defaultMarketOrder == null)
            {
                return;
            }
            if (ConfirmOrderRequest(ref defaultMarketOrder, LastPrice.Value))
            {
                FireOnPlaceOrder(defaultMarketOrder, 0.0);
            }
        }

        protected void HandleClearPendingOrders(object sender, EventArgs e)
        {
            var symbolName = LoginForm2.GetSymbolName(SymbolSelection, '\u02A9', 739);
            // Offers two choices, for this symbol or for all. Only a dialog result of 100 clears
            // pending orders, and it passes false.
            if (beeDialogs.ShowTaskDialog(Fendetix.Resources.beeBook.ClearOrders_Title(), string.Format(Fendetix.Resources.beeBook.ClearOrders_Question(), symbolName), new string[2]
            {
                string.Format(Fendetix.Resources.beeBook.ClearOrders_Symbol(), symbolName),
                string.Format(Fendetix.Resources.beeBook.ClearOrders_All(), symbolName)
            }, null, ChannelNameBuilder.GetString('?', 1298078648, typeof(FendetixClient.ErrorCaptureC), 6), ChannelNameBuilder.GetString('U', 1298078653, typeof(Fendetix.DataGetHistoricalDataParams), 3), false, ChannelNameBuilder.GetString(';', 1298078652, typeof(Fendetix.TradingGetOrdersResponse), 2)) == 100)
            {
                FireOnClearPendingOrders(false);
            }
        }

        /// <summary>
        /// Places a buy order of the size in PriceInput. A market order uses only the size; other
        /// types also need a non-zero price from GetOrderPrice.
        /// </summary>
        protected void HandleBuyClick(object sender, EventArgs e)
        {
            DateTime dateTime = DateTime.Now;
            if (m_lastOrderDateTime != DateTime.MinValue && (dateTime - m_lastOrderDateTime).TotalMilliseconds < 1000.0)
            {
                return;
            }
            m_lastOrderDateTime = dateTime;
            if (!(EmbeddedAssemblyResolver.GetDatafeed(this, 581, 556) is IDataFeed dataFeed))
            {
                return;
            }
            if (!(OrderTypeCombo.SelectedItem is OrderType))
            {
                OrderTypeCombo.Focus();
                return;
            }
            OrderType orderType = (OrderType)OrderTypeCombo.SelectedItem;
            double num = PriceInput.Value;
            // A zero size is rejected with a message before any order is built.
            if (Math.Abs(num) < double.Epsilon)
            {
                Converter.ShowMessage<string, string, IWin32Window>(Fendetix.Resources.beeBook.Editor_EditOrder_Title(), Fendetix.Resources.beeBook.bee_InvalidValue(), true, null, 708, '\u02F3');
                return;
            }
            // The reference price goes into the default order. It is also what the confirmation
            // receives when no valid order price was set, as for a market order, where num2 stays
            // 0.
            double value = Converter.GetReferencePrice(SymbolSelection, 993, 999);
            double num2 = 0.0;
            OrderRequest orderRequest = null;
            if (orderType != OrderType.Market)
            {
                // The price is taken as an absolute value, so a negative entry is used as
                // positive.
                num2 = Math.Abs(GetOrderPrice());
                if (num2 < double.Epsilon)
                {
                    EmbeddedAssemblyResolver.ResourceAssemblyLoader.ShowTaskForm<IWin32Window, string, string>(Fendetix.Resources.beeBook.InvalidPrice_Title(), Fendetix.Resources.beeBook.InvalidPrice(), true, null, 769, 866);
                    return;
                }
            }
            orderRequest = ((orderType != OrderType.Market) ? dataFeed.GetDefaultOrder(SymbolSelection, num, num2, value, orderType) : dataFeed.GetDefaultMarketOrder(SymbolSelection, num));
            if (orderRequest == null)
            {
                return;
            }
            if (!ConfirmOrderRequest(ref orderRequest, calneVo.Extensions.IsValidPrice(num2) ? num2 : value))
            {
                return;
            }
            // Smart-move settings are attached only after the confirmation, so the confirmation
            // does not see them.
            BuildSmartMove(ref orderRequest);
            FireOnPlaceOrder(orderRequest, num2);
            // Unchecking here makes the next order default to no smart move.
            PlaceOrderButton.Checked = false;
        }

        /// <summary>
        /// Mirrors HandleBuyClick but negates the size, so the data feed receives a negative
        /// quantity for a sell.
        /// </summary>
        protected void HandleSellClick(object sender, EventArgs e)
        {
            DateTime dateTime = DateTime.Now;
            if (m_lastOrderDateTime != DateTime.MinValue && (dateTime - m_lastOrderDateTime).TotalMilliseconds < 1000.0)
            {
                return;
            }
            m_lastOrderDateTime = dateTime;
            if (!(EmbeddedAssemblyResolver.GetDatafeed(this, 596, 573) is IDataFeed dataFeed))
            {
                return;
            }
            if (!(OrderTypeCombo.SelectedItem is OrderType))
            {
                OrderTypeCombo.Focus();
                return;
            }
            OrderType orderType = (OrderType)OrderTypeCombo.SelectedItem;
            double num = PriceInput.Value;
            if (Math.Abs(num) < double.Epsilon)
            {
                Converter.ShowMessage<string, string, IWin32Window>(Fendetix.Resources.beeBook.Editor_EditOrder_Title(), Fendetix.Resources.beeBook.bee_InvalidValue(), true, null, 634, '\u024D');
                return;
            }
            double value = Converter.GetReferencePrice(SymbolSelection, 83, 85);
            double num2 = 0.0;
            OrderRequest orderRequest = null;
            if (orderType != OrderType.Market)
            {
                num2 = Math.Abs(GetOrderPrice());
                if (num2 < double.Epsilon)
                {
                    EmbeddedAssemblyResolver.ResourceAssemblyLoader.ShowTaskForm<IWin32Window, string, string>(Fendetix.Resources.beeBook.InvalidPrice_Title(), Fendetix.Resources.beeBook.InvalidPrice(), true, null, 604, 575);
                    return;
                }
            }
            // Both branches receive -num; the price and reference price stay positive.
            orderRequest = ((orderType != OrderType.Market) ? dataFeed.GetDefaultOrder(SymbolSelection, -num, num2, value, orderType) : dataFeed.GetDefaultMarketOrder(SymbolSelection, -num));
            if (orderRequest == null)
            {
                return;
            }
            if (!ConfirmOrderRequest(ref orderRequest, calneVo.Extensions.IsValidPrice(num2) ? num2 : value))
            {
                return;
            }
            BuildSmartMove(ref orderRequest);
            FireOnPlaceOrder(orderRequest, num2);
            PlaceOrderButton.Checked = false;
        }
    }
}
