/*
 * Models the static details of a trading position as read from JSON with Newtonsoft.Json, and
 * folds later partial updates into one accumulated record. Every property is nullable and every
 * mapping uses Required.Default with NullValueHandling.Ignore, so a key missing from a payload
 * simply leaves its property null. MergeWith then treats null (and, for strings, empty) as "not
 * sent" and overwrites only the fields an update actually carries. Arrays are unioned rather than
 * replaced, and nested objects are merged field by field through their own MergeWith. As a result,
 * a sequence of snapshot-then-delta messages can be applied in arrival order to a single instance.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace SaxoBank
{
    /// <summary>
    /// Every property is nullable, so a value absent from a payload can be told apart from a real
    /// zero or false; MergeWith depends on that distinction.
    /// </summary>
    internal sealed class PositionStatic
    {
        /// <summary>
        /// The JSON key is "AccountId" while the property is AccountID. With
        /// NullValueHandling.Ignore a JSON null is skipped on read, and a null property is left out
        /// on write.
        /// </summary>
        [JsonProperty(PropertyName = "AccountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountID { get; set; }

        [JsonProperty(PropertyName = "AccountKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountKey { get; set; }

        [JsonProperty(PropertyName = "Amount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Amount { get; set; }

        /// <summary>
        /// StringEnumConverter reads and writes the enum by its name instead of its numeric value.
        /// </summary>
        [JsonProperty(PropertyName = "AssetType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AssetType? AssetType { get; set; }

        [JsonProperty(PropertyName = "CanBeClosed", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? CanBeClosed { get; set; }

        [JsonProperty(PropertyName = "ClientId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClientID { get; set; }

        [JsonProperty(PropertyName = "CloseConversionRateSettled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? CloseConversionRateSettled { get; set; }

        [JsonProperty(PropertyName = "ContractId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? ContractID { get; set; }

        [JsonProperty(PropertyName = "CorrelationKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CorrelationKey { get; set; }

        /// <summary>
        /// ItemConverterType applies StringEnumConverter to each array element, so the array is
        /// written as a list of enum names.
        /// </summary>
        [JsonProperty(PropertyName = "CorrelationTypes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
        public CorrelationType[] CorrelationTypes { get; set; }

        /// <summary>
        /// IsoDateTimeConverter parses and writes ISO 8601 date-time text.
        /// </summary>
        [JsonProperty(PropertyName = "ExecutionTimeClose", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ExecutionTimeClose { get; set; }

        [JsonProperty(PropertyName = "ExecutionTimeOpen", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ExecutionTimeOpen { get; set; }

        [JsonProperty(PropertyName = "ExpiryDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ExpiryDate { get; set; }

        [JsonProperty(PropertyName = "FixedIncomeData", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FixedIncomeData FixedIncomeData { get; set; }

        [JsonProperty(PropertyName = "IsForceOpen", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsForceOpen { get; set; }

        [JsonProperty(PropertyName = "IsMarketOpen", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsMarketOpen { get; set; }

        [JsonProperty(PropertyName = "NoticeDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? NoticeDate { get; set; }

        [JsonProperty(PropertyName = "OpenIndexRatio", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? OpenIndexRatio { get; set; }

        [JsonProperty(PropertyName = "OpenPrice", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? OpenPrice { get; set; }

        [JsonProperty(PropertyName = "OptionsData", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PositionOptionsData OptionsData { get; set; }

        [JsonProperty(PropertyName = "RelatedOpenOrders", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RelatedOrderInfo[] RelatedOpenOrders { get; set; }

        [JsonProperty(PropertyName = "RelatedPositionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RelatedPositionID { get; set; }

        [JsonProperty(PropertyName = "SourceOrderId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceOrderID { get; set; }

        /// <summary>
        /// This field uses IsoDateConverter, not the IsoDateTimeConverter used by the other date
        /// properties.
        /// </summary>
        [JsonProperty(PropertyName = "SpotDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateConverter))]
        public DateTime? SpotDate { get; set; }

        [JsonProperty(PropertyName = "Status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public PositionStatus? Status { get; set; }

        [JsonProperty(PropertyName = "ToOpenClose", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ToOpenClose? ToOpenClose { get; set; }

        /// <summary>
        /// The JSON key "Uic" maps to the property UIC.
        /// </summary>
        [JsonProperty(PropertyName = "Uic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? UIC { get; set; }

        [JsonProperty(PropertyName = "ValueDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ValueDate { get; set; }

        /// <summary>
        /// Every property starts null, so merging a snapshot into a fresh instance leaves just the
        /// values that snapshot carried.
        /// </summary>
        public PositionStatic()
        {
            this.AccountID = null;
            this.AccountKey = null;
            this.Amount = null;
            this.AssetType = null;
            this.CanBeClosed = null;
            this.ClientID = null;
            this.CloseConversionRateSettled = null;
            this.ContractID = null;
            this.CorrelationKey = null;
            this.CorrelationTypes = null;
            this.ExecutionTimeClose = null;
            this.ExecutionTimeOpen = null;
            this.ExpiryDate = null;
            this.FixedIncomeData = null;
            this.IsForceOpen = null;
            this.IsMarketOpen = null;
            this.NoticeDate = null;
            this.OpenIndexRatio = null;
            this.OpenPrice = null;
            this.OptionsData = null;
            this.RelatedOpenOrders = null;
            this.RelatedPositionID = null;
            this.SourceOrderID = null;
            this.SpotDate = null;
            this.Status = null;
            this.ToOpenClose = null;
            this.UIC = null;
            this.ValueDate = null;
        }

        /// <summary>
        /// Overlays rhs onto this instance and mutates only this. A scalar is copied only when rhs
        /// has a value, arrays are combined with what is already here, and nested objects are
        /// merged recursively.
        /// </summary>
        public void MergeWith(PositionStatic rhs)
        {
            // A null update is a no-op rather than an error.
            if (rhs == null)
            {
                return;
            }

            // For strings, null and empty both mean "not sent". Merging a record whose AccountID
            // is "" keeps the current AccountID, so an empty string can never clear a value
            // through this method.
            if (!string.IsNullOrEmpty(rhs.AccountID))
            {
                this.AccountID = rhs.AccountID;
            }

            if (!string.IsNullOrEmpty(rhs.AccountKey))
            {
                this.AccountKey = rhs.AccountKey;
            }

            // For nullable value types, only a non-null rhs value overwrites this one. A merge can
            // therefore set a field but never reset it to null.
            if (rhs.Amount != null)
            {
                this.Amount = rhs.Amount.Value;
            }

            if (rhs.AssetType != null)
            {
                this.AssetType = rhs.AssetType.Value;
            }

            if (rhs.CanBeClosed != null)
            {
                this.CanBeClosed = rhs.CanBeClosed.Value;
            }

            if (!string.IsNullOrEmpty(rhs.ClientID))
            {
                this.ClientID = rhs.ClientID;
            }

            if (rhs.CloseConversionRateSettled != null)
            {
                this.CloseConversionRateSettled = rhs.CloseConversionRateSettled.Value;
            }

            if (rhs.ContractID != null)
            {
                this.ContractID = rhs.ContractID.Value;
            }

            if (!string.IsNullOrEmpty(rhs.CorrelationKey))
            {
                this.CorrelationKey = rhs.CorrelationKey;
            }

            // Computes the union of the current and incoming types, with duplicates removed. For
            // example, {A, B} merged with {B, C} gives {A, B, C}. The order of the result is
            // whatever the HashSet enumeration yields.
            if (rhs.CorrelationTypes != null)
            {
                var s = new HashSet<CorrelationType>();
                if (this.CorrelationTypes != null)
                {
                    foreach (var t in this.CorrelationTypes)
                    {
                        s.Add(t);
                    }
                }

                foreach (var t in rhs.CorrelationTypes)
                {
                    s.Add(t);
                }

                // The count is zero only when both sides are null or empty, and then null is
                // stored instead of an empty array. An empty rhs array therefore never removes
                // existing types.
                if (s.Count > 0)
                {
                    var a = new CorrelationType[s.Count];
                    int i = 0;
                    foreach (var t in s)
                    {
                        a[i++] = t;
                    }

                    this.CorrelationTypes = a;
                }
                else
                {
                    this.CorrelationTypes = null;
                }
            }

            if (rhs.ExecutionTimeClose != null)
            {
                this.ExecutionTimeClose = rhs.ExecutionTimeClose.Value;
            }

            if (rhs.ExecutionTimeOpen != null)
            {
                this.ExecutionTimeOpen = rhs.ExecutionTimeOpen.Value;
            }

            if (rhs.ExpiryDate != null)
            {
                this.ExpiryDate = rhs.ExpiryDate.Value;
            }

            // Creates a FixedIncomeData owned by this instance before merging into it, so this
            // never takes rhs's instance itself.
            if (rhs.FixedIncomeData != null)
            {
                if (this.FixedIncomeData == null)
                {
                    this.FixedIncomeData = new FixedIncomeData();
                }

                this.FixedIncomeData.MergeWith(rhs.FixedIncomeData);
            }

            if (rhs.IsForceOpen != null)
            {
                this.IsForceOpen = rhs.IsForceOpen.Value;
            }

            if (rhs.IsMarketOpen != null)
            {
                this.IsMarketOpen = rhs.IsMarketOpen.Value;
            }

            if (rhs.NoticeDate != null)
            {
                this.NoticeDate = rhs.NoticeDate.Value;
            }

            if (rhs.OpenIndexRatio != null)
            {
                this.OpenIndexRatio = rhs.OpenIndexRatio.Value;
            }

            if (rhs.OpenPrice != null)
            {
                this.OpenPrice = rhs.OpenPrice.Value;
            }

            // Uses the same pattern as FixedIncomeData: an object owned by this instance is
            // created if needed, then filled from rhs through its own MergeWith.
            if (rhs.OptionsData != null)
            {
                if (this.OptionsData == null)
                {
                    this.OptionsData = new PositionOptionsData();
                }

                this.OptionsData.MergeWith(rhs.OptionsData);
            }

            // Related orders are combined by OrderID. Entries that are null or have a null or
            // empty OrderID are dropped from both sides, because they cannot be keyed.
            if (rhs.RelatedOpenOrders != null)
            {
                var d = new ConcurrentDictionary<string, RelatedOrderInfo>();
                if (this.RelatedOpenOrders != null)
                {
                    foreach (var t in this.RelatedOpenOrders)
                    {
                        if (t != null && !string.IsNullOrEmpty(t.OrderID))
                        {
                            var k = t;
                            // If two existing entries share an OrderID, the later one replaces the
                            // earlier one, so the first pass also removes duplicates from this
                            // side.
                            d.AddOrUpdate(k.OrderID, k, (oldk, oldv) =>
                            {
                                return k;
                            });
                        }
                    }
                }

                foreach (var t in rhs.RelatedOpenOrders)
                {
                    if (t != null && !string.IsNullOrEmpty(t.OrderID))
                    {
                        var k = t;
                        // When an incoming order has a new OrderID, it is added by reference. When
                        // the OrderID already exists, the incoming data is merged into the
                        // existing entry. Example: existing [1, 2] with incoming [2', 3] gives 1,
                        // then 2 updated from 2', then 3.
                        d.AddOrUpdate(k.OrderID, k, (oldk, oldv) =>
                        {
                            if (oldv == null)
                            {
                                return k;
                            }
                            else
                            {
                                // The existing entry is updated in place. It is the same object
                                // that sat in the old RelatedOpenOrders array, so that object
                                // changes even though a new array is built below.
                                oldv.MergeWith(k);
                                return oldv;
                            }
                        });
                    }
                }

                {
                    // The merged entries are copied out in dictionary enumeration order, which
                    // need not match arrival order. Unlike CorrelationTypes, an empty result is
                    // stored as an empty array, not as null. For example, null merged with an
                    // empty array yields a zero-length array.
                    var a = new RelatedOrderInfo[d.Count];
                    int i = 0;
                    foreach (var e in d)
                    {
                        RelatedOrderInfo t = e.Value;
                        a[i++] = t;
                    }

                    this.RelatedOpenOrders = a;
                }
            }

            // Uses the same string rule as AccountID: null or empty in rhs keeps the current
            // value.
            if (!string.IsNullOrEmpty(rhs.RelatedPositionID))
            {
                this.RelatedPositionID = rhs.RelatedPositionID;
            }

            // SourceOrderID follows the same rule, so once it is set, only a non-empty update
            // changes it.
            if (!string.IsNullOrEmpty(rhs.SourceOrderID))
            {
                this.SourceOrderID = rhs.SourceOrderID;
            }

            // The nullable value is assigned directly rather than through .Value. Since it was
            // just checked to be non-null, the result is the same as for the other nullable
            // fields.
            if (rhs.SpotDate != null)
            {
                this.SpotDate = rhs.SpotDate;
            }

            // Once a status has been received, it stays in place until a later update carries
            // another non-null status. Omitting Status in an update never clears it.
            if (rhs.Status != null)
            {
                this.Status = rhs.Status.Value;
            }

            if (rhs.ToOpenClose != null)
            {
                this.ToOpenClose = rhs.ToOpenClose.Value;
            }

            if (rhs.UIC != null)
            {
                this.UIC = rhs.UIC.Value;
            }

            // ValueDate is handled like the other nullable fields, with the last non-null value
            // received winning.
            if (rhs.ValueDate != null)
            {
                this.ValueDate = rhs.ValueDate.Value;
            }
        }
    }
}
