/*
 * Defines an American put on a future, priced by a binomial method, as a kind of OptionPut. Each
 * constructor runs its base first, then sets the security type, installs a put calculator and
 * subscribes OnExoticAliveChangedHandler to that calculator's OnExoticAliveChanged event.
 */
using System;
using DataFeed;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

namespace galdaLio
{
    public class OptionFutureBinomialPut : OptionPut
    {
        public OptionFutureBinomialPut()
        {
            m_securityType = SecurityType.OPZFutureBinomialPut;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.AMERICAN, OptionSeries.PUT, OptionCalcMethod.BINOMIAL);
            // The subscription is tied to the calculator just assigned, so it must come after that
            // assignment; a later replacement of Calculator would need its own subscription.
            Calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
        }
        public OptionFutureBinomialPut(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.OPZFutureBinomialPut;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.AMERICAN, OptionSeries.PUT, OptionCalcMethod.BINOMIAL);
            Calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
        }
        public OptionFutureBinomialPut(OptionFutureBinomialPut rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.OPZFutureBinomialPut;
            // Running after base(rhs) returns, this overwrites whatever the base copy left in
            // Calculator.
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.AMERICAN, OptionSeries.PUT, OptionCalcMethod.BINOMIAL);
            Calculator.OnExoticAliveChanged += new EventHandler(OnExoticAliveChangedHandler);
        }

        internal override void WriteBinary(BinaryWriter wr)
        {
            // The integer differs from the ones the two sibling classes pass.
            SaveBinaryWriter(wr, 355334157);
        }
    }
}
