// The proxy classes its position import (StrategyPanel3.8) calls and no
// file holds, with the members the plain twin lines of the same steps in PositionImportControl.9 pin: the position's
// real average price for the symbol, the calculator's AnalysisDate, the underlying's HistoricalVolatility, and the
// calculator values read after the implied volatility solve (key-switched, each the one its twin line reads: the
// solver's Volatility, Rho, RiskFreeRate; Vega). The trailing keys are obfuscation and are ignored.
using System;
using elbeRen;
using galdaLio.Underlyings;
using DataFeed;

namespace StrategyHelpers
{
    internal static partial class DataFeedLookup
    {
        internal static double GetRealAveragePrice<T0, T1>(T1 position, T0 symbol, int key1, int key2) where T0 : SymbolSelection where T1 : OpenPosition
        {
            return position.GetRealAveragePrice(symbol);
        }

        internal static double GetHistoricalVolatility<T0>(T0 underlying, int key1, int key2) where T0 : Underlying
        {
            return underlying.HistoricalVolatility;
        }

        internal static double GetCalcValue<T0>(T0 calc, int key1, char key2) where T0 : OptionCalc
        {
            return calc.Vega;
        }
    }

    internal static partial class OptionCalcAccess
    {
        internal static void SetAnalysisDate<T0>(T0 calc, DateTime date, int key1, char key2) where T0 : OptionCalc
        {
            calc.AnalysisDate = date;
        }

        internal static double ReadValue<T0>(T0 calc, int key1, int key2) where T0 : OptionCalc
        {
            switch (key1 ^ key2)
            {
                case 104:
                    return calc.Volatility;
                case 105:
                    return calc.Rho;
                case 106:
                    return calc.RiskFreeRate;
                default:
                    return double.NaN;
            }
        }
    }
}
