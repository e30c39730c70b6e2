/*
 * Tracks one open position within the portfolio control: its symbol, quantity and average price,
 * live quotes and derived profit and loss. Prices are not stored here; each quote getter reads the
 * current snapshot from TickCache for the symbol selection. UpdateProfitLoss turns the position
 * and a quote into cost, market value, profit and percent, each held in a thread-safe double that
 * the getters read. The data feed subscription is opened by the constructor or Subscribe and
 * closed only through Dispose.
 */
using System;
using calneVo;
using DataFeed;

namespace garraTra
{
    public partial class ctlPortfolio : ctlBasePortfolio
    {
        /// <summary>
        /// Ignores sender and arguments and only triggers RefreshPositions, so any EventArgs-style
        /// event can request a refresh.
        /// </summary>
        private void HandleRefresh(object sender, EventArgs e)
        {
            RefreshPositions();
        }

        #region Holding class

        private sealed partial class Holding : IDisposable
        {
            /// <summary>
            /// Despite its name, UpdateProfitLoss stores the position's cost here, meaning the
            /// order amount at the average price, and GetDailyProfit returns it.
            /// </summary>
            private readonly ThreadSafeDouble dailyProfit = new ThreadSafeDouble(0);
            /// <summary>
            /// Holds the market value computed by UpdateProfitLoss, and GetTotalProfit returns this
            /// value.
            /// </summary>
            private readonly ThreadSafeDouble threadSafePrice = new ThreadSafeDouble(0);
            /// <summary>
            /// Profit in money and profit as a percentage of absolute cost, both written by
            /// UpdateProfitLoss.
            /// </summary>
            private readonly ThreadSafeDouble profitLoss = new ThreadSafeDouble(0);
            private readonly ThreadSafeDouble percent = new ThreadSafeDouble(0);

            private readonly ThreadSafeObject<string> name
                = new ThreadSafeObject<string>(string.Empty);

            /// <summary>
            /// Resolved once from the selection and possibly null, in which case Subscribe and
            /// Unsubscribe do nothing and GetDataFeedName returns an empty string.
            /// </summary>
            private readonly IDataFeed dataFeed;
            private readonly SymbolSelection symbolSelection;
            private OpenPosition position;
            private ProfitLossPrice? profitLossPrice;
            /// <summary>
            /// Guards against subscribing twice or unsubscribing without a subscription, so each
            /// call changes feed state at most once.
            /// </summary>
            private bool subscribed = false;

            public Holding(SymbolSelection symbolSelection, OpenPosition position, bool subscribe)
            {
                this.symbolSelection = symbolSelection;
                // The feed must be resolved before the optional Subscribe call below, which
                // returns early without it.
                this.dataFeed = AvailableDataFeeds.GetBySymbolSelection(symbolSelection);
                this.position = position;

                if (subscribe)
                    Subscribe();
            }

            public SymbolSelection GetSymbolSelection()
            {
                return this.symbolSelection;
            }

            public string GetDataFeedName()
            {
                if (this.dataFeed != null)
                    return this.dataFeed.DataFeedName;
                return string.Empty;
            }

            /// <summary>
            /// The text getters fall back to an empty string and the numeric getters fall back to 0
            /// when the selection or position is missing.
            /// </summary>
            public string GetSymbol()
            {
                if (GetSymbolSelection() != null)
                    return GetSymbolSelection().Symbol;
                return string.Empty;
            }

            public string GetName()
            {
                if (GetSymbolSelection() != null)
                    return GetSymbolSelection().Name;
                return string.Empty;
            }

            public double GetQuantity()
            {
                if (this.position != null)
                    return this.position.Quantity;
                return 0;
            }

            public double GetAveragePrice()
            {
                if (this.position != null)
                    return this.position.AveragePrice;
                return 0;
            }

            public double GetBidPrice()
            {
                if (GetSymbolSelection() == null)
                    return 0;
                // A result of 0 means either no selection or no cached tick, and ComputeProfitLoss
                // treats values below double.Epsilon as missing.
                Tick tick = TickCache.GetCurrentSnapshot(GetSymbolSelection());
                if (tick != null)
                    return tick.BidPrice;
                return 0;
            }

            public double GetAskPrice()
            {
                if (GetSymbolSelection() == null)
                    return 0;
                Tick tick = TickCache.GetCurrentSnapshot(GetSymbolSelection());
                if (tick != null)
                    return tick.AskPrice;
                return 0;
            }

            public double GetPrice()
            {
                if (GetSymbolSelection() == null)
                    return 0;
                Tick tick = TickCache.GetCurrentSnapshot(GetSymbolSelection());
                if (tick != null)
                    return tick.Price;
                return 0;
            }

            public double GetDailyProfit()
            {
                return this.dailyProfit.Value;
            }

            public double GetTotalProfit()
            {
                return this.threadSafePrice.Value;
            }

            public double GetProfitLoss()
            {
                return this.profitLoss.Value;
            }

            public double GetProfitPercent()
            {
                return this.percent.Value;
            }

            public string GetAccountString()
            {
                if (GetSymbolSelection() != null && GetSymbolSelection().BrokerOrderParameters != null)
                    return GetSymbolSelection().BrokerOrderParameters.AccountString;
                return string.Empty;
            }

            public ProfitLossPrice? GetProfitLossPrice()
            {
                return this.profitLossPrice;
            }

