using galdaLio.Hedging;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Trades;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using galdaLio.Portfolio;
using galdaLio.Underlyings; using galdaLio.Portfolio;

namespace galdaLio
{
    using S = Resources.Security;

    public partial class Security : IDisposable
    {
        #region Trade generation

        /// <summary>
        /// Creates a new trade based upon the current security.
        /// Note: adding quantity in AddTrade performs POSITION addition and it does not represent the
        /// accumulative trade size across time. Example: qty=-1 means SELL 1 contract
        /// </summary>
        /// <param name="qty">The signed quantity to be added to the position</param>
        /// <param name="priceType">The limit price type of the order</param>
        /// <param name="price">The order price</param>
        /// <param name="source">The origin of the order</param>
        /// <returns>The newly created trades. Null if the trade couldn't be created</returns>
        public virtual List<Trade> AddTrade(double qty, TradeLimitPrice priceType = TradeLimitPrice.MARKET, double price = 0, OrderSource source = OrderSource.MANUAL)
        {
            // if the symbol isn't subscribed, we can't generate new trades in that symbol
            // this is an important lock mechanism that impedes adding trades when the symbol
            // isn't connected
            if (CanTrade == false)
            {
                // Every early exit returns null rather than an empty list, so callers must check
                // for null before iterating.
                return null;
            }

            // make sure a trade list is available before adding trades
            if (m_trades == null)
            {
                m_trades = GetNewTradeListInstance();
            }

            // do a sanity check
            if (Math.Abs(qty) < double.Epsilon)
            {
                // A quantity within double.Epsilon of zero counts as no order. This also keeps
                // Math.Sign in the reversal test from seeing a zero order.
                return null;
            }

            // is there a strategy in place?
            if (m_strategy == null)
            {
                return null;
            }

            // is there a loaded session?
            if (m_strategy.Settings == null)
            {
                return null;
            }

            // a security used for hedging only accepts orders coming from the
            // auto-hedging engine while global hedging is enabled
            if (m_useForHedge && source != OrderSource.HEDGING && m_strategy.Settings.GlobalHedgeEnable)
            {
                // notify the user
                FXOptionFendetixBlackScholesPut.CreateMessageDialog<IWin32Window, string, string>(
                    S.WarningCaption(),
                    AutoHedgeNormal.FormatMessage<object, string>(S.HedgeSecurityTradeWarning(), Name, 262, 375),
                    false, null, 629, 633);
                // Hedge-only securities refuse every non-hedging source while global hedging is
                // on, and this check runs before the manual-order check. Once global hedging is
                // off, they trade like any other security.
                return null;
            }

            // case standard (manual input), we wouldn't want to compromise the strategy risk by
            // allowing an added trade that was not meant to be done there
            if (source == OrderSource.MANUAL && !m_strategy.CanExecuteManualOrders)
            {
                // Only administrators get a chance to confirm. Other users are refused outright in
                // the else branch.
                if (PayoffHighlightElement.IsUserAdmin(1009, 940))
                {
                    // administrators may confirm the order anyway
                    string confirmation = SuspendedStrategyData.FormatText<object, string, object>(
                        S.ManualOrdersConfirmation(), Name, m_strategy.GetSuggestedName(), 18, 60);

                    // Only the return value 100 counts as confirmation. Any other result,
                    // including closing the dialog, drops the order.
                    if (FXOptionTouchPutWindow.ShowDialog<string, string, string, IWin32Window, string, string>(
                        S.ManualOrdersConfirmation(),
                        confirmation,
                        new string[] { S.ConfirmButtonText(), S.CancelButtonText() },
                        null,
                        OptionBAWCall.DecodeString(5, 6, 1462267963),
                        OptionBAWCall.DecodeString(6, 0, 1462267965),
                        false,
                        OptionBAWCall.DecodeString(0, 3, 1462267966),
                        602, 541) != 100)
                    {
                        return null;
                    }

                    // the user confirmed, over-ride the manual order permission
                    m_strategy.OverrideCanExecuteManualOrders();
                }
                else
                {
                    // Non-administrators see the refusal message with the security and strategy
                    // names, and nothing is added.
                    string message = SuspendedStrategyData.FormatText<object, string, object>(
                        S.ManualOrdersDisabled(), Name, m_strategy.GetSuggestedName(), 904, 934);

                    FXOptionBinaryCallWindow.ShowErrorForm<IWin32Window, string, string>(
                        S.WarningCaption(), message, false, null, 675, 'ʯ');
                    return null;
                }
            }

            // avoiding stop and reverse orders splits an order that would flip the
            // open position into a flattening trade and a new opening trade, i.e.
            // placing -3 (sell) against 2 long (buy) produces -2 and then -1
            var tradeList = new List<Trade>();

            // A null offsetPosition means the order is placed as one trade.
            OpenPosition offsetPosition = null;

            if (m_strategy.Settings.AvoidStopAndReverseOrders)
            {
                if (Symbol != null && DataFeed != null)
                {
                    // The open position comes from the data feed, not from the local trade list.
                    // Without a symbol or feed, or when the setting is off, offsetPosition stays
                    // null and the order is never split.
                    offsetPosition = DataFeed.GetOpenPositionBySymbol(Symbol);
                }
            }

            // case the order reverses the open position
            if (offsetPosition != null
                && Math.Abs(offsetPosition.Quantity) > double.Epsilon
                && Math.Sign(offsetPosition.Quantity) != Math.Sign(qty)
                && Math.Abs(qty) > Math.Abs(offsetPosition.Quantity))
            {
                double qtyA = qty + offsetPosition.Quantity;
                // The flattening quantity is the exact negative of the held position, so against 2
                // long it is -2 and the position ends at zero before the opposite exposure opens.
                double qtyB = -offsetPosition.Quantity;

                // The names are crossed: posA carries the flattening quantity and posB the
                // remainder, and posA must be added first so the position passes through zero.
                var posA = new Trade(this, qtyB, priceType, price, source);
                var posB = new Trade(this, qtyA, priceType, price, source);

                // both trades have to be allocated
                if (posA is Trade == false || posB is Trade == false)
                {
                    posA?.Dispose();
                    posB?.Dispose();

                    return null;
                }

                // first flat the entire position
                posA.SetOrderStatus(OrderStatus.InBook, true);
                Trades.AddTrade(posA);
                tradeList.Add(posA);

                // then open the opposite exposure
                posB.SetOrderStatus(OrderStatus.InBook, true);
                Trades.AddTrade(posB);
                tradeList.Add(posB);
            }
            else
            {
                var trade = new Trade(this, qty, priceType, price, source);

                // check we actually have a legal trade
                if (trade is Trade == false)
                {
                    // cannot operate
                    return null;
                }

                // ensure the order status is considered well treated on the
                // trading engine
                trade.SetOrderStatus(OrderStatus.InBook, true);

                // now try actually adding the order
                Trades.AddTrade(trade);

                // append to the list
                tradeList.Add(trade);
            }

            // check if the strategy is present
            if (m_strategy != null)
            {
                // mark the strategy as changed
                m_strategy.Changed = true;

                // recalculate only while the strategy events are enabled
                if (m_strategy.EventsEnabled == true)
                {
                    // Recalculation is skipped while events are disabled, but Changed is still set
                    // so the strategy is known to be stale.
                    Calculate();
                }
            }

            // notify every added trade
            foreach (var item in tradeList)
            {
                // Notifications are sent only after every trade is added and the strategy has been
                // recalculated, so handlers see the final state.
                FireOnAddTrade(item);
            }

            return tradeList;
        }

