/*
 * A European call warrant built on the inherited option-call behaviour. Each constructor sets its
 * security type and a new Black-Scholes call calculator. Property lookup replaces the inherited
 * Type entries with its own, and binary state is written through SaveBinaryWriter with a fixed
 * integer.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Configuration.Assemblies;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;


namespace galdaLio.Options
{
    /// <summary>
    /// Warrant Call
    /// </summary>
    public partial class WarrantCall : OptionCall
    {
        public WarrantCall(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.WARRANT_EUROPEAN_CALL;
            m_calculator = new elbeRen.OptionCalcBlackScholesCall();
        }

        public WarrantCall()
        {
            m_securityType = SecurityType.WARRANT_EUROPEAN_CALL;
            m_calculator = new elbeRen.OptionCalcBlackScholesCall();
        }

        /// <summary>
        /// The base constructor runs first; the security type and a new calculator are then set
        /// here, whatever the base copied from rhs.
        /// </summary>
        public WarrantCall(WarrantCall rhs) : base(rhs)
        {
            m_securityType = SecurityType.WARRANT_EUROPEAN_CALL;
            m_calculator = new elbeRen.OptionCalcBlackScholesCall();
        }

        protected override void InitDynamicProperties()
        {
            if (m_propertiesMap == null)
                m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
            if (m_formattedPropertiesMap == null)
                m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
            // A non-empty formatted map means the entries were already built, so repeated calls
            // return early.
            if (m_formattedPropertiesMap.Count > 0)
                return;

            base.InitDynamicProperties();
            // The base has just added Type entries, and Dictionary.Add throws on an existing key,
            // so they are removed first.
            m_formattedPropertiesMap.Remove(Security.Properties.Type);
            m_propertiesMap.Remove(Security.Properties.Type);

            // These lambdas read SecurityType each time they are invoked, not when they are added.
            m_formattedPropertiesMap.Add(Security.Properties.Type, () => SecurityType.ToString());
            m_propertiesMap.Add(Security.Properties.Type, () => SecurityType);
        }

        internal override void WriteBinaryState(System.IO.BinaryWriter wr)
        {
            SaveBinaryWriter(wr, 139403814);
        }
    }
}
