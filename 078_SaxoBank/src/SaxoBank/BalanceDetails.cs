/*
 * Holds an account balance snapshot as a flat set of optional values that Json.NET reads from and
 * writes to JSON. An explicit JsonProperty name binds each property to a JSON key of the same
 * spelling. Most properties are nullable value types, so a key the payload leaves out stays null
 * rather than turning into zero or false. A few properties hold further types (LineStatus,
 * InitialMarginResponse, MarginOverviewByGroup, TransactionsNotBookedDetail), and two use
 * converters for an enum and a date. Each Description attribute carries a readable label that
 * reflection-based code can look up.
 */
namespace SaxoBank
{
    using System;
    using System.ComponentModel;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// Declared internal, so only code in this assembly can name it, and sealed, so no subtype can
    /// add or override members. It has no constructor or logic: Json.NET creates it with the
    /// implicit parameterless constructor and fills it through the public setters, leaving every
    /// property the payload does not mention at its default.
    /// </summary>
    internal sealed class BalanceDetails
    {
        /// <summary>
        /// PropertyName fixes the JSON key independently of the C# name, so renaming this property
        /// keeps the wire format, but editing the string changes it. NullValueHandling.Ignore makes
        /// Json.NET skip this property when writing if it is null, and skip a JSON null when
        /// reading. Example: reading {"AccountFundingLimit": 2500.5} sets 2500.5m here and leaves
        /// the other properties untouched; writing that object back emits this key and omits every
        /// other property that is still null.
        /// </summary>
        [JsonProperty(PropertyName = "AccountFundingLimit", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Account funding limit")]
        public decimal? AccountFundingLimit { get; set; }

        /// <summary>
        /// The attributes here come in a different order than on neighbouring properties; C# gives
        /// attribute order no meaning, so the mapping is the same either way.
        /// </summary>
        [Description("Account net funded amount")]
        [JsonProperty(PropertyName = "AccountNetFundedAmount", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? AccountNetFundedAmount { get; set; }

        [JsonProperty(PropertyName = "AccountRemainingFunding", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Account remaining funding")]
        public decimal? AccountRemainingFunding { get; set; }

        [JsonProperty(PropertyName = "AccountValueProtectionLimit", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Account value protection limit")]
        public decimal? AccountValueProtectionLimit { get; set; }

        /// <summary>
        /// StringEnumConverter writes the enum member's name instead of its number and matches the
        /// name when reading. Renaming a member of CalculationReliability therefore changes which
        /// JSON string maps to it, and a string with no matching member makes deserialization
        /// throw. The nullable type lets a missing key stay null instead of becoming the enum's
        /// zero value.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [Description("Calculation reliability")]
        [JsonProperty(PropertyName = "CalculationReliability", NullValueHandling = NullValueHandling.Ignore)]
        public CalculationReliability? CalculationReliability { get; set; }

        /// <summary>
        /// Money amounts use decimal, which holds base-ten values such as 0.1 exactly, where double
        /// cannot.
        /// </summary>
        [JsonProperty(PropertyName = "CashAvailableForTrading", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Cash available for trading")]
        public decimal? CashAvailableForTrading { get; set; }

        [Description("Cash available for withdrawal")]
        [JsonProperty(PropertyName = "CashAvailableForWithdrawal", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? CashAvailableForWithdrawal { get; set; }

        [JsonProperty(PropertyName = "CashBalance", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Cash balance")]
        public decimal? CashBalance { get; set; }

        [Description("Cash blocked")]
        [JsonProperty(PropertyName = "CashBlocked", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? CashBlocked { get; set; }

        /// <summary>
        /// A nullable bool has three states: true, false, or null when the key is missing. Code
        /// reading it has to decide on purpose how to treat null rather than assume false.
        /// </summary>
        [Description("Changes scheduled")]
        [JsonProperty(PropertyName = "ChangesScheduled", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ChangesScheduled { get; set; }

        /// <summary>
        /// Counts use nullable long rather than int, so values above int.MaxValue (2,147,483,647)
        /// still fit, and a missing key gives null, not 0.
        /// </summary>
        [Description("Closed positions count")]
        [JsonProperty(PropertyName = "ClosedPositionsCount", NullValueHandling = NullValueHandling.Ignore)]
        public long? ClosedPositionsCount { get; set; }

        [Description("Collateral available")]
        [JsonProperty(PropertyName = "CollateralAvailable", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? CollateralAvailable { get; set; }

        /// <summary>
        /// LineStatus is also the type of CollateralCreditValue, CreditLine, SettlementLine,
        /// TotalRiskLine and TradingLine, so a change to that type affects all six properties at
        /// once.
        /// </summary>
        [JsonProperty(PropertyName = "CollateralCreditLine", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Collateral credit line")]
        public LineStatus CollateralCreditLine { get; set; }

        [JsonProperty(PropertyName = "CollateralCreditValue", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Collateral credit value")]
        public LineStatus CollateralCreditValue { get; set; }

        [JsonProperty(PropertyName = "CollateralLoan", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Collateral loan")]
        public decimal? CollateralLoan { get; set; }

        [Description("Corporate action unrealized amounts")]
        [JsonProperty(PropertyName = "CorporateActionUnrealizedAmounts", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? CorporateActionUnrealizedAmounts { get; set; }

        [JsonProperty(PropertyName = "CostToClosePositions", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Cost to close positions")]
        public decimal? CostToClosePositions { get; set; }

        [JsonProperty(PropertyName = "CreditLine", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Credit line")]
        public LineStatus CreditLine { get; set; }

        /// <summary>
        /// The currency stays the raw string from the payload; nothing here parses or checks it,
        /// and it is null when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "Currency", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Currency")]
        public string Currency { get; set; }

        [Description("Currency decimals")]
        [JsonProperty(PropertyName = "CurrencyDecimals", NullValueHandling = NullValueHandling.Ignore)]
        public long? CurrencyDecimals { get; set; }

        /// <summary>
        /// IsoDateConverter, rather than Json.NET's default date handling, reads and writes this
        /// value. The nullable DateTime keeps null for a missing key instead of DateTime.MinValue.
        /// </summary>
        [JsonConverter(typeof(IsoDateConverter))]
        [Description("First funding date")]
        [JsonProperty(PropertyName = "FirstFundingDate", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? FirstFundingDate { get; set; }

        /// <summary>
        /// This property holds a whole value of type InitialMarginResponse. How its contents map to
        /// JSON is set by that type's definition, not by anything in this class.
        /// </summary>
        [JsonProperty(PropertyName = "InitialMargin", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Initial margin")]
        public InitialMarginResponse InitialMargin { get; set; }

        [Description("Intraday margin discount")]
        [JsonProperty(PropertyName = "IntradayMarginDiscount", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? IntradayMarginDiscount { get; set; }

        [Description("Portfolio simple margin model")]
        [JsonProperty(PropertyName = "IsPortfolioMarginModelSimple", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsPortfolioMarginModelSimple { get; set; }

        [Description("Margin available for trading")]
        [JsonProperty(PropertyName = "MarginAvailableForTrading", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MarginAvailableForTrading { get; set; }

        [JsonProperty(PropertyName = "MarginCollateralNotAvailable", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Margin collateral not available")]
        public decimal? MarginCollateralNotAvailable { get; set; }

        /// <summary>
        /// "Pct" appears only in the name: the value is stored exactly as received, with no scaling
        /// to or from a fraction here. MarginUtilizationPct below is handled the same way.
        /// </summary>
        [JsonProperty(PropertyName = "MarginExposureCoveragePct", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Margin exposure coverage %")]
        public decimal? MarginExposureCoveragePct { get; set; }

        [Description("Margin net exposure")]
        [JsonProperty(PropertyName = "MarginNetExposure", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MarginNetExposure { get; set; }

        /// <summary>
        /// The margin overview is a separate MarginOverviewByGroup value. This class applies no
        /// grouping or totals of its own; it only carries what the payload sent.
        /// </summary>
        [JsonProperty(PropertyName = "MarginOverview", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Margin overview")]
        public MarginOverviewByGroup MarginOverview { get; set; }

        [Description("Margin used by current positions")]
        [JsonProperty(PropertyName = "MarginUsedByCurrentPositions", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MarginUsedByCurrentPositions { get; set; }

        [Description("Margin utilization %")]
        [JsonProperty(PropertyName = "MarginUtilizationPct", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MarginUtilizationPct { get; set; }

        [Description("Net equity for margin")]
        [JsonProperty(PropertyName = "NetEquityForMargin", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? NetEquityForMargin { get; set; }

        [Description("Net positions count")]
        [JsonProperty(PropertyName = "NetPositionsCount", NullValueHandling = NullValueHandling.Ignore)]
        public long? NetPositionsCount { get; set; }

        [JsonProperty(PropertyName = "NonMarginPositionsValue", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Non-margin positions value")]
        public decimal? NonMarginPositionsValue { get; set; }

        [JsonProperty(PropertyName = "OpenIpoOrdersCount", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Open IPO orders count")]
        public long? OpenIpoOrdersCount { get; set; }

        [JsonProperty(PropertyName = "OpenPositionsCount", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Open positions count")]
        public long? OpenPositionsCount { get; set; }

        [Description("Option premiums market value")]
        [JsonProperty(PropertyName = "OptionPremiumsMarketValue", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? OptionPremiumsMarketValue { get; set; }

        [JsonProperty(PropertyName = "OrdersCount", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Orders count")]
        public long? OrdersCount { get; set; }

        [JsonProperty(PropertyName = "OtherCollateral", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Other collateral")]
        public decimal? OtherCollateral { get; set; }

        [JsonProperty(PropertyName = "SettlementLine", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Settlement line")]
        public LineStatus SettlementLine { get; set; }

        /// <summary>
        /// SettlementValue is a plain decimal, while SettlementLine above uses LineStatus. Nothing
        /// here ties the two together or checks that they agree.
        /// </summary>
        [JsonProperty(PropertyName = "SettlementValue", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Settlement value")]
        public decimal? SettlementValue { get; set; }

        [JsonProperty(PropertyName = "SpendingPower", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Spending power")]
        public decimal? SpendingPower { get; set; }

        [Description("Total risk line")]
        [JsonProperty(PropertyName = "TotalRiskLine", NullValueHandling = NullValueHandling.Ignore)]
        public LineStatus TotalRiskLine { get; set; }

        [JsonProperty(PropertyName = "TotalValue", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Total value")]
        public decimal? TotalValue { get; set; }

        [JsonProperty(PropertyName = "TradingLine", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Trading line")]
        public LineStatus TradingLine { get; set; }

        [JsonProperty(PropertyName = "TransactionsNotBooked", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Transactions not booked")]
        public decimal? TransactionsNotBooked { get; set; }

        /// <summary>
        /// TransactionsNotBooked above holds a single decimal, and this property holds the separate
        /// TransactionsNotBookedDetail type. The class does not check that the detail adds up to
        /// that amount.
        /// </summary>
        [JsonProperty(PropertyName = "TransactionsNotBookedDetail", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Detail of transactions not booked")]
        public TransactionsNotBookedDetail TransactionsNotBookedDetail { get; set; }

        [JsonProperty(PropertyName = "TriggerOrdersCount", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Trigger orders count")]
        public long? TriggerOrdersCount { get; set; }

        /// <summary>
        /// The three unrealized margin profit/loss properties are independent values. Nothing here
        /// derives UnrealizedMarginProfitLoss from the open and closed amounts, so each holds
        /// whatever the payload sent, including null for any of them alone.
        /// </summary>
        [JsonProperty(PropertyName = "UnrealizedMarginClosedProfitLoss", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Un-Realized margin closed profit/loss")]
        public decimal? UnrealizedMarginClosedProfitLoss { get; set; }

        [JsonProperty(PropertyName = "UnrealizedMarginOpenProfitLoss", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Un-Realized margin open profit/loss")]
        public decimal? UnrealizedMarginOpenProfitLoss { get; set; }

        [JsonProperty(PropertyName = "UnrealizedMarginProfitLoss", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Un-Realized margin profit/loss")]
        public decimal? UnrealizedMarginProfitLoss { get; set; }

        [Description("Un-Realized positions value")]
        [JsonProperty(PropertyName = "UnrealizedPositionsValue", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? UnrealizedPositionsValue { get; set; }

        [JsonProperty(PropertyName = "VariationMargin", NullValueHandling = NullValueHandling.Ignore)]
        [Description("Variation margin")]
        public decimal? VariationMargin { get; set; }

        [Description("Variation margin cash balance")]
        [JsonProperty(PropertyName = "VariationMarginCashBalance", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? VariationMarginCashBalance { get; set; }

        /// <summary>
        /// Last mapped property. A new field needs its own property with an explicit JsonProperty
        /// name; to match the rest, it also takes NullValueHandling.Ignore, a Description, and a
        /// nullable type so that a missing key stays distinguishable from zero.
        /// </summary>
        [Description("Variation margin threshold")]
        [JsonProperty(PropertyName = "VariationMarginThreshold", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? VariationMarginThreshold { get; set; }
    }
}
