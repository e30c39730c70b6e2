/*
 * Builds concrete Option subclasses from a symbol selection and releases an option's resources on
 * disposal. CreateFromSecurityType maps the selection's suggested security type to a subclass
 * constructor, one case per type. CreateCallOption and CreatePutOption first branch on the option
 * class, American or European, then hand off to a helper that picks the subclass by calculation
 * method. Every factory passes the same feed and selection to the constructor and returns null
 * when no case matches, so callers must check the result. Dispose waits on the hedge execution
 * counter, detaches and disposes the calculator, drops references, and sets js so a later call
 * goes straight to the base.
 */
namespace galdaLio
{
    using DataFeed;
    using System;

    /// <summary>
    /// Classe eredata da <c>Security</c> che incapsula i parametri che descrivono una opzione.
    /// </summary>
    public partial class Option : Security
    {
        /// <summary>
        /// Crea l'opzione corrispondente al tipo di sicurezza suggerito dalla selezione.
        /// </summary>
        /// <param name="aFeed">DataFeed with which to download the options</param>
        /// <param name="selection">Selected symbol</param>
        /// <returns>The created option, or null if the security type is not an option</returns>
        private static Option CreateFromSecurityType(IDataFeed aFeed, SymbolSelection selection) {
            // Stays null for any security type the switch does not list, and that null becomes the
            // result through the default branch.
            Option option = null;
            // A missing selection, or one with no suggested type, returns null before the cast
            // below, so the cast never sees a null value.
            if (selection == null ||
                selection.SuggestedSecurityType == null)
            {
                return null;
            }

            // The null check above guarantees a value here. For example, a suggestion of
            // WarrantPut reaches the WarrantPut case and builds a WarrantPut from the same feed
            // and selection.
            SecurityType securityType = (SecurityType)selection.SuggestedSecurityType;
            switch (securityType) {
                // il tipo di sicurezza è noto quindi aggiungo gli opportuni puntatori e metodi di calcolo
                case SecurityType.FXOptionBinaryCall:
                    option = new FXOptionBinaryCall(aFeed, selection);
                    break;

                case SecurityType.FXOptionBinaryPut:
                    option = new FXOptionBinaryPut(aFeed, selection);
                    break;

                case SecurityType.FXOptionEuropeanVanillaCall:
                    option = new FXOptionEuropeanVanillaCall(aFeed, selection);
                    break;

                case SecurityType.FXOptionEuropeanVanillaPut:
                    option = new FXOptionEuropeanVanillaPut(aFeed, selection);
                    break;

                case SecurityType.FXOptionFendetixBlackScholesCall:
                    option = new FXOptionFendetixBlackScholesCall(aFeed, selection);
                    break;

                case SecurityType.FXOptionFendetixBlackScholesPut:
                    option = new FXOptionFendetixBlackScholesPut(aFeed, selection);
                    break;

                case SecurityType.FXOptionFendetixBlackScholesCallCrypto:
                    option = new FXOptionFendetixBlackScholesCallCrypto(aFeed, selection);
                    break;

                case SecurityType.FXOptionFendetixBlackScholesPutCrypto:
                    option = new FXOptionFendetixBlackScholesPutCrypto(aFeed, selection);
                    break;

                case SecurityType.FXOptionDoubleNoTouch:
                    option = new FXOptionDoubleNoTouch(aFeed, selection);
                    break;

                case SecurityType.FXOptionDoubleTouch:
                    option = new FXOptionDoubleTouch(aFeed, selection);
                    break;

                case SecurityType.FXOptionEuropeanCallBarrierDownIn:
                    option = new FXOptionEuropeanCallBarrierDownIn(aFeed, selection);
                    break;

                case SecurityType.FXOptionEuropeanCallBarrierDownOut:
                    option = new FXOptionEuropeanCallBarrierDownOut(aFeed, selection);
                    break;

                case SecurityType.FXOptionEuropeanCallBarrierUpIn:
                    option = new FXOptionEuropeanCallBarrierUpIn(aFeed, selection);
                    break;

                case SecurityType.FXOptionEuropeanCallBarrierUpOut:
                    option = new FXOptionEuropeanCallBarrierUpOut(aFeed, selection);
                    break;

                case SecurityType.FXOptionEuropeanPutBarrierDownIn:
                    option = new FXOptionEuropeanPutBarrierDownIn(aFeed, selection);
                    break;

                case SecurityType.FXOptionEuropeanPutBarrierDownOut:
                    option = new FXOptionEuropeanPutBarrierDownOut(aFeed, selection);
                    break;

                case SecurityType.FXOptionEuropeanPutBarrierUpIn:
                    option = new FXOptionEuropeanPutBarrierUpIn(aFeed, selection);
                    break;

                case SecurityType.FXOptionEuropeanPutBarrierUpOut:
                    option = new FXOptionEuropeanPutBarrierUpOut(aFeed, selection);
                    break;

                case SecurityType.FXOptionTouchCall:
                    option = new FXOptionTouchCall(aFeed, selection);
                    break;

                case SecurityType.FXOptionTouchPut:
                    option = new FXOptionTouchPut(aFeed, selection);
                    break;

                case SecurityType.OptionBAWCall:
                    option = new OptionBAWCall(aFeed, selection);
                    break;

                case SecurityType.OptionBAWPut:
                    option = new OptionBAWPut(aFeed, selection);
                    break;

                case SecurityType.OptionBinomialAmericanCall:
                    option = new OptionBinomialAmericanCall(aFeed, selection);
                    break;

                case SecurityType.OptionBinomialAmericanPut:
                    option = new OptionBinomialAmericanPut(aFeed, selection);
                    break;

                case SecurityType.OptionBinomialEuropeanCall:
                    option = new OptionBinomialEuropeanCall(aFeed, selection);
                    break;

                case SecurityType.OptionBinomialEuropeanPut:
                    option = new OptionBinomialEuropeanPut(aFeed, selection);
                    break;

                case SecurityType.OptionBlackScholesCall:
                    option = new OptionBlackScholesCall(aFeed, selection);
                    break;

                case SecurityType.OptionBlackScholesPut:
                    option = new OptionBlackScholesPut(aFeed, selection);
                    break;

                case SecurityType.OptionFiniteDiffAmericanCall:
                    option = new OptionFiniteDiffAmericanCall(aFeed, selection);
                    break;

                case SecurityType.OptionFiniteDiffAmericanPut:
                    option = new OptionFiniteDiffAmericanPut(aFeed, selection);
                    break;

                case SecurityType.OptionFiniteDiffEuropeanCall:
                    option = new OptionFiniteDiffEuropeanCall(aFeed, selection);
                    break;

                case SecurityType.OptionFiniteDiffEuropeanPut:
                    option = new OptionFiniteDiffEuropeanPut(aFeed, selection);
                    break;

                case SecurityType.OptionFutureBinomialCall:
                    option = new OptionFutureBinomialCall(aFeed, selection);
                    break;

                case SecurityType.OptionFutureBinomialPut:
                    option = new OptionFutureBinomialPut(aFeed, selection);
                    break;

                case SecurityType.OptionFutureBlackScholesCall:
                    option = new OptionFutureBlackScholesCall(aFeed, selection);
                    break;

                case SecurityType.OptionFutureBlackScholesPut:
                    option = new OptionFutureBlackScholesPut(aFeed, selection);
                    break;

                case SecurityType.WarrantCall:
                    option = new WarrantCall(aFeed, selection);
                    break;

                case SecurityType.WarrantPut:
                    option = new WarrantPut(aFeed, selection);
                    break;

                // Case order does not affect matching in a switch, so these double-out barrier
                // cases could sit anywhere before default; a new type needs only its own case
                // added.
                case SecurityType.FXOptionEuropeanCallBarrierDoubleOut:
                    option = new FXOptionEuropeanCallBarrierDoubleOut(aFeed, selection);
                    break;

                case SecurityType.FXOptionEuropeanPutBarrierDoubleOut:
                    option = new FXOptionEuropeanPutBarrierDoubleOut(aFeed, selection);
                    break;

                default:
                    break;
            }

            // A null result here means the selection named a type with no case above, not that
            // construction failed.
            return option;
        }

