/*
 * Plain data classes that Json.NET fills from JSON replies: an order preview, order costs,
 * positions, a logoff message and historical quotes. Each JsonProperty attribute pins a public
 * field to a fixed JSON member name, and the classes nest the same way the JSON does, for example
 * OrderCostsResponse to legs to categories to subCategories. No member is required and every
 * scalar field is nullable, so a member that is missing or null in the JSON comes out as null, not
 * as zero or false. The types hold no logic and share no state; five of them reuse MetadataModel
 * for a metadata block.
 */
using Newtonsoft.Json;

namespace TelvaLio
{
    #region models
    /// <summary>
    /// Result of checking an order before it is placed. With Required.Default and
    /// NullValueHandling.Ignore on every field, a reply that omits any member still deserializes,
    /// and that field simply stays null.
    /// </summary>
    sealed class PreviewOrderModel
    {
        /// <summary>
        /// A nullable bool has three states: true, false, or null when the member is absent. With a
        /// plain bool, a reply that left this member out would read as false and look exactly like
        /// an explicit false.
        /// </summary>
        [JsonProperty(PropertyName = "orderCanBeRegistered", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? orderCanBeRegistered;
        /// <summary>
        /// Kept as a string, not a date type, so code that needs a real date has to convert it and
        /// handle a null or badly formatted value itself.
        /// </summary>
        [JsonProperty(PropertyName = "expectedExpirationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string expectedExpirationDate;
        [JsonProperty(PropertyName = "positionEffect", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string positionEffect;
        /// <summary>
        /// The three spending-limit values are read independently of one another. Nothing in this
        /// class checks that they agree or computes one from the others.
        /// </summary>
        [JsonProperty(PropertyName = "effectOnSpendingLimit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? effectOnSpendingLimit;
        [JsonProperty(PropertyName = "currentSpendingLimit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? currentSpendingLimit;
        [JsonProperty(PropertyName = "newSpendingLimit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? newSpendingLimit;
        [JsonProperty(PropertyName = "currency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string currency;
        /// <summary>
        /// The risk numbers are int?, so a JSON integer outside the Int32 range makes Json.NET
        /// throw while reading. A missing member leaves the field null.
        /// </summary>
        [JsonProperty(PropertyName = "oldRiskNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? oldRiskNumber;
        [JsonProperty(PropertyName = "newRiskNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? newRiskNumber;
        [JsonProperty(PropertyName = "recommendedRiskNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? recommendedRiskNumber;
        /// <summary>
        /// An absent member leaves this array null, while [] in the JSON gives an empty array. Code
        /// looping over the warnings should therefore test for null before iterating.
        /// </summary>
        [JsonProperty(PropertyName = "warningsToBeShown", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string[] warningsToBeShown;
        [JsonProperty(PropertyName = "warningsToBeConfirmed", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string[] warningsToBeConfirmed;
        [JsonProperty(PropertyName = "validationCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string validationCode;
    }

    /// <summary>
    /// Top of the order-costs reply. Costs are nested by leg, then by category, then by
    /// subcategory, and any level may be null if the JSON omits it.
    /// </summary>
    sealed class OrderCostsResponse
    {
        [JsonProperty(PropertyName = "costsCollection", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OrderCostsCollectionModel costsCollection;
        [JsonProperty(PropertyName = "metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MetadataModel metadata;
    }

    sealed class OrderCostsCollectionModel
    {
        /// <summary>
        /// One entry per order leg, in the order the JSON lists them. If "legs" is missing this
        /// field is null, not an empty array.
        /// </summary>
        [JsonProperty(PropertyName = "legs", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OrderCostsForLegModel[] legs;
    }

    sealed class OrderCostsForLegModel
    {
        [JsonProperty(PropertyName = "categories", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OrderCostsForCategoryModel[] categories;
    }

    /// <summary>
    /// A category carries its own name, percentage and euro value next to its subCategories.
    /// Nothing here requires the subcategory values to add up to the category value.
    /// </summary>
    sealed class OrderCostsForCategoryModel
    {
        [JsonProperty(PropertyName = "subCategories", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OrderCostsForSubCategoryModel[] subCategories;
        [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string name;
        /// <summary>
        /// Json.NET reads a JSON number such as 0.25 as 0.25 here. A missing or null percentage
        /// stays null, which keeps "not given" apart from 0.
        /// </summary>
        [JsonProperty(PropertyName = "percentage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? percentage;
        [JsonProperty(PropertyName = "valueInEuro", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? valueInEuro;
        [JsonProperty(PropertyName = "extraInfo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string extraInfo;
    }

    /// <summary>
    /// Same scalar members as a category but no further nesting, so subcategories are the deepest
    /// level of the cost tree.
    /// </summary>
    sealed class OrderCostsForSubCategoryModel
    {
        [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string name;
        [JsonProperty(PropertyName = "percentage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? percentage;
        [JsonProperty(PropertyName = "valueInEuro", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? valueInEuro;
        [JsonProperty(PropertyName = "extraInfo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string extraInfo;
    }

    /// <summary>
    /// Paged list of positions. The paging block and count sit beside the collection rather than
    /// inside it, so all three have to be read from this object.
    /// </summary>
    sealed class PositionsResponse
    {
        [JsonProperty(PropertyName = "positionsCollection", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PositionsCollectionModel positionsCollection;
        [JsonProperty(PropertyName = "paging", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PagingModel paging;
        /// <summary>
        /// A long? so a large total count still fits. It is null when the reply has no count
        /// member.
        /// </summary>
        [JsonProperty(PropertyName = "count", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? count;
        [JsonProperty(PropertyName = "metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MetadataModel metadata;
    }

    sealed class PositionsCollectionModel
    {
        [JsonProperty(PropertyName = "positions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PositionModel[] positions;
    }

    /// <summary>
    /// A single holding. Money members come either as plain doubles or as small nested objects,
    /// each of which may be null on its own.
    /// </summary>
    sealed class PositionModel
    {
        [JsonProperty(PropertyName = "instrument", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public InstrumentBriefModel instrument;
        /// <summary>
        /// Held as a whole number. A reply without a quantity leaves this null rather than 0.
        /// </summary>
        [JsonProperty(PropertyName = "quantity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? quantity;
        [JsonProperty(PropertyName = "currency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string currency;
        [JsonProperty(PropertyName = "accruedInterest", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PositionAccruedInterest accruedInterest;
        [JsonProperty(PropertyName = "averageHistoricalPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? averageHistoricalPrice;
        [JsonProperty(PropertyName = "valueInEuro", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? valueInEuro;
        [JsonProperty(PropertyName = "margin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PositionMargin margin;
        /// <summary>
        /// result and resultInEuro share the PositionResult type, and each instance carries its own
        /// currency field, so the two are read as separate values.
        /// </summary>
        [JsonProperty(PropertyName = "result", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PositionResult result;
        [JsonProperty(PropertyName = "resultInEuro", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PositionResult resultInEuro;
        [JsonProperty(PropertyName = "value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? value;
    }

    /// <summary>
    /// Groups an accrued-interest value with its rate. Either member may be null independently.
    /// </summary>
    sealed class PositionAccruedInterest
    {
        [JsonProperty(PropertyName = "value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? value;
        [JsonProperty(PropertyName = "rate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? rate;
    }

    sealed class PositionMargin
    {
        [JsonProperty(PropertyName = "value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? value;
        [JsonProperty(PropertyName = "factor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? factor;
    }

    /// <summary>
    /// Profit and loss figures for a position. Each amount is a separate nullable double, and this
    /// class does not compute total from realized and unrealized.
    /// </summary>
    sealed class PositionResult
    {
        [JsonProperty(PropertyName = "currency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string currency;
        [JsonProperty(PropertyName = "unrealized", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? unrealized;
        [JsonProperty(PropertyName = "realized", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? realized;
        [JsonProperty(PropertyName = "total", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? total;
        [JsonProperty(PropertyName = "unrealizedPercentage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? unrealizedPercentage;
        [JsonProperty(PropertyName = "purchaseValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? purchaseValue;
    }

    /// <summary>
    /// Same collection and metadata as PositionsResponse but without paging or count, so code must
    /// not expect those members on this reply.
    /// </summary>
    sealed class PositionResponse
    {
        [JsonProperty(PropertyName = "positionsCollection", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PositionsCollectionModel positionsCollection;
        [JsonProperty(PropertyName = "metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MetadataModel metadata;
    }

    /// <summary>
    /// Reply to a logoff request: a text message plus the shared metadata block.
    /// </summary>
    sealed class LogoffResponse
    {
        [JsonProperty(PropertyName = "message", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string message;
        [JsonProperty(PropertyName = "metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MetadataModel metadata;
    }

    /// <summary>
    /// Wraps the quote list in a collection object, mirroring the nesting of the JSON reply.
    /// </summary>
    sealed class HistoricalQuotesResponseMode
    {
        [JsonProperty(PropertyName = "historicalQuotesCollection", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public HistoricalQuotesCollectionModel historicalQuotesCollection;
        [JsonProperty(PropertyName = "metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MetadataModel metadata;
    }

    sealed class HistoricalQuotesCollectionModel
    {
        [JsonProperty(PropertyName = "historicalQuotes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public HistoricalQuoteModel[] historicalQuotes;
    }

    /// <summary>
    /// One quote bar. dateTime is a string, and the first, high, low and last prices are nullable
    /// doubles, so a bar with gaps still deserializes.
    /// </summary>
    sealed class HistoricalQuoteModel
    {
        [JsonProperty(PropertyName = "dateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string dateTime;
        [JsonProperty(PropertyName = "last", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? last;
        [JsonProperty(PropertyName = "low", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? low;
        [JsonProperty(PropertyName = "high", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? high;
        [JsonProperty(PropertyName = "first", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double? first;
        /// <summary>
        /// Volume is kept as a long?, and a JSON integer beyond the Int64 range fails to read. It
        /// is null when the bar has no volume member.
        /// </summary>
        [JsonProperty(PropertyName = "cumVol", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? cumVol;
    }
    #endregion
}
