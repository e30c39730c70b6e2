/*
 * Creates option calculators and runs the numeric routines around them: choosing a calculator
 * class from a method enum or from a chain element's suggested security type, listing the inputs
 * each type needs, building price and payoff curves over a range of underlying prices, converting
 * FX premiums, filling Greeks and solving for implied volatility. The curve and search routines do
 * their sweeps on the object CreateCopy returns, switching CalcEnabled off before changing inputs
 * and on before reading Price. Implied volatility enters through ComputeImpliedVolatility, which
 * sends plain calculators to a bisection search and exotic ones to a search that can fall back to
 * a grid search. Volatility searches start from a 0.2 floor and a 1000 cap.
 */
namespace OptionPricing
{
    using System;
    using System.Collections.Generic;
    using calneVo;
    using elbeRen;
    using DataFeed;

    internal static class OptionCalcHelpers
    {
        /// <summary>
        /// Maps a pricing method, exercise style and series to a new calculator. Only Binomial and
        /// FiniteDifference look at optionClass, with American giving the American pair and every
        /// other value giving the European pair; BAW, BlackScholes, FutureBinomial and
        /// FutureBlackScholes ignore it. Any series other than Call yields the put variant, and a
        /// method value not listed returns null, so callers must check for null.
        /// </summary>
        internal static OptionCalc CreateCalculator(OptionClass optionClass, OptionSeries series, OptionCalcMethod method)
        {
            switch (method)
            {
                case OptionCalcMethod.BAW:
                    if (series == OptionSeries.Call)
                        return new elbeRen.BAW.OptionCalcBAWCall();
                    return new elbeRen.BAW.OptionCalcBAWPut();
                // For example Binomial with American and Put gives OptionCalcBinomialAmericanPut,
                // while Binomial with any non-American class and Call falls through to
                // OptionCalcBinomialEuropeanCall.
                case OptionCalcMethod.Binomial:
                    if (optionClass == OptionClass.American)
                    {
                        if (series == OptionSeries.Call)
                            return new elbeRen.Binomial.OptionCalcBinomialAmericanCall();
                        return new elbeRen.Binomial.OptionCalcBinomialAmericanPut();
                    }
                    if (series == OptionSeries.Call)
                        return new elbeRen.Binomial.OptionCalcBinomialEuropeanCall();
                    return new elbeRen.Binomial.OptionCalcBinomialEuropeanPut();
                case OptionCalcMethod.BlackScholes:
                    if (series == OptionSeries.Call)
                        return new elbeRen.BlackScholes.OptionCalcBlackScholesCall();
                    return new elbeRen.BlackScholes.OptionCalcBlackScholesPut();
                case OptionCalcMethod.FiniteDifference:
                    if (optionClass == OptionClass.American)
                    {
                        if (series == OptionSeries.Call)
                            return new elbeRen.FiniteDifference.OptionCalcFiniteDiffAmericanCall();
                        return new elbeRen.FiniteDifference.OptionCalcFiniteDiffAmericanPut();
                    }
                    if (series == OptionSeries.Call)
                        return new elbeRen.FiniteDifference.OptionCalcFiniteDiffEuropeanCall();
                    return new elbeRen.FiniteDifference.OptionCalcFiniteDiffEuropeanPut();
                case OptionCalcMethod.FutureBinomial:
                    if (series == OptionSeries.Call)
                        return new elbeRen.FutureBinomial.OptionCalcFutureBinomialCall();
                    return new elbeRen.FutureBinomial.OptionCalcFutureBinomialPut();
                case OptionCalcMethod.FutureBlackScholes:
                    if (series == OptionSeries.Call)
                        return new elbeRen.FutureBlackScholes.OptionCalcFutureBlackScholesCall();
                    return new elbeRen.FutureBlackScholes.OptionCalcFutureBlackScholesPut();
                // Reached by any enum value not matched above, including values cast from
                // integers.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds a calculator for one chain element from the security type its symbol suggests,
        /// then copies the symbol's premium and delta conventions when present, and always the
        /// expiry and strike. A null element or null symbol returns null, and so does any exception
        /// raised while creating or configuring the calculator, so callers never see a throw from
        /// here.
        /// </summary>
        internal static OptionCalc CreateFromChainElement(OptionChainElement element)
        {
            try
            {
                if (element == null || element.Symbol == null)
                    return null;

                OptionCalc calc = null;
                // Without a suggested type the switch is skipped and the Black-Scholes fallback
                // below decides the class.
                if (element.Symbol.SuggestedSecurityType.HasValue)
                {
                    switch (element.Symbol.SuggestedSecurityType.Value)
                    {
                        case SecurityType.BAWCall:
                            calc = new elbeRen.BAW.OptionCalcBAWCall();
                            break;
                        case SecurityType.BAWPut:
                            calc = new elbeRen.BAW.OptionCalcBAWPut();
                            break;
                        case SecurityType.BinomialAmericanCall:
                            calc = new elbeRen.Binomial.OptionCalcBinomialAmericanCall();
                            break;
                        case SecurityType.BinomialAmericanPut:
                            calc = new elbeRen.Binomial.OptionCalcBinomialAmericanPut();
                            break;
                        case SecurityType.BinomialEuropeanCall:
                            calc = new elbeRen.Binomial.OptionCalcBinomialEuropeanCall();
                            break;
                        case SecurityType.BinomialEuropeanPut:
                            calc = new elbeRen.Binomial.OptionCalcBinomialEuropeanPut();
                            break;
                        case SecurityType.BlackScholesCall:
                            calc = new elbeRen.BlackScholes.OptionCalcBlackScholesCall();
                            break;
                        case SecurityType.BlackScholesPut:
                            calc = new elbeRen.BlackScholes.OptionCalcBlackScholesPut();
                            break;
                        case SecurityType.FiniteDiffAmericanCall:
                            calc = new elbeRen.FiniteDifference.OptionCalcFiniteDiffAmericanCall();
                            break;
                        case SecurityType.FiniteDiffAmericanPut:
                            calc = new elbeRen.FiniteDifference.OptionCalcFiniteDiffAmericanPut();
                            break;
                        case SecurityType.FiniteDiffEuropeanCall:
                            calc = new elbeRen.FiniteDifference.OptionCalcFiniteDiffEuropeanCall();
                            break;
                        case SecurityType.FiniteDiffEuropeanPut:
                            calc = new elbeRen.FiniteDifference.OptionCalcFiniteDiffEuropeanPut();
                            break;
                        case SecurityType.FutureBinomialCall:
                            calc = new elbeRen.FutureBinomial.OptionCalcFutureBinomialCall();
                            break;
                        case SecurityType.FutureBinomialPut:
                            calc = new elbeRen.FutureBinomial.OptionCalcFutureBinomialPut();
                            break;
                        case SecurityType.FutureBlackScholesCall:
                            calc = new elbeRen.FutureBlackScholes.OptionCalcFutureBlackScholesCall();
                            break;
                        case SecurityType.FutureBlackScholesPut:
                            calc = new elbeRen.FutureBlackScholes.OptionCalcFutureBlackScholesPut();
                            break;
                        // EuropeanCall and EuropeanPut have no class of their own and share the
                        // Black-Scholes calculators used for BlackScholesCall and BlackScholesPut.
                        case SecurityType.EuropeanCall:
                            calc = new elbeRen.BlackScholes.OptionCalcBlackScholesCall();
                            break;
                        case SecurityType.EuropeanPut:
                            calc = new elbeRen.BlackScholes.OptionCalcBlackScholesPut();
                            break;
                        case SecurityType.FXVanillaCall:
                            calc = new elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall();
                            break;
                        case SecurityType.FXVanillaPut:
                            calc = new elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesPut();
                            break;
                        case SecurityType.FXCallUpIn:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpIn();
                            break;
                        case SecurityType.FXCallUpOut:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut();
                            break;
                        case SecurityType.FXCallDownIn:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallDownIn();
                            break;
                        case SecurityType.FXCallDownOut:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallDownOut();
                            break;
                        case SecurityType.FXPutUpIn:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutUpIn();
                            break;
                        case SecurityType.FXPutUpOut:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutUpOut();
                            break;
                        case SecurityType.FXPutDownIn:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutDownIn();
                            break;
                        case SecurityType.FXPutDownOut:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutDownOut();
                            break;
                        case SecurityType.FXBinaryCall:
                            calc = new elbeRen.FX.Binary.FXOptionCalcBinaryCall();
                            break;
                        case SecurityType.FXBinaryPut:
                            calc = new elbeRen.FX.Binary.FXOptionCalcBinaryPut();
                            break;
                        case SecurityType.FXTouchCall:
                            calc = new elbeRen.FX.Binary.FXOptionCalcTouchCall();
                            break;
                        case SecurityType.FXTouchPut:
                            calc = new elbeRen.FX.Binary.FXOptionCalcTouchPut();
                            break;
                        case SecurityType.FXDoubleTouch:
                            calc = new elbeRen.FX.Binary.FXOptionCalcDoubleTouch();
                            break;
                        case SecurityType.FXDoubleNoTouch:
                            calc = new elbeRen.FX.Binary.FXOptionCalcDoubleNoTouch();
                            break;
                        case SecurityType.BlackScholesCallFendetix:
                            calc = new elbeRen.BlackScholes.OptionCalcBlackScholesCallFendetix();
                            break;
                        case SecurityType.BlackScholesPutFendetix:
                            calc = new elbeRen.BlackScholes.OptionCalcBlackScholesPutFendetix();
                            break;
                        case SecurityType.FXBlackScholesCallFendetix:
                            calc = new elbeRen.FX.BlackScholes.FXOptionCalcBlackScholesCallFendetix();
                            break;
                        case SecurityType.FXBlackScholesPutFendetix:
                            calc = new elbeRen.FX.BlackScholes.FXOptionCalcBlackScholesPutFendetix();
                            break;
                        case SecurityType.FXCallDoubleOut:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallDoubleOut();
                            break;
                        case SecurityType.FXPutDoubleOut:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutDoubleOut();
                            break;
                        case SecurityType.FXCallWindowDownOut:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallWindowDownOut();
                            break;
                        case SecurityType.FXCallWindowUpOut:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallWindowUpOut();
                            break;
                        case SecurityType.FXPutWindowDownOut:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowDownOut();
                            break;
                        case SecurityType.FXPutWindowUpOut:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowUpOut();
                            break;
                        case SecurityType.FXBinaryCallWindow:
                            calc = new elbeRen.FX.Binary.FXOptionCalcBinaryCallWindow();
                            break;
                        case SecurityType.FXBinaryPutWindow:
                            calc = new elbeRen.FX.Binary.FXOptionCalcBinaryPutWindow();
                            break;
                        case SecurityType.FXTouchCallWindow:
                            calc = new elbeRen.FX.Binary.FXOptionCalcTouchCallWindow();
                            break;
                        case SecurityType.FXTouchPutWindow:
                            calc = new elbeRen.FX.Binary.FXOptionCalcTouchPutWindow();
                            break;
                        case SecurityType.FXDoubleTouchWindow:
                            calc = new elbeRen.FX.Binary.FXOptionCalcDoubleTouchWindow();
                            break;
                        case SecurityType.FXDoubleNoTouchWindow:
                            calc = new elbeRen.FX.Binary.FXOptionCalcDoubleNoTouchWindow();
                            break;
                        case SecurityType.FXCallWindowDownIn:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallWindowDownIn();
                            break;
                        case SecurityType.FXCallWindowUpIn:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallWindowUpIn();
                            break;
                        case SecurityType.FXPutWindowDownIn:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowDownIn();
                            break;
                        case SecurityType.FXPutWindowUpIn:
                            calc = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowUpIn();
                            break;
                    }
                }

                // Reached when no type was suggested or the suggested value matched no case; the
                // element's series then chooses between the Black-Scholes call and put, with every
                // non-Call series giving the put.
                if (calc == null)
                {
                    if (element.Series == OptionSeries.Call)
                        calc = new elbeRen.BlackScholes.OptionCalcBlackScholesCall();
                    else
                        calc = new elbeRen.BlackScholes.OptionCalcBlackScholesPut();
                }

                // Conventions are written only when the symbol carries them; otherwise the
                // calculator keeps the values it already had.
                if (element.Symbol.SuggestedPremiumConvention.HasValue)
                    calc.PremiumConvention = element.Symbol.SuggestedPremiumConvention.Value;
                if (element.Symbol.SuggestedDeltaConvention.HasValue)
                    calc.DeltaConvention = element.Symbol.SuggestedDeltaConvention.Value;
                // Expiry and strike are copied with no check on their values.
                calc.ExpiryDate = element.Expiry;
                calc.Strike = element.Strike;
                return calc;
            }
            catch
            {
                // Any exception in the block above, from a constructor or a property setter, ends
                // here and gives null instead of a half-configured calculator.
                return null;
            }
        }

        /// <summary>
        /// Works out which OptionCalcRequiredInputs flags a calculator type needs, using exact Type
        /// equality, so a subclass of a listed type matches nothing and gets only STRIKE. Barrier
        /// types add their flags to STRIKE with |=, while binary, touch and double touch types
        /// assign with =, which drops STRIKE. For example FXOptionCalcBarrierEuropeanCallWindowUpIn
        /// yields STRIKE, UPPER_BARRIER, FOREIGN_RISK_FREE_RATE, PREMIUM_CONVENTION,
        /// DELTA_CONVENTION and both window dates, while FXOptionCalcBinaryCall yields
        /// UPPER_BARRIER, FOREIGN_RISK_FREE_RATE and both conventions without STRIKE.
        /// </summary>
        internal static OptionCalcRequiredInputs GetRequiredInputs(Type type)
        {
            // STRIKE is the starting set; a null or unlisted type returns only this flag.
            OptionCalcRequiredInputs inputs = OptionCalcRequiredInputs.STRIKE;
            if (type == null)
                return inputs;

            // Only the plain Black-Scholes pair adds FOREIGN_RISK_FREE_RATE here; the BAW,
            // binomial, finite-difference and future calculators that CreateCalculator builds are
            // not listed and keep STRIKE alone.
            if (type == typeof(elbeRen.BlackScholes.OptionCalcBlackScholesCall))
                inputs |= OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE;
            if (type == typeof(elbeRen.BlackScholes.OptionCalcBlackScholesPut))
                inputs |= OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE;
            // FX vanillas need the foreign rate plus both the premium and the delta convention.
            if (type == typeof(elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall))
                inputs |= OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesPut))
                inputs |= OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;

            // Down barrier types need LOWER_BARRIER; their window variants also need
            // WINDOW_START_DATE and WINDOW_END_DATE.
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallDownIn))
                inputs |= OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallDownOut))
                inputs |= OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallWindowDownOut))
                inputs |= OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION | OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallWindowDownIn))
                inputs |= OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION | OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutDownIn))
                inputs |= OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutDownOut))
                inputs |= OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowDownOut))
                inputs |= OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION | OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowDownIn))
                inputs |= OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION | OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;

            // Up barrier types take UPPER_BARRIER in place of LOWER_BARRIER, with the same rule
            // that window variants also need both window dates.
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpIn))
                inputs |= OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut))
                inputs |= OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallWindowUpOut))
                inputs |= OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION | OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallWindowUpIn))
                inputs |= OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION | OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutUpIn))
                inputs |= OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutUpOut))
                inputs |= OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowUpOut))
                inputs |= OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION | OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowUpIn))
                inputs |= OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION | OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;

            // From here the flags are assigned rather than OR-ed in; calls and call windows use
            // UPPER_BARRIER, puts and put windows use LOWER_BARRIER.
            if (type == typeof(elbeRen.FX.Binary.FXOptionCalcBinaryCall))
                inputs = OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Binary.FXOptionCalcBinaryPut))
                inputs = OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Binary.FXOptionCalcBinaryCallWindow))
                inputs = OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION | OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;
            if (type == typeof(elbeRen.FX.Binary.FXOptionCalcBinaryPutWindow))
                inputs = OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION | OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;
            if (type == typeof(elbeRen.FX.Binary.FXOptionCalcTouchCall))
                inputs = OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Binary.FXOptionCalcTouchPut))
                inputs = OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Binary.FXOptionCalcTouchCallWindow))
                inputs = OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION | OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;
            if (type == typeof(elbeRen.FX.Binary.FXOptionCalcTouchPutWindow))
                inputs = OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION | OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;
            // Double touch and double no-touch variants need both barriers, and their window
            // variants both window dates as well.
            if (type == typeof(elbeRen.FX.Binary.FXOptionCalcDoubleTouch))
                inputs = OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Binary.FXOptionCalcDoubleTouchWindow))
                inputs = OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION | OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;
            if (type == typeof(elbeRen.FX.Binary.FXOptionCalcDoubleNoTouch))
                inputs = OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Binary.FXOptionCalcDoubleNoTouchWindow))
                inputs = OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION | OptionCalcRequiredInputs.WINDOW_START_DATE | OptionCalcRequiredInputs.WINDOW_END_DATE;

            // Double-out barriers go back to |=, so they keep STRIKE and need both barriers, with
            // no window dates.
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallDoubleOut))
                inputs |= OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;
            if (type == typeof(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutDoubleOut))
                inputs |= OptionCalcRequiredInputs.UPPER_BARRIER | OptionCalcRequiredInputs.LOWER_BARRIER | OptionCalcRequiredInputs.FOREIGN_RISK_FREE_RATE | OptionCalcRequiredInputs.PREMIUM_CONVENTION | OptionCalcRequiredInputs.DELTA_CONVENTION;

            // Each test compares against a different type, so at most one branch fires and the
            // order of the tests does not change the result.
            return inputs;
        }

        /// <summary>
        /// Stores a new volatility on calc and recalculates. When force is false and the helper
        /// value of the gap to calc's current volatility is below double.Epsilon, calc is left
        /// untouched and no recalculation happens. A negative input is raised to 0 before it is
        /// stored.
        /// </summary>
        internal static void ApplyClampedPrice(OptionCalc calc, double volatility, bool force)
        {
            if (!force && BinomialPricer.TransformValue(volatility - calc.GetVolatilityValue(), 'y', 124) < double.Epsilon)
                return;
            if (volatility < 0d)
                volatility = 0d;
            if (volatility > 10000d)
                volatility = 20d;
            calc.SetVolatilityValue(volatility);
            // Recalculate runs only after the new value is stored, and with force true it runs
            // even when the value did not change.
            calc.Recalculate();
        }

        /// <summary>
        /// Runs calc's own implied-volatility routine, then clamps a successful result to the range
        /// 0.2 to 1000 and, when applyResult is true, stores the clamped value with SetVolatility.
        /// A failed result is returned exactly as GetImpliedVolatility gave it, with no clamping
        /// and no storing here. For example a solved 0.05 becomes 0.2 and a solved 1500 becomes
        /// 1000.
        /// </summary>
        internal static double ComputeClampedVolatility(OptionCalc calc, double price, bool applyResult, int decimals, double minVolatility, double maxVolatility, double initialGuess)
        {
            bool failed;
            // All tuning arguments, applyResult included, go through to GetImpliedVolatility
            // unchanged.
            double volatility = calc.GetImpliedVolatility(price, out failed, applyResult, decimals, minVolatility, maxVolatility, initialGuess);
            if (failed)
                return volatility;
            if (volatility < 0.2)
                volatility = 0.2;
            else if (volatility > 1000d)
                volatility = 1000d;
            if (applyResult)
                calc.SetVolatility(volatility, false);
            return volatility;
        }

        /// <summary>
        /// Returns calc's values at evenly spaced underlying prices from the low end of the range,
        /// or null for fewer than one point, for a span whose helper value is below double.Epsilon,
        /// or on any exception. The step is the span divided by points, so the high end itself is
        /// never priced: minPrice 90, maxPrice 110 and 4 points give prices at 90, 95, 100 and 105.
        /// </summary>
        internal static double[] ComputePriceCurve(OptionCalc calc, double minPrice, double maxPrice, int points, DateTime analysisDate)
        {
            try
            {
                if (points < 1)
                    return null;
                if (BinomialPricer.TransformValue(maxPrice - minPrice, '\u023B', 574) < double.Epsilon)
                    return null;
                // Reversed bounds are swapped so the curve always runs from the lower price upward
                // and the step is positive.
                if (minPrice > maxPrice)
                {
                    double swap = minPrice;
                    minPrice = maxPrice;
                    maxPrice = swap;
                }

                double[] values = new double[points];
                double price = minPrice;
                double step = (maxPrice - minPrice) / points;

                // When the IsOnOrAfter check of analysisDate against calc.ExpiryDate holds, values
                // come straight from GetPayoffAtExpiry on calc itself and no copy is made.
                if (elbeRen.FX.Binary.FXOptionCalcDoubleNoTouch.IsOnOrAfter(analysisDate, calc.ExpiryDate, 406, 385))
                {
                    for (int i = 0; i < points; i++)
                    {
                        values[i] = calc.GetPayoffAtExpiry(price);
                        price += step;
                    }
                }
                else
                {
                    // Otherwise a copy is priced at analysisDate; the inputs set below go to the
                    // copy, and the using block disposes it when the curve is done.
                    using (OptionCalc copy = calc.CreateCopy())
                    {
                        // Calculation is switched off while the analysis date changes and switched
                        // on inside the loop before Price is read; from the second point on it is
                        // already on when UnderlyingPrice is set.
                        copy.CalcEnabled = false;
                        copy.AnalysisDate = analysisDate;
                        for (int i = 0; i < points; i++)
                        {
                            copy.UnderlyingPrice = price;
                            copy.CalcEnabled = true;
                            values[i] = copy.Price;
                            price += step;
                        }
                    }
                }
                return values;
            }
            catch
            {
                // Any exception, from the copy or from the payoff call, yields null rather than a
                // partly filled array.
                return null;
            }
        }

        /// <summary>
        /// Fills a PayoffData over a price range with three price curves, at nowDate, at expiryDate
        /// and at monteCarloDate, plus delta, gamma, theta, vega and rho curves at nowDate. The
        /// guards match ComputePriceCurve: fewer than one point or a span whose helper value is
        /// below double.Epsilon give null, reversed bounds are swapped, and any exception gives
        /// null. Each curve restarts at minPrice and advances by payoff.Step.
        /// </summary>
        internal static PayoffData BuildPayoffData(OptionCalc calc, double minPrice, double maxPrice, int points, DateTime expiryDate, DateTime nowDate, DateTime monteCarloDate)
        {
            try
            {
                if (points < 1)
                    return null;
                if (BinomialPricer.TransformValue(maxPrice - minPrice, '\u015B', 350) < double.Epsilon)
                    return null;
                if (minPrice > maxPrice)
                {
                    double swap = minPrice;
                    minPrice = maxPrice;
                    maxPrice = swap;
                }

                // The result records the range, the point count and all three analysis dates
                // alongside the curves it will hold.
                PayoffData payoff = new PayoffData
                {
                    XMin = minPrice,
                    XMax = maxPrice,
                    NumPoints = points,
                    AtNowAnalysisDate = nowDate,
                    AtExpiryAnalysisDate = expiryDate,
                    AtMontecarloAnalysisDate = monteCarloDate
                };
                double price = minPrice;
                // The spacing comes from the Step property of the new PayoffData, read after XMin,
                // XMax and NumPoints are set, rather than being computed here.
                double step = payoff.Step;

                using (OptionCalc copy = calc.CreateCopy())
                {
                    copy.CalcEnabled = false;
                    copy.AnalysisDate = nowDate;
                    // One pass reads the now price and its five Greeks from the same calculation
                    // at each point, so the Greek curves line up index for index with AtNow.
                    for (int i = 0; i < points; i++)
                    {
                        copy.UnderlyingPrice = price;
                        copy.CalcEnabled = true;
                        payoff.AtNow[i] = copy.Price;
                        payoff.DeltaCurve[i] = copy.Delta;
                        payoff.GammaCurve[i] = copy.Gamma;
                        payoff.ThetaCurve[i] = copy.Theta;
                        payoff.VegaCurve[i] = copy.Vega;
                        payoff.RhoCurve[i] = copy.Rho;
                        price += step;
                    }
                }

                // price is reset because the loop above left it one step past the last point.
                price = minPrice;
                // As in ComputePriceCurve, when the IsOnOrAfter check of expiryDate against
                // calc.ExpiryDate holds the expiry curve is the payoff from calc; otherwise a
                // fresh copy is priced at expiryDate.
                if (elbeRen.FX.Binary.FXOptionCalcDoubleNoTouch.IsOnOrAfter(expiryDate, calc.ExpiryDate, 520, 543))
                {
                    for (int i = 0; i < points; i++)
                    {
                        payoff.AtExpiry[i] = calc.GetPayoffAtExpiry(price);
                        price += step;
                    }
                }
                else
                {
                    using (OptionCalc copy = calc.CreateCopy())
                    {
                        copy.CalcEnabled = false;
                        copy.AnalysisDate = expiryDate;
                        for (int i = 0; i < points; i++)
                        {
                            copy.UnderlyingPrice = price;
                            copy.CalcEnabled = true;
                            payoff.AtExpiry[i] = copy.Price;
                            price += step;
                        }
                    }
                }

                // The Monte Carlo curve reuses earlier work where it can: a date matching
                // expiryDate copies AtExpiry; a date matching nowDate, DateTime.MinValue or
                // DateTime.MaxValue, or one whose year is below 1970, copies AtNow; only any other
                // date is priced on a third copy.
                if (PricingKernel.DatesMatch(monteCarloDate, expiryDate, 18, 'D'))
                {
                    // Copies NumPoints entries, the same count the pricing loops fill.
                    Array.Copy(payoff.AtExpiry, payoff.AtMontecarlo, payoff.NumPoints);
                }
                else if (PricingKernel.DatesMatch(monteCarloDate, nowDate, 746, '\u02BC')
                    || PricingKernel.DatesMatch(monteCarloDate, DateTime.MinValue, 916, '\u03C2')
                    || PricingKernel.DatesMatch(monteCarloDate, DateTime.MaxValue, 801, '\u0377')
                    || OptionPricer.ExtractYear(ref monteCarloDate, 414, 463) < 1970)
                {
                    Array.Copy(payoff.AtNow, payoff.AtMontecarlo, payoff.NumPoints);
                }
                else
                {
                    // price restarts at minPrice, and the third copy is made from calc, not from
                    // either earlier copy.
                    price = minPrice;
                    using (OptionCalc copy = calc.CreateCopy())
                    {
                        copy.CalcEnabled = false;
                        copy.AnalysisDate = monteCarloDate;
                        for (int i = 0; i < points; i++)
                        {
                            copy.UnderlyingPrice = price;
                            copy.CalcEnabled = true;
                            payoff.AtMontecarlo[i] = copy.Price;
                            price += step;
                        }
                    }
                }
                return payoff;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Converts a premium according to calc's premium convention by dividing by a market
        /// quantity: DomesticPips and unlisted conventions return it unchanged, ForeignPercent
        /// divides by the underlying price, DomesticPercent by the strike and ForeignPips by their
        /// product. Each division happens only when IsValidInput accepts the divisor; otherwise the
        /// premium comes back unchanged instead of failing. For example premium 0.02 with
        /// underlying 1.25 under ForeignPercent gives 0.016.
        /// </summary>
        internal static double ConvertPremium(OptionCalc calc, double premium)
        {
            switch (calc.GetPremiumConvention())
            {
                case FXPremiumConvention.DomesticPips:
                    return premium;
                case FXPremiumConvention.ForeignPercent:
                    if (BarrierPricing2.IsValidInput(calc.UnderlyingPrice, '\u02AC', 694))
                        return premium / calc.UnderlyingPrice;
                    return premium;
                case FXPremiumConvention.DomesticPercent:
                    if (BarrierPricing2.IsValidInput(calc.Strike, '\u01CD', 471))
                        return premium / calc.Strike;
                    return premium;
                case FXPremiumConvention.ForeignPips:
                    // For underlying 1.25 and strike 1.30 the divisor is 1.625, so a premium of
                    // 0.02 becomes about 0.0123.
                    double divisor = calc.UnderlyingPrice * calc.Strike;
                    if (BarrierPricing2.IsValidInput(divisor, '\u0158', 322))
                        return premium / divisor;
                    return premium;
                default:
                    return premium;
            }
        }

        /// <summary>
        /// Refreshes calc's Greeks and time value, handling degenerate inputs itself. It does
        /// nothing while CalcEnabled is false, resets results when strike or underlying is not
        /// positive or either date matches DateTime.MinValue, and writes fixed values when
        /// volatility is at most 0.1 or time to expiry is below a small threshold. Otherwise it
        /// computes the extra Greeks only for calculators without their own, then the time value.
        /// </summary>
        internal static void UpdateGreeks(OptionCalc calc)
        {
            if (!calc.CalcEnabled)
                return;

            // A non-positive strike or underlying price, or an expiry or analysis date matching
            // DateTime.MinValue, ends here with ResetResults and nothing else written.
            if (calc.Strike <= 0d
                || calc.UnderlyingPrice <= 0d
                || PricingKernel.DatesMatch(calc.ExpiryDate, DateTime.MinValue, 898, '\u03D4')
                || PricingKernel.DatesMatch(calc.AnalysisDate, DateTime.MinValue, 209, '\u0087'))
            {
                calc.ResetResults();
                return;
            }

            // Low-volatility branch: price and every Greek except delta are set to 0, and delta is
            // set from moneyness alone.
            if (calc.Volatility <= 0.1)
            {
                // When the helper value of spot minus strike is below double.Epsilon the option
                // counts as at the money and delta is 0.5 for a call, -0.5 otherwise; above the
                // strike a call gets 1 and a put 0, below it a call gets 0 and a put -1. For
                // example spot 105, strike 100 and a put give delta 0.
                if (BinomialPricer.TransformValue(calc.UnderlyingPrice - calc.Strike, '\u00C0', 197) < double.Epsilon)
                    calc.SetDelta(calc.Series == OptionSeries.Call ? 0.5 : -0.5);
                else if (calc.UnderlyingPrice > calc.Strike)
                    calc.SetDelta(calc.Series == OptionSeries.Call ? 1d : 0d);
                else
                    calc.SetDelta(calc.Series == OptionSeries.Call ? 0d : -1d);

                calc.SetPrice(0d);
                calc.SetGamma(0d);
                calc.SetTheta(0d);
                calc.SetVega(0d);
                calc.SetRho(0d);
                calc.SetVanna(0d);
                calc.SetCharm(0d);
                calc.SetSpeed(0d);
                calc.SetZomma(0d);
                calc.SetColor(0d);
                calc.SetVeta(0d);
                calc.SetVomma(0d);
                calc.SetUltima(0d);
                calc.SetTimeValue(0d);
                return;
            }

            // Near-expiry branch: the price becomes the payoff at the current underlying price and
            // every Greek except delta becomes 0.
            if (calc.GetTimeToExpiry() < 3.858024691358025e-08)
            {
                calc.SetPrice(calc.GetPayoffAtExpiry(calc.UnderlyingPrice));
                double sign = calc.Series == OptionSeries.Put ? -1d : 1d;
                // Delta is 1, or -1 for a put, when IsValidInput accepts the payoff price, and 0
                // when it does not; any series other than Put takes the positive sign.
                calc.SetDelta(BarrierPricing2.IsValidInput(calc.Price, '\u00A0', 186) ? sign : 0d);
                calc.SetGamma(0d);
                calc.SetTheta(0d);
                calc.SetVega(0d);
                calc.SetRho(0d);
                calc.SetVanna(0d);
                calc.SetCharm(0d);
                calc.SetSpeed(0d);
                calc.SetZomma(0d);
                calc.SetColor(0d);
                calc.SetVeta(0d);
                calc.SetVomma(0d);
                calc.SetUltima(0d);
                calc.SetTimeValue(0d);
                return;
            }

            // Exceptions from either step are swallowed, so a failure leaves the values already
            // stored, and the time value is skipped when UpdateFirstOrderGreeks throws.
            try
            {
                // Calculators whose HasOwnGreeks is true keep their own vanna through ultima; only
                // their time value is recomputed here.
                if (!calc.HasOwnGreeks())
                    UpdateFirstOrderGreeks(calc);
                UpdateTimeValue(calc);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills vanna, charm, speed, zomma, color, veta, vomma and ultima from closed-form terms
        /// built from spot, strike, volatility, rate and time, with no foreign-rate term.
        /// calc.Volatility is divided by 100, so 25 becomes 0.25, while GetRiskFreeRate is used as
        /// returned. When either the scaled volatility or the time to expiry is below
        /// double.Epsilon all eight values are set to 0 and nothing else is computed.
        /// </summary>
        internal static void UpdateFirstOrderGreeks(OptionCalc calc)
        {
            double spot = calc.UnderlyingPrice;
            double strike = calc.Strike;
            double volatility = calc.Volatility / 100d;
            double rate = calc.GetRiskFreeRate();
            double time = calc.GetTimeToExpiry();

            if (volatility < double.Epsilon || time < double.Epsilon)
            {
                calc.SetVanna(0d);
                calc.SetCharm(0d);
                calc.SetSpeed(0d);
                calc.SetZomma(0d);
                calc.SetColor(0d);
                calc.SetVeta(0d);
                calc.SetVomma(0d);
                calc.SetUltima(0d);
                return;
            }

            // sqrtTime and volatilitySquared come from PowerOf with exponents 0.5 and 2 and feed
            // every later term.
            double sqrtTime = FxPricingMath.PowerOf(time, 0.5, 372, '\u0155');
            double volatilitySquared = FxPricingMath.PowerOf(volatility, 2d, 1, ' ');

            // logMoneyness stays 0 when the helper value of the strike is not above double.Epsilon
            // or spot divided by strike is not positive, so those inputs give d1 from the drift
            // term alone.
            double logMoneyness = 0d;
            if (BinomialPricer.TransformValue(strike, '\u032D', 808) > double.Epsilon)
            {
                double moneyness = spot / strike;
                if (moneyness > 0d)
                    logMoneyness = BinomialPricer.TransformValue(moneyness, '\u03F9', 1023);
            }

            // d1 is logMoneyness plus rate and half the variance times time, all divided by
            // volatility times sqrtTime; d2 is d1 less volatility times sqrtTime.
            double drift = (rate + 0.5 * volatilitySquared) * time;
            double volTime = volatility * sqrtTime;
            double d1 = (logMoneyness + drift) / volTime;
            double d2 = d1 - volatility * sqrtTime;
            double d1Squared = FxPricingMath.PowerOf(d1, 2d, 4, '%');
            // density applies PowerOf with exponent 0.5 to ScaleValue of minus half d1Squared,
            // divided by 6.283185307179586, which is 2π.
            double density = FxPricingMath.PowerOf(elbeRen.FutureBinomial.OptionCalcFutureBinomialCall.ScaleValue(-d1Squared / 2d, 981, 1008) / 6.283185307179586, 0.5, 307, '\u0112');
            // This vega is spot times sqrtTime times density over 100; it is only passed on for
            // vomma and ultima and is never stored on calc.
            double vega = spot * sqrtTime * density / 100d;

            double vanna, charm, speed, zomma, color, veta, vomma, ultima;
            // All eight results come back as out values and are written to calc together
            // afterwards.
            ComputeGreekValues(spot, volatility, rate, time, vega, volatilitySquared, sqrtTime, density, d1, d2, d1Squared,
                out vanna, out charm, out speed, out zomma, out color, out veta, out vomma, out ultima);

            calc.SetVanna(vanna);
            calc.SetCharm(charm);
            calc.SetSpeed(speed);
            calc.SetZomma(zomma);
            calc.SetColor(color);
            calc.SetVeta(veta);
            calc.SetVomma(vomma);
            calc.SetUltima(ultima);
        }

        /// <summary>
        /// Pure arithmetic on precomputed d1, d2, density and their companions; it reads no
        /// calculator state and has no side effects. Each result has its own fixed divisor: vanna,
        /// vomma and ultima 100, charm and color 365, veta 36500. Callers must pass volatility as a
        /// fraction, with sqrtTime, d1Squared and volatilitySquared consistent with it, since none
        /// of them is recomputed here.
        /// </summary>
        internal static void ComputeGreekValues(double spot, double volatility, double rate, double time, double vega, double volatilitySquared, double sqrtTime, double density, double d1, double d2, double d1Squared,
            out double vanna, out double charm, out double speed, out double zomma, out double color, out double veta, out double vomma, out double ultima)
        {
            double d1d2 = d1 * d2;
            double volTime = volatility * sqrtTime;
            double twoTime = 2d * time;
            // rateTerm is twice rate times time and is shared by charm and color; for rate 0.05
            // and time 0.5, twoTime is 1 and rateTerm is 0.05.
            double rateTerm = rate * twoTime;

            vanna = -density * d2 / volatility / 100d;
            // charm takes rateTerm minus d2 times volTime, over twoTime times volTime, scaled by
            // minus the density.
            charm = -density * (rateTerm - d2 * volTime) / (twoTime * volTime) / 365d;
            speed = -density / (spot * spot * volTime) * (d1 / volTime + 1d);
            zomma = density * (d1d2 - 1d) / (spot * volatilitySquared * sqrtTime);
            color = -density / (2d * spot * time * volTime) * (1d + (rateTerm - d2 * volTime) / volTime * d1) / 365d;
            veta = spot * density * sqrtTime * (rate * d1 / volTime - (1d + d1d2) / twoTime) / 36500d;
            vomma = vega * d1d2 / volatility / 100d;
            ultima = -vega / volatilitySquared * (d1d2 * (1d - d1d2) + d1Squared + d2 * d2) / 100d;
        }

        /// <summary>
        /// Fills the same eight Greeks as UpdateFirstOrderGreeks from the formulas that include
        /// calc.ForeignRiskFreeRate, with a sign for call or put. The foreign rate and volatility
        /// are divided by 100 before use, while GetRiskFreeRate is passed as returned.
        /// </summary>
        internal static void UpdateDerivedGreeks(OptionCalc calc)
        {
            // Zeros the eight values when the helper value of the strike is negative, the helper
            // value of the underlying is below double.Epsilon, or the time to expiry is below
            // double.Epsilon.
            if (BinomialPricer.TransformValue(calc.Strike, '\u038A', 911) < 0d
                || BinomialPricer.TransformValue(calc.UnderlyingPrice, '<', 57) < double.Epsilon
                || calc.GetTimeToExpiry() < double.Epsilon)
            {
                calc.SetVanna(0d);
                calc.SetCharm(0d);
                calc.SetSpeed(0d);
                calc.SetZomma(0d);
                calc.SetColor(0d);
                calc.SetVeta(0d);
                calc.SetVomma(0d);
                calc.SetUltima(0d);
                return;
            }

            int sign;
            // A series other than Call or Put returns here without writing anything, so earlier
            // values stay in place.
            if (calc.Series == OptionSeries.Call)
                sign = 1;
            else if (calc.Series == OptionSeries.Put)
                sign = -1;
            else
                return;

            double vanna, charm, speed, zomma, color, veta, vomma, ultima;
            ComputeFxSecondOrderGreeks(calc.UnderlyingPrice, calc.Strike, calc.GetRiskFreeRate(), calc.ForeignRiskFreeRate * 0.01, calc.Volatility * 0.01, calc.GetTimeToExpiry(), sign,
                out vanna, out charm, out speed, out zomma, out color, out veta, out vomma, out ultima);

            calc.SetVanna(vanna);
            calc.SetCharm(charm);
            calc.SetSpeed(speed);
            calc.SetZomma(zomma);
            calc.SetColor(color);
            calc.SetVeta(veta);
            calc.SetVomma(vomma);
            calc.SetUltima(ultima);
        }

        /// <summary>
        /// Entry point for implied volatility: calculators with Exotic false go to the bisection
        /// search, which stores a value on calc only in its zero-returning failure cases, while
        /// exotic ones go to the exotic search and, when applyResult is true, have whatever it
        /// returns stored, a failure value included. The volatility bounds and initial guess are
        /// passed only on the exotic path.
        /// </summary>
        internal static double ComputeImpliedVolatility(OptionCalc calc, double price, out bool failed, bool applyResult = false, int decimals = -1, double minVolatility = double.NaN, double maxVolatility = double.NaN, double initialGuess = double.NaN)
        {
            if (!calc.Exotic)
                return ComputeImpliedVolatilityBisection(calc, price, out failed, applyResult, decimals);

            double volatility = ComputeExoticImpliedVolatility(calc, price, out failed, decimals, minVolatility, maxVolatility, initialGuess);
            if (applyResult)
                calc.SetVolatility(volatility, false);
            return volatility;
        }

        /// <summary>
        /// Estimates moves by repricing a copy four ways, each compared with calc's current Price:
        /// a 1% rise over the given underlyingPrice, a shifted analysis date, one more unit of
        /// volatility and one more unit of risk-free rate. The price scenario also yields the delta
        /// move. All five outputs start at 0, so a null calc returns zeros.
        /// </summary>
        internal static void ComputeFiniteDifferenceGreeks(OptionCalc calc, double underlyingPrice, out double priceChange, out double deltaChange, out double timeChange, out double volatilityChange, out double rateChange)
        {
            priceChange = 0d;
            deltaChange = 0d;
            timeChange = 0d;
            volatilityChange = 0d;
            rateChange = 0d;
            if (calc == null)
                return;

            // Base price and delta are read from calc before the copy exists, so every move is
            // measured from calc's state on entry.
            double basePrice = calc.Price;
            double baseDelta = calc.Delta;
            using (OptionCalc copy = calc.CreateCopy())
            {
                // The bump is applied to the underlyingPrice argument, not to
                // calc.UnderlyingPrice; with underlyingPrice 100 the copy is priced at 101.
                copy.UnderlyingPrice = underlyingPrice * 1.01;
                double shiftedPrice = copy.Price;
                double shiftedDelta = copy.Delta;
                priceChange = shiftedPrice - basePrice;
                deltaChange = shiftedDelta - baseDelta;

                // Each later scenario restores the input the previous one changed before bumping
                // the next, so only one input differs from calc at a time.
                copy.CalcEnabled = false;
                copy.UnderlyingPrice = calc.UnderlyingPrice;
                DateTime analysisDate = calc.AnalysisDate;
                TimeSpan remaining = elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpIn.TimeBetween(calc.ExpiryDate, calc.AnalysisDate, 31, '\u000F');
                // The analysis date moves by 0.01 times the ComputeDayFraction result for the span
                // TimeBetween gives between expiry and analysis date, applied through
                // AddDaysToDate.
                copy.AnalysisDate = elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallDownIn.AddDaysToDate(ref analysisDate, elbeRen.FiniteDifference.OptionCalcFiniteDiffAmericanPut.ComputeDayFraction(ref remaining, 1000, 903) * 0.01, 431, 441);
                copy.CalcEnabled = true;
                timeChange = copy.Price - basePrice;

                copy.CalcEnabled = false;
                copy.AnalysisDate = calc.AnalysisDate;
                // The volatility bump is one unit in calc.Volatility's own scale, and the rate
                // bump below is one unit of RiskFreeRate, after volatility is put back.
                copy.Volatility = calc.Volatility + 1d;
                copy.CalcEnabled = true;
                volatilityChange = copy.Price - basePrice;

                copy.CalcEnabled = false;
                copy.Volatility = calc.Volatility;
                copy.RiskFreeRate = calc.RiskFreeRate + 1d;
                copy.CalcEnabled = true;
                rateChange = copy.Price - basePrice;
            }
        }

        /// <summary>
        /// Sets time value as price minus intrinsic value, using an underlying price reduced by
        /// dividends: TheoreticalDividends is subtracted, unless a non-empty Dividends list exists,
        /// in which case AdjustedSpot computes it from the list, dates and rate. A call counts as
        /// in the money when the adjusted spot is at least the strike; every other series is
        /// handled as a put.
        /// </summary>
        private static void UpdateTimeValue(OptionCalc calc)
        {
            double adjustedSpot = calc.UnderlyingPrice - calc.TheoreticalDividends;
            if (calc.Dividends != null && calc.Dividends.Items.Count > 0)
                adjustedSpot = OptionPricingMath2.AdjustedSpot(calc.Dividends, calc.UnderlyingPrice, calc.AnalysisDate, calc.ExpiryDate, calc.GetRiskFreeRate(), 'P', 'K');

            if (calc.Series == OptionSeries.Call)
            {
                // A call priced 7 with adjusted spot 105 and strike 100 gets 7 - 5 = 2; out of the
                // money the whole price is time value.
                if (adjustedSpot >= calc.Strike)
                    calc.SetTimeValue(calc.Price - (adjustedSpot - calc.Strike));
                else
                    calc.SetTimeValue(calc.Price);
                return;
            }

            // A put priced 4 with adjusted spot 97 and strike 100 gets 4 - 3 = 1; at adjusted spot
            // equal to strike the intrinsic part is 0 in either branch.
            if (adjustedSpot <= calc.Strike)
                calc.SetTimeValue(calc.Price - (calc.Strike - adjustedSpot));
            else
                calc.SetTimeValue(calc.Price);
        }

        /// <summary>
        /// Closed-form second-order Greeks with both a domestic and a foreign rate, where
        /// foreignDiscount, from ScaleValue of minus foreignRate times time, multiplies most terms.
        /// sign is +1 for calls and -1 for puts and enters only through the cumulative value of
        /// sign times d1 and the charm terms. The raw values are rescaled at the end.
        /// </summary>
        private static void ComputeFxSecondOrderGreeks(double spot, double strike, double rate, double foreignRate, double volatility, double time, int sign,
            out double vanna, out double charm, out double speed, out double zomma, out double color, out double veta, out double vomma, out double ultima)
        {
            double halfVariance = volatility * volatility * 0.5;
            double foreignDiscount = elbeRen.FutureBinomial.OptionCalcFutureBinomialCall.ScaleValue(-foreignRate * time, 275, 310);
            double logMoneyness = BinomialPricer.TransformValue(spot / strike, '\u027E', 632);
            double sqrtTime = elbeRen.FutureBinomial.OptionCalcFutureBinomialCall.ScaleValue(time, 632, 604);
            double volTime = volatility * sqrtTime;
            // d1 and d2 use the rate difference rate minus foreignRate, with half the variance
            // added for d1 and subtracted for d2.
            double d1 = (logMoneyness + (rate - foreignRate + halfVariance) * time) / volTime;
            double d2 = (logMoneyness + (rate - foreignRate - halfVariance) * time) / volTime;

            // Only charm reads the cumulative value; every other term uses density, the Gaussian
            // weight at the unsigned d1.
            double cumulativeD1 = NormalDistribution.NormalCumulativeDistribution(sign * d1);
            double density = NormalDistribution.GaussianWeight(d1);
            double d1Squared = d1 * d1;
            double d1d2 = d1 * d2;
            double twoTimeVol = 2d * time * volTime;
            double charmTerm = 2d * (rate - foreignRate) * time - d2 * volTime;
            // vega here is a working value for ultima and is not returned.
            double vega = spot * foreignDiscount * sqrtTime * density;

            speed = -foreignDiscount * density / (spot * spot * volTime) * (d1 / volTime + 1d);
            charm = -sign * foreignRate * foreignDiscount * cumulativeD1 + sign * foreignDiscount * density * (charmTerm / twoTimeVol);
            color = -foreignDiscount * density / (2d * spot * time * volTime) * (2d * foreignRate * time + 1d + charmTerm / twoTimeVol * d1);
            vomma = spot * foreignDiscount * sqrtTime * density * d1d2 / volatility;
            vanna = -foreignDiscount * density * d2 / volatility;
            zomma = foreignDiscount * density * (d1d2 - 1d) / (spot * volatility * volatility * sqrtTime);
            veta = spot * density * sqrtTime * (rate * d1 / volTime - (1d + d1d2) / (2d * time));
            ultima = -vega / (volatility * volatility) * (d1d2 * (1d - d1d2) + d1Squared + d2 * d2) / 100d;

            // Final scaling: vanna and vomma by 0.01, charm and color by 0.0027397260273972603,
            // which is 1/365, veta by both factors, and ultima by a further 0.01 on top of the
            // earlier division by 100, so 10000 overall.
            vanna = vanna * 0.01;
            charm = charm * 0.0027397260273972603;
            color = color * 0.0027397260273972603;
            veta = veta * 0.01 * 0.0027397260273972603;
            vomma = vomma * 0.01;
            ultima = ultima * 0.01;
        }

        /// <summary>
        /// Bisection search for the volatility at which a copy of calc prices at the target. It
        /// fails returning calc.Volatility while CalcEnabled is false, and fails returning 0 when
        /// time to expiry or the target price is below double.Epsilon; in those two zero cases
        /// applyResult stores 0 on calc. A solved value is returned with failed false but is not
        /// stored on calc.
        /// </summary>
        private static double ComputeImpliedVolatilityBisection(OptionCalc calc, double price, out bool failed, bool applyResult = false, int decimals = -1)
        {
            failed = false;
            if (!calc.CalcEnabled)
            {
                failed = true;
                return calc.Volatility;
            }
            if (calc.GetTimeToExpiry() < double.Epsilon)
            {
                failed = true;
                if (applyResult)
                    calc.SetVolatility(0d, false);
                return 0d;
            }
            // With decimals above 0 the target goes through ScaleAndRound, and so does every trial
            // price below, so both sides of each comparison pass the same step.
            if (decimals > 0)
                price = VixVarianceCalculator.ScaleAndRound(price, -decimals, '\u02D6', 752);
            if (price < double.Epsilon)
            {
                failed = true;
                if (applyResult)
                    calc.SetVolatility(0d, false);
                return 0d;
            }

            // Without a current volatility above double.Epsilon the bracket starts at 0.2 to 60
            // with 30 as the first guess; otherwise the first guess is calc.Volatility and the
            // upper end twice that, capped at 1000. For example calc.Volatility 25 gives upper 50
            // and first guess 25.
            double upper = 60d;
            double lower = 0.2;
            double mid = 30d;
            bool expanding = true;
            if (calc.Volatility > double.Epsilon)
            {
                upper = 2d * calc.Volatility;
                if (upper > 1000d)
                    upper = 1000d;
                mid = calc.Volatility;
            }
            // A Steps value below 1 is replaced by 50 on calc itself, so this call changes
            // calc.Steps, and that count bounds the iterations.
            if (calc.Steps < 1)
                calc.Steps = 50;

            double initialPrice = double.NaN;
            double current = 0d;
            using (OptionCalc copy = calc.CreateCopy())
            {
                // The copy prices without simulated Greeks and with TheoreticalDividends set to 0,
                // so the target is matched by a price that leaves theoretical dividends out.
                copy.CalcEnabled = false;
                copy.UseSimulatedGreeks = false;
                copy.TheoreticalDividends = 0d;
                copy.SetVolatility(mid, true);
                copy.CalcEnabled = true;
                current = copy.Price;
                if (decimals > 0)
                    current = VixVarianceCalculator.ScaleAndRound(current, -decimals, '\u03A9', 911);
                // initialPrice keeps the price at the first guess for the fallback checks after
                // the loop.
                initialPrice = current;

                // Each round stops once the helper value of the miss is below 1e-08. A trial price
                // too high makes mid the new upper end and ends expansion; too low makes mid the
                // new lower end and, while no trial has been too high, doubles the upper end. From
                // 25 with upper 50, a low price gives lower 25, upper 100, mid 62.5; a high price
                // at 62.5 then gives upper 62.5 and mid 43.75.
                for (int step = 0; step < calc.Steps; step++)
                {
                    if (BinomialPricer.TransformValue(current - price, '\u02D6', 723) < 1e-08)
                        break;
                    if (current > price)
                    {
                        upper = mid;
                        expanding = false;
                    }
                    if (current < price)
                    {
                        lower = mid;
                        if (expanding)
                            upper *= 2d;
                    }
                    // The bracket ends are clamped to 0.2 and 1000 each round before the new
                    // midpoint is taken.
                    if (lower < 0.2)
                        lower = 0.2;
                    if (upper > 1000d)
                        upper = 1000d;
                    mid = (upper + lower) / 2d;
                    copy.SetVolatility(mid, false);
                    current = copy.Price;
                    if (decimals > 0)
                        current = VixVarianceCalculator.ScaleAndRound(current, -decimals, 'x', 94);
                }
            }

            // Two fallbacks return calc.Volatility instead of a result pinned at a bound: the
            // search ended at or below 0.2 though calc.Volatility is above it, with the helper
            // value of the price gap under 1% of initialPrice; or it ended at or above 1000 though
            // calc.Volatility is below, with the absolute gap under 1%. For example initialPrice
            // 4.00 and last price 3.97 differ by 0.75%.
            if (calc.Volatility > 0.2 && mid <= 0.2
                && BarrierPricing2.IsValidInput(initialPrice, '\u03F1', 1003)
                && BinomialPricer.TransformValue(initialPrice - current, '\u0294', 657) * 100d / initialPrice < 1d)
                return calc.Volatility;
            if (calc.Volatility < 1000d && mid >= 1000d
                && calneVo.Extensions.IsValidPrice(initialPrice)
                && Math.Abs(initialPrice - current) * 100d / initialPrice < 1d)
                return calc.Volatility;
            // Otherwise the last midpoint is returned with failed false, even when the step count
            // ran out before the miss fell below 1e-08.
            return mid;
        }

        /// <summary>
        /// Implied volatility for exotic calculators, in stages. When minVolatility and
        /// maxVolatility pass IsValidInput and the helper value of their gap exceeds
        /// double.Epsilon, it scans 101 evenly spaced volatilities between them and takes the one
        /// priced nearest the target. Otherwise, or when the scan finds nothing close, it bisects
        /// on a copy and falls back to ComputeImpliedVolatilityGrid when the result fails
        /// IsValidPrice. Failures before any search return calc.Volatility or 0 with failed set.
        /// </summary>
        private static double ComputeExoticImpliedVolatility(OptionCalc calc, double price, out bool failed, int decimals = -1, double minVolatility = double.NaN, double maxVolatility = double.NaN, double initialGuess = double.NaN)
        {
            failed = false;
            if (!calc.CalcEnabled)
            {
                failed = true;
                return calc.Volatility;
            }
            if (calc.GetTimeToExpiry() < double.Epsilon)
            {
                failed = true;
                return 0d;
            }
            if (calc.UnderlyingPrice < double.Epsilon)
            {
                failed = true;
                return 0d;
            }
            // A non-positive decimals is replaced by the count CountDecimalDigits reports for the
            // target price, so later ScaleAndRound steps run whenever that count is above 0.
            if (decimals > 0)
                price = VixVarianceCalculator.ScaleAndRound(price, -decimals, '\u0255', 627);
            else
                decimals = OptionPricer3.CountDecimalDigits(price, 125, 58);
            if (price < double.Epsilon)
            {
                failed = true;
                return 0d;
            }
            // When ExoticAlive is false no search runs and 0 comes back as a failure.
            if (!calc.ExoticAlive)
            {
                failed = true;
                return 0d;
            }

            double volatility = 0d;
            if (BarrierPricing2.IsValidInput(minVolatility, '\u01DD', 455)
                && BarrierPricing2.IsValidInput(maxVolatility, '\u0199', 387)
                && BinomialPricer.TransformValue(maxVolatility - minVolatility, '\u031D', 792) > double.Epsilon)
            {
                // Bounds passed in reverse order are swapped.
                if (maxVolatility < minVolatility)
                {
                    double swap = maxVolatility;
                    maxVolatility = minVolatility;
                    minVolatility = swap;
                }

                // ratio stays 1 unless a barrier copy reports a VannaVolgaRatio that passes
                // IsValidInput, and goes back to 1 when the helper value of that ratio is below
                // double.Epsilon; every trial price is multiplied by it.
                double ratio = 1d;
                SortedDictionary<double, double> priceByVolatility = new SortedDictionary<double, double>();
                elbeRen.FX.Barrier.FXOptionCalcBarrier barrier = calc as elbeRen.FX.Barrier.FXOptionCalcBarrier;
                // For barrier calculators UseVannaVolga is switched off and back on and calc is
                // recalculated before CreateCopy runs.
                if (barrier != null)
                {
                    barrier.UseVannaVolga = false;
                    barrier.UseVannaVolga = true;
                    barrier.Recalculate();
                }

                using (OptionCalc copy = calc.CreateCopy())
                {
                    copy.CalcEnabled = false;
                    copy.TheoreticalDividends = 0d;
                    elbeRen.FX.Barrier.FXOptionCalcBarrier barrierCopy = copy as elbeRen.FX.Barrier.FXOptionCalcBarrier;
                    if (barrierCopy != null && BarrierPricing2.IsValidInput(barrierCopy.VannaVolgaRatio, '5', 47))
                    {
                        ratio = barrierCopy.VannaVolgaRatio;
                        if (BinomialPricer.TransformValue(ratio, '\u035B', 862) < double.Epsilon)
                            ratio = 1d;
                        // On the copy both the vanna-volga setting and simulated Greeks are
                        // switched off, and trial prices taken that way are then multiplied by
                        // ratio.
                        barrierCopy.UseVannaVolga = false;
                        barrierCopy.UseSimulatedGreeks = false;
                    }

                    copy.CalcEnabled = false;
                    double candidate = minVolatility;
                    // The increment is a hundredth of the span and the loop runs 101 times, so
                    // both bounds are tried: 5 to 25 gives 5, 5.2, 5.4 and so on up to 25, within
                    // floating-point error.
                    double increment = (maxVolatility - minVolatility) / 100d;
                    for (int i = 0; i < 101; i++)
                    {
                        copy.Volatility = candidate;
                        copy.CalcEnabled = true;
                        double value = copy.Price * ratio;
                        // Values caught by EvaluateFlag or IsInfinite are skipped, as are values
                        // not above 0 after rounding, so the dictionary holds only positive prices
                        // keyed by volatility.
                        if (!elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallWindowUpIn.EvaluateFlag(value, 52, 62)
                            && !elbeRen.BlackScholes.OptionCalcBlackScholesPutFendetix.IsInfinite(value, 602, '\u0213'))
                        {
                            if (decimals > 0)
                                value = VixVarianceCalculator.ScaleAndRound(value, -decimals, ';', 29);
                            if (value > 0d)
                                priceByVolatility.Add(candidate, value);
                        }
                        candidate += increment;
                    }
                }

                // An empty scan retries the whole routine with NaN bounds and guess.
                if (priceByVolatility.Count < 1)
                    return ComputeExoticImpliedVolatility(calc, price, out failed, decimals, double.NaN, double.NaN, double.NaN);

                double bestDifference = double.NaN;
                double bestVolatility = double.NaN;
                // bestVolatility starts as NaN and is replaced by the entry whose helper-measured
                // difference from the target is smallest, walking the entries in ascending
                // volatility.
                foreach (KeyValuePair<double, double> pair in priceByVolatility)
                {
                    double difference = BinomialPricer.TransformValue(price - pair.Value, '\u0396', 915);
                    if (elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallWindowUpIn.EvaluateFlag(bestVolatility, 2, 8) || difference < bestDifference)
                    {
                        bestVolatility = pair.Key;
                        bestDifference = difference;
                    }
                }

                // The nearest scan point is accepted only when the helper value of its miss
                // divided by the target is under 0.05; otherwise the whole routine restarts
                // without bounds.
                if (BinomialPricer.TransformValue(bestDifference / price, '\u018D', 392) < 0.05)
                    return bestVolatility;
                return ComputeExoticImpliedVolatility(calc, price, out failed, decimals, double.NaN, double.NaN, double.NaN);
            }

            // Bisection stage on a fresh copy, with the same vanna-volga ratio handling as the
            // scan and the same start bracket, Steps default and 0.2 to 1000 clamps as
            // ComputeImpliedVolatilityBisection; here volatility is written through the Volatility
            // property and every trial price is multiplied by searchRatio.
            double searchRatio = 1d;
            using (OptionCalc copy = calc.CreateCopy())
            {
                copy.CalcEnabled = false;
                copy.TheoreticalDividends = 0d;
                elbeRen.FX.Barrier.FXOptionCalcBarrier barrierCopy = copy as elbeRen.FX.Barrier.FXOptionCalcBarrier;
                if (barrierCopy != null && BarrierPricing2.IsValidInput(barrierCopy.VannaVolgaRatio, '\u01B4', 430))
                {
                    searchRatio = barrierCopy.VannaVolgaRatio;
                    if (BinomialPricer.TransformValue(searchRatio, '\u03DF', 986) < double.Epsilon)
                        searchRatio = 1d;
                    barrierCopy.UseVannaVolga = false;
                    barrierCopy.UseSimulatedGreeks = false;
                }

                double upper = 60d;
                double lower = 0.2;
                double mid = 30d;
                bool expanding = true;
                if (calc.Volatility > double.Epsilon)
                {
                    upper = 2d * calc.Volatility;
                    if (upper > 1000d)
                        upper = 1000d;
                    mid = calc.Volatility;
                }
                // As in the plain search, a Steps value below 1 becomes 50 on calc itself.
                if (calc.Steps < 1)
                    calc.Steps = 50;

                // The first trial is priced at mid with calculation enabled; inside the loop only
                // Volatility changes before Price is read again.
                copy.Volatility = mid;
                copy.CalcEnabled = true;
                double current = copy.Price * searchRatio;
                if (decimals > 0)
                    current = VixVarianceCalculator.ScaleAndRound(current, -decimals, '\u023F', 537);

                for (int step = 0; step < calc.Steps; step++)
                {
                    // The same stop rule and bracket updates as the plain bisection: a miss below
                    // 1e-08 ends the loop, a high price lowers upper, a low price raises lower and
                    // doubles upper while expanding.
                    if (BinomialPricer.TransformValue(current - price, '\u02C7', 706) < 1e-08)
                        break;
                    if (current > price)
                    {
                        upper = mid;
                        expanding = false;
                    }
                    if (current < price)
                    {
                        lower = mid;
                        if (expanding)
                            upper *= 2d;
                    }
                    if (lower < 0.2)
                        lower = 0.2;
                    if (upper > 1000d)
                        upper = 1000d;
                    mid = (upper + lower) / 2d;
                    copy.Volatility = mid;
                    current = copy.Price * searchRatio;
                    if (decimals > 0)
                        current = calneVo.Extensions.FastRoundTo(current, -decimals);
                }
                volatility = mid;
            }

            // A midpoint that IsValidPrice rejects hands the search to the grid routine, which
            // also sets failed.
            if (!calneVo.Extensions.IsValidPrice(volatility))
                volatility = ComputeImpliedVolatilityGrid(calc, price, out failed, decimals);
            // A result with absolute value below double.Epsilon counts as failure and
            // calc.Volatility is returned instead.
            if (Math.Abs(volatility) < double.Epsilon)
            {
                failed = true;
                return calc.Volatility;
            }
            return volatility;
        }

        /// <summary>
        /// Grid search for implied volatility. Each round prices Steps evenly spaced volatilities
        /// from the lower bound upward, returns at once on a point whose helper-measured miss is
        /// below 1e-08, and otherwise narrows or shifts the range around the nearest point, for at
        /// most Steps rounds. The guards match the exotic search, and any exception returns
        /// calc.Volatility.
        /// </summary>
        private static double ComputeImpliedVolatilityGrid(OptionCalc calc, double price, out bool failed, int decimals = -1)
        {
            failed = false;
            if (!calc.CalcEnabled)
            {
                failed = true;
                return calc.Volatility;
            }
            if (calc.GetTimeToExpiry() < double.Epsilon)
            {
                failed = true;
                return 0d;
            }
            if (decimals > 0)
                price = VixVarianceCalculator.ScaleAndRound(price, -decimals, '\u03DE', 1016);
            else
                decimals = OptionPricer3.CountDecimalDigits(price, 691, 756);
            if (price < double.Epsilon)
            {
                failed = true;
                return 0d;
            }
            if (!calc.ExoticAlive)
            {
                failed = true;
                return 0d;
            }
            if (calc.Steps < 1)
                calc.Steps = 50;

            // The first round spans 0.2 to 1000, and the answer starts as calc.Volatility, which
            // is what comes back if no round updates it.
            double upper = 1000d;
            double lower = 0.2;
            double volatility = calc.Volatility;
            try
            {
                for (int iteration = 0; iteration < calc.Steps; iteration++)
                {
                    // The arrays and a new copy are created every round, so each round starts from
                    // calc rather than from the previous round's copy.
                    double[] volatilities = new double[calc.Steps];
                    double[] prices = new double[calc.Steps];
                    double ratio = 1d;

                    using (OptionCalc copy = calc.CreateCopy())
                    {
                        copy.TheoreticalDividends = 0d;
                        elbeRen.FX.Barrier.FXOptionCalcBarrier barrierCopy = copy as elbeRen.FX.Barrier.FXOptionCalcBarrier;
                        if (barrierCopy != null && BarrierPricing2.IsValidInput(barrierCopy.VannaVolgaRatio, '\u00A2', 184))
                        {
                            // Each trial price is multiplied by ratio, which is the copy's
                            // VannaVolgaRatio when that passes IsValidInput and 1 otherwise.
                            ratio = barrierCopy.VannaVolgaRatio;
                            barrierCopy.UseVannaVolga = false;
                            barrierCopy.UseSimulatedGreeks = false;
                        }

                        // The step is the span divided by Steps, so the top of the range is never
                        // priced; with Steps 50 over 0.2 to 1000 the step is 19.996 and the grid
                        // runs 0.2, 20.196, 40.192 and so on up to about 980.0.
                        double increment = (upper - lower) / calc.Steps;
                        double candidate = lower;
                        for (int i = 0; i < calc.Steps; i++)
                        {
                            copy.Volatility = candidate;
                            double value = copy.Price * ratio;
                            if (decimals > 0)
                                value = VixVarianceCalculator.ScaleAndRound(value, -decimals, '\u0090', 182);
                            volatilities[i] = candidate;
                            prices[i] = value;
                            if (BinomialPricer.TransformValue(value - price, '\u013E', 315) < 1e-08)
                                return candidate;
                            candidate += increment;
                        }
                    }

                    // The nearest grid point is tracked by the helper-measured difference,
                    // together with the lowest and highest price seen in the round.
                    int bestIndex = -1;
                    double bestDifference = double.PositiveInfinity;
                    double minPrice = double.PositiveInfinity;
                    double maxPrice = double.NegativeInfinity;
                    for (int i = 0; i < calc.Steps; i++)
                    {
                        double difference = BinomialPricer.TransformValue(prices[i] - price, '\u030B', 782);
                        if (difference < bestDifference)
                        {
                            bestDifference = difference;
                            bestIndex = i;
                            volatility = volatilities[i];
                        }
                        minPrice = elbeRen.FutureBinomial.OptionCalcFutureBinomialCall.MinimumOf(minPrice, prices[i], 452, '\u018E');
                        maxPrice = Math.Max(maxPrice, prices[i]);
                    }

                    // Three early exits: a flat price curve returns the top grid volatility, every
                    // price above the target returns the lowest, and every price below returns the
                    // top one, since no grid point brackets the target.
                    if (maxPrice - minPrice < double.Epsilon)
                        return volatilities[volatilities.Length - 1];
                    if (maxPrice > price && minPrice > price)
                        return volatilities[0];
                    if (maxPrice < price && minPrice < price)
                        return volatilities[volatilities.Length - 1];

                    // An interior best point makes its two neighbours the new range; a best point
                    // at index 0 moves the range below, from half the old lower bound with a 0.2
                    // floor up to the old lower bound, or returns 0.2 when lower is already at or
                    // below 0.2. With Steps 50 and best index 10 in the first round the new range
                    // is 180.164 to 220.156.
                    if (bestIndex < calc.Steps - 1)
                    {
                        if (bestIndex > 0)
                        {
                            lower = volatilities[bestIndex - 1];
                            upper = volatilities[bestIndex + 1];
                        }
                        else
                        {
                            if (lower <= 0.2)
                                return 0.2;
                            upper = lower;
                            lower *= 0.5;
                            if (lower < 0.2)
                                lower = 0.2;
                        }
                    }
                    else
                    {
                        // A best point at the last index shifts the range up, from the old upper
                        // bound to twice it, with no cap at 1000.
                        lower = upper;
                        upper *= 2d;
                    }
                }
            }
            catch
            {
                // Any exception returns calc.Volatility rather than the best point found so far.
                volatility = calc.Volatility;
            }
            // Reached only when every round ran without an early exit; the last nearest grid point
            // is returned and failed stays false.
            return volatility;
        }
    }
}
