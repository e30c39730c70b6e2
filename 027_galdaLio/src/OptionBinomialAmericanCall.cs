/*
 * Represents an American call priced by the binomial method. Each constructor follows the same
 * steps: set the security type, create an American call calculator through
 * GammaScalpingSeries.CreateOptionCalc, and subscribe OnExoticAliveChangedHandler to its
 * OnExoticAliveChanged event. Serialization hands SaveBinaryWriter a class-specific integer.
 */
using DataFeed;
using System.IO;

namespace galdaLio
{
    public class OptionBinomialAmericanCall : OptionCall
    {
        public OptionBinomialAmericanCall() { m_securityType = SecurityType.OptionBinomialAmericanCall; Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.AMERICAN, OptionSeries.CALL, OptionCalcMethod.BINOMIAL, 837, 780); Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler; }

        public OptionBinomialAmericanCall(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        { m_securityType = SecurityType.OptionBinomialAmericanCall; Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.AMERICAN, OptionSeries.CALL, OptionCalcMethod.BINOMIAL, 801, 872); Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler; }

        /// <summary>
        /// Whatever base(rhs) copies, the Calculator assigned here replaces it for this instance.
        /// </summary>
        public OptionBinomialAmericanCall(OptionBinomialAmericanCall rhs) : base(rhs) { m_securityType = SecurityType.OptionBinomialAmericanCall; Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.AMERICAN, OptionSeries.CALL, OptionCalcMethod.BINOMIAL, 958, 1015); Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler; }
        /// <summary>
        /// This integer differs from the one the BAW put passes.
        /// </summary>
        internal override void WriteBinary(BinaryWriter bw) { SaveBinaryWriter(bw, 602247420); }
    }
}
