namespace OptionPricing
{
  /// <summary>
  /// Option price calculation for the Black-Scholes model applied to options on futures. Greeks etc. are not implemented.
  /// Source: The Complete Guide to Option Pricing Formulas Second Edition Espen Gaarder Haug Page 147
  /// </summary>
  static class BlackScholesFormulas
  {
    #region internal static members

    public static double BlackCallPrice(
        double underlyingPrice,   //underlying price
        double strikePrice,       //strike price
        double riskFreeRate,      //risk free interest rate
        double volatility,        //volatility
        double yearsToExpiry)     //time to expiry (years)
    {
      double variance;
      double rootTime;
      double ratio;
      double d1;
      double d2;

      // Zero or negative volatility or time returns a price of zero rather than the intrinsic
      // value.
      if (volatility <= 0)
        return 0.0;

      if (yearsToExpiry <= 0)
        return 0.0;

      variance = volatility * volatility;
      rootTime = elbeRen.FutureBinomial.OptionCalcFutureBinomialCall.ScaleValue(yearsToExpiry, 260, 288);

      // A strike not above double.Epsilon leaves the ratio at zero, which in turn forces d1 to
      // zero instead of dividing by it.
      if (BinomialPricer.TransformValue(strikePrice, 'ĝ', 280) > double.Epsilon)
        ratio = underlyingPrice / strikePrice;
      else
        ratio = 0;

      // No carry term is added because the underlying is a future; only half the variance over
      // time enters d1.
      if (ratio > 0)
        d1 = (BinomialPricer.TransformValue(ratio, 'Ƞ', 550) + 0.5 * variance * yearsToExpiry)
          / (volatility * rootTime);
      else
        d1 = 0.0;

      d2 = d1 - volatility * rootTime;

      // The whole bracket is discounted at the risk-free rate, as futures options are priced on
      // the forward itself.
      return elbeRen.FutureBinomial.OptionCalcFutureBinomialCall.ScaleValue(-riskFreeRate * yearsToExpiry, 57, 28)
        * (underlyingPrice * NormalDistribution.NormalCumulativeDistribution(d1) - strikePrice * NormalDistribution.NormalCumulativeDistribution(d2));
    }

    public static double BlackPutPrice(
      double underlyingPrice,   //underlying price
      double strikePrice,       //strike price
      double riskFreeRate,      //risk free interest rate
      double volatility,        //volatility
      double yearsToExpiry)     //time to expiry (years)
    {
      double variance;
      double rootTime;
      double ratio;
      double d1;
      double d2;

      if (volatility <= 0)
        return 0.0;

      if (yearsToExpiry <= 0)
        return 0.0;

      variance = volatility * volatility;
      rootTime = elbeRen.FutureBinomial.OptionCalcFutureBinomialCall.ScaleValue(yearsToExpiry, 324, 352);

      // As in the call, a strike at or below double.Epsilon makes the ratio zero and d1 zero.
      if (BinomialPricer.TransformValue(strikePrice, 'ŉ', 332) > double.Epsilon)
        ratio = underlyingPrice / strikePrice;
      else 
        ratio = 0;

      if (ratio > 0)
        d1 = (BinomialPricer.TransformValue(ratio, 'π', 966) + 0.5 * variance * yearsToExpiry) // Note: no dividend currency in futures.
          / (volatility * rootTime);
      else
        d1 = 0.0;

      d2 = d1 - volatility * rootTime;

      // The put uses the negated d1 and d2, mirroring the call under the same discounting.
      return elbeRen.FutureBinomial.OptionCalcFutureBinomialCall.ScaleValue(-riskFreeRate * yearsToExpiry, 539, 574)
        * (strikePrice * NormalDistribution.NormalCumulativeDistribution(-d2) - underlyingPrice * NormalDistribution.NormalCumulativeDistribution(-d1));
    }

    #endregion
  }
}
