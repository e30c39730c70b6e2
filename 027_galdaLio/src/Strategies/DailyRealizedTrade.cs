/*
 * Turns a Trade into a snapshot: FromRegularTrade calls each property getter the trade exposes and
 * stores both the raw value and its formatted string, so later reads of this object no longer call
 * back into the trade.
 */
namespace galdaLio.Strategies
{
    using galdaLio.Trades;
    using System.Collections.Generic;

    public partial class DailyRealizedTrade
    {
        #region Fields

        private readonly Dictionary<Trade.Properties, object> propertiesMap;
        private readonly Dictionary<Trade.Properties, string> formattedPropertiesMap;

        #endregion

        #region Properties

        public Dictionary<Trade.Properties, object> PropertiesMap => propertiesMap;

        public Dictionary<Trade.Properties, string> FormattedPropertiesMap => formattedPropertiesMap;

        #endregion

        /// <summary>
        /// Private, so instances come only from FromRegularTrade.
        /// </summary>
        private DailyRealizedTrade()
        {
            this.propertiesMap = new Dictionary<Trade.Properties, object>();
            this.formattedPropertiesMap = new Dictionary<Trade.Properties, string>();
        }

        public static DailyRealizedTrade FromRegularTrade(Trade t)
        {
            DailyRealizedTrade result = null;

            // Returns null instead of throwing when the trade or either of its maps is null.
            if (t != null && t.FormattedPropertiesMap != null && t.PropertiesMap != null)
            {
                result = new DailyRealizedTrade();

                foreach (Trade.Properties p in typeof(Trade.Properties).GetEnumValues())
                {
                    // A property is copied only when both source maps hold it, so the two result
                    // maps always share the same keys.
                    if (t.FormattedPropertiesMap.ContainsKey(p) && t.PropertiesMap.ContainsKey(p))
                    {
                        result.FormattedPropertiesMap[p] = t.FormattedPropertiesMap[p]();
                        result.PropertiesMap[p] = t.PropertiesMap[p]();
                    }
                }
            }

            return result;
        }
    }
}
