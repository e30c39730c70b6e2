/*
 * Turns the pre-check figures carried on an order request into a MarginsItem whose Items
 * collection holds label and value text pairs for display. Multi-leg requests go to a separate
 * overload. Any other request must be a MarginResponse with a non-null PreCheck, or the result is
 * null. Each optional figure is added only when it has a value, in a fixed order: costs, costs in
 * account currency, estimated cash, total costs, conversion rate, then the margin-impact group.
 * Amounts are formatted as currency only where a three-letter code comes with them; everything
 * else uses plain ToString.
 */
using DataFeed;
using RestSharp;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using zalneBex;
using calneVo;
using beeUI;

namespace SaxoBank
{
    public partial class SaxoBank : IDataFeed
    {       
        /// <summary>
        /// Returns null rather than throwing when the request has no pre-check data, so callers
        /// must check for null. A non-null result can still have an empty Items collection when
        /// every field of PreCheck is unset.
        /// </summary>
        public MarginsItem GetMargins(OrderRequest Request)
        {
            // Multi-leg requests leave here before the MarginResponse cast. The cast gives the
            // argument the static type MultiLegOrderRequest, and that static type is what selects
            // the overload for that type.
            if (Request is MultiLegOrderRequest) return GetMargins(Request as MultiLegOrderRequest);
            // The as cast gives null instead of throwing when the request is some other kind, and
            // the next check turns that null into a null result.
            var marginResponse = Request as MarginResponse;
            if (marginResponse == null)
                return null;

            // PreCheck holds every figure read below, so without it there is nothing to report.
            var MarginChargesResponse = marginResponse.PreCheck;
            if (MarginChargesResponse == null)
                return null;

            var result = new MarginsItem();
            // Every key added below is distinct, so each one appears at most once per call. The
            // cost keys carry a section prefix before the colon so the two fee sets stay apart.
            var sb = result.Items;

            #region Cost

            // Cost and CostInAccountCurrency are each optional, and each fee inside them is added
            // only if present, so a missing fee gives no entry rather than a zero. These amounts
            // are never currency-formatted.
            if (MarginChargesResponse.Cost != null)
            {
                if (MarginChargesResponse.Cost.Commission.HasValue)
                    sb.Add("Cost Only:Commission", MarginChargesResponse.Cost.Commission.Value.ToString());
                if (MarginChargesResponse.Cost.ExchangeFee.HasValue)
                    sb.Add("Cost Only:Exchange Fee", MarginChargesResponse.Cost.ExchangeFee.Value.ToString());
                if (MarginChargesResponse.Cost.GuaranteedStopFee.HasValue)
                    sb.Add("Cost Only:GuaranteedStop Fee", MarginChargesResponse.Cost.GuaranteedStopFee.Value.ToString());
                if (MarginChargesResponse.Cost.StampDuty.HasValue)
                    sb.Add("Cost Only:Stamp Duty", MarginChargesResponse.Cost.StampDuty.Value.ToString());
            }
            #endregion

            #region CostInAccountCurrency
            // The same four fees as above, under a different prefix so both sets can sit side by
            // side in Items.
            if (MarginChargesResponse.CostInAccountCurrency != null)
            {
                if (MarginChargesResponse.CostInAccountCurrency.Commission.HasValue)
                    sb.Add("Cost InAccountCurrency:Commission", MarginChargesResponse.CostInAccountCurrency.Commission.Value.ToString());
                if (MarginChargesResponse.CostInAccountCurrency.ExchangeFee.HasValue)
                    sb.Add("Cost InAccountCurrency:Exchange Fee", MarginChargesResponse.CostInAccountCurrency.ExchangeFee.Value.ToString());
                if (MarginChargesResponse.CostInAccountCurrency.GuaranteedStopFee.HasValue)
                    sb.Add("Cost InAccountCurrency:GuaranteedStop Fee", MarginChargesResponse.CostInAccountCurrency.GuaranteedStopFee.Value.ToString());
                if (MarginChargesResponse.CostInAccountCurrency.StampDuty.HasValue)
                    sb.Add("Cost InAccountCurrency:Stamp Duty", MarginChargesResponse.CostInAccountCurrency.StampDuty.Value.ToString());
            }
            #endregion

            if (MarginChargesResponse.EstimatedCashRequired.HasValue)
            {
                // Starts as the plain text and is replaced only when a usable currency code is
                // present. For example, a currency of "USD" leads to ToCurrencyString("USD"),
                // while "US" or "USDX" keeps the plain ToString text.
                string criteria = MarginChargesResponse.EstimatedCashRequired.Value.ToString();
                if (!string.IsNullOrEmpty(MarginChargesResponse.EstimatedCashRequiredCurrency))
                {
                    string currency;
                    // Only a three-character code counts as usable. Any other length becomes an
                    // empty string, which the following check treats the same as having no
                    // currency.
                    if (MarginChargesResponse.EstimatedCashRequiredCurrency.Length == 3)
                        currency = MarginChargesResponse.EstimatedCashRequiredCurrency;
                    else
                        currency = "";

                    if (!string.IsNullOrEmpty(currency))
                        criteria = MarginChargesResponse.EstimatedCashRequired.Value.ToCurrencyString(currency);
                }
                sb.Add("EstimatedCashRequired", criteria);
            }

            // Total cost figures and the conversion rate below are shown as plain numbers,
            // whatever currency code the response carries.
            if (MarginChargesResponse.EstimatedTotalCost.HasValue)
                sb.Add("EstimatedTotalCost", MarginChargesResponse.EstimatedTotalCost.Value.ToString());
            if (MarginChargesResponse.EstimatedTotalCostInAccountCurrency.HasValue)
                sb.Add("EstimatedTotalCostInAccountCurrency", MarginChargesResponse.EstimatedTotalCostInAccountCurrency.Value.ToString());

            #region InstrumentToAccountConversionRate

            if (MarginChargesResponse.InstrumentToAccountConversionRate.HasValue)
                sb.Add("InstrumentToAccountConversionRate", MarginChargesResponse.InstrumentToAccountConversionRate.Value.ToString());

            #endregion

            #region Margin Impact

            if (MarginChargesResponse.MarginImpactBuySell != null)
            {
                var currency = "";
                // Same three-character rule as for the estimated cash. An empty, null or
                // wrong-length Currency leaves currency empty and selects the plain branch.
                if (!string.IsNullOrEmpty(MarginChargesResponse.MarginImpactBuySell.Currency) && MarginChargesResponse.MarginImpactBuySell.Currency.Length == 3)
                    currency = MarginChargesResponse.MarginImpactBuySell.Currency;

                // Both branches add the same nine keys in the same order and differ only in
                // formatting. A change to one list must be copied to the other, or the keys shown
                // will depend on whether a currency code came back.
                if (string.IsNullOrEmpty(currency))
                {
                    if (MarginChargesResponse.MarginImpactBuySell.InitialMarginAvailableBuy.HasValue)
                        sb.Add("InitialMarginAvailableBuy", MarginChargesResponse.MarginImpactBuySell.InitialMarginAvailableBuy.Value.ToString());
                    if (MarginChargesResponse.MarginImpactBuySell.InitialMarginAvailableCurrent.HasValue)
                        sb.Add("InitialMarginAvailableCurrent", MarginChargesResponse.MarginImpactBuySell.InitialMarginAvailableCurrent.Value.ToString());
                    if (MarginChargesResponse.MarginImpactBuySell.InitialMarginAvailableSell.HasValue)
                        sb.Add("InitialMarginAvailableSell", MarginChargesResponse.MarginImpactBuySell.InitialMarginAvailableSell.Value.ToString());
                    if (MarginChargesResponse.MarginImpactBuySell.InitialMarginBuy.HasValue)
                        sb.Add("InitialMarginBuy", MarginChargesResponse.MarginImpactBuySell.InitialMarginBuy.Value.ToString());
                    if (MarginChargesResponse.MarginImpactBuySell.InitialMarginSell.HasValue)
                        sb.Add("InitialMarginSell", MarginChargesResponse.MarginImpactBuySell.InitialMarginSell.Value.ToString());
                    if (MarginChargesResponse.MarginImpactBuySell.MaintenanceMarginBuy.HasValue)
                        sb.Add("MaintenanceMarginBuy", MarginChargesResponse.MarginImpactBuySell.MaintenanceMarginBuy.Value.ToString());
                    if (MarginChargesResponse.MarginImpactBuySell.MaintenanceMarginSell.HasValue)
                        sb.Add("MaintenanceMarginSell", MarginChargesResponse.MarginImpactBuySell.MaintenanceMarginSell.Value.ToString());

                    if (MarginChargesResponse.MarginImpactBuySell.MarginBuy.HasValue)
                        sb.Add("MarginBuy", MarginChargesResponse.MarginImpactBuySell.MarginBuy.Value.ToString());
                    if (MarginChargesResponse.MarginImpactBuySell.MarginSell.HasValue)
                        sb.Add("MarginSell", MarginChargesResponse.MarginImpactBuySell.MarginSell.Value.ToString());
                }
                else
                {
                    // Every margin value in this branch is formatted with the checked three-letter
                    // code, so the whole group shows in one currency.
                    if (MarginChargesResponse.MarginImpactBuySell.InitialMarginAvailableBuy.HasValue)
                        sb.Add("InitialMarginAvailableBuy", MarginChargesResponse.MarginImpactBuySell.InitialMarginAvailableBuy.Value.ToCurrencyString(currency));
                    if (MarginChargesResponse.MarginImpactBuySell.InitialMarginAvailableCurrent.HasValue)
                        sb.Add("InitialMarginAvailableCurrent", MarginChargesResponse.MarginImpactBuySell.InitialMarginAvailableCurrent.Value.ToCurrencyString(currency));
                    if (MarginChargesResponse.MarginImpactBuySell.InitialMarginAvailableSell.HasValue)
                        sb.Add("InitialMarginAvailableSell", MarginChargesResponse.MarginImpactBuySell.InitialMarginAvailableSell.Value.ToCurrencyString(currency));
                    if (MarginChargesResponse.MarginImpactBuySell.InitialMarginBuy.HasValue)
                        sb.Add("InitialMarginBuy", MarginChargesResponse.MarginImpactBuySell.InitialMarginBuy.Value.ToCurrencyString(currency));
                    if (MarginChargesResponse.MarginImpactBuySell.InitialMarginSell.HasValue)
                        sb.Add("InitialMarginSell", MarginChargesResponse.MarginImpactBuySell.InitialMarginSell.Value.ToCurrencyString(currency));
                    if (MarginChargesResponse.MarginImpactBuySell.MaintenanceMarginBuy.HasValue)
                        sb.Add("MaintenanceMarginBuy", MarginChargesResponse.MarginImpactBuySell.MaintenanceMarginBuy.Value.ToCurrencyString(currency));
                    if (MarginChargesResponse.MarginImpactBuySell.MaintenanceMarginSell.HasValue)
                        sb.Add("MaintenanceMarginSell", MarginChargesResponse.MarginImpactBuySell.MaintenanceMarginSell.Value.ToCurrencyString(currency));

                    if (MarginChargesResponse.MarginImpactBuySell.MarginBuy.HasValue)
                        sb.Add("MarginBuy", MarginChargesResponse.MarginImpactBuySell.MarginBuy.Value.ToCurrencyString(currency));
                    if (MarginChargesResponse.MarginImpactBuySell.MarginSell.HasValue)
                        sb.Add("MarginSell", MarginChargesResponse.MarginImpactBuySell.MarginSell.Value.ToCurrencyString(currency));
                }
            }
            #endregion
            // Returned even when no entries were added, so an empty Items means a pre-check with
            // no populated figures, not a missing one.
            return result;
        }
    }
}
