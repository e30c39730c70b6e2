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
                    return call ? new OptionCalcBAWCall() : new OptionCalcBAWPut();
                case OptionCalcMethod.BINOMIAL:
                    if (american)
                        return call ? new OptionCalcBinomialAmericanCall() : new OptionCalcBinomialAmericanPut();
                    return call ? new OptionCalcBinomialEuropeanCall() : new OptionCalcBinomialEuropeanPut();
                case OptionCalcMethod.BLACKSCHOLES:
                    return call ? new OptionCalcBlackScholesCall() : new OptionCalcBlackScholesPut();
                case OptionCalcMethod.FINITEDIFF:
                    if (american)
                        return call ? new OptionCalcFiniteDiffAmericanCall() : new OptionCalcFiniteDiffAmericanPut();
                    return call ? new OptionCalcFiniteDiffEuropeanCall() : new OptionCalcFiniteDiffEuropeanPut();
                case OptionCalcMethod.FUTUREBINOMIAL:
                    return call ? new OptionCalcFutureBinomialCall() : new OptionCalcFutureBinomialPut();
                case OptionCalcMethod.FUTUREBLACKSCHOLES:
                    return call ? new OptionCalcFutureBlackScholesCall() : new OptionCalcFutureBlackScholesPut();
                default:
                    return null;
            }
        }
    }
}
