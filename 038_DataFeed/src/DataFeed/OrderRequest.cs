using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;

using calneVo;

using DevComponents.DotNetBar;

using DataFeed.Properties;

namespace DataFeed
{
    /// <summary>
    /// A general order request definition that can be tracked and resumed if delayed for any reason.
    /// </summary>
    public partial class OrderRequest
    {
        /// <summary>
        /// Each instance gets a fresh ID, including copies made with the copy constructor.
        /// </summary>
        public readonly Guid ID = Guid.NewGuid();

        // The order a modify replaced this request's order with (set by the LannoVia feed, 069).
        public Guid OrderID;

        /// <summary>
        /// How long the order should stay active before being automatically canceled.
        /// </summary>
        public DateTime ExpirationDate = DateTime.MinValue;

        /// <summary>
        /// Any bracket orders to be created/replaced once the main order is filled.
        /// </summary>
        public OrderBracketsInfo Brackets = new OrderBracketsInfo() { Mode = BracketMode.None, };

        /// <summary>
        /// Any IDs that this order participates in an OCO (One-Cancels-Other) relationship.
        /// </summary>
        public List<Guid> OcoIDs = new List<Guid>();

        /// <summary>
        /// Any parameters specific to the broker, as supplied by the broker interface.
        /// </summary>
        public BrokerOrderParameters BrokerParameters = new BrokerOrderParameters();

        /// <summary>
        /// Any notes from the user
        /// </summary>
        public string UserNotes = String.Empty;

        /// <summary>
        /// If this order is a querued "smart move" order.
        /// </summary>
        public OrderSmartMove SmartMove = new OrderSmartMove() { Enabled = false };

        /// <summary>
        /// Is this order placed by users.
        /// </summary>
        public bool IsManualOrder = true;
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public OrderRequest()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="rhs">The source object</param>
        public OrderRequest( OrderRequest rhs )
        {
            // A null source leaves every field at its default value instead of throwing.
            if ( rhs == null )
                return;

            // The symbol selection is duplicated, so changes to the copy do not reach the source's
            // selection.
            this.SymbolSelection = rhs.SymbolSelection == null ? null : rhs.SymbolSelection.CreateCopy();
            this.Side = rhs.Side;
            this.Quantity = rhs.Quantity;
            this.TypeOfQuantity = rhs.TypeOfQuantity;
            this.ExpirationDate = rhs.ExpirationDate;
            this.StopLossPrice = rhs.StopLossPrice;
            this.TakeProfitPrice = rhs.TakeProfitPrice;
            this.BrokerOrderType = rhs.BrokerOrderType;
            this.LimitPrice = rhs.LimitPrice;
            this.LimitPriceType = rhs.LimitPriceType;
            this.NotifyChannel = rhs.NotifyChannel;
            this.ValidityType = rhs.ValidityType;
            this.Phase = rhs.Phase;
            this.StopPrice = rhs.StopPrice;
            this.BaseCurrencyLimitPrice = rhs.BaseCurrencyLimitPrice;
            this.BaseCurrencyStopPrice = rhs.BaseCurrencyStopPrice;
            this.Tag = rhs.Tag;

            // Brackets are rebuilt rather than shared. A null source value is replaced by an empty
            // BracketMode.None instance, so the copy never has null Brackets.
            if ( rhs.Brackets != null )
                this.Brackets = new OrderBracketsInfo( rhs.Brackets );
            else
                this.Brackets = new OrderBracketsInfo() { Mode = BracketMode.None };

            // When the source list is null, the copy keeps the empty list from the field
            // initializer.
            if ( rhs.OcoIDs != null )
                this.OcoIDs = new List<Guid>( rhs.OcoIDs );

            // When the source parameters are null, the copy keeps the default instance from the
            // field initializer.
            if (rhs.BrokerParameters != null)
            {
                this.BrokerParameters = BrokerOrderParameters.CreateCopyOrEmpty(rhs.BrokerParameters);
            }

            this.UserNotes = rhs.UserNotes;
            this.Inactive = rhs.Inactive;

            // The copy always ends up with a non-null SmartMove; a null source value becomes a
            // disabled instance.
            if ( rhs.SmartMove == null )
                this.SmartMove = new OrderSmartMove() { Enabled = false };
            else
                this.SmartMove = new OrderSmartMove( rhs.SmartMove );
        }

