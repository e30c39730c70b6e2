/*
 * Turns a broker's margin query into labelled display values, and builds order-type descriptions
 * for the data feed. GetMargins checks the request and the client connection and takes the order
 * amount and cached price from the request cast to FendetixClient.ByteTables. It then reads an
 * index price to use as the rate and calls client.GetMargins. It passes the result to
 * BuildIndexMargins or BuildMargins, and both get the same signed amount and rate. GetOrderType
 * maps the broker order type and any brackets to text, and the Guid overload first looks the order
 * up.
 */
using System;
using System.Globalization;
using System.Text;
using App.Trading;
using calneVo;
using zalneBex;
using DataFeed;

namespace Fendetix
{
    public partial class Fendetix : IDataFeed
    {
        /// <summary>
        /// Returns null when the result is null or the symbol has no mapper with both a base and a
        /// quote currency; all amounts are formatted in the quote currency.
        /// </summary>
        private MarginsItem BuildMargins(TradingGetMarginsResult result, bool isBuy, double amount, double rate, string symbol)
        {
            if (result == null)
                return null;

            SymbolMapper symInfo = null;
            if (!string.IsNullOrEmpty(symbol))
                SymbolMapper.Mappers().TryGetValue(symbol, out symInfo);

            FendetixCurrency buyCurrency = symInfo?.BaseCurrency;
            FendetixCurrency sellCurrency = symInfo?.QuoteCurrency;

            // An `is` test is false for null, so a missing mapper or a missing currency also ends
            // here with null.
            if (!(buyCurrency is FendetixCurrency))
                return null;
            if (!(sellCurrency is FendetixCurrency))
                return null;

            var mi = new MarginsItem();

            // Margins are shown unscaled here, and only those present are added. "Initial Margin"
            // is added at most once, chosen by the sign of amount, and not at all when amount is
            // zero. For example, a BuyMargin of 130 with amount 5 gives Required Margin 130 and
            // Initial Margin 100.
            if (isBuy)
            {
                if (result.BuyMargin.HasValue)
                {
                    var assetValue = result.BuyMargin.Value;
                    mi.Items.Add("Required Margin", assetValue.ToCurrencyString(sellCurrency.Currency));

                    if (amount > 0)
                    {
                        mi.Items.Add("Initial Margin", (assetValue / 1.3).ToCurrencyString(sellCurrency.Currency));
                    }
                }

                if (result.SellMargin.HasValue)
                {
                    var assetValue = result.SellMargin.Value;
                    mi.Items.Add("Sell Margin", assetValue.ToCurrencyString(sellCurrency.Currency));

                    if (amount < 0)
                    {
                        mi.Items.Add("Initial Margin", (assetValue / 1.3).ToCurrencyString(sellCurrency.Currency));
                    }
                }

                if (result.MaxBuyPrice.HasValue)
                {
                    // Shows the raw price in the base currency and, in brackets, the price times
                    // rate in the quote currency; for example, 2 at rate 50 shows 100 in brackets.
                    var maxInPrice = result.MaxBuyPrice.Value * rate;
                    var maxInPriceConverted = buyCurrency.ToCurrencyString(result.MaxBuyPrice.Value);

                    mi.Items.Add("Max Buy", String.Format("{0} ({1})", maxInPriceConverted, maxInPrice.ToCurrencyString(sellCurrency.Currency)));
                }

                if (result.MinSellPrice.HasValue)
                {
                    var minOutPrice = result.MinSellPrice.Value * rate;
                    var minOutPriceConverted = buyCurrency.ToCurrencyString(result.MinSellPrice.Value);

                    mi.Items.Add("Min Sell", String.Format("{0} ({1})", minOutPriceConverted, minOutPrice.ToCurrencyString(sellCurrency.Currency)));
                }

                return mi;
            }

            // A missing margin counts as 0 before scaling by rate, and all five keys are always
            // added, with empty text for missing prices.
            double buyAmt = result.BuyMargin.HasValue ? result.BuyMargin.Value * rate : 0;
            double sellAmt = result.SellMargin.HasValue ? result.SellMargin.Value * rate : 0;
            mi.Items.Add("Buy Margin", buyAmt.ToCurrencyString(sellCurrency.Currency));
            mi.Items.Add("Sell Margin", sellAmt.ToCurrencyString(sellCurrency.Currency));

            mi.Items.Add("Max Buy", result.MaxBuyPrice.HasValue ? result.MaxBuyPrice.Value.ToString("0.#") : string.Empty);
            mi.Items.Add("Min Sell", result.MinSellPrice.HasValue ? result.MinSellPrice.Value.ToString("0.#", CultureInfo.InvariantCulture) : string.Empty);

            // Zero and negative amounts both use the sell side; for example, a SellMargin of 2 at
            // rate 65 gives 130, and an initial margin of 100.
            var iMargin = amount > 0 ? buyAmt / 1.3 : sellAmt / 1.3;
            mi.Items.Add("Initial Margin", iMargin.ToCurrencyString(sellCurrency.Currency));

            return mi;
        }

