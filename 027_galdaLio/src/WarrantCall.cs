/*
 * Makes an option call behave as a warrant. Each constructor sets the security type to
 * OPTION_CALL_WARRANT and attaches a European call calculator built with METHOD_DICOTOMIC. The
 * property maps swap the inherited Type entry for one that reports this type.
 */
using calneVo;
using elbeRen;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;


namespace galdaLio
{
    public class WarrantCall : OptionCall
    {
        // Properties
        protected override void InitDynamicProperties()
        {
            if (m_formattedPropertiesMap == null)
            {
                m_formattedPropertiesMap = new Dictionary<Properties, Func<string>>();
            }
            if (m_propertiesMap == null)
            {
                m_propertiesMap = new Dictionary<Properties, Func<object>>();
            }
            // A non-empty map means setup already ran, and returning here keeps the Add calls
            // below from throwing on a duplicate Type key.
            if (m_formattedPropertiesMap.Count > 0)
            {
                return;
            }
            base.InitDynamicProperties();
            // The base setup may already have added Type, so it is removed first; Dictionary.Add
            // would otherwise throw.
            m_formattedPropertiesMap.Remove(Properties.Type);
            m_propertiesMap.Remove(Properties.Type);

            // The lambda reads SecurityType each time it is called, so it reports the value
            // current at read time.
            m_formattedPropertiesMap.Add(Properties.Type, () => SecurityType.ToString());
            m_propertiesMap.Add(Properties.Type, () => { return SecurityType; });
        }

        #region Constructors
        public WarrantCall() : base()
        {
            // This runs after the base constructor, so this value replaces any type assigned
            // there.
            m_securityType = SecurityType.OPTION_CALL_WARRANT;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.EUROPEAN, OptionSeries.CALL, OptionCalcMethod.METHOD_DICOTOMIC, 502, 447);
        }
        public WarrantCall(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.OPTION_CALL_WARRANT;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.EUROPEAN, OptionSeries.CALL, OptionCalcMethod.METHOD_DICOTOMIC, 206, 135);
        }
        public WarrantCall(WarrantCall rhs) : base(rhs)
        {
            m_securityType = SecurityType.OPTION_CALL_WARRANT;
            // Rebuilds a fresh calculator after the base copy rather than keeping one from rhs.
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.EUROPEAN, OptionSeries.CALL, OptionCalcMethod.METHOD_DICOTOMIC, 482, 427);
        }
        #endregion

        #region Subgroup Serialization Support
        internal override void WriteBinary(System.IO.BinaryWriter wtr) { SaveBinaryWriter(wtr, 139403814); }
        #endregion
    }
}
