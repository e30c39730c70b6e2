// The proxy members its import (StrategyPanel3.8) calls and no file
// holds, in the classes the calls name (SecurityHelper, StrategyMainForm, StrategyExpiryPanel, SecurityPickerDialog,
// SecuritiesPanel and StrategyPanel of this namespace no file holds). Each does what the plain twin line of
// PositionImportControl.9 does at the same step: the security's Symbol and Trades, Math.Abs and IsValidPrice of the
// volatility bounds, the leg's calculator copy, Underlying and PriceDecimalDigits, the future's Underlying, the
// symbol compared with == null and with the future (0 when equal, as 027's CompareSymbols twins), the trade's OptionGreeks and the greeks written from the calculator after
// the implied volatility solve (Delta, Gamma, Rho, RiskFreeRate: the key XOR picks the twin line's greek, as the
// SetGreeks beside them), the warning text joined with +. The trailing keys are obfuscation otherwise.
using System;
using beeTheoreticals;
using DataFeed;
using elbeRen;
using galdaLio;
using galdaLio.Options;
using galdaLio.Trades;
using galdaLio.Underlyings;

namespace StrategyHelpers
{
    internal static partial class SecurityHelper
    {
        internal static SymbolSelection GetSymbol<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            return security.Symbol;
        }
    }

    internal static partial class StrategyMainForm
    {
        internal static TradeList GetTradeList<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            return security.Trades;
        }

        internal static double AbsValue(double value, int key1, int key2)
        {
            return Math.Abs(value);
        }

        // StrategyPanel3.2's layout: the panel's docking (its comment: "the docking of the side, splitter, header and
        // toolbar panels is set here").
        internal static void SetDock(System.Windows.Forms.Control control, System.Windows.Forms.DockStyle dock, int key1, int key2)
        {
            control.Dock = dock;
        }
    }

    internal static partial class StrategyExpiryPanel
    {
        internal static bool IsValidPriceValue(double value, int key1, int key2)
        {
            return calneVo.Extensions.IsValidPrice(value);
        }
    }

    internal static partial class StrategyPanel
    {
        internal static object GetOptionCalc<T0>(T0 option, int key1, int key2) where T0 : Option
        {
            return option.GetCalcObjectCopy();
        }

        internal static int GetPriceDecimals<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            return security.PriceDecimalDigits;
        }
    }

    internal static partial class SecurityPickerDialog
    {
        internal static void SetUnderlying<T0, T1>(T1 future, T0 underlying, int key1, int key2) where T0 : Underlying where T1 : UnderlyingFuture
        {
            future.Underlying = underlying;
        }
    }

    internal static partial class SecuritiesPanel
    {
        internal static double GetOptionSensitivity<T0>(T0 calc, int key1, int key2) where T0 : OptionCalc
        {
            switch (key1 ^ key2)
            {
                case 114:
                    return calc.Delta;
                case 115:
                    return calc.Gamma;
            }
            return 0.0;
        }
    }

    internal sealed partial class StrategySettingsPanel
    {
        internal static TheoreticalQuotation GetOptionQuotation<T0>(T0 trade, int key1, int key2) where T0 : Trade
        {
            return trade.OptionGreeks;
        }
    }

    internal sealed partial class LoadFromPortfolioDialog
    {
        internal static void SetRates<T0>(T0 quotation, double value, int key1, int key2) where T0 : TheoreticalQuotation
        {
            switch (key1 ^ key2)
            {
                case 97:
                    quotation.Rho = value;
                    break;
                case 98:
                    quotation.RiskFreeRate = value;
                    break;
            }
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlTrades
    {
        internal static Underlying GetOptionUnderlying<T0>(T0 option, int key1, int key2) where T0 : Option
        {
            return option.Underlying;
        }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    internal sealed partial class frmPendingOrdersWarning
    {
        internal static int CompareSymbolSelections<T0, T1>(T0 symbol, T1 other, int key1, int key2) where T0 : SymbolSelection where T1 : SymbolSelection
        {
            return Equals(symbol, other) ? 0 : 1;
        }
    }
}

namespace IxroLio.Strategy.Properties
{
    internal partial class Resources
    {
        internal static bool CompareSymbols<T0, T1>(T0 symbol, T1 other, int key1, int key2) where T0 : SymbolSelection where T1 : SymbolSelection
        {
            return symbol == other;
        }
    }
}

namespace IxroLio.Strategy.Forms.Securities
{
    public partial class FrmAddOTCVanilla
    {
        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
        {
            return (first as string) + (second as string);
        }
    }
}

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class frmStrategySettings
    {
        internal static void SetQuotationValue<T0>(T0 quotation, double value, int key1, int key2) where T0 : TheoreticalQuotation
        {
            quotation.Gamma = value;
        }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    // The security's trade count, as SecurityPickerForm.CountTrades reads it (NumberOfTrades).
    internal static partial class frmEnterWhatIfVolatilityMessage_it
    {
        internal static int GetTradeCount<T0>(T0 trades, int key1, int key2) where T0 : TradeList
        {
            return trades.NumberOfTrades;
        }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    // StrategyPanel3.2's layout and release: the chain's tab index ("given tab index 7"), the chain panel's Controls
    // (the chain added and removed) and the parts released in Dispose.
    internal sealed partial class frmStrategySettings
    {
        internal static void SetTabIndex(System.Windows.Forms.Control control, int index, int key1, int key2)
        {
            control.TabIndex = index;
        }
    }

    internal sealed partial class frmLoadFromPortfolio
    {
        internal static System.Windows.Forms.Control.ControlCollection GetControls(System.Windows.Forms.Control panel, int key1, int key2)
        {
            return panel.Controls;
        }
    }

    internal static partial class frmEnterWhatIfVolatilityMessage_it
    {
        internal static void DisposeComponent(System.ComponentModel.Component component, int key1, int key2)
        {
            component.Dispose();
        }
    }
}
