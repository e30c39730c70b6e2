/*
 * Makes copies of existing options and builds new options from a data feed and a symbol selection.
 * CreateCopy looks at the runtime type of the option it is given and calls that type's copy
 * constructor. CreateOption first asks CreateBySecurityType what kind of security the symbol
 * resolves to. Only if that is an Option does it build a call or put through CreateCall or
 * CreatePut. It then copies any suggested conventions from the symbol onto the result. Both
 * methods return null instead of throwing when they cannot produce an option.
 */
using System.Data.SQLite;
using DataFeed;

namespace galdaLio.Options
{
    public partial class Option : Security
    {

        /// <summary>
        /// Copies by testing rhs against each concrete option type in turn and passing it to the
        /// matching type's copy constructor, so the copy has the same runtime type as the source.
        /// The tests run in the order written and the first match wins. Because `is` also matches
        /// derived types, a listed type that derives from one tested earlier would be copied as the
        /// earlier type.
        /// </summary>
        public static Option CreateCopy(Option rhs)
        {
            // A null source gives a null copy, so callers can copy optional references without
            // checking first.
            if (rhs == null)
            {
                return null;
            }
            // In every branch the `as` cast cannot yield null, because the `is` test on the line
            // above has just passed for the same type.
            if (rhs is OptionBinomialAmericanCall)
            {
                return new OptionBinomialAmericanCall(rhs as OptionBinomialAmericanCall);
            }
            else if (rhs is OptionBinomialAmericanPut)
            {
                return new OptionBinomialAmericanPut(rhs as OptionBinomialAmericanPut);
            }
            else if (rhs is OptionBinomialEuropeanCall)
            {
                return new OptionBinomialEuropeanCall(rhs as OptionBinomialEuropeanCall);
            }
            else if (rhs is OptionBinomialEuropeanPut)
            {
                return new OptionBinomialEuropeanPut(rhs as OptionBinomialEuropeanPut);
            }


            else if (rhs is OptionBlackScholesCall)
            {
                return new OptionBlackScholesCall(rhs as OptionBlackScholesCall);
            }
            else if (rhs is OptionBlackScholesPut)
            {
                return new OptionBlackScholesPut(rhs as OptionBlackScholesPut);
            }

            else if (rhs is OptionBAWCall)
            {
                return new OptionBAWCall(rhs as OptionBAWCall);
            }
            else if (rhs is OptionBAWPut)
            {
                return new OptionBAWPut(rhs as OptionBAWPut);
            }

            else if (rhs is OptionFiniteDiffAmericanCall)
            {
                return new OptionFiniteDiffAmericanCall(rhs as OptionFiniteDiffAmericanCall);
            }
            else if (rhs is OptionFiniteDiffAmericanPut)
            {
                return new OptionFiniteDiffAmericanPut(rhs as OptionFiniteDiffAmericanPut);
            }
            else if (rhs is OptionFiniteDiffEuropeanCall)
            {
                return new OptionFiniteDiffEuropeanCall(rhs as OptionFiniteDiffEuropeanCall);
            }
            else if (rhs is OptionFiniteDiffEuropeanPut)
            {
                return new OptionFiniteDiffEuropeanPut(rhs as OptionFiniteDiffEuropeanPut);
            }

            else if (rhs is OptionFutureBinomialCall)
            {
                return new OptionFutureBinomialCall(rhs as OptionFutureBinomialCall);
            }
            else if (rhs is OptionFutureBinomialPut)
            {
                return new OptionFutureBinomialPut(rhs as OptionFutureBinomialPut);
            }

            else if (rhs is OptionFutureBlackScholesCall)
            {
                return new OptionFutureBlackScholesCall(rhs as OptionFutureBlackScholesCall);
            }
            else if (rhs is OptionFutureBlackScholesPut)
            {
                return new OptionFutureBlackScholesPut(rhs as OptionFutureBlackScholesPut);
            }

            else if (rhs is FX.FXOptionBinaryCall)
            {
                return new FX.FXOptionBinaryCall(rhs as FX.FXOptionBinaryCall);
            }
            else if (rhs is FX.FXOptionBinaryPut)
            {
                return new FX.FXOptionBinaryPut(rhs as FX.FXOptionBinaryPut);
            }
            else if (rhs is FX.FXOptionDoubleNoTouch)
            {
                return new FX.FXOptionDoubleNoTouch(rhs as FX.FXOptionDoubleNoTouch);
            }
            else if (rhs is FX.FXOptionDoubleTouch)
            {
                return new FX.FXOptionDoubleTouch(rhs as FX.FXOptionDoubleTouch);
            }
            else if (rhs is FX.FXOptionEuropeanCallBarrierDownIn)
            {
                return new FX.FXOptionEuropeanCallBarrierDownIn(rhs as FX.FXOptionEuropeanCallBarrierDownIn);
            }
            else if (rhs is FX.FXOptionEuropeanCallBarrierDownOut)
            {
                return new FX.FXOptionEuropeanCallBarrierDownOut(rhs as FX.FXOptionEuropeanCallBarrierDownOut);
            }
            else if (rhs is FX.FXOptionEuropeanCallBarrierUpIn)
            {
                return new FX.FXOptionEuropeanCallBarrierUpIn(rhs as FX.FXOptionEuropeanCallBarrierUpIn);
            }
            else if (rhs is FX.FXOptionEuropeanCallBarrierUpOut)
            {
                return new FX.FXOptionEuropeanCallBarrierUpOut(rhs as FX.FXOptionEuropeanCallBarrierUpOut);
            }
            else if (rhs is FX.FXOptionEuropeanPutBarrierDownIn)
            {
                return new FX.FXOptionEuropeanPutBarrierDownIn(rhs as FX.FXOptionEuropeanPutBarrierDownIn);
            }
            else if (rhs is FX.FXOptionEuropeanPutBarrierDownOut)
            {
                return new FX.FXOptionEuropeanPutBarrierDownOut(rhs as FX.FXOptionEuropeanPutBarrierDownOut);
            }
            else if (rhs is FX.FXOptionEuropeanPutBarrierUpIn)
            {
                return new FX.FXOptionEuropeanPutBarrierUpIn(rhs as FX.FXOptionEuropeanPutBarrierUpIn);
            }
            else if (rhs is FX.FXOptionEuropeanPutBarrierUpOut)
            {
                return new FX.FXOptionEuropeanPutBarrierUpOut(rhs as FX.FXOptionEuropeanPutBarrierUpOut);
            }
            else if (rhs is FX.FXOptionEuropeanVanillaCall)
            {
                return new FX.FXOptionEuropeanVanillaCall(rhs as FX.FXOptionEuropeanVanillaCall);
            }
            else if (rhs is FX.FXOptionEuropeanVanillaPut)
            {
                return new FX.FXOptionEuropeanVanillaPut(rhs as FX.FXOptionEuropeanVanillaPut);
            }
            else if (rhs is FX.FXOptionTouchCall)
            {
                return new FX.FXOptionTouchCall(rhs as FX.FXOptionTouchCall);
            }
            else if (rhs is FX.FXOptionTouchPut)
            {
                return new FX.FXOptionTouchPut(rhs as FX.FXOptionTouchPut);
            }

            else if (rhs is FX.FXOptionEuropeanCallBarrierDoubleOut)
            {
                return new FX.FXOptionEuropeanCallBarrierDoubleOut(rhs as FX.FXOptionEuropeanCallBarrierDoubleOut);
            }
            else if (rhs is FX.FXOptionEuropeanPutBarrierDoubleOut)
            {
                return new FX.FXOptionEuropeanPutBarrierDoubleOut(rhs as FX.FXOptionEuropeanPutBarrierDoubleOut);
            }
            else if (rhs is FX.FXOptionCallWindowBarrierDownOut)
            {
                return new FX.FXOptionCallWindowBarrierDownOut(rhs as FX.FXOptionCallWindowBarrierDownOut);
            }
            else if (rhs is FX.FXOptionCallWindowBarrierUpOut)
            {
                return new FX.FXOptionCallWindowBarrierUpOut(rhs as FX.FXOptionCallWindowBarrierUpOut);
            }
            else if (rhs is FX.FXOptionPutWindowBarrierDownOut)
            {
                return new FX.FXOptionPutWindowBarrierDownOut(rhs as FX.FXOptionPutWindowBarrierDownOut);
            }
            else if (rhs is FX.FXOptionPutWindowBarrierUpOut)
            {
                return new FX.FXOptionPutWindowBarrierUpOut(rhs as FX.FXOptionPutWindowBarrierUpOut);
            }
            else if (rhs is FX.FXOptionBinaryCallWindow)
            {
                return new FX.FXOptionBinaryCallWindow(rhs as FX.FXOptionBinaryCallWindow);
            }
            else if (rhs is FX.FXOptionBinaryPutWindow)
            {
                return new FX.FXOptionBinaryPutWindow(rhs as FX.FXOptionBinaryPutWindow);
            }
            else if (rhs is FX.FXOptionDoubleNoTouchWindow)
            {
                return new FX.FXOptionDoubleNoTouchWindow(rhs as FX.FXOptionDoubleNoTouchWindow);
            }
            else if (rhs is FX.FXOptionDoubleTouchWindow)
            {
                return new FX.FXOptionDoubleTouchWindow(rhs as FX.FXOptionDoubleTouchWindow);
            }
            else if (rhs is FX.FXOptionTouchCallWindow)
            {
                return new FX.FXOptionTouchCallWindow(rhs as FX.FXOptionTouchCallWindow);
            }
            else if (rhs is FX.FXOptionTouchPutWindow)
            {
                return new FX.FXOptionTouchPutWindow(rhs as FX.FXOptionTouchPutWindow);
            }

            else if (rhs is FX.FXOptionCallWindowBarrierDownIn)
            {
                return new FX.FXOptionCallWindowBarrierDownIn(rhs as FX.FXOptionCallWindowBarrierDownIn);
            }
            else if (rhs is FX.FXOptionCallWindowBarrierUpIn)
            {
                return new FX.FXOptionCallWindowBarrierUpIn(rhs as FX.FXOptionCallWindowBarrierUpIn);
            }
            else if (rhs is FX.FXOptionPutWindowBarrierDownIn)
            {
                return new FX.FXOptionPutWindowBarrierDownIn(rhs as FX.FXOptionPutWindowBarrierDownIn);
            }
            else if (rhs is FX.FXOptionPutWindowBarrierUpIn)
            {
                return new FX.FXOptionPutWindowBarrierUpIn(rhs as FX.FXOptionPutWindowBarrierUpIn);
            }

            // An Option whose runtime type is not listed above falls through to here and gets null
            // rather than a copy. A new option subclass therefore cannot be copied until a branch
            // for it is added to the chain.
            return null;
        }

