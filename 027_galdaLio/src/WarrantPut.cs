/*
 * Models a put warrant as an option put. Each constructor sets the security type to WarrantPut and
 * attaches a European put calculator that uses the Leisen-Reimer method. The property maps are
 * rebuilt so the Type entry reports that security type. Binary saving is handed to
 * SaveBinaryWriter, and a nested class groups chart drawing settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

using DataFeed;

namespace galdaLio
{
    
    public class WarrantPut : OptionPut
    {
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

            // A non-empty formatted map makes the method return without filling the maps again,
            // since Add would throw on keys already present.
            if(m_formattedPropertiesMap.Count > 0)
            {
                return;
            }

            base.InitDynamicProperties();
            // Removing first lets the Add calls below replace any Type entry the base put in,
            // because Add throws on an existing key.
            m_formattedPropertiesMap.Remove(Security.Properties.Type);

            m_propertiesMap.Remove(Security.Properties.Type);
            // The formatted entry returns the enum name as text and the raw entry returns the
            // value itself; both read SecurityType when invoked.
            m_formattedPropertiesMap.Add(Security.Properties.Type, () =>
            {
                return SecurityType.ToString();
            });
            
            m_propertiesMap.Add(Security.Properties.Type, () =>
            {
                return SecurityType;
            });
            
        }

        public WarrantPut()
        {
            m_securityType = SecurityType.WarrantPut;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.PUT, OptionSeries.EUROPEAN, OptionCalcMethod.LEISENREIMER, 350, 279);
        }

        public WarrantPut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            m_securityType = SecurityType.WarrantPut;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.PUT, OptionSeries.EUROPEAN, OptionCalcMethod.LEISENREIMER, 355, 298);
        }

        /// <summary>
        /// After base(rhs), the type and calculator are set again, so the copy ends as a WarrantPut
        /// using the calculator created here.
        /// </summary>
        public WarrantPut(WarrantPut rhs) : base(rhs)
        {
            m_securityType = SecurityType.WarrantPut;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.PUT, OptionSeries.EUROPEAN, OptionCalcMethod.LEISENREIMER, 443, 498);
        }


        internal override void WriteBinary(BinaryWriter writer)
        {
            SaveBinaryWriter(writer, 870506990);
        }

        /// <summary>
        /// Holds border, fill and text drawing settings; the empty constructor leaves every field
        /// at its default until callers assign it.
        /// </summary>
        internal sealed class ChartStyle
        {
            internal Color BorderColor;
            internal Color FillColor;
            internal Color TextColor;
            internal int BorderWidth;
            internal int Spacing;
            internal int Radius;
            internal DashStyle BorderDashStyle;
            internal DashStyle FillDashStyle;
            internal bool IsVisible;

            internal ChartStyle()
            {
            }
        }
    }
}
