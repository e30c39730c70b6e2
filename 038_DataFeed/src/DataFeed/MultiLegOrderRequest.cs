using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using SymbolManagerConnector;

namespace DataFeed
{
    /// <summary>
    /// Class that encapsulates all the parameters that the customer can use to submit an order to the risk for checks and tradeengine for routing
    /// to an exchange
    /// </summary>
    public partial class MultiLegOrderRequest : OrderRequest
    {
        #region Fields

        private MultiLegSymbol multiLeg;

        #endregion

        #region Properties

        /// <summary>
        /// Multi-leg orders have no single symbol selection
        /// </summary>
        public override SymbolSelection SymbolSelection
        {
            // Always null and the setter ignores values, so code using the base symbol selection
            // sees none for a multi-leg order.
            get { return null; }
            set { }
        }

        /// <summary>
        /// The multi-leg symbol the order is placed on
        /// </summary>
        public virtual MultiLegSymbol MultiLeg
        {
            get { return multiLeg; }
            set { multiLeg = value; }
        }

        #endregion

        #region Construction

        public MultiLegOrderRequest()
            : base()
        {

        }

        /// <summary>
        /// The multi-leg symbol is copied rather than shared, so later edits to the copy do not
        /// reach rhs; a null rhs or leg leaves MultiLeg null.
        /// </summary>
        public MultiLegOrderRequest(MultiLegOrderRequest rhs)
            : base(rhs)
        {
            if (rhs!=null)
            {
                if (rhs.MultiLeg!=null)
                    MultiLeg = new MultiLegSymbol(rhs.MultiLeg);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Displays information about an order as a multi-line string.
        /// </summary>
        /// <returns>Information about the order</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            // Each field is written with a leading newline and a trailing line break, so fields
            // are separated by blank lines.
            sb.Append("\nMultiLeg:" + (MultiLeg!=null ? MultiLeg.ToString() : string.Empty)).AppendLine();
            sb.Append("\nSide:" + Side).AppendLine();
            sb.Append("\nQuantity:" + Quantity).AppendLine();
            sb.Append("\nTypeOfQuantity:" + TypeOfQuantity).AppendLine();
            // Prices use the invariant culture so the text reads the same on any locale.
            sb.Append("\nStopLossPrice:" + StopLossPrice.ToString(CultureInfo.InvariantCulture)).AppendLine();
            sb.Append("\nTakeProfitPrice:" + TakeProfitPrice.ToString(CultureInfo.InvariantCulture)).AppendLine();
            sb.Append("\nLimitPrice:" + (LimitPrice.HasValue ? LimitPrice.Value.ToString(CultureInfo.InvariantCulture) : string.Empty)).AppendLine();
            sb.Append("\nStopPrice:" + (StopPrice.HasValue ? StopPrice.Value.ToString(CultureInfo.InvariantCulture) : string.Empty)).AppendLine();
            sb.Append("\nBaseCurrencyLimitPrice:" + BaseCurrencyLimitPrice.ToString(CultureInfo.InvariantCulture)).AppendLine();
            sb.Append("\nBaseCurrencyStopPrice:" + BaseCurrencyStopPrice.ToString(CultureInfo.InvariantCulture)).AppendLine();
            sb.Append("\nBrokerOrderType:" + BrokerOrderType).AppendLine();
            sb.Append("\nLimitPriceType:" + LimitPriceType).AppendLine();

            sb.Append("\nExpirationDate:");
            // Minimum, maximum and any year-1970 dates are treated as unset and leave the
            // expiration empty.
            if (ExpirationDate != DateTime.MinValue && ExpirationDate != DateTime.MaxValue && ExpirationDate.Year != 1970)
                sb.Append(ExpirationDate.ToString());
            sb.AppendLine();

            if (Brackets!=null) sb.Append(Brackets.ToString()); else sb.Append("\nBrackets:");

            sb.Append("\nValidityType:").Append(ValidityType).AppendLine();
            sb.Append("\nPhase:").Append(Phase).AppendLine();
            sb.Append("\nNotifyChannel:" + NotifyChannel).AppendLine();

            sb.Append("\nOcoIDs:");
            List<string> oco = new List<string>();
            foreach (Guid guid in OcoIDs) oco.Add(guid.ToString());
            sb.Append(string.Join(",", oco));
            sb.AppendLine();

            sb.Append("\nUserNotes:").Append(UserNotes).AppendLine();
            sb.Append("\nInactive:").Append(Inactive.ToString()).AppendLine();

            // Smart Move related status flags
            if (SmartMove != null && SmartMove.Enabled)
            {
                sb.AppendLine("\nSmartMove:");
                sb.Append("\nPeriod:").Append(SmartMove.MoveTime.TotalSeconds.ToString()).Append("[seconds]").AppendLine();
                sb.Append("\nTicks:").Append(SmartMove.MoveTicks.ToString()).AppendLine();
            }
            sb.AppendLine();

            return sb.ToString();
        }

        /// <summary>
        /// Returns 0 when there is no multi-leg symbol; otherwise the sign follows the quantity
        /// passed in or SideQuantity.
        /// </summary>
        public override double GetOrderAmount(double filledQuantity = 0, double filledPrice = 0)
        {
            if (MultiLeg==null)
                return 0;

            double qty=0, price=0, res=0;
            // A fill quantity of zero (or within double.Epsilon of it) means "not filled", so the
            // order's own prices and SideQuantity are used instead; a nonzero fill quantity takes
            // filledPrice as given, even if that is zero.
            if (Math.Abs(filledQuantity) > double.Epsilon)
            {
                // Quantity and price passed into the function override the ones specified in the order
                qty = filledQuantity;
                price = filledPrice;
            }
            else
            {
                // Determine the price to use
                price = LimitPrice.HasValue ? LimitPrice.Value : StopPrice.GetValueOrDefault(double.NaN);
                if (double.IsNaN(price))
                {
                    // If we have a market order, then try to use the Last price (if it is not empty) or the BidAskAverage, take them from the cache if available
                    Tick tick = MultiLegTickCache.GetCacheDataByKey(MultiLeg.Identifier);
                    // With no cached tick, or a tick with neither last nor bid/ask, price stays
                    // NaN and the returned amount is NaN, not zero.
                    if (tick != null)
                    {
                        price = tick.TryGetLast();
                        if (double.IsNaN(price))
                            price = tick.TryGetBidAskAverage();
                    }
                }
                qty = SideQuantity;
            }

            // MultiLegs have a quantity per each leg
            List<double> pointValues = new List<double>();
            List<double> lotSizes = new List<double>();
            // Entries with a null symbol are skipped, so they add nothing to the averages; the leg
            // quantity in each pair's value is not used here.
            foreach (KeyValuePair<SymbolSelection, double> symDesc in MultiLeg)
            {
                if (symDesc.Key != null)
                {
                    pointValues.Add(symDesc.Key.PointValue);
                    lotSizes.Add(symDesc.Key.LotSize);
                }
            }

            // To compute the potential order amount we also need to multiply by the multiplier
            if (pointValues.Count > 0)
            {
                // Find the average of the multipliers and other parameters
                if (lotSizes.Count > 0)
                    res = qty * price * pointValues.Average() * lotSizes.Average();
                else
                    res = qty * price;
            }
            else res = qty * price;

            return res;
        }

        /// <summary>
        /// The amount is always set, to 0 when there is no multi-leg symbol, so callers can read it
        /// even when the returned text is empty.
        /// </summary>
        public override string GetOrderAmountString(out double amount, double filledQuantity = 0, double filledPrice = 0, bool multiline = false)
        {
            amount = 0;
            if (MultiLeg==null)
                return string.Empty;

            amount = GetDisplayOrderAmount(filledQuantity, filledPrice);
            double? amount2 = GetDisplayOrderAmountSecondCurrency(out string eSymbol, filledQuantity, filledPrice);
            var symbol = MultiLeg.GetCurrencySymbol();

            int id = MultiLeg.GetCurrencyID();
            CurrencyDescription obj;
            // A currency found by ID in the connection's table overrides the symbol reported by
            // the multi-leg itself.
            if (!SymbolManagerConnector.Connection.currencies.TryGetValue(id, out obj))
                obj = null;
            if (obj != null)
                symbol = obj.Symbol;

            // Without a second currency name or amount, only the primary amount is shown.
            if (string.IsNullOrEmpty(eSymbol) || !amount2.HasValue)
                return amount.ToCurrencyString(symbol);

            // The second currency is matched by name, not ID, and the first match wins; if none
            // matches, only the primary amount is shown.
            CurrencyDescription secondCurrency = SymbolManagerConnector.Connection.currencies.Select(pair => pair.Value).FirstOrDefault(e => e != null && e.Name == eSymbol);
            if (secondCurrency == null)
                return amount.ToCurrencyString(symbol);

            string secondAmount = amount2.Value.ToCurrencyString(secondCurrency.Symbol);
            // A multiline result puts the second currency amount on its own line; otherwise the
            // two amounts are separated by a space.
            string separator = multiline ? "\n" : " ";
            return string.Format("{0}{1}{2}", amount.ToCurrencyString(symbol), separator, secondAmount);
        }

        /// <summary>
        /// Gets the ID of the currency in which the order is denominated
        /// </summary>
        /// <returns>The ID of the currency</returns>
        public override int GetCurrencyID()
        {
            // -1 stands for "no currency" when no multi-leg symbol is set.
            if (MultiLeg==null)
                return -1;
            else
                return MultiLeg.GetCurrencyID();
        }

        /// <summary>
        /// Gets the currency symbol ('BTC','AAPL', etc) in which the order is denominated
        /// </summary>
        /// <returns>The currency symbol</returns>
        public override string GetCurrencySymbol()
        {
            if (MultiLeg==null)
                return string.Empty;
            else
                return MultiLeg.GetCurrencySymbol();
        }

        #endregion

        #region Nested types

        internal sealed class ChartControls
        {
            internal HandleRef Handle;
            internal beeTableLayoutPanel TableLayout;
            internal ButtonX ActionButton;
            internal PanelEx HostPanel;

            internal ChartControls()
            {
            }
        }

        #endregion
    }
}