        #region Properties

        /// <summary>
        /// The symbol selection the order applies to.
        /// </summary>
        public virtual SymbolSelection SymbolSelection
        {
            get;
            set;
        }

        /// <summary>
        /// The desired side of the order.
        /// </summary>
        public Side Side;

        /// <summary>
        /// The desired quantity of the order.
        /// </summary>
        public double Quantity;

        /// <summary>
        /// The type of the quantity (in units, dollars, cash, contracts, etc.).
        /// </summary>
        public string TypeOfQuantity;

        /// <summary>
        /// If any, the price to use as a maximum stop-order (SELL) or (BUY) order
        /// when lossing the position, for this active order (if it is subsequently
        /// filled).
        /// </summary>
        public double StopLossPrice;

        /// <summary>
        /// If any, the price to use as a maximum limit-price (SELL) or (BUY) to
        /// take profits (if this active order is subsequently filled).
        /// </summary>
        public double TakeProfitPrice;

        /// <summary>
        /// The requested type of the order from the ones supported by the interface.
        /// </summary>
        public string BrokerOrderType;

        /// <summary>
        /// The generic type of this order, or null if this order can't be converted.
        /// </summary>
        public OrderType? GenericOrderType;  // May be null

        /// <summary>
        /// The limit price of the order.
        /// </summary>
        public double? LimitPrice;

        /// <summary>
        /// The requested type of limit price for the order from the ones supported by the interface.
        /// </summary>
        public string LimitPriceType;

        /// <summary>
        /// The requested method of sending notification regarding the order.
        /// </summary>
        public string NotifyChannel;

        /// <summary>
        /// The validity period of the order.
        /// </summary>
        public string ValidityType;

        /// <summary>
        /// The order phase when to use (extended hours, regular, overnight, etc.).
        /// </summary>
        public string Phase;

        /// <summary>
        /// The stop price of the order.
        /// </summary>
        public double? StopPrice;

        /// <summary>
        /// The base currency limit price of the order.
        /// </summary>
        public double BaseCurrencyLimitPrice;

        /// <summary>
        /// The base currency stop price of the order.
        /// </summary>
        public double BaseCurrencyStopPrice;

        /// <summary>
        /// Any user data to be attached to the order.
        /// </summary>
        public object Tag;

        /// <summary>
        /// Temporary order state used when cancel and replace is used.
        /// </summary>
        public bool Inactive;

        /// <summary>
        /// A light indicator of order confirmation i.e. the
        /// first clickthrough if any (typically UI related).
        /// </summary>
        public bool Confirmed;

        /// <summary>
        /// Order Amount Second Currency
        /// </summary>
        public double? AmountSecondCurrency;
        #endregion

        #region Methods

