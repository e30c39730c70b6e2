// The proxies its import (StrategyPanel.ImportContext) calls and no file holds, in
// the classes the calls name, each the step the plain twin PositionImportControl.9 takes at the same place: the
// security's trades cleared, the position's real average price for the symbol, the trade's FilledDateTime, the
// calculator's CalcEnabled, the chain option's Underlying, the trade count (NumberOfTrades, as SecurityPickerForm's
// CountTrades), and the greeks written from the calculator after the implied volatility solve, in the twin's order
// (ImplVolatility, Delta, Gamma, Theta, Vega, Rho, TimeValue, RiskFreeRate, Price): where one proxy serves several of
// those lines, the key XOR picks the line's greek. The trailing keys are obfuscation otherwise.
using System;
using beeTheoreticals;
using DataFeed;
using elbeRen;
using galdaLio;
using galdaLio.Options;
using galdaLio.Trades;
using galdaLio.Underlyings;

namespace IxroLio.Strategy.Forms.Settings
{
    partial class ctlStrategySettingsPriceFilters
    {
        internal static void SetTheoreticalValues<T0>(T0 quotation, double value, int key1, int key2) where T0 : TheoreticalQuotation
        {
            switch (key1 ^ key2)
            {
                case 99:
                    quotation.ImplVolatility = value;
                    break;
                case 100:
                    quotation.Vega = value;
                    break;
                case 101:
                    quotation.Price = value;
                    break;
            }
        }

        internal static void ClearTrades<T0>(T0 trades, int key1, int key2) where T0 : TradeList
        {
            trades.Clear();
        }
    }

    partial class ctlStrategySettingsCurrencySimple
    {
        internal static void SetDelta<T0>(T0 quotation, double value, int key1, int key2) where T0 : TheoreticalQuotation
        {
            switch (key1 ^ key2)
            {
                case 24:
                    quotation.Delta = value;
                    break;
                case 25:
                    quotation.TimeValue = value;
                    break;
            }
        }
    }
}

namespace IxroLio.Strategy.Forms.Basket
{
    partial class frmLoadFromPortfolio
    {
        internal static int GetNumberOfTrades<T0>(T0 trades, int key1, int key2) where T0 : TradeList
        {
            return trades.NumberOfTrades;
        }
    }
}

namespace IxroLio.Strategy.Controls.Equity
{
    partial class ctlEquityChart
    {
        internal static void SetFilledDateTime<T0>(T0 trade, DateTime filled, int key1, int key2) where T0 : Trade
        {
            trade.FilledDateTime = filled;
        }
    }
}

namespace StrategyPanels
{
    partial class StrategyEditorControl
    {
        internal static double GetAveragePrice<T0, T1>(T0 position, T1 symbol, int key1, int key2) where T0 : OpenPosition where T1 : SymbolSelection
        {
            return position.GetRealAveragePrice(symbol);
        }
    }

    partial class StrategySummaryControl
    {
        internal static void SetCalcEnabled<T0>(T0 calc, bool enabled, int key1, int key2) where T0 : OptionCalc
        {
            calc.CalcEnabled = enabled;
        }
    }

    partial class StrategyParametersForm
    {
        internal static Underlying GetUnderlying<T0>(T0 option, int key1, int key2) where T0 : Option
        {
            return option.Underlying;
        }
    }
}
