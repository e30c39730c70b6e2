using System;
using DataFeed;
using elbeRen;

namespace beeTheoreticals
{
    /// <summary>
    /// The calculator for an option chain element (023's chain-element factory, OptionPricing/OptionCalcHelpers.cs,
    /// is left out of that part): the symbol's suggested security type picks the model, else Black-Scholes.
    /// </summary>
    internal static class OptionCalcFactory
    {
        internal static OptionCalc Create(OptionChainElement element)
        {
            if (element == null || element.Symbol == null)
                return null;
            bool call = element.Series == OptionSeries.CALL;
            OptionCalc calc;
            switch (element.Symbol.SuggestedSecurityType)
            {
                case SecurityType.OPTION_BAW_CALL: case SecurityType.OPTION_BAW_PUT:
                    calc = call ? new OptionCalcBAWCall() : new OptionCalcBAWPut(); break;
                case SecurityType.OPTION_BINOMIAL_AMERICAN_CALL: case SecurityType.OPTION_BINOMIAL_AMERICAN_PUT:
                    calc = call ? new OptionCalcBinomialAmericanCall() : new OptionCalcBinomialAmericanPut(); break;
                case SecurityType.OPTION_BINOMIAL_EUROPEAN_CALL: case SecurityType.OPTION_BINOMIAL_EUROPEAN_PUT:
                    calc = call ? new OptionCalcBinomialEuropeanCall() : new OptionCalcBinomialEuropeanPut(); break;
                case SecurityType.OPTION_FINITEDIFF_AMERICAN_CALL: case SecurityType.OPTION_FINITEDIFF_AMERICAN_PUT:
                    calc = call ? new OptionCalcFiniteDiffAmericanCall() : new OptionCalcFiniteDiffAmericanPut(); break;
                case SecurityType.OPTION_FINITEDIFF_EUROPEAN_CALL: case SecurityType.OPTION_FINITEDIFF_EUROPEAN_PUT:
                    calc = call ? new OptionCalcFiniteDiffEuropeanCall() : new OptionCalcFiniteDiffEuropeanPut(); break;
                case SecurityType.OPTION_FUTURE_BINOMIAL_CALL: case SecurityType.OPTION_FUTURE_BINOMIAL_PUT:
                    calc = call ? new OptionCalcFutureBinomialCall() : new OptionCalcFutureBinomialPut(); break;
                case SecurityType.OPTION_FUTURE_EUROPEAN_CALL: case SecurityType.OPTION_FUTURE_EUROPEAN_PUT:
                    calc = call ? new OptionCalcFutureBlackScholesCall() : new OptionCalcFutureBlackScholesPut(); break;
                default:
                    calc = call ? new OptionCalcBlackScholesCall() : new OptionCalcBlackScholesPut(); break;
            }
            if (element.Symbol.SuggestedPremiumConvention.HasValue)
                calc.PremiumConvention = element.Symbol.SuggestedPremiumConvention.Value;
            if (element.Symbol.SuggestedDeltaConvention.HasValue)
                calc.DeltaConvention = element.Symbol.SuggestedDeltaConvention.Value;
            calc.ExpiryDate = element.Expiry;
            calc.Strike = element.Strike;
            return calc;
        }
    }
}
