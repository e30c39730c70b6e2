using DataFeed;
using elbeRen;

namespace galdaLio.Options.FX
{
    public partial class FXOptionPutWindowBarrierUpIn
    {
        /// <summary>
        /// Proxy wrapper: the calculator of the given exercise style, side and pricing method (the trailing
        /// arguments are obfuscation); null for a method without a calculator.
        /// </summary>
        internal static OptionCalc CreateCalculator(OptionClass optionClass, OptionSeries series, OptionCalcMethod method, int key1, int key2)
        {
            bool call = series == OptionSeries.CALL;
            bool american = optionClass == OptionClass.AMERICAN;
            switch (method)
            {
                case OptionCalcMethod.BAW:
                    return call ? new OptionCalcBAWCall() : (OptionCalc)new OptionCalcBAWPut();
                case OptionCalcMethod.BINOMIAL:
                    if (american)
                        return call ? new OptionCalcBinomialAmericanCall() : (OptionCalc)new OptionCalcBinomialAmericanPut();
                    return call ? new OptionCalcBinomialEuropeanCall() : (OptionCalc)new OptionCalcBinomialEuropeanPut();
                case OptionCalcMethod.BLACKSCHOLES:
                    return call ? new OptionCalcBlackScholesCall() : (OptionCalc)new OptionCalcBlackScholesPut();
                case OptionCalcMethod.FINITEDIFF:
                    if (american)
                        return call ? new OptionCalcFiniteDiffAmericanCall() : (OptionCalc)new OptionCalcFiniteDiffAmericanPut();
                    return call ? new OptionCalcFiniteDiffEuropeanCall() : (OptionCalc)new OptionCalcFiniteDiffEuropeanPut();
                case OptionCalcMethod.FUTUREBINOMIAL:
                    return call ? new OptionCalcFutureBinomialCall() : (OptionCalc)new OptionCalcFutureBinomialPut();
                case OptionCalcMethod.FUTUREBLACKSCHOLES:
                    return call ? new OptionCalcFutureBlackScholesCall() : (OptionCalc)new OptionCalcFutureBlackScholesPut();
                default:
                    return null;
            }
        }
    }
}
