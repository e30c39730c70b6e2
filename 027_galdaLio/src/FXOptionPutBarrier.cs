/*
 * Derives an implied volatility for barrier puts from a target price. The parameterless override
 * solves against the live calculator using the profit/loss price. The overload with an average
 * price and analysis date works on a calculator copy that it disposes. When the underlying's
 * historical volatility passes a range check, both bound the search to 0.33 to 3 times that
 * volatility. The overload then nudges low results upward in 0.1 steps. Small static helpers wrap
 * key building, symbol comparison, date comparison and chart lookup.
 */
using App.Trading;
using elbeRen;
using galdaLio.Analysis;
using galdaLio.Resources;
using DataFeed;
using System;

namespace galdaLio
{
    public abstract class FXOptionPutBarrier : FXOptionPut
    {
        #region constructor
        internal FXOptionPutBarrier() { }
        internal FXOptionPutBarrier(IDataFeed _feed, SymbolSelection _symbol) : base(_feed, _symbol) { }
        internal FXOptionPutBarrier(FXOptionPutBarrier _putOption) : base(_putOption) { }
        #endregion constructor

        #region increase/decrease volatility
        protected override double GetVolatility()
        {
            if (Calculator == null)
                return 0;

            double profitLossPrice = this.GetProfitLossPrice();

            // A profit/loss price at or near zero gives nothing to solve for, so the calculator's
            // current volatility is returned unchanged.
            if (profitLossPrice < double.Epsilon)
                return Calculator.Volatility;

            OptionCalc optionCalc = Calculator;

            if (m_underlying != null && FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(m_underlying.HistoricalVolatility, 605, 635))
            {
                // With a historical volatility of 30, the search runs from 9.9 to 90, starting at
                // 30.
                double underlyingLoVol = m_underlying.HistoricalVolatility * 0.33;
                double underlyingUpVol = m_underlying.HistoricalVolatility * 3;

                return FXOptionCallBarrier.ComputeOptionVolatility(optionCalc, profitLossPrice, true, PriceDecimalDigits,
                    underlyingLoVol, underlyingUpVol, m_underlying.HistoricalVolatility, 666, 'ʂ');
            }

            // NaN bounds are passed on when neither volatility passes its range check, so the
            // calculator picks its own search range.
            double loVol = double.NaN, upVol = double.NaN;

            if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(this.Underlying.HistoricalVolatility, 643, 677)
                && PersistentTradeList.TransformValue(this.Underlying.HistoricalVolatility - 20d, 393, 'Ǆ') > double.Epsilon)
            {
                loVol = this.Underlying.HistoricalVolatility * 0.33;
                upVol = this.Underlying.HistoricalVolatility * 3;
            }
            else if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(Volatility, 385, 423))
            {
                loVol = Volatility * 0.33;
                upVol = Volatility * 3;
            }

