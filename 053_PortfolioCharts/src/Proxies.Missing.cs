using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

// Wrappers the importers, PayoffAnalysisControl and the settings panels of ctlIxroLioPortfolio's files call and
// no file holds; the trailing char/int arguments are obfuscation. Each does what its name, its arguments
// and its callers say, as its twins in other classes do.
namespace PortfolioCharts
{
    internal sealed partial class PayoffSettingsPanel
    {
        // as its twin DoubleInputPanel.GetCulture (009): the strike and barrier texts of the importers' names
        internal static CultureInfo GetCulture(char key1, int key2)
        {
            return CultureInfo.InvariantCulture;
        }
    }

    internal sealed partial class PortfolioGridControl
    {
        // as its twin Charts.GetPriceDecimals (061)
        internal static int GetPriceDecimals<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security
        {
            return security.PriceDecimalDigits;
        }

        // as its twin ctlStrategy.SetSymbolName (056)
        internal static void SetSymbolName<T0, T1>(T0 symbol, T1 name, int key1, char key2) where T0 : DataFeed.SymbolSelection where T1 : class
        {
            symbol.Name = name as string;
        }

        // SecurityImporterBase compares an expiry with the empty-date marker (DateTime.MinValue)
        internal static bool AreSameDate(DateTime first, DateTime second, int key1, int key2)
        {
            return first == second;
        }

        internal static DateTime AddDaysTo(ref DateTime date, double days, int key1, int key2)
        {
            return date.AddDays(days);
        }

        // SimulationSettingsPanel sets the Monte Carlo deviations beside the ETF deviations (MontecarloETFStandardDeviations)
        internal static void SetMonteCarloDeviations(galdaLio.Strategies.StrategySettings settings, double deviations, char key1, int key2)
        {
            settings.MontecarloStandardDeviations = deviations;
        }

        internal static void SetCurrencySymbol<T0>(DataFeed.SymbolSelection selection, T0 symbol, int key1, int key2) where T0 : class
        {
            selection.CurrencySymbol = symbol as string;
        }

        // as its twins (027 WarrantPut.EnsureDirectory, 048 CtlViewGammaExposure.EnsureDirectory)
        internal static DirectoryInfo EnsureFolder<T0>(T0 path, char key1, int key2) where T0 : class
        {
            return Directory.CreateDirectory(path as string);
        }
    }

    internal sealed partial class PortfolioSettingsControl2
    {
        internal static DateTime AddOffset(ref DateTime date, double days, int key1, char key2)
        {
            return date.AddDays(days);
        }

        // as its twin AssemblyResolver.ReportProgress (001)
        internal static void ReportProgress<T0>(T0 form, int current, int total, char key1, char key2) where T0 : beeUI.frmProgress
        {
            form.NotifyProgress(current, total);
        }
    }

    internal sealed partial class CorrelationSettingsControl
    {
        // the analysis grid's column for the underlying price input (InputParameterType.UnderlyingPrice)
        internal static double GetUnderlyingPriceValue<T0>(T0 point, int key1, char key2) where T0 : galdaLio.Analysis.AnalysisPointData
        {
            return point.UnderlyingPrice;
        }
    }

    internal sealed partial class PortfolioSettingsPanel4
    {
        // the analysis grid's column for the volatility input (InputParameterType.Volatility)
        internal static double GetVolatility<T0>(T0 point, char key1, int key2) where T0 : galdaLio.Analysis.AnalysisPointData
        {
            return point.Volatility;
        }
    }

    internal sealed partial class PortfolioColorPanel
    {
        internal static void LogDebug<T0, T1, T2, T3, T4>(T0 logger, T1 format, T2 arg0, T3 arg1, T4 arg2, int key1, int key2) where T0 : zalneBex.Logger where T1 : class
        {
            logger.DebugFormat(format as string, arg0, arg1, arg2);
        }

        internal static string GetDirectory<T0>(T0 path, char key1, char key2) where T0 : class
        {
            return Path.GetDirectoryName(path as string);
        }
    }

    internal sealed partial class PortfolioTabView2
    {
        internal static string SubstringFrom<T0>(T0 text, int startIndex, char key1, int key2) where T0 : class
        {
            return (text as string).Substring(startIndex);
        }
    }

    internal sealed partial class PortfolioPanel3
    {
        internal static void DisposeContext<T0>(T0 context, int key1, int key2) where T0 : IDisposable
        {
            context.Dispose();
        }
    }

    internal sealed partial class PortfolioChartControl
    {
        internal static void SetSecurityAsk<T0>(T0 security, double price, int key1, int key2) where T0 : galdaLio.Security
        {
            security.Ask = price;
        }
    }

