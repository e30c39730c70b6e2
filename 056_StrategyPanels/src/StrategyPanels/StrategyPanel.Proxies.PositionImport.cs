// Out with them: proxies StrategyPanel and
// StrategySummaryControl, ExposureGridControl, frmFullAutoOrderNotification and frmLoadFromPortfolio call and no file
// holds, in the classes the calls name, each as the plain twin line of the same step: the position import as
// PositionImportControl.9 (CreateOption, FilledDateTime, UnderlyingNetPrice, CalculateVolatility, RiskFreeRate,
// UnderlyingFuture.CreateFuture, AddSecurity), the pending trades counted beside the trades as PositionImportControl.3, the symbol's
// Identifier as StrategyPanel.PositionImport, the crosshair flag as 049's GammaScalpingPanel.StyleProxies, the
// exposure curve's point as 027's WhatIfPlanElement.Wrappers (GetPoint), the volatility input's
// designer steps as VolatilityPromptForm's (AutoSetIncrement, ButtonFreeText.Shortcut), the control height as
// BasketWarningForm's; the rest as their names and arguments say (exception message and extended message, format,
// debug log lines). PickColor gives no colour: the table that gives it is not in the source. The trailing keys are
// obfuscation and are ignored.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using beeTheoreticals;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace StrategyPanels
{
    internal sealed partial class StrategyPanel
    {
        private static string GetExceptionMessage(Exception ex, int key1, char key2)
        {
            return ex.Message;
        }
    }

    internal sealed partial class StrategySummaryControl
    {
        internal static object FormatText<T0, T1>(T0 format, T1 value, int key1, char key2)
        {
            return string.Format(format as string, value);
        }
    }

    internal sealed partial class PriceFilterDialog
    {
        internal static string GetExtendedMessage<T0>(T0 exception, int maxOutputLines, char key1, int key2) where T0 : Exception
        {
            return exception.ExtendedMessage(maxOutputLines);
        }
    }

    internal sealed partial class PriceFilterDialog
    {
        internal static int GetDisabledTradeCount<T0>(T0 trades, char key1, char key2) where T0 : TradeList
        {
            List<Trade> pending = new List<Trade>();
            trades.GetAllPendingTrades(ref pending);
            return pending.Count;
        }
    }

    internal sealed partial class ExposureGridControl
    {
        internal static void LogDebug<T0, T1>(T1 logger, T0 message, char key1, char key2) where T1 : Logger
        {
            logger.Debug(message);
        }

        internal static bool GetCrosshairFlag<T0>(T0 charts, int key1, int key2) where T0 : IxroLio.Payoff.Controls.ctlChartsCompound
        {
            return charts.HasCrosshair;
        }

        internal static void SetUnderlyingPrice<T0>(T0 calc, double price, char key1, char key2) where T0 : OptionCalc
        {
            calc.UnderlyingPrice = price;
        }

        internal static double CalculateImpliedVolatility<T0>(T0 calc, double targetPrice, bool autoSet, int precision, double minVolatility, double maxVolatility, double underlyingVolatility, char key1, int key2) where T0 : OptionCalc
        {
            return calc.CalculateVolatility(targetPrice, autoSet, precision, minVolatility, maxVolatility, underlyingVolatility);
        }
    }

    internal sealed partial class StrategySettingsPanel3
    {
        internal static void LogDebug<T0, T1>(T0 logger, T1 format, object[] args, int key1, char key2) where T0 : Logger
        {
            logger.DebugFormat(format as string, args);
        }
    }

    internal sealed partial class StrategyEditorControl
    {
        internal static DateTime GetFilledDate<T0>(T0 trade, char key1, char key2) where T0 : Trade
        {
            return trade.FilledDateTime;
        }

        // Colour proxy: the table that gives its colour is not in the source, so it gives no colour.
        internal static Color PickColor()
        {
            return Color.Empty;
        }

        internal static int GetControlHeight<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Height;
        }
    }

    internal sealed partial class StrategySettingsPanel2
    {
        internal static void SetAnalysisDate<T0>(T0 calc, DateTime date, char key1, char key2) where T0 : OptionCalc
        {
            calc.AnalysisDate = date;
        }

        internal static void SetRiskFreeRate<T0>(T0 quotation, double value, char key1, int key2) where T0 : TheoreticalQuotation
        {
            quotation.RiskFreeRate = value;
        }
    }

    internal sealed partial class StrategySettingsControl
    {
        internal static double TradeRealizedAmount<T0>(T0 trade, int key1, int key2) where T0 : Trade
        {
            return trade.UnderlyingNetPrice;
        }
    }

    internal sealed partial class StrategyParametersForm
    {
        internal static string GetIdentifier<T0>(T0 symbol, char key1, int key2) where T0 : SymbolSelection
        {
            return symbol.Identifier;
        }

        internal static double GetSplinePoint<T0>(T0 spline, double x, int key1, char key2) where T0 : Spline
        {
            return spline.GetPoint(x);
        }

        internal static void SetAutoSetIncrement(beeDoubleInput input, bool value, int key1, int key2)
        {
            input.AutoSetIncrement = value;
        }

        internal static void SetButtonShortcut<T0>(T0 button, eShortcut shortcut, int key1, int key2) where T0 : InputButtonSettings
        {
            button.Shortcut = shortcut;
        }
    }

    internal sealed partial class BasketStrategyControl
    {
        internal static InputButtonSettings GetButtonSettings<T0>(T0 input, char key1, char key2) where T0 : NumericInputBase
        {
            return input.ButtonFreeText;
        }
    }
}

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class ctlStrategySettingsPriceFilters
    {
        internal static object CreateOptionFromChain<T0, T1, T2>(T0 context, T1 underlying, T2 element, bool value1, bool value2, int key1, int key2) where T0 : StrategyContext where T1 : Underlying where T2 : OptionChainElement
        {
            return context.CreateOption(underlying, element, value1, value2);
        }

        internal static double GetDoubleValue(beeDoubleInput input, int key1, int key2)
        {
            return input.Value;
        }
    }

    public partial class ctlStrategySettingsCurrencySimple
    {
        internal static DateTime GetExpiryDate<T0>(T0 symbol, int key1, int key2) where T0 : SymbolSelection
        {
            return symbol.EffectiveExpiry;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlStrategyLegs
    {
        internal static double GetTradeFilledPrice<T0>(T0 trade, int key1, int key2) where T0 : Trade
        {
            return trade.GetFilledPrice();
        }
    }
}

namespace IxroLio.Strategy.Controls.Views
{
    public partial class ctlTrades
    {
        internal static object GetUnderlyingFuture<T0>(T0 symbol, char key1, int key2) where T0 : SymbolSelection
        {
            return UnderlyingFuture.CreateFuture(symbol);
        }
    }
}

namespace IxroLio.Strategy.Forms.Basket
{
    internal sealed partial class frmLoadFromPortfolio
    {
        internal static bool AddSecurityToContext<T0, T1>(T0 context, T1 security, int key1, char key2) where T0 : StrategyContext where T1 : Security
        {
            return context.AddSecurity(security);
        }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    internal sealed partial class frmLoadFromPortfolio
    {
        internal static void RaiseEvent_RequireFormMessage_SafeCritical<T0, T1, T2>(T1 handler, T2 sender, T0 args, char key1, int key2) where T0 : EventArgs where T1 : Delegate
        {
            (handler as EventHandler)?.Invoke(sender, args);
        }
    }
}

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static System.Reflection.Assembly GetAssembly<T0>(T0 type, int key1, int key2) where T0 : Type
        {
            return type.Assembly;
        }
    }
}
