/*
 * Represents a put option priced with a European Black-Scholes calculator. Every constructor sets
 * the security type and then builds a new calculator through GammaScalpingSeries.CreateOptionCalc,
 * and binary writing is handed to the base SaveBinaryWriter.
 */
using System.Web;
using System.IO;
using System.Xml.Serialization;
using DataFeed;
using elbeRen;
using beeTheoreticals;
using DevComponents.DotNetBar.SuperGrid;
using beeSettings;
using beeBook;
using galdaLio.WhatIf;
using beeNetwork;

namespace galdaLio
{
    public class OptionBlackScholesPut : OptionPut
    {
        public OptionBlackScholesPut()
        {
            m_securityType = DataFeed.SecurityType.OptionBlackScholesPut;
            Calculator = GammaScalpingSeries.CreateOptionCalc(DataFeed.OptionClass.European, DataFeed.OptionSeries.Put, DataFeed.OptionCalcMethod.BlackScholes, 832, 777);
        }
        public OptionBlackScholesPut(IDataFeed df, SymbolSelection ss) : base(df, ss)
        {
            // The type is set after the base constructor runs, so it replaces whatever value the
            // base assigned.
            m_securityType = DataFeed.SecurityType.OptionBlackScholesPut;
            Calculator = GammaScalpingSeries.CreateOptionCalc(DataFeed.OptionClass.European, DataFeed.OptionSeries.Put, DataFeed.OptionCalcMethod.BlackScholes, 480, 425);
        }
        public OptionBlackScholesPut(OptionBlackScholesPut rhs) : base(rhs)
        {
            m_securityType = DataFeed.SecurityType.OptionBlackScholesPut;
            // This replaces any calculator the base copy set with a newly created one.
            Calculator = GammaScalpingSeries.CreateOptionCalc(DataFeed.OptionClass.European, DataFeed.OptionSeries.Put, DataFeed.OptionCalcMethod.BlackScholes, 519, 590);
        }
        internal override void WriteBinary(BinaryWriter writer)
        {
            // Each write of this class passes the same fixed integer.
            SaveBinaryWriter(writer, 517686019);
        }
    }
}