            public void SetProfitLossPrice(ProfitLossPrice? profitLossPrice)
            {
                this.profitLossPrice = profitLossPrice;
            }

            public void SetName(string value)
            {
                this.name.Value = value;
            }

            public void Dispose()
            {
                DisposeResources(true);
            }

            /// <summary>
            /// Only the disposing path unsubscribes from the feed, and Dispose always passes true.
            /// </summary>
            protected void DisposeResources(bool disposing)
            {
                if (disposing)
                    Unsubscribe();
            }

            public void UpdateProfitLoss(ProfitLossPrice? priceType)
            {
                // Resetting first means an early return for a missing position or selection leaves
                // every value at zero.
                this.percent.Value = 0;
                this.profitLoss.Value = 0;
                this.threadSafePrice.Value = 0;
                this.dailyProfit.Value = 0;

                double costs = 0;
                if (this.position != null && GetSymbolSelection() != null)
                {
                    // Cost is the order amount at the average price, stored in dailyProfit and
                    // used as the base for profit and percent.
                    costs = GetSymbolSelection().GetOrderAmount(this.position.Quantity, this.position.AveragePrice);
                    this.dailyProfit.Value = costs;
                }

                // A null price type is priced as MEDIAN, but only null lets the position's own
                // ProfitLoss take over below.
                double price = ComputeProfitLoss(priceType.GetValueOrDefault(ProfitLossPrice.MEDIAN));
                if (this.position == null || GetSymbolSelection() == null)
                    return;

                double profit = 0;
                double value = 0;
                // A NaN price leaves both value and profit at 0.
                if (!double.IsNaN(price))
                {
                    value = GetSymbolSelection().GetOrderAmount(this.position.Quantity, price);
                    profit = value - costs;
                }
                this.threadSafePrice.Value = value;

                double quantity = this.position.Quantity;
                // For a null price type with a finite, nonzero quantity and a defined ProfitLoss,
                // the position's reported profit replaces the quote-based one.
                if (!double.IsNaN(quantity) && !double.IsInfinity(quantity) && Math.Abs(quantity) > double.Epsilon
                    && !priceType.HasValue && !double.IsNaN(this.position.ProfitLoss))
                {
                    profit = this.position.ProfitLoss;
                    // When IsValidPrice rejects the quote, market value is rebuilt from cost plus
                    // the reported profit.
                    if (!IsValidPrice(price))
                        this.threadSafePrice.Value = costs + profit;
                }

                this.profitLoss.Value = profit;
                // Percent stays 0 for near-zero cost. For example, with a cost of 50 and a profit
                // of 10, the percent is 10 * 100 / 50 = 20.
                double absoluteCosts = Math.Abs(costs);
                if (absoluteCosts > double.Epsilon)
                    this.percent.Value = profit * 100 / absoluteCosts;
            }

            public void SetPosition(OpenPosition position)
            {
                this.position = position;
            }

            public void Subscribe()
            {
                if (this.dataFeed == null || this.subscribed)
                    return;

                // Subscribes with the selection itself, and Unsubscribe passes the same selection
                // to release it.
                this.dataFeed.Subscribe(GetSymbolSelection(), true, true, null);
                this.subscribed = true;
            }

            private void Unsubscribe()
            {
                if (this.dataFeed == null || !this.subscribed)
                    return;

                this.dataFeed.UnSubscribe(GetSymbolSelection());
                this.subscribed = false;
            }

            private double ComputeProfitLoss(ProfitLossPrice priceType)
            {
                double price = 0;
                switch (priceType)
                {
                    case ProfitLossPrice.BID:
                        price = GetBidPrice();
                        break;
                    case ProfitLossPrice.ASK:
                        price = GetAskPrice();
                        break;
                    case ProfitLossPrice.MEDIAN:
                        {
                            double bidPrice = GetBidPrice();
                            double askPrice = GetAskPrice();
                            // Both sides present gives the midpoint, so bid 10 and ask 12 give 11.
                            // With one side missing that side alone is used, and if both are
                            // missing the last traded price is used.
                            if (askPrice > double.Epsilon && bidPrice > double.Epsilon)
                                price = (askPrice + bidPrice) / 2;
                            else if (askPrice > double.Epsilon)
                                price = askPrice;
                            else
                                price = bidPrice;

                            if (price < double.Epsilon)
                                price = GetPrice();
                        }
                        break;
                    case ProfitLossPrice.MARKET:
                        // A long position is valued at the bid and a short one at the ask. If that
                        // side is missing, or the quantity is zero, MEDIAN is used instead. The
                        // recursion ends because MEDIAN never recurses.
                        if (this.position != null && this.position.Quantity != 0)
                        {
                            price = ComputeProfitLoss(this.position.Quantity > 0 ? ProfitLossPrice.BID : ProfitLossPrice.ASK);
                            if (price < double.Epsilon)
                                price = ComputeProfitLoss(ProfitLossPrice.MEDIAN);
                        }
                        else
                            price = ComputeProfitLoss(ProfitLossPrice.MEDIAN);
                        break;
                    // Any other price type uses the last traded price, falling back to MEDIAN when
                    // it is missing.
                    default:
                        price = GetPrice();
                        if (price < double.Epsilon)
                            price = ComputeProfitLoss(ProfitLossPrice.MEDIAN);
                        break;
                }
                return price;
            }
        }

        #endregion
    }
}
