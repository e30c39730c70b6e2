/*
 * Defines a European put on a future, priced with the Black76 calculation, as a kind of OptionPut;
 * it mirrors the Black76 call class but uses the put series. Each constructor runs its base first,
 * then sets the security type and installs its calculator. WriteBinary forwards the writer to
 * SaveBinaryWriter.
 */
using DataFeed;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

namespace galdaLio
{
    public class OptionFutureBlackScholesPut : OptionPut
    {
        public OptionFutureBlackScholesPut()
        {
            m_securityType = SecurityType.OPZFutureBlackScholesPut;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.BLACK76);
        }
        public OptionFutureBlackScholesPut(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.OPZFutureBlackScholesPut;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.BLACK76);
        }
        public OptionFutureBlackScholesPut(OptionFutureBlackScholesPut rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.OPZFutureBlackScholesPut;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.EUROPEAN, OptionSeries.PUT, OptionCalcMethod.BLACK76);
        }
        internal override void WriteBinary(BinaryWriter wr)
        {
            // The integer differs from the ones the two sibling classes pass.
            SaveBinaryWriter(wr, 952028587);
        }
    }
}