        /// <summary>
        /// Flats the entire portfolio contract holdings in this security.
        /// Once called, the entire positions on this symbol will be closed.
        /// </summary>
        /// <param name="source"></param>
        public virtual List<Trade> Flat(OrderSource source = OrderSource.MANUAL)
        {
            // guard constraint - trade has to happen first
            if (m_canTrade == false)
            {
                return null;
            }

            // make sure a trade list is available before reading the quantity
            if (m_trades == null)
            {
                m_trades = GetNewTradeListInstance();
            }

            // The local trade list quantity is the position to close. This can differ from the
            // feed position used for splitting in AddTrade.
            var qty = Trades.Quantity;

            // do a sanity check
            if (Math.Abs(qty) < double.Epsilon)
            {
                // With no position there is nothing to close, and the method returns null without
                // going through AddTrade.
                return null;
            }

            // The profit/loss price is refreshed before the closing order is sent.
            GetProfitLossPrice();

            // proceed to trading session
            return AddTrade(qty: -qty, price: 0, source: source);
        }

        /// <summary>
        /// Flats the entire position in this security at the given close price
        /// </summary>
        /// <param name="closePrice"></param>
        /// <param name="source"></param>
        public virtual List<Trade> Flat(double closePrice, OrderSource source = OrderSource.MANUAL)
        {
            // guard constraint - trade has to happen first
            if (m_canTrade == false)
            {
                return null;
            }

            // make sure a trade list is available before reading the quantity
            if (m_trades == null)
            {
                m_trades = GetNewTradeListInstance();
            }

            var qty = Trades.Quantity;

            // do a sanity check
            if (Math.Abs(qty) < double.Epsilon)
            {
                return null;
            }

            // an invalid close price is replaced by zero
            if (double.IsNaN(closePrice) || double.IsInfinity(closePrice))
            {
                // A NaN or infinite close price becomes 0, and the order keeps the default MARKET
                // price type.
                closePrice = 0;
            }

            // proceed to trading session
            return AddTrade(qty: -qty, price: closePrice, source: source);
        }
        #endregion
    }
}
