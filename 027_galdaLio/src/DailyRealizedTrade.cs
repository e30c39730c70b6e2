/*
 * Takes a one-time snapshot of a Trade by calling each of its property delegates once and storing
 * the raw and formatted results in plain dictionaries, so later reads see fixed values.
 */
using beeBook;
using DataFeed;
using System;
using System.Collections.Generic;

namespace galdaLio
{
    public class DailyRealizedTrade
    {
        #region Fields
        Dictionary<Trade.Properties, object> propertiesMap;
        Dictionary<Trade.Properties, string> formattedPropertiesMap;
        #endregion

        #region Properties
        public Dictionary<Trade.Properties, object> PropertiesMap { get => propertiesMap; }
        public Dictionary<Trade.Properties, string> FormattedPropertiesMap { get => formattedPropertiesMap;  }
        #endregion
        #region Constructors
        /// <summary>
        /// Private, so instances only come from FromRegularTrade, which fills both maps after they
        /// start empty.
        /// </summary>
        private DailyRealizedTrade()
        {
            propertiesMap = new Dictionary<Trade.Properties, object>();
            formattedPropertiesMap = new Dictionary<Trade.Properties, string>();
        }   
        #endregion
            #region Methods
        public static DailyRealizedTrade FromRegularTrade(Trade t)
        { if(t == null || t.FormattedPropertiesMap == null || t.PropertiesMap == null) return null;

          DailyRealizedTrade rt = new DailyRealizedTrade();
          // Only keys the trade defines are copied, so a missing property stays absent here rather
          // than being stored as null.
          foreach (Trade.Properties property in Enum.GetValues(typeof(Trade.Properties)))
          {
            // The map entry is invoked, so the value stored is the one it returned at snapshot
            // time.
            if (t.FormattedPropertiesMap.ContainsKey(property)) rt.FormattedPropertiesMap[property] = t.FormattedPropertiesMap[property]();
            if (t.PropertiesMap.ContainsKey(property)) rt.PropertiesMap[property] = t.PropertiesMap[property]();
          }

          return rt;
        }
        #endregion
}
}