    internal sealed partial class PortfolioPanel
    {
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool PostMessageNative(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        // PortfolioEditorPanel posts itself a message (WM_USER + 1) to finish its layout after the handle exists
        internal static bool PostWindowMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam, int key1, int key2)
        {
            return PostMessageNative(hWnd, msg, wParam, lParam);
        }
    }

    internal sealed partial class HistoryMeshDialog
    {
        // the analysis grid's column for the risk-free rate input (InputParameterType.RiskFreeRate)
        internal static double ComputeRiskRate<T0>(T0 point, int key1, int key2) where T0 : galdaLio.Analysis.AnalysisPointData
        {
            return point.RiskFreeRate;
        }
    }

    internal sealed partial class PortfolioTabView
    {
        // the importers blank out '&' in the barrier type text before they match it
        internal static string PortfolioViews<T0>(T0 text, char oldChar, char newChar, int key1, int key2) where T0 : class
        {
            return (text as string).Replace(oldChar, newChar);
        }
    }

    internal sealed partial class StrategyGridForm
    {
        // as its twin ChartPartControl.GetMontecarloDays (this part)
        internal static int GetMontecarloDays<T0>(T0 portfolio, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioData
        {
            return portfolio.MontecarloAnalysisDays;
        }
    }

    internal sealed partial class SeriesAccessor
    {
        internal static galdaLio.Portfolio.PortfolioViewLegs GetLegs<T0>(T0 settings, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewSettings
        {
            return settings.Legs;
        }
    }
}

namespace PortfolioCharts
{
    internal sealed partial class HedgeHistoryPanel
    {
        internal static void SetContextName<T0>(galdaLio.Strategies.StrategyContext context, T0 name, char key1, int key2) where T0 : class
        {
            context.Name = name as string;
        }
    }

    internal sealed partial class PayoffSettingsPanel
    {
        internal static galdaLio.Strategies.StrategySettings GetStrategySettings<T0>(T0 context, int key1, char key2) where T0 : galdaLio.Strategies.StrategyContext
        {
            return context.Settings;
        }
    }
}

namespace IxroLio.Portfolio.Resources
{
    internal sealed partial class Import
    {
        // as its twin ctlGreeksHistogram.IsValidNumber (this part)
        internal static bool IsValidNumber(double value, int key1, char key2)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        internal static bool StringEquals<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : class where T1 : class
        {
            return string.Equals(first as string, second as string);
        }

        // as its twin Charts.GetLastPrice (061)
        internal static double GetLastPrice<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security
        {
            return security.Last;
        }

        // as its twin Forms.IsValidPrice (059)
        internal static bool IsValidPrice(double value, int key1, char key2)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value) && value != 0.0;
        }
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    internal partial class Simulation
    {
        // Resource texts of the simulation summary (ctlSimulationSummary's labels); the resource table is not in the
        // source, so each returns no text.
        internal static string GetSummaryText() => string.Empty;
        internal static string GetTitleText() => string.Empty;
        internal static string GetStatusText() => string.Empty;
        internal static string GetHeaderText() => string.Empty;
        internal static string GetFooterText() => string.Empty;
        internal static string GetExpositionText() => string.Empty;

        // the portfolio's chart view settings (PortfolioData.ChartsViewSettings), which the settings panels edit
        internal static galdaLio.Portfolio.PortfolioViewSettings GetViewSettings<T0>(T0 portfolio, char key1, char key2) where T0 : galdaLio.Portfolio.PortfolioData
        {
            return portfolio.ChartsViewSettings;
        }
    }

    internal static partial class ctlStrategiesGrid
    {
        internal static int GetExitCode<T0>(T0 process, int key1, char key2) where T0 : Process
        {
            return process.ExitCode;
        }
    }
}

namespace IxroLio.Portfolio.Views
{
    public partial class ctlViewHistoryMesh
    {
        internal static string CombinePath<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : class where T1 : class
        {
            return Path.Combine(first as string, second as string);
        }
    }
}

namespace IxroLio.Portfolio.Import
{
    public static partial class GallalorImport
    {
        // the empty-date marker the importers compare expiries with (SecurityImporterBase compares with DateTime.MinValue)
        internal static DateTime GetEmptyDate(char key1, int key2)
        {
            return DateTime.MinValue;
        }

        internal static DateTime CurrentDate(char key1, int key2)
        {
            return DateTime.Now;
        }

        // as its twin PortfolioViewMarginsPieChartSettings.GetToday (027)
        internal static DateTime GetToday(char key1, int key2)
        {
            return DateTime.Today;
        }
    }
}