        /// <summary>
        /// Returns the string description of the object for debugging and logging.
        /// </summary>
        /// <returns>The string description of the object.</returns>
        public override string ToString()
        {
            var s = new System.Text.StringBuilder();
            IDataFeed provider = null;
            s.Append("OrderRequest: ");
            if (this.SymbolSelection != null)
            {
                provider = AvailableDataFeeds.GetBySymbolSelection(this.SymbolSelection);
                s.Append(this.SymbolSelection.Symbol);
            }

            s.AppendLine();
            s.Append("  SS.BrokerParameters.AccountString:");
            if (this.SymbolSelection != null && this.SymbolSelection.BrokerOrderParameters != null)
            {
                // An empty account string is filled from the data feed provider and stored back on
                // the symbol's broker parameters, so producing this log text also updates that
                // object. Nothing is filled when no provider was found for the symbol.
                if (String.IsNullOrEmpty(this.SymbolSelection.BrokerOrderParameters.AccountString))
                {
                    if (provider != null)
                        this.SymbolSelection.BrokerOrderParameters.AccountString = provider
                            .GetAccountString(this.SymbolSelection.BrokerOrderParameters);
                }
                s.Append(this.SymbolSelection.BrokerOrderParameters.AccountString);
            }
            s.AppendLine();
            s.Append("  OrderRequest.BrokerParameters.AccountString:");
            if (BrokerParameters != null)
            {
                // Same lookup for the order's own broker parameters: an empty account string is
                // resolved through the provider and kept on this order.
                if (String.IsNullOrEmpty(BrokerParameters.AccountString))
                {
                    if (provider != null)
                        this.BrokerParameters.AccountString = provider.GetAccountString(this.BrokerParameters);
                }
                s.Append(BrokerParameters.AccountString);
            }
            s.AppendLine();
            s.Append("  Side:").Append(this.Side.ToString()).AppendLine();
            s.Append("  Quantity:").Append(this.Quantity.ToString()).AppendLine();
            s.Append("  TypeOfQuantity:").Append(this.TypeOfQuantity).AppendLine();
            // Invariant culture with at least two and at most six decimals, for example 1234.5
            // gives "1,234.50" and 0.1234567 gives "0.123457".
            s.Append("  StopLossPrice:").Append(this.StopLossPrice.ToString("#,##0.00####", CultureInfo.InvariantCulture)).AppendLine();
            s.Append("  TakeProfitPrice:").Append(this.TakeProfitPrice.ToString("#,##0.00####", CultureInfo.InvariantCulture)).AppendLine();
            s.Append("  LimitPrice:")
                .Append(this.LimitPrice.HasValue ? this.LimitPrice.Value.ToString("#,##0.00####", CultureInfo.InvariantCulture) : "none")
                .AppendLine();
            s.Append("  StopPrice:")
                .Append(this.StopPrice.HasValue ? this.StopPrice.Value.ToString("#,##0.00####", CultureInfo.InvariantCulture) : "none")
                .AppendLine();
            s.Append("  BaseCurrencyLimitPrice:").Append(this.BaseCurrencyLimitPrice.ToString("#,##0.00####", CultureInfo.InvariantCulture)).AppendLine();
            s.Append("  BaseCurrencyStopPrice:").Append(this.BaseCurrencyStopPrice.ToString("#,##0.00####", CultureInfo.InvariantCulture)).AppendLine();
            s.Append("  BrokerOrderType:").Append(this.BrokerOrderType).AppendLine();
            s.Append("  LimitPriceType:").Append(this.LimitPriceType).AppendLine();
            s.Append("  ExpirationDate:");
            // Years equal to 1970, along with DateTime.MinValue and DateTime.MaxValue, are treated
            // as "no expiry", so only the label is written for them.
            if (this.ExpirationDate != DateTime.MinValue
                && this.ExpirationDate != DateTime.MaxValue
                && this.ExpirationDate.Year != 1970)
            {
                s.Append(this.ExpirationDate.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            s.AppendLine();
            // The brackets text is appended without a line break from here; any break comes from
            // the brackets' own ToString.
            if (this.Brackets != null)
                s.Append(this.Brackets.ToString());
            else
                s.Append("  Brackets:none");
            s.Append("  NotifyChannel:").Append(this.NotifyChannel).AppendLine();
            s.Append("  ValidityType:").Append(this.ValidityType).AppendLine();
            s.Append("  Phase:").Append(this.Phase).AppendLine();

            {
                var _ocoIDs = new List<String>();

                s.Append("  OcoIDs:");
                // Iterated without a null check, so a null OcoIDs list makes this method throw.
                foreach (var ocoID in OcoIDs)
                    _ocoIDs.Add(ocoID.ToString());
                s.Append( string.Join(", ", _ocoIDs) );
                s.AppendLine();
            }

            s.Append("  UserNotes:").Append(UserNotes).AppendLine();
            s.Append("  Inactive:").Append(Inactive.ToString()).AppendLine();
            // SmartMove details are logged only when it is enabled; a disabled or null SmartMove
            // writes nothing at all.
            if (SmartMove != null)
            {
                if (SmartMove.Enabled)
                {
                    s.AppendLine("  OrderRequest.SmartMove.Enabled:True");
                    // Whole seconds only, for example 90.4 seconds is written as "90".
                    s.Append("    OrderRequest.SmartMove.RepriceTime.TotalSeconds:")
                        .Append(SmartMove.MoveTime.TotalSeconds.ToString("#0"))
                        .Append(" seconds")
                        .AppendLine();
                    s.Append("    OrderRequest.SmartMove.RepriceInTicks:").Append(SmartMove.MoveTicks.ToString())
                        .AppendLine();
                }
            }
            s.AppendLine("  End of OrderRequest");
            return s.ToString();
        }

        /// <summary>
        /// Returns a nicely formatted order request string for UI purposes.
        /// </summary>
        /// <returns>The formatted order string.</returns>
        public virtual string GetPrettyOrderString()
        {
            StringBuilder s = new StringBuilder();
            if (this.Side == Side.Buy || this.Side == Side.BuyIntraday || this.Side == Side.BuyOvernight)
                s.Append("Buy");
            else
                s.Append("Sell");

            s.Append(Quantity.ToString()).Append(' ');

            if (this.SymbolSelection != null)
                s.Append(this.SymbolSelection.Name).Append(' ');

            // Only one price is shown. The limit price wins over the stop price, and the symbol's
            // own price formatting is used when a symbol selection is available.
            if (LimitPrice.HasValue)
            {
                if (this.SymbolSelection != null)
                    s.Append(" at big ").Append(this.SymbolSelection.GetPriceString(LimitPrice.Value));
                else
                    s.Append(" at big ").Append(LimitPrice.Value.ToString("#,##0.00####", CultureInfo.InvariantCulture));
            }
            else if (StopPrice.HasValue)
            {
                if (this.SymbolSelection != null)
                    s.Append(" at small ").Append(this.SymbolSelection.GetPriceString(StopPrice.Value));
                else
                    s.Append(" at small ").Append(StopPrice.Value.ToString("#,##0.00####", CultureInfo.InvariantCulture));
            }

            return s.ToString();
        }

        /// <summary>
        /// The price of the order from either the stop or limit price.
        /// </summary>
        /// <returns>The order price.</returns>
        public virtual double GetOrderPrice()
        {
            // Limit is checked before stop. A missing value becomes NaN so that it fails IsValid
            // and is skipped.
            double[] orderPrices = new double[] { LimitPrice.GetValueOrDefault( Double.NaN ), StopPrice.GetValueOrDefault( Double.NaN ) };

            for ( int i = 0; i < orderPrices.Length; i++ )
            {
                double price = orderPrices[i];

                if ( price.IsValidPrice() )
                    return price;
            }

            // Returned when neither price passes IsValid.
            return 0.0D;
        }

        /// <summary>
        /// Returns the amount of the order in the traded currency that owns the symbol unless supplied.
        /// If the order price is not supplied then the symbol's last price or bid/ask mean average
        /// is used to compute the order amount.
        /// </summary>
        /// <param name="filledQuantity">The quantity to use for computing the order amount (default: from the Quantity property)</param>
        /// <param name="filledPrice">The price to use for computing the order amount (default: from the LimitPrice or StopPrice property)</param>
        /// <returns>The computed order amount.</returns>
        public virtual double GetOrderAmount(Double filledQuantity = 0.0D, Double filledPrice = 0.0D)
        {
            #region Code
            double orderPrice = 0.0D;
            double orderQuantity = 0.0D;

            try
            {
                if (this.SymbolSelection == null)
                    return 0.0D;

                // Any non-zero filled quantity, negative or positive, selects the fill path. The
                // filled price is then used exactly as given, even if it is left at its default of
                // 0.
                if (Math.Abs(filledQuantity) > Double.Epsilon)
                {
                    orderQuantity = filledQuantity;
                    orderPrice = filledPrice;
                }
                else
                {
                    // The limit price takes precedence over the stop price. NaN marks "no price"
                    // so that the validity check below can fall through to market data.
                    orderPrice = this.LimitPrice ?? this.StopPrice ?? Double.NaN;

                    // Fallback order: last trade price first, then the bid/ask average. If no
                    // cache entry exists, the price stays NaN and is still passed on.
                    if (!orderPrice.IsValidPrice())
                    {
                        // If we can't tell the order price, use the latest last (or average)
                        var cache = TickCache.GetCacheDataByKey(this.SymbolSelection.Identifier);
                        if (cache != null)
                        {
                            orderPrice = cache.TryGetLast();

                            if (!orderPrice.IsValidPrice())
                                orderPrice = cache.TryGetBidAskAverage();
                        }
                    }

                    // The side is applied to the quantity, so a sell of 10 is priced as -10 and
                    // gives an amount with the opposite sign to a buy.
                    orderQuantity = SideQuantity;
                }

                return this.SymbolSelection.GetOrderAmount(orderQuantity, orderPrice);
            }
            catch
            {
                return 0.0D;
            }
            #endregion
        }

        /// <summary>
        /// Wrapper for what is considered the most accurate amount to display to the user.
        /// </summary>
        /// <param name="filledQuantity">The quantity to use for computing the order amount (default: from the Quantity property)</param>
        /// <param name="filledPrice">The price to use for computing the order amount (default: from the LimitPrice or StopPrice property)</param>
        /// <returns>The computed order amount.</returns>
        public virtual double GetDisplayOrderAmount(Double filledQuantity = 0.0D, Double filledPrice = 0.0D)
        {
            return this.GetOrderAmount(filledQuantity, filledPrice);
        }

        /// <summary>
        /// Returns the order amount to display in a second currency, if any.
        /// </summary>
        /// <param name="secondayCurrencyISOCode">The ISO code of the second currency, or null</param>
        /// <param name="filledQuantity">The quantity to use for computing the order amount</param>
        /// <param name="filledPrice">The price to use for computing the order amount</param>
        /// <returns>The amount in the second currency, or null if there is none.</returns>
        public virtual double? GetDisplayOrderAmountSecondCurrency(
            out string secondayCurrencyISOCode,
            Double filledQuantity = 0.0D,
            Double filledPrice = 0.0D)
        {
            secondayCurrencyISOCode = null;
            return null;
        }

        /// <summary>
        /// Returns the order amount string.
        /// </summary>
        /// <param name="amount">the implicit amount</param>
        /// <param name="filledQuantity">the filled quantity amount</param>
        /// <param name="filledPrice">the filled price amount</param>
        /// <param name="multiline">multiple lines of text</param>
        /// <returns>the order amount string</returns>
        public virtual string GetOrderAmountString(
            out double amount,
            Double filledQuantity = 0.0D,
            Double filledPrice = 0.0D,
            bool multiline =  false)
        {
            #region Code
            string amountString = String.Empty;
            string secondaryCurrencyCode;
            amount = 0.0D;
            try
            {
                if (this.SymbolSelection == null)
                    return String.Empty;
                amount = GetDisplayOrderAmount(filledQuantity, filledPrice);
                double? amountSecondCurrency =
                    GetDisplayOrderAmountSecondCurrency(out secondaryCurrencyCode, filledQuantity, filledPrice);
                var currencySymbol = this.SymbolSelection.CurrencySymbol;
                int currencyId = this.SymbolSelection.OrdersQuantityCurrencyID;
                SymbolManagerConnector.CurrencyDescription currency;

                // The currency registered for the order quantity overrides the symbol's currency
                // sign. An unknown ID keeps the symbol's sign.
                if (SymbolManagerConnector.Connection.currencies.TryGetValue(currencyId, out currency))
                {
                    currencySymbol = currency.Symbol;
                }
                else
                {
                    currency = null;
                }

                amountString = amount.ToCurrencyString(currencySymbol);

                // Shown only when an override of GetDisplayOrderAmountSecondCurrency supplies both
                // a code and a value; the method in this class always returns null.
                if (!String.IsNullOrEmpty(secondaryCurrencyCode) && amountSecondCurrency.HasValue)
                {
                    // The second currency is matched by name with an ordinal, case-sensitive
                    // comparison. If no match is found, only the main amount is shown.
                    SymbolManagerConnector.CurrencyDescription secondaryCurrency =
                        SymbolManagerConnector.Connection.currencies.Select( kvp => kvp.Value ).FirstOrDefault(
                            v => v != null && String.Equals(v.Name, secondaryCurrencyCode));
                    if (secondaryCurrency != null)
                    {
                        string amountPart = amountSecondCurrency.Value.ToCurrencyString( secondaryCurrency.Symbol);
                        // The multiline form puts the second amount on its own line. The
                        // single-line form gives, for example, "<main> (<second>)".
                        amountString = multiline
                            ? $"{amountString}{Environment.NewLine}{amountPart}"
                            : $"{amountString} ({amountPart})";
                    }
                }
            }
            catch
            {
                amount = 0.0D;

                amountString = String.Empty;
            }
            #endregion

            return amountString;
        }

        /// <summary>
        /// Gets the currency ID for displaying the total order amount
        /// </summary>
        public virtual int GetCurrencyID()
        {
            // -1 is returned when no symbol selection exists.
            if (this.SymbolSelection == null)
                return -1;

            return this.SymbolSelection.CurrencyID;
        }

        /// <summary>
        /// Gets the currency symbol for displaying the total order amount
        /// </summary>
        public virtual string GetCurrencySymbol()
        {
            if (this.SymbolSelection == null)
                return String.Empty;
            return this.SymbolSelection.Currency;
        }

        /// <summary>
        /// True if a buy side is selected, false otherwise.
        /// </summary>
        public virtual bool IsLong
        {
            get
            {
                return this.Side == Side.Buy || this.Side == Side.BuyIntraday || this.Side == Side.BuyOvernight;
            }
        }

        /// <summary>
        /// True if the order has a valid SmartMove object and
        /// the SmartMove is enabled, false otherwise.
        /// </summary>
        public virtual bool HasSmartMove
        {
            get
            {
                // All four conditions are required: the object exists, it is enabled, the move
                // time is strictly positive, and it moves at least one tick.
                return this.SmartMove != null
                    && this.SmartMove.Enabled == true
                    && this.SmartMove.MoveTime > TimeSpan.Zero
                    && this.SmartMove.MoveTicks >= 1;
            }
        }

        /// <summary>
        /// True if the order has a valid Brackets object,
        /// the mode is set to anything other than BracketMode.None
        /// and both bracket prices are valid, false otherwise.
        /// </summary>
        public virtual bool HasBrackets
        {
            get
            {
                // Both bracket prices must pass IsValid; a bracket with only one side set does not
                // count.
                return this.Brackets != null &&
                    this.Brackets.Mode != BracketMode.None &&
                    this.Brackets.StopLoss.IsValidPrice() &&
                    this.Brackets.TakeProfit.IsValidPrice();
            }
        }

        /// <summary>
        /// Returns the multiplier to use with Quantity if you need a sign-based representation.
        /// </summary>
        public virtual double SideMultiplier
        {
            get
            {
                // Only the three buy sides count as long. Every other Side value, including any
                // future ones, counts as short and gets -1.
                return !this.IsLong ? -1.0D : 1.0D;
            }
        }

        /// <summary>
        /// Returns the negative quantity if selling, positive otherwise.
        /// </summary>
        /// <seealso cref="SideMultiplier"/>
        public virtual double SideQuantity
        {
            get
            {
                // Abs makes the sign depend only on Side, so a Quantity of -5 on a buy still gives
                // +5 and a sell of 5 gives -5.
                return Math.Abs(this.Quantity) * this.SideMultiplier;
            }
        }

        #endregion
    }
}
