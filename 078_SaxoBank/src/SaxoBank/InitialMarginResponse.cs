/*
 * Holds an initial-margin result as plain data for Newtonsoft.Json. InitialMarginResponse carries
 * the top-level figures and nests one LineStatus under CollateralCreditValue for the exposure,
 * credit line and utilization of that line. Neither class computes anything: each value is read
 * and written only through the JSON names given in its attribute. Every figure is a nullable
 * decimal that starts null, so a key missing from the payload stays null instead of becoming zero.
 */
using Newtonsoft.Json;
using System.ComponentModel;

namespace SaxoBank
{
    /// <summary>
    /// Used here as a nested object. Its three values are independent, and nothing checks that
    /// UtilizationPct matches Exposure divided by Line.
    /// </summary>
    internal sealed class LineStatus
    {
        [Description("Exposure")]
        [JsonProperty(PropertyName = "Exposure", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Exposure
        {
            get;
            set;
        }

        [Description("Maximum credit allowed")]
        [JsonProperty(PropertyName = "Line", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Line
        {
            get;
            set;
        }

        /// <summary>
        /// Kept exactly as received; no scaling between a fraction and a percentage happens here.
        /// </summary>
        [Description("Utilization %")]
        [JsonProperty(PropertyName = "UtilizationPct", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? UtilizationPct
        {
            get;
            set;
        }

        public LineStatus()
        {
            UtilizationPct = null;
            Line = null;
            Exposure = null;
        }
    }

    internal sealed class InitialMarginResponse
    {
        [Description("Collateral available")]
        [JsonProperty(PropertyName = "CollateralAvailable", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? CollateralAvailable
        {
            get;
            set;
        }

        /// <summary>
        /// Deserialized as a nested LineStatus object. Under NullValueHandling.Ignore a JSON null
        /// leaves it null, so callers must check it before reading its members.
        /// </summary>
        [Description("Collateral credit value")]
        [JsonProperty(PropertyName = "CollateralCreditValue", NullValueHandling = NullValueHandling.Ignore)]
        public LineStatus CollateralCreditValue
        {
            get;
            set;
        }

        [Description("Margin available")]
        [JsonProperty(PropertyName = "MarginAvailable", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MarginAvailable
        {
            get;
            set;
        }

        [Description("Margin collateral not available")]
        [JsonProperty(PropertyName = "MarginCollateralNotAvailable", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MarginCollateralNotAvailable
        {
            get;
            set;
        }

        [Description("Margin used by current positions")]
        [JsonProperty(PropertyName = "MarginUsedByCurrentPositions", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MarginUsedByCurrentPositions
        {
            get;
            set;
        }

        [Description("Margin utilization %")]
        [JsonProperty(PropertyName = "MarginUtilizationPct", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MarginUtilizationPct
        {
            get;
            set;
        }

        [Description("Net equity for margin")]
        [JsonProperty(PropertyName = "NetEquityForMargin", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? NetEquityForMargin
        {
            get;
            set;
        }

        /// <summary>
        /// Clearing each property to null makes explicit that a JSON key left out of the payload
        /// leaves the matching value unset.
        /// </summary>
        public InitialMarginResponse()
        {
            CollateralAvailable = null;
            CollateralCreditValue = null;
            MarginAvailable = null;
            MarginCollateralNotAvailable = null;
            MarginUsedByCurrentPositions = null;
            MarginUtilizationPct = null;
            NetEquityForMargin = null;
        }
    }
}
