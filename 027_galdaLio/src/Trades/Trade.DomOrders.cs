/*
 * Places, cancels and tracks the completion of a trade's orders through the instrument's data
 * feed. PlaceNoDOM checks the instrument chain, builds a market or priced order request, and sets
 * its smart move, manual flag and confirmation. It then confirms with the user, runs paper
 * trading, sends the order, and registers the returned ID in TradesById. CreateDOM binds a DOM
 * window's callbacks back to this trade. Cancel and IsComplete rely on the same
 * DataFeedOrderIDValue and Status2 state that placement sets.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using DataFeed;
using galdaLio.Underlyings;
using galdaLio.Resources;
using System.Windows.Forms;
using System.Security.AccessControl;
using zalneBex;
using beeSettings;
using elbeRen;
using Loader;
     
namespace galdaLio.Trades
{
    public partial class Trade : IDisposable
    {                
        /// <summary>
        /// Places an order for this instance of a trade. Returns TRUE if no errors in the system produced.
        /// </summary>
        /// <param name="noConfirm">Whether to place an order without a confirm even if the global setting requires this.</param>
        /// <returns>Returns TRUE if no errors in the system produced.</returns>
        public virtual bool PlaceNoDOM(bool noConfirm = false)
        {
            // These locals are declared as object so that each call's result can be tested with
            // is/as before it is used.
            object dataFeed;
            object order;
            double limitPrice;
            string errorMessage;
            object realOrder;
            ProfitLossPrice priceSide;
            double marketPrice;
            OrderType orderType;
            OrderSource source;

            // Each guard returns false before any order is built, because Symbol, Strategy and
            // Settings are all dereferenced later; Settings.SkipConfirmation is even passed by
            // ref.
            if (Instrument == null)
            {
                return false;
            }

            if (Instrument.Symbol == null)
            {
                return false;
            }

            if (Instrument.Strategy == null)
            {
                return false;
            }

            if (Instrument.Strategy.Settings == null)
            {
                return false;
            }

            // obtain the IDataFeed object
            dataFeed = OptionFiniteDiffEuropeanPut.FindDataFeed(Instrument.Symbol, 527, 596);
            // A null result or one of another type fails the is test, so the method returns false
            // without placing anything.
            if (!(dataFeed is IDataFeed))
            {
                return false;
            }

            order = null;

            limitPrice = 0;

            // TradeLimitPrice.Best is always a market order
            if (LimitPrice == TradeLimitPrice.IMPROVE)
            {
                // With the IMPROVE setting the request is the feed's default market order for the
                // signed Quantity, and no limit or market price is checked.
                order = (dataFeed as IDataFeed).GetDefaultMarketOrder(Instrument.Symbol, Quantity);
            }
            else
            {
                limitPrice = Instrument.GetLimitPrice(LimitPrice, 0, Quantity); 
                // A limit price below double.Epsilon, which means zero or negative, means no
                // usable price was found.
                if (limitPrice < double.Epsilon)
                {
                    return false;
                }

                // Buying (a positive Quantity) reads the BID and selling reads the ASK; a Quantity
                // of 0 is not greater than zero, so it also reads the ASK.
                if (Quantity > 0) priceSide = ProfitLossPrice.BID;
                else priceSide = ProfitLossPrice.ASK;
                marketPrice = Instrument.GetProfitLossPrice(priceSide);

                if (marketPrice < double.Epsilon)
                {
                    return false;
                }

                // Math.Sign gives 1 for a buy and -1 for a sell. A Quantity of 0 matches neither
                // check below, so it keeps the type assigned here.
                orderType = OrderType.STOP;
                if (Math.Sign(Quantity) == 1 && limitPrice > marketPrice)
                {
                    orderType = OrderType.STOP;
                }
                if (Math.Sign(Quantity) == -1 && limitPrice < marketPrice)
                {
                    orderType = OrderType.STOP;
                }

                order = (dataFeed as IDataFeed).GetDefaultOrder(Instrument.Symbol, Quantity, limitPrice, marketPrice, orderType);
            }

            if (order is OrderRequest)
            {
                // When a SmartMove2 template exists, the request gets a new OrderSmartMove built
                // from it; otherwise a fresh one is passed to SetEnabled with false.
                if (SmartMove2 != null)
                {
                    (order as OrderRequest).SmartMove = new OrderSmartMove(SmartMove2);
                }
                else
                {
                    OrderSmartMove smartMove = new OrderSmartMove();
                    OptionFiniteDiffAmericanPut.SetEnabled(smartMove, false, 'ǅ', 'ǫ');
                    (order as OrderRequest).SmartMove = smartMove;
                }
            }

            // A feed that returned null or another type ends the call here; the smart-move step
            // above was skipped for it.
            if (!(order is OrderRequest))
            {
                return false;
            }

            // Setup this instance
            source = Source;
            // MANUAL and SEARCH sources mark the request as manual; every other source marks it as
            // not manual.
            switch (source)
            {
                case OrderSource.MANUAL:
                case OrderSource.SEARCH:
                    {
                        (order as OrderRequest).IsManualOrder = true;
                        break;
                    }
                default:
                    {
                        (order as OrderRequest).IsManualOrder = false;
                        break;
                    }
            }

            (order as OrderRequest).Confirmed = noConfirm || beeSettings.brameDor.AutoOrders.NeverAskConfirm;
            (order as OrderRequest).Tag = Instrument;

            // Asks for confirmation using Instrument.Last. Confirmed was already set from
            // noConfirm or the global NeverAskConfirm setting. The ref lets the call update the
            // strategy's skip setting, and a false result aborts before anything is sent.
            if (!DerivedPointSnapshot.ConfirmOrder((OrderRequest)order, Instrument.Last, ref Instrument.Strategy.Settings.SkipConfirmation, 1001, 'ϖ'))
            {
                return false;
            }

            // Runs before live placement, so it happens even if the feed then rejects the order.
            PlacePaperTrading();

            errorMessage = string.Empty;

            // PlaceOrder writes the new ID into DataFeedOrderIDValue. On failure the user sees the
            // feed's message, or a generic resource text when that message is empty.
            if (!((dataFeed as IDataFeed).PlaceOrder(order as OrderRequest, out DataFeedOrderIDValue, out errorMessage)))
            {
                if (string.IsNullOrEmpty(errorMessage))
                {
                    FXOptionBinaryCallWindow.ShowErrorForm<IWin32Window, string, string>(Resources.Trade.PlaceOrderErrorTitle(), Resources.Trade.PlaceOrderErrorText(), false, null, 211, 'ß');
                }
                else
                {
                    FXOptionBinaryCallWindow.ShowErrorForm<IWin32Window, string, string>(Resources.Trade.PlaceOrderErrorTitle(), errorMessage, false, null, 309, 'Ĺ');
                }
                return false;
            }

            // Registers this trade under its feed ID; if that ID is already present, ResolveTrade
            // decides which value is kept.
            TradesById.AddOrUpdate(DataFeedOrderIDValue, this, ResolveTrade);

            // Subscribes SetId so that later ID changes on the real order reach this trade; if no
            // real order is found, nothing is subscribed.
            realOrder = RealMarketOrder.GetByID(DataFeedOrderIDValue);
            if (realOrder is RealMarketOrder)
            {
                (realOrder as RealMarketOrder).Events.OnOrderIDChanged += SetId;
            }

            return true;
        }


        /// <summary>
        /// Creates a DOM window for this instance of a trade that clears pending orders and places orders through this trade.
        /// </summary>
        public virtual FrmBaseDOM CreateDOM(FormStartPosition startupPosition)
        {
            object dom;

            if (Instrument == null)
            {
                return null;
            }

            // A null instrument or a null window returns null. Otherwise the window's
            // clear-pending and place-order callbacks are routed to this trade.
            dom = Instrument.CreateDOM(startupPosition);
            if (dom == null)            
            {
                return null;
            }

            (dom as FrmBaseDOM).OnClearPendingOrders = CancelAllPendingOrders;
            (dom as FrmBaseDOM).OnPlaceOrder = TryPlaceOrder;

            return dom as FrmBaseDOM;
        }

        /// <summary>
        /// Cancels this order.
        /// </summary>
        /// <returns>Returns TRUE if a cancel order was fired.</returns>
        public virtual bool Cancel()
        {
            object dataFeed;
            string errorMessage;
            bool cancelled;
            IDisposable strategy;

            // An empty ID means the feed has no live order for this trade. The trade is removed
            // locally, marked Cancelled and announced, and true is returned without calling the
            // feed.
            if (DataFeedOrderIDValue == Guid.Empty)
            {
                if (Instrument == null)
                {
                    return false;
                }

                Instrument.Trades.RemoveTrade(this, true);
                Status2 = OrderStatus.Cancelled;
                NotifyChanged();

                strategy = Strategy;
                // Only a StrategyContext gets its Changed flag set; any other strategy object is
                // left untouched.
                if (strategy is StrategyContext)
                {
                    (strategy as StrategyContext).Changed = true;
                }

                return true;
            }

            if (Instrument == null)
            {
                return false;
            }

            dataFeed = Instrument.DataFeed;
            if (!(dataFeed is IDataFeed))
            {
                return false;
            }

            errorMessage = string.Empty;
            cancelled = (dataFeed as IDataFeed).CancelOrder(DataFeedOrderIDValue, out errorMessage);

            // Any error text is logged whether or not the cancel succeeded.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                OptionFutureBinomialCall.ResolveLogger('η', 998).Error(PortfolioViewHistoryDataSettings.ႨႰ(356349211, 3, 2, null) + errorMessage);
            }

            if (cancelled)
            {
                // Clearing the ID means a second call to Cancel takes the local-removal path
                // above.
                DataFeedOrderIDValue = Guid.Empty;
            }

            return cancelled;
        }

        /// <summary>
        /// Determines whether this instance of a trade is complete.
        /// </summary>
        public virtual bool IsComplete()
        {
            bool complete = false;
            OrderStatus status = Status2;

            // Filled, Cancelled, NoExec and PartialAndConcluded count as complete; every other
            // status returns false.
            if (status == OrderStatus.Filled || status == OrderStatus.Cancelled || status == OrderStatus.NoExec || status == OrderStatus.PartialAndConcluded)
            {
                complete = true;
            }

            return complete;
        }
        
    }

}