            return optionCalc.CalculateVolatility(profitLossPrice, true, PriceDecimalDigits, loVol, upVol, double.NaN);
        }

        public override bool GetVolatility(out double res, double avgPrice, DateTime analysisDate)
        {
            res = 0;

            if (Calculator == null)
                return false;

            // The calculator from CreateOptionCalcCopy is disposed when this block ends, so the
            // analysis date and underlying price set below apply only to it.
            using (OptionCalc calc = CreateOptionCalcCopy(true) as OptionCalc)
            {
                if (calc == null)
                    return false;

                // Calculation is switched off while the analysis date and underlying price are
                // set, and switched back on before solving.
                FXOptionTouchPut.SetCalcEnabled(calc, false, 'ř', 'Ō');
                SecurityTooltip_it.SetAnalysisDate(calc, analysisDate, '\u009E', 149);

                // The result is false on this path: res holds 0 if the option was zeroed,
                // otherwise the calculator's own volatility.
                if (avgPrice < double.Epsilon)
                {
                    if (m_zeroed)
                    {
                        res = 0;
                        return false;
                    }

                    res = calc.Volatility;
                    return false;
                }

                double loVol = double.NaN, upVol = double.NaN, startVol = double.NaN;
                int digits;
                // if underlying not null calc loVol and upVol

                if (m_underlying != null)
                {
                    // The underlying's net price for this trading class and expiry is set before
                    // the solve, falling back on its last price.
                    OptionFutureBinomialCall.SetUnderlyingPrice(calc, m_underlying.GetNetPrice(analysisDate, this.TradingClass, this.ExpiryDate, m_underlying.Last), 'Ʃ', 408);
                    if (FXOptionFendetixBlackScholesPutCrypto.IsValidPriceRange(m_underlying.HistoricalVolatility, 223, 249))
                    {
                        startVol = m_underlying.HistoricalVolatility;
                        loVol = startVol * 0.33;
                        upVol = startVol * 3;
                    }
                }

                // Rounding digits follow the tick size at the average price, not the instrument's
                // fixed PriceDecimalDigits.
                digits = GetDecimalDigits(GetMinTick(avgPrice));
                FXOptionTouchPut.SetCalcEnabled(calc, true, 'ϑ', 'τ');

                res = FXOptionCallBarrier.ComputeOptionVolatility(calc, avgPrice, true, digits, loVol, upVol, startVol, 49, ')');

                // Low solved results of 0.2 or less are refined only when m_symbol and null
                // compare as different and the calculator reports a positive metric and option
                // price.
                if (res <= 0.2
                    && SymbolsDiffer<SymbolSelection, SymbolSelection>(m_symbol, null, '\u0082', 206)
                    && SecurityTypeProperties.ReadOptionMetric(calc, '\u007F', 100) > double.Epsilon
                    && ItemSnapshot.GetOptionPrice(calc, '˶', 'ʳ') > double.Epsilon)
                {
                    double price = ItemSnapshot.GetOptionPrice(calc, '\u0011', 'T');
                    double minTick = CustomMarketSessionTimes.GetMinTickValue(m_symbol, price, 763, 'ʃ');
                    price = SecurityTooltip_it.RoundToTick(price, minTick, 393, 467);
                    // With a rounded price of 1.2345 and a tick of 0.0005, the target is 1.23475.
                    double targetPrice = price + minTick / 2d;

                    while (true)
                    {
                        calc.Volatility += 0.1;

                        if (calc.Price >= targetPrice)
                        {
                            // This takes the last step whose price stayed below the target.
                            res = calc.Volatility - 0.1;
                            break;
                        }

                        // If volatility reaches 1000 first, the loop stops and res keeps the
                        // solver's result.
                        if (calc.Volatility >= 1000)
                            break;
                    }
                }

                // True is returned whenever a solve was attempted, whether or not the stepping
                // loop changed res.
                return true;
            }
        }
        #endregion increase/decrease volatility

        #region static functions
        [System.Security.SecuritySafeCritical]
        internal static string BuildPairKey<T0, T1>(T0 Item1, T1 Item2, char d, char e)
            where T0 : class
            where T1 : class
        {
            // Both items are cast to string through object, so a non-null non-string argument
            // throws InvalidCastException. A key that is not a string becomes null.
            IComparable<string> tuple = beeCorrelation.CorrelationPair.CorrelationPairKey((string)(object)Item1, (string)(object)Item2);
            return tuple as string;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool SymbolsDiffer<T0, T1>(T0 a, T1 b, char d, int e)
            where T0 : SymbolSelection
            where T1 : SymbolSelection
        {
            // Both are cast to SymbolSelection so that any != operator defined on that type is
            // used.
            return (SymbolSelection)a != (SymbolSelection)b;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsBefore(DateTime a, DateTime b, short d, char e)
        {
            return a < b;
        }

        [System.Security.SecuritySafeCritical]
        internal static ChartSelection FindChartSelection(Guid a, int b, char d)
        {
            // Null is returned when the lookup result is not a ChartSelection.
            object f = HistoryContextManager.GetChartSelection(a);
            return f as ChartSelection;
        }
        #endregion static functions
    }
}
