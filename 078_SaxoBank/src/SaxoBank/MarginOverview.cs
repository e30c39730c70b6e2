/*
 * Models a margin breakdown for Newtonsoft.Json as a two-level tree: MarginOverviewByGroup holds
 * an array of MarginOverviewGroup, and each group holds an array of MarginOverviewContributor
 * entries for single instruments. Enum values travel as their names through StringEnumConverter.
 * Every property starts null, and an array whose key is absent stays null rather than empty, so
 * walking the tree needs a null check at each level.
 */
using App.Streaming;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;

namespace SaxoBank
{
    internal sealed class MarginOverviewByGroup
    {
        [Description("Groups")]
        [JsonProperty(PropertyName = "Groups", NullValueHandling = NullValueHandling.Ignore)]
        public MarginOverviewGroup[] Groups
        {
            get;
            set;
        }

        public MarginOverviewByGroup()
        {
            Groups = null;
        }
    }

    internal sealed class MarginOverviewGroup
    {
        [Description("Contributors")]
        [JsonProperty(PropertyName = "Contributors", NullValueHandling = NullValueHandling.Ignore)]
        public MarginOverviewContributor[] Contributors
        {
            get;
            set;
        }

        /// <summary>
        /// StringEnumConverter writes the enum name and reads it back, and a string not defined in
        /// MarginGroupType makes deserialization throw. The nullable type lets a missing key stay
        /// null.
        /// </summary>
        [Description("Group type")]
        [JsonProperty(PropertyName = "GroupType", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public MarginGroupType? GroupType
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing here ties TotalMargin to the sum of the contributors' Margin values; each is
        /// taken as sent.
        /// </summary>
        [Description("Total margin")]
        [JsonProperty(PropertyName = "TotalMargin", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? TotalMargin
        {
            get;
            set;
        }

        public MarginOverviewGroup()
        {
            Contributors = null;
            GroupType = null;
            TotalMargin = null;
        }
    }

    internal sealed class MarginOverviewContributor
    {
        /// <summary>
        /// ItemConverterType applies StringEnumConverter to each array element, so every asset type
        /// is exchanged as its name rather than its number.
        /// </summary>
        [Description("Asset types")]
        [JsonProperty(PropertyName = "AssetTypes", ItemConverterType = typeof(StringEnumConverter), NullValueHandling = NullValueHandling.Ignore)]
        public AssetType[] AssetTypes
        {
            get;
            set;
        }

        [Description("Instrument description")]
        [JsonProperty(PropertyName = "InstrumentDescription", NullValueHandling = NullValueHandling.Ignore)]
        public string InstrumentDescription
        {
            get;
            set;
        }

        [Description("Instrument specifier")]
        [JsonProperty(PropertyName = "InstrumentSpecifier", NullValueHandling = NullValueHandling.Ignore)]
        public string InstrumentSpecifier
        {
            get;
            set;
        }

        [Description("Margin")]
        [JsonProperty(PropertyName = "Margin", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Margin
        {
            get;
            set;
        }

        /// <summary>
        /// The JSON key is Uic while the C# name is UIC; the explicit PropertyName keeps serialized
        /// output under Uic.
        /// </summary>
        [Description("Instrument identifier")]
        [JsonProperty(PropertyName = "Uic", NullValueHandling = NullValueHandling.Ignore)]
        public long? UIC
        {
            get;
            set;
        }

        public MarginOverviewContributor()
        {
            AssetTypes = null;
            InstrumentDescription = null;
            InstrumentSpecifier = null;
            Margin = null;
            UIC = null;
        }
    }
}
