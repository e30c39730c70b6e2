/*
 * Holds the fields of a price alert as a Newtonsoft.Json data object, with each property mapped to
 * one JSON key. Every property is nullable, so a partly filled alert serializes to only the keys
 * that were set. The two enum properties are written as their member names rather than as numbers.
 * The constructor starts every field at null, so a new instance serializes to an empty JSON object
 * until callers assign values.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace SaxoBank
{
    /// <summary>
    /// Sealed and internal, so only this assembly can build or read it; it carries no checks, and
    /// any value, including null, is stored as given.
    /// </summary>
    internal sealed class PriceAlertData
    {
        private AssetType ?   assetType;
        private string comment;
        private string operation;
        private string operatorValue;
        private string priceAlertId;
        private PriceVariable ?   priceVariable;
        private decimal ?   triggerPrice;
        private long ?   uic;
        /// <summary>
        /// With NullValueHandling.Ignore a null here leaves the key out of the serialized JSON;
        /// StringEnumConverter writes a set value as its enum member name, and reading expects that
        /// name.
        /// </summary>
        [JsonProperty(PropertyName = "AssetType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AssetType ?   AssetType
        {
            get
            {
                return this.assetType;
            }
            set
            {
                this.assetType = value;
            }
        }

        [JsonProperty(PropertyName = "Comment", NullValueHandling = NullValueHandling.Ignore)]
        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }

        [JsonProperty(PropertyName = "Operation", NullValueHandling = NullValueHandling.Ignore)]
        public string Operation
        {
            get
            {
                return this.operation;
            }
            set
            {
                this.operation = value;
            }
        }

        /// <summary>
        /// Backed by the field operatorValue rather than a field named after the property; the JSON
        /// key stays "Operator".
        /// </summary>
        [JsonProperty(PropertyName = "Operator", NullValueHandling = NullValueHandling.Ignore)]
        public string Operator
        {
            get
            {
                return this.operatorValue;
            }
            set
            {
                this.operatorValue = value;
            }
        }

        /// <summary>
        /// The C# name differs in case from the JSON key "PriceAlertId"; the attribute, not the
        /// property name, decides the key.
        /// </summary>
        [JsonProperty(PropertyName = "PriceAlertId", NullValueHandling = NullValueHandling.Ignore)]
        public string PriceAlertID
        {
            get
            {
                return this.priceAlertId;
            }
            set
            {
                this.priceAlertId = value;
            }
        }

        [JsonProperty(PropertyName = "PriceVariable", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public PriceVariable ?   PriceVariable
        {
            get
            {
                return this.priceVariable;
            }
            set
            {
                this.priceVariable = value;
            }
        }

        [JsonProperty(PropertyName = "TriggerPrice", NullValueHandling = NullValueHandling.Ignore)]
        public decimal ?   TriggerPrice
        {
            get
            {
                return this.triggerPrice;
            }
            set
            {
                this.triggerPrice = value;
            }
        }

        [JsonProperty(PropertyName = "Uic", NullValueHandling = NullValueHandling.Ignore)]
        public long ?   UIC
        {
            get
            {
                return this.uic;
            }
            set
            {
                this.uic = value;
            }
        }

        /// <summary>
        /// The assignment chain below passes one null through operatorText and operationValue, so
        /// Operator, Operation and Comment all end up null like the other properties.
        /// </summary>
        public PriceAlertData()
        {
            AssetType = null;
            string operationValue;
            string operatorText;
            string emptyText = null;
            PriceAlertID = null;
            Operator = operatorText = emptyText;
            Operation = operationValue = operatorText;
            Comment = operationValue;
            PriceVariable = null;
            TriggerPrice = null;
            UIC = null;
        }
    }
}