        /// <summary>
        /// Returns a new option for the symbol only when the symbol is already known to be an
        /// option. The type argument chooses between call and put. The style and method arguments
        /// are passed through to the call or put factory unchanged.
        /// </summary>
        public static Option CreateOption(IDataFeed df, SymbolSelection symbol, OptionSeries type, OptionClass style, OptionCalcMethod method)
        {
            // This first lookup only classifies the symbol. Its result is thrown away when type is
            // CALL or PUT, because the call or put factory then builds the object that is
            // returned.
            Security security = CreateBySecurityType(df, symbol);
            if (security is Option)
            {
                // If type is neither CALL nor PUT, nothing is rebuilt. The Option returned by
                // CreateBySecurityType then goes on to the convention step as it is.
                if (type == OptionSeries.CALL)
                {
                    security = CreateCall(df, symbol, style, method);
                }
                else if (type == OptionSeries.PUT)
                {
                    security = CreatePut(df, symbol, style, method);
                }

                // This test is needed again because CreateCall or CreatePut may return null or a
                // non-Option security. In that case the method falls through and returns null.
                if (security is Option option)
                {
                    // Without a symbol, the created option keeps whatever conventions and notional
                    // mode it already had. Only a non-null symbol can override them.
                    if (symbol != null)
                    {
                        // Each suggested value is nullable and is applied only when it is set. For
                        // example, a symbol with a delta convention but no premium convention
                        // changes only OptionDeltaConvention.
                        if (symbol.SuggestedPremiumConvention.HasValue)
                        {
                            option.OptionPremiumConvention = symbol.SuggestedPremiumConvention.Value;
                        }
                        if (symbol.SuggestedDeltaConvention.HasValue)
                        {
                            option.OptionDeltaConvention = symbol.SuggestedDeltaConvention.Value;
                        }
                        // The notional mode follows the same rule as the two conventions above. An
                        // unset DefaultNotionalMode leaves the option's current NotionalMode in
                        // place.
                        if (symbol.DefaultNotionalMode.HasValue)
                        {
                            option.NotionalMode = symbol.DefaultNotionalMode.Value;
                        }
                    }
                    // This is the same object as option, so the conventions set above are present
                    // on the returned instance.
                    return security as Option;
                }
            }
            // Reached when the symbol does not resolve to an Option, or when the call or put
            // factory did not produce one.
            return null;
        }

    }
}
