/*
 * Builds the property lookup tables for a forward underlying. On the first call, it takes the
 * inherited property set and swaps seven entries for forward-specific text and value providers.
 * Each property has a display-string function and a raw-value function, kept in two parallel maps
 * with the same keys.
 */
using galdaLio.Options;
using System;
using System.Collections.Generic;

namespace galdaLio.Underlyings
{
    public partial class UnderlyingForward : Underlying
    {
        private Underlying baseUnderlying = null;
        private double lastValue = 0.0d;
        [NonSerialized]
        private double theoreticalValueCache;
        private double forwardFactor = 0.0d;

        private OptionFutureBinomialCall.CalcState binomialCall;

        static readonly object decodeKey = new object();
        static readonly object decodeBuffer = new object();
        static readonly object eventKey = new object();
        /// <summary>
        /// Fills both maps once. Any later call returns early, so the overrides are not applied a
        /// second time.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
            {
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
            }
            if (m_propertiesMap == null)
            {
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            }
            // The guard checks only the formatted map. If that map already has entries, the value
            // map is assumed to be filled too.
            if (m_formattedPropertiesMap.Count > 0)
            {
                return;
            }
            // The base class adds its generic entries first. The seven keys below are removed from
            // both maps so the Add calls that follow do not throw ArgumentException for duplicate
            // keys.
            base.InitDynamicProperties();
            m_formattedPropertiesMap.Remove(Security.Properties.DaysToExpiry);
            m_formattedPropertiesMap.Remove(Security.Properties.Underlying);
            m_formattedPropertiesMap.Remove(Security.Properties.UnderlyingPrice);
            m_formattedPropertiesMap.Remove(Security.Properties.Strike);
            m_formattedPropertiesMap.Remove(Security.Properties.Type);
            m_formattedPropertiesMap.Remove(Security.Properties.ForeignRiskFreeRate);
            m_formattedPropertiesMap.Remove(Security.Properties.TheoreticalForwardValue);
            m_propertiesMap.Remove(Security.Properties.DaysToExpiry);
            m_propertiesMap.Remove(Security.Properties.Underlying);
            m_propertiesMap.Remove(Security.Properties.UnderlyingPrice);
            m_propertiesMap.Remove(Security.Properties.Strike);
            m_propertiesMap.Remove(Security.Properties.Type);
            m_propertiesMap.Remove(Security.Properties.ForeignRiskFreeRate);
            m_propertiesMap.Remove(Security.Properties.TheoreticalForwardValue);

            // Each formatted entry is paired with a value entry under the same key further down.
            m_formattedPropertiesMap.Add(Security.Properties.DaysToExpiry, ExpiryDaysText);
            m_formattedPropertiesMap.Add(Security.Properties.Underlying, UnderlyingName);
            m_formattedPropertiesMap.Add(Security.Properties.UnderlyingPrice, FormattedProperties);
            m_formattedPropertiesMap.Add(Security.Properties.Strike, StrikeText);
            // Both maps report the type as the constant "Forward" instead of using a lookup.
            m_formattedPropertiesMap.Add(Security.Properties.Type, () => "Forward");
            m_formattedPropertiesMap.Add(Security.Properties.ForeignRiskFreeRate, ForeignRiskFreeRateText);
            m_formattedPropertiesMap.Add(Security.Properties.TheoreticalForwardValue, ForwardValueText);

            m_propertiesMap.Add(Security.Properties.DaysToExpiry, ExpiryDaysValue);
            m_propertiesMap.Add(Security.Properties.Underlying, UnderlyingLabel);
            m_propertiesMap.Add(Security.Properties.UnderlyingPrice, GetUnderlyingLast);
            m_propertiesMap.Add(Security.Properties.Strike, GetStrike);
            m_propertiesMap.Add(Security.Properties.Type, () => "Forward");
            m_propertiesMap.Add(Security.Properties.ForeignRiskFreeRate, GetForeignRiskFreeRate);
            m_propertiesMap.Add(Security.Properties.TheoreticalForwardValue, GetTheoreticalForwardValue);
        }
    }
}