        public MarginsItem GetMargins(OrderRequest Request)
        {
            if (Request == null)
                return null;
            if (Request.SymbolSelection == null)
                return null;
            if (string.IsNullOrEmpty(Request.SymbolSelection.Symbol))
                return null;
            if (client == null)
                return null;
            if (!client.IsConnected())
                return null;

            // True only when SecurityType is exactly "crypto". This value is passed to
            // BuildMargins as its isBuy argument.
            var platform = Request.SymbolSelection.SecurityType == "crypto";

            // The request must also be a FendetixClient.ByteTables, because that type supplies
            // OrderAmount and CachedAmount; any other request gets null.
            var rate = Request as FendetixClient.ByteTables;
            if (rate == null)
                return null;

            var symbol = Request.SymbolSelection.Symbol;
            double amount = rate.OrderAmount;
            if (double.IsNaN(amount))
                return null;

            double price = rate.CachedAmount;
            // The negated comparison also rejects NaN as well as zero and negative prices.
            if (!(price > 0))
                return null;

            var indexName = SymbolMapper.ResolveSymbol(Request.SymbolSelection.Symbol);
            double unitPrice = client.GetIndexPriceByName(indexName);

            FendetixError msgError;
            // Only the absolute amount goes to the broker, while the signed amount is kept for
            // choosing the initial margin later.
            var marginResponse = client.GetMargins(symbol, Math.Abs(amount), price, out msgError);

            // An error is only logged, and the code goes on whenever the response itself is
            // usable.
            if (msgError != null && msgError.Code != 0)
            {
                Logger.DFFendetix.Error(string.Format("Error: {0}", msgError.ErrorString));
            }

            if (!(marginResponse is TradingGetMarginsResult))
            {
                Logger.DFFendetix.Error("Invalid margins response");
                return null;
            }

            // Both comparisons lowercase with the current culture, and a match sends the result to
            // the index-specific builder.
            if (indexName.ToLower() == ControlHelper.DecodeString(8, 7, null, 706866421)
                || indexName.ToLower() == KeyValueGridControl.ResolveString(6, 77299658, typeof(AccountsTabsControl)))
            {
                return BuildIndexMargins(marginResponse, platform, amount, unitPrice, indexName);
            }

            return BuildMargins(marginResponse, platform, amount, unitPrice, indexName);
        }

        public ctlBaseOrderManager GetOrderManagerControl()
        {
            return null;
        }

        /// <summary>
        /// A null or unlisted BrokerOrderType keeps the default "Limit". For example, "stop_market"
        /// with FixedStep brackets 40 and 55.5 gives "Stop, Stop Loss: 40, Take Profit: 55.5".
        /// Other bracket modes format as USD currency strings.
        /// </summary>
        public string GetOrderType(OrderRequest Request)
        {
            if (Request == null) return string.Empty;

            var sb = new StringBuilder();

            var c = "Limit";

            var OType = Request.BrokerOrderType;
            switch (OType)
            {
                case "market":
                    c = "Market";
                    break;
                case "stop_market":
                    c = "Stop";
                    break;
                case "stop_limit":
                    c = "Stop_Limit";
                    break;
                case "market_if_touched":
                    c = "Market_If_Touched";
                    break;
            }
            sb.Append(c);

            if (!Request.HasBrackets)
                return sb.ToString();

            if (Request.Brackets.Mode == BracketMode.FixedStep)
            {
                sb.Append($", Stop Loss: {Request.Brackets.StopLoss.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture)}");
                sb.Append($", Take Profit: {Request.Brackets.TakeProfit.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture)}");
                return sb.ToString();
            }

            var aSym = "USD";
            sb.Append(", Stop Loss: " + Request.Brackets.StopLoss.ToCurrencyString(aSym));
            sb.Append(", Take Profit: " + Request.Brackets.TakeProfit.ToCurrencyString(aSym));

            return sb.ToString();
        }

        /// <summary>
        /// Returns an empty string when the lookup result is not a SingleRealMarketOrder or has no
        /// request.
        /// </summary>
        public string GetOrderType(Guid OrderID)
        {
            var o = RealMarketOrder.GetByID(OrderID) as SingleRealMarketOrder;

            return o == null || o.Request == null
                ? string.Empty
                : GetOrderType(o.Request);
        }

        /// <summary>
        /// The `as` cast gives null whenever the lookup result is not a SingleRealMarketOrder.
        /// </summary>
        public SingleRealMarketOrder GetSingleRealMarketOrderFromID(Guid OrderID)
        {
            return RealMarketOrder.GetByID(OrderID) as SingleRealMarketOrder;
        }

        public StrategyOrderParameters GetStrategyOrderParametersControl()
        {
            return null;
        }
    }
}
