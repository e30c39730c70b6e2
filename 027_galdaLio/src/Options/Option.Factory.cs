/*
 * Builds a concrete Option subclass for one symbol, passing the same data feed and symbol
 * selection to whichever constructor it picks. CreateBySecurityType chooses the class straight
 * from the selection's suggested SecurityType. CreateCall and CreatePut take a two-step route
 * instead: first the exercise style (American or European), then the calculation method, through
 * four helpers that each hold one switch. Every path returns null rather than throwing when an
 * input has no matching class, so callers must check the result. The methods keep no state and
 * have no order in which they must be called.
 */
using elbeRen;
using DataFeed;
using System.ComponentModel.DataAnnotations.Schema;

namespace galdaLio.Options
{
  public partial class Option : Security
  {
    /// <summary>
    /// Maps the selection's suggested security type one-to-one onto a concrete class; the data feed
    /// and selection go unchanged to that class's constructor.
    /// </summary>
    static private Option CreateBySecurityType(IDataFeed df, SymbolSelection symbolSelection)
    {
      // A null selection yields null rather than a NullReferenceException on the next line.
      if (symbolSelection == null)
        return null; 
      // Without a suggested type there is nothing to choose on, so the result is null, the same as
      // for an unmapped type.
      if (!symbolSelection.SuggestedSecurityType.HasValue)
        return null;
      // Starts as null, so any type that no case assigns falls through to a null result.
      Option option = null;
      SecurityType securityType = symbolSelection.SuggestedSecurityType.Value;

      // Each case creates exactly one instance and breaks, so the switch builds at most one object
      // per call.
      switch (securityType)
      {
        // The FX binary, touch, double-touch and barrier variants below all build types from the
        // FX namespace, each keyed by its own SecurityType value.
        case SecurityType.FX_OPTION_BINARY_CALL:
          option = new FX.FXOptionBinaryCall(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_BINARY_PUT:
          option = new FX.FXOptionBinaryPut(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_BLACKSCHOLES_CALL:
          option = new FX.FXOptionEuropeanVanillaCall(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_BLACKSCHOLES_PUT:
          option = new FX.FXOptionEuropeanVanillaPut(df, symbolSelection);

          break;
              // The four cases from here on are the Fendetix Black-Scholes call and put types,
              // each in a plain and a crypto form.
              case SecurityType.FX_OPTION_BLACKSCHOLES_CALL_FENDETIX:
          option = new galdaLio.FXOptionFendetixBlackScholesCall(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_BLACKSCHOLES_PUT_FENDETIX:
          option = new FX.FXOptionFendetixBlackScholesPut(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_BLACKSCHOLES_CALL_FENDETIX_CRYPTO:
          option = new FX.FXOptionFendetixBlackScholesCallCrypto(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_BLACKSCHOLES_PUT_FENDETIX_CRYPTO:
          option = new FX.FXOptionFendetixBlackScholesPutCrypto(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_DOUBLE_NO_TOUCH:
          option = new FX.FXOptionDoubleNoTouch(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_DOUBLE_TOUCH:
          option = new FX.FXOptionDoubleTouch(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_EUROPEAN_CALL_DOWN_IN:
          option = new FX.FXOptionEuropeanCallBarrierDownIn(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_EUROPEAN_CALL_DOWN_OUT:
          option = new FX.FXOptionEuropeanCallBarrierDownOut(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_EUROPEAN_CALL_UP_IN:
          option = new FX.FXOptionEuropeanCallBarrierUpIn(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_EUROPEAN_CALL_UP_OUT:
          option = new FX.FXOptionEuropeanCallBarrierUpOut(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_EUROPEAN_PUT_DOWN_IN:
          option = new FX.FXOptionEuropeanPutBarrierDownIn(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_EUROPEAN_PUT_DOWN_OUT:
          option = new FX.FXOptionEuropeanPutBarrierDownOut(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_EUROPEAN_PUT_UP_IN:
          option = new FX.FXOptionEuropeanPutBarrierUpIn(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_EUROPEAN_PUT_UP_OUT:
          option = new FX.FXOptionEuropeanPutBarrierUpOut(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_TOUCH_CALL:
          option = new FX.FXOptionTouchCall(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_TOUCH_PUT:
          option = new FX.FXOptionTouchPut(df, symbolSelection);

          break;
              // From here the types are the non-FX option models, one call and one put for each
              // model: BAW, binomial, Black-Scholes, finite-difference, future models and
              // warrants.
              case SecurityType.OPTION_BAW_CALL:
          option = new OptionBAWCall(df, symbolSelection);

          break;
              case SecurityType.OPTION_BAW_PUT:
          option = new OptionBAWPut(df, symbolSelection);

          break;
              case SecurityType.OPTION_BINOMIAL_AMERICAN_CALL:
          option = new OptionBinomialAmericanCall(df, symbolSelection);

          break;
              case SecurityType.OPTION_BINOMIAL_AMERICAN_PUT:
          option = new OptionBinomialAmericanPut(df, symbolSelection);

          break;
              case SecurityType.OPTION_BINOMIAL_EUROPEAN_CALL:
          option = new OptionBinomialEuropeanCall(df, symbolSelection);

          break;
              case SecurityType.OPTION_BINOMIAL_EUROPEAN_PUT:
          option = new OptionBinomialEuropeanPut(df, symbolSelection);

          break;
              case SecurityType.OPTION_BLACKSCHOLES_CALL:
          option = new OptionBlackScholesCall(df, symbolSelection);

          break;
              case SecurityType.OPTION_BLACKSCHOLES_PUT:
          option = new OptionBlackScholesPut(df, symbolSelection);

          break;
              case SecurityType.OPTION_FINITEDIFF_AMERICAN_CALL:
          option = new OptionFiniteDiffAmericanCall(df, symbolSelection);

          break;
              case SecurityType.OPTION_FINITEDIFF_AMERICAN_PUT:
          option = new OptionFiniteDiffAmericanPut(df, symbolSelection);

          break;
              case SecurityType.OPTION_FINITEDIFF_EUROPEAN_CALL:
          option = new OptionFiniteDiffEuropeanCall(df, symbolSelection);

          break;
              case SecurityType.OPTION_FINITEDIFF_EUROPEAN_PUT:
          option = new OptionFiniteDiffEuropeanPut(df, symbolSelection);

          break;
              case SecurityType.OPTION_FUTURE_BINOMIAL_CALL:
          option = new OptionFutureBinomialCall(df, symbolSelection);

          break;
              case SecurityType.OPTION_FUTURE_BINOMIAL_PUT:
          option = new OptionFutureBinomialPut(df, symbolSelection);

          break;
              // OPTION_FUTURE_EUROPEAN_CALL and its put counterpart map to the future
              // Black-Scholes classes, the same ones CreateEuropeanCall and CreateEuropeanPut
              // return for FUTUREBLACKSCHOLES.
              case SecurityType.OPTION_FUTURE_EUROPEAN_CALL:
          option = new OptionFutureBlackScholesCall(df, symbolSelection);

          break;
              case SecurityType.OPTION_FUTURE_EUROPEAN_PUT:
          option = new OptionFutureBlackScholesPut(df, symbolSelection);

          break;
              case SecurityType.WARRANT_EUROPEAN_CALL:
          option = new WarrantCall(df, symbolSelection);

          break;
              case SecurityType.WARRANT_EUROPEAN_PUT:
          option = new WarrantPut(df, symbolSelection);

          break;
              // The window, double-out and window-barrier FX variants come after the warrants, but
              // case order has no effect because each case matches a single value.
              case SecurityType.FX_OPTION_EUROPEAN_CALL_DOUBLE_OUT:
          option = new FX.FXOptionEuropeanCallBarrierDoubleOut(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_EUROPEAN_PUT_DOUBLE_OUT:
          option = new FX.FXOptionEuropeanPutBarrierDoubleOut(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_CALL_WINDOW_DOWN_OUT:
          option = new FX.FXOptionCallWindowBarrierDownOut(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_CALL_WINDOW_UP_OUT:
          option = new FX.FXOptionCallWindowBarrierUpOut(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_PUT_WINDOW_DOWN_OUT:
          option = new FX.FXOptionPutWindowBarrierDownOut(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_PUT_WINDOW_UP_OUT:
          option = new FX.FXOptionPutWindowBarrierUpOut(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_BINARY_CALL_WINDOW:
          option = new FX.FXOptionBinaryCallWindow(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_BINARY_PUT_WINDOW:
          option = new FX.FXOptionBinaryPutWindow(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_DOUBLE_NO_TOUCH_WINDOW:
          option = new FX.FXOptionDoubleNoTouchWindow(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_DOUBLE_TOUCH_WINDOW:
          option = new FX.FXOptionDoubleTouchWindow(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_TOUCH_CALL_WINDOW:
          option = new FX.FXOptionTouchCallWindow(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_TOUCH_PUT_WINDOW:
          option = new FX.FXOptionTouchPutWindow(df, symbolSelection);

          break;

              case SecurityType.FX_OPTION_CALL_WINDOW_DOWN_IN:
          option = new FX.FXOptionCallWindowBarrierDownIn(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_CALL_WINDOW_UP_IN:
          option = new FX.FXOptionCallWindowBarrierUpIn(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_PUT_WINDOW_DOWN_IN:
          option = new FX.FXOptionPutWindowBarrierDownIn(df, symbolSelection);

          break;
              case SecurityType.FX_OPTION_PUT_WINDOW_UP_IN:
          option = new FX.FXOptionPutWindowBarrierUpIn(df, symbolSelection);
          break;
        // Any SecurityType not listed above, including non-option types, ends here and yields
        // null.
        default:
          option = null;
          break;
      }

      // The single return point hands back either the new instance or null.
      return option;
    }

    /// <summary>
    /// Picks the exercise style first, then hands the calculation method to that style's helper.
    /// For example, (AMERICAN, BLACKSCHOLES) goes to CreateAmericanCall, which has no BLACKSCHOLES
    /// case, so the result is null.
    /// </summary>
    static private Option CreateCall(IDataFeed df, SymbolSelection symbolSelection, OptionClass optionClass, OptionCalcMethod optionCalcMethod)
    {
      // American calls support BINOMIAL, FUTUREBINOMIAL, BAW and FINITEDIFF.
      if (optionClass == OptionClass.AMERICAN)
      {
        return CreateAmericanCall(df, symbolSelection, optionCalcMethod);
      }
      else if (optionClass == OptionClass.EUROPEAN)
      {
        return CreateEuropeanCall(df, symbolSelection, optionCalcMethod);
      }
      // Any other OptionClass value gets null, without the calculation method being looked at.
      return null;
    }

    /// <summary>
    /// Follows the same two-step dispatch as CreateCall, but the helpers it reaches build put
    /// classes.
    /// </summary>
    static private Option CreatePut(IDataFeed df, SymbolSelection symbolSelection, OptionClass optionClass, OptionCalcMethod optionCalcMethod)
    {
      if (optionClass == OptionClass.AMERICAN)
      {
        return CreateAmericanPut(df, symbolSelection, optionCalcMethod);
      }
      else if (optionClass == OptionClass.EUROPEAN)
      {
        return CreateEuropeanPut(df, symbolSelection, optionCalcMethod);
      }
      // Any OptionClass other than AMERICAN or EUROPEAN yields null here too.
      return null;
    }

    /// <summary>
    /// European calls support BINOMIAL, BLACKSCHOLES, FUTUREBLACKSCHOLES and FINITEDIFF, so BAW and
    /// FUTUREBINOMIAL are not valid for this style.
    /// </summary>
    static private Option CreateEuropeanCall(IDataFeed df, SymbolSelection symbolSelection, OptionCalcMethod optionCalcMethod)
    {
      // Each case returns at once, so no break statements are needed and only one object is ever
      // built.
      switch (optionCalcMethod)
      {
        case OptionCalcMethod.BINOMIAL:
          return new OptionBinomialEuropeanCall(df, symbolSelection);
        case OptionCalcMethod.BLACKSCHOLES:
          return new OptionBlackScholesCall(df, symbolSelection);
        case OptionCalcMethod.FUTUREBLACKSCHOLES:
          return new OptionFutureBlackScholesCall(df, symbolSelection);
        case OptionCalcMethod.FINITEDIFF:
          return new OptionFiniteDiffEuropeanCall(df, symbolSelection);
        // Any method with no European call class, such as BAW, returns null.
        default:
          return null;

      }

    }

    /// <summary>
    /// The American set differs from the European set: BLACKSCHOLES and FUTUREBLACKSCHOLES are
    /// missing here, while FUTUREBINOMIAL and BAW are added.
    /// </summary>
    static private Option CreateAmericanCall(IDataFeed df, SymbolSelection symbolSelection, OptionCalcMethod optionCalcMethod)
    {
      // BINOMIAL and FINITEDIFF appear in both style helpers, but here they build the American
      // classes rather than the European ones.
      switch (optionCalcMethod)
      {
        case OptionCalcMethod.BINOMIAL:
          return new OptionBinomialAmericanCall(df, symbolSelection);
        case OptionCalcMethod.FUTUREBINOMIAL:
          return new OptionFutureBinomialCall(df, symbolSelection);
        case OptionCalcMethod.BAW:
          return new OptionBAWCall(df, symbolSelection);
        case OptionCalcMethod.FINITEDIFF:
          return new OptionFiniteDiffAmericanCall(df, symbolSelection);
        // BLACKSCHOLES and FUTUREBLACKSCHOLES, or any other unlisted method, return null for an
        // American call.
        default:
          return null;
      }
    }

    /// <summary>
    /// Accepts the same four methods as CreateEuropeanCall, so put and call support for the
    /// European style stay in step.
    /// </summary>
    static private Option CreateEuropeanPut(IDataFeed df, SymbolSelection symbolSelection, OptionCalcMethod optionCalcMethod)
    {
      switch (optionCalcMethod)
      {
        case OptionCalcMethod.BINOMIAL:
          return new OptionBinomialEuropeanPut(df, symbolSelection);
        case OptionCalcMethod.BLACKSCHOLES:
          return new OptionBlackScholesPut(df, symbolSelection);
        case OptionCalcMethod.FUTUREBLACKSCHOLES:
          return new OptionFutureBlackScholesPut(df, symbolSelection);
        case OptionCalcMethod.FINITEDIFF:
          return new OptionFiniteDiffEuropeanPut(df, symbolSelection);
        // An unsupported method, for example BAW, gives null for a European put.
        default:
          return null;
      }
    }

    /// <summary>
    /// Accepts the same four methods as CreateAmericanCall; the FUTUREBINOMIAL and BAW puts are
    /// built only through this American path.
    /// </summary>
    static private Option CreateAmericanPut(IDataFeed df, SymbolSelection symbolSelection, OptionCalcMethod optionCalcMethod)
    {
      switch (optionCalcMethod)
      {
        case OptionCalcMethod.BINOMIAL:
          return new OptionBinomialAmericanPut(df, symbolSelection);
        case OptionCalcMethod.FUTUREBINOMIAL:
          return new OptionFutureBinomialPut(df, symbolSelection);
        case OptionCalcMethod.BAW:
          return new OptionBAWPut(df, symbolSelection);
        case OptionCalcMethod.FINITEDIFF:
          return new OptionFiniteDiffAmericanPut(df, symbolSelection);
        // BLACKSCHOLES, FUTUREBLACKSCHOLES and any other value fall through to null for an
        // American put.
        default:
          return null;
      }
    }


  }
}