        /// <summary>
        /// Branches on the option class only. Any class other than AMERICAN or EUROPEAN falls to
        /// default and returns null without looking at the calculation method.
        /// </summary>
        private static Option CreateCallOption(IDataFeed aFeed, SymbolSelection selection, OptionClass optionClass, OptionCalcMethod optionMethod)
        {
            switch (optionClass)
            {
                case OptionClass.AMERICAN:
                    return CreateAmericanCall(aFeed, selection, optionMethod);
                case OptionClass.EUROPEAN:
                    return CreateEuropeanCall(aFeed, selection, optionMethod);
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Put-side twin of CreateCallOption with the same class dispatch and the same null result
        /// for an unknown class.
        /// </summary>
        private static Option CreatePutOption(IDataFeed aFeed, SymbolSelection selection, OptionClass optionClass, OptionCalcMethod optionMethod)
        {
            switch (optionClass)
            {
                case OptionClass.AMERICAN:
                    return CreateAmericanPut(aFeed, selection, optionMethod);
                case OptionClass.EUROPEAN:
                    return CreateEuropeanPut(aFeed, selection, optionMethod);
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// American calls accept OPZ_FUTURE_BINOMIAL, OPZ_BAW, OPZ_BINOMIAL and OPZ_FINITE_DIFF.
        /// Any other method, e.g. OPZ_BLACK_SCHOLES, returns null, so AMERICAN with
        /// OPZ_BLACK_SCHOLES yields no option.
        /// </summary>
        private static Option CreateAmericanCall(IDataFeed aFeed, SymbolSelection selection, OptionCalcMethod oMethod)
        {
            switch(oMethod)
            {
                case OptionCalcMethod.OPZ_FUTURE_BINOMIAL:
                    return new OptionFutureBinomialCall(aFeed, selection);
                case OptionCalcMethod.OPZ_BAW:
                    return new OptionBAWCall(aFeed, selection);
                // OPZ_BINOMIAL and OPZ_FINITE_DIFF also appear in the European helpers, which map
                // them to the European subclasses; the option class alone decides which variant is
                // built.
                case OptionCalcMethod.OPZ_BINOMIAL:
                    return new OptionBinomialAmericanCall(aFeed, selection);
                case OptionCalcMethod.OPZ_FINITE_DIFF:
                    return new OptionFiniteDiffAmericanCall(aFeed, selection);
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// European calls accept OPZ_FUTURE_BLACK_SCHOLES, OPZ_BLACK_SCHOLES, OPZ_BINOMIAL and
        /// OPZ_FINITE_DIFF; OPZ_BAW and OPZ_FUTURE_BINOMIAL return null. Trace: EUROPEAN with
        /// OPZ_BINOMIAL goes CreateCallOption, CreateEuropeanCall, then OptionBinomialEuropeanCall.
        /// </summary>
        private static Option CreateEuropeanCall(IDataFeed aFeed, SymbolSelection selection, OptionCalcMethod oMethod)
        {
            switch (oMethod)
            {
                case OptionCalcMethod.OPZ_FUTURE_BLACK_SCHOLES:
                    return new OptionFutureBlackScholesCall(aFeed, selection);
                case OptionCalcMethod.OPZ_BLACK_SCHOLES:
                    return new OptionBlackScholesCall(aFeed, selection);
                case OptionCalcMethod.OPZ_BINOMIAL:
                    return new OptionBinomialEuropeanCall(aFeed, selection);
                case OptionCalcMethod.OPZ_FINITE_DIFF:
                    return new OptionFiniteDiffEuropeanCall(aFeed, selection);
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Matches CreateAmericanCall case for case with the Put subclasses; keep the two in step
        /// so a method valid for American calls stays valid for American puts.
        /// </summary>
        private static Option CreateAmericanPut(IDataFeed aFeed, SymbolSelection selection, OptionCalcMethod oMethod)
        {
            switch (oMethod)
            {
                case OptionCalcMethod.OPZ_FUTURE_BINOMIAL:
                    return new OptionFutureBinomialPut(aFeed, selection);
                case OptionCalcMethod.OPZ_BAW:
                    return new OptionBAWPut(aFeed, selection);
                case OptionCalcMethod.OPZ_BINOMIAL:
                    return new OptionBinomialAmericanPut(aFeed, selection);
                case OptionCalcMethod.OPZ_FINITE_DIFF:
                    return new OptionFiniteDiffAmericanPut(aFeed, selection);
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Matches CreateEuropeanCall case for case with the Put subclasses, including null for
        /// OPZ_BAW and OPZ_FUTURE_BINOMIAL.
        /// </summary>
        private static Option CreateEuropeanPut(IDataFeed aFeed, SymbolSelection selection, OptionCalcMethod oMethod)
        {
            switch (oMethod)
            {
                case OptionCalcMethod.OPZ_FUTURE_BLACK_SCHOLES:
                    return new OptionFutureBlackScholesPut(aFeed, selection);
                case OptionCalcMethod.OPZ_BLACK_SCHOLES:
                    return new OptionBlackScholesPut(aFeed, selection);
                case OptionCalcMethod.OPZ_BINOMIAL:
                    return new OptionBinomialEuropeanPut(aFeed, selection);
                case OptionCalcMethod.OPZ_FINITE_DIFF:
                    return new OptionFiniteDiffEuropeanPut(aFeed, selection);
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Runs the option-specific cleanup once and always ends by forwarding to the base class
        /// with the same disposing flag.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // js is set only at the end of this method, so a repeated Dispose skips every cleanup
            // step below and only calls the base.
            if (js)
            {
                base.Dispose(disposing);
                return;
            }

            // Wait for pending hedge executions before releasing resources
            if (!ChainSelection.WaitCompletion(hedgeState.ExecCounter, 0L, 10000, 10, 40, 10))
            {
                // A false result from the wait is only logged; disposal continues and releases the
                // calculator regardless of the wait's outcome.
                FXOptionCall.LogMessage(OptionBinomialAmericanCall.GetIcebergLogger('ƃ', 'ƽ'), FXOptionEuropeanPutBarrierUpIn.DecodeText(2, typeof(GammaScalpingLevelsMultiplier), 125591854), 14, 'L');
            }

            // The calculator is touched only when disposing is true; the reference clearing after
            // this block runs in both cases.
            if (disposing)
            {
                // Any exception from unsubscribing or disposing is caught and ignored, so a throw
                // before the assignment leaves Calculator non-null while the rest of Dispose still
                // runs.
                try
                {
                    if (Calculator != null)
                    {
                        // Unsubscribing before disposing keeps the calculator from raising
                        // ExoticAliveChanged into this option while it is being torn down. A new
                        // EventHandler built from the same target and method compares equal to the
                        // one subscribed, so removal works.
                        Calculator.ExoticAliveChanged -= new EventHandler(OnExoticAliveChangedHandler);
                        Calculator.Dispose();
                        // Clearing the field marks the calculator as released, so the null check
                        // above skips it in any later code path.
                        Calculator = null;
                    }
                }
                catch (Exception) { /* nothing to dispose */ };
            }

            // These references are dropped whether or not disposing is true, so the underlying and
            // theoretical quote are no longer reachable from this option.
            m_underlying = null;
            theoreticalQuote = null;

            // Release historical data
            if (m_impliedVolatilityHistory != null)
            {
                // Clear empties the collection itself before the field is dropped, so any other
                // holder of the same instance also sees it empty.
                m_impliedVolatilityHistory.Clear();
                m_impliedVolatilityHistory = null;
            }

            // Set after all cleanup steps, so an exception thrown earlier outside the try block
            // leaves js unset and a later Dispose repeats the cleanup.
            js = true;
            // The base class runs its own disposal last, after this option has released what it
            // owns.
            base.Dispose(disposing);
        }
    }
}
