// Proxy holders of the IxroLio.Volatility.Resources namespace that no file of the part holds (ctlImpliedRealTime,
// CtlHistoricalImpliedComparison, CtlRealTimeImpliedVolatility): written from their callers (ImpliedVolatilityChart2
// pieces, ctlProbabilityCone.Worker). BuildText/DecodeString read a string table that is not in the source.
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace IxroLio.Volatility.Resources
{
    internal partial class ctlImpliedVolatilityStandard
    {
        internal static double ComputeAdjustedValue(double value, char key1, int key2) => Math.Abs(value);
        internal static Color GetPointColor<T0>(T0 point, int key1, int key2) where T0 : DataPointCustomProperties => point.Color;
        internal static SymbolSelection GetSecuritySymbol<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security => security.Symbol;
        internal static bool IsSecurityReady(galdaLio.Security security, int key1, char key2) => security.AskExpired;
        internal static bool IsSecurityReady<T0>(T0 security, int key1, char key2) where T0 : galdaLio.Security => security.AskExpired;
        internal static void LogError(zalneBex.Logger logger, Exception exception, int key1, char key2) => logger.Error(exception);
        internal static void SetOptionStrike<T0>(T0 calc, double strike, int key1, char key2) where T0 : elbeRen.OptionCalc => calc.Strike = strike;
        internal static void SetTitleForeColor<T0>(T0 title, Color color, int key1, int key2) where T0 : Title => title.ForeColor = color;
    }

    internal partial class ctlImpliedRealTime
    {
        internal static string BuildText(int key, int index, int length) => "";
        internal static bool IsNaNValue(double value, int key1, char key2) => double.IsNaN(value);
        internal static Color MakeColor(int alpha, Color color, int key1, char key2) => Color.FromArgb(alpha, color);
        internal static TitleCollection GetChartTitles<T0>(T0 chart, int key1, char key2) where T0 : Chart => chart.Titles;
        // The call sites pin the key (key1 ^ key2): 4 is read as Disposing, 6 as Visible (a label's visibility), 5 (and any other) as IsHandleCreated.
        internal static bool IsControlReady<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            switch (key1 ^ key2)
            {
                case 4: return control.Disposing;
                case 6: return control.Visible;
                default: return control.IsHandleCreated;
            }
        }
        internal static void SetForeColor<T0>(T0 stripLine, Color color, char key1, char key2) where T0 : StripLine => stripLine.ForeColor = color;
        internal static void SetWhatIf<T0>(T0 settings, bool value, int key1, int key2) where T0 : galdaLio.Strategies.StrategySettings => settings.WHATIF = value;
        internal static void StartRealTimeFeed<T0>(T0 security, bool recursive, int key1, int key2) where T0 : galdaLio.Security => security.StartRealTime(recursive);
    }

    internal partial class CtlHistoricalImpliedComparison
    {
        internal static string DecodeString(object context, int index, int key) => "";
        internal static Color GetNamedColor(char key1, int key2) => Color.Empty;
        internal static double[] GetDataPointYValues<T0>(T0 point, int key1, int key2) where T0 : DataPoint => point.YValues;
        internal static DateTime GetExpiry<T0>(T0 selection, int key1, int key2) where T0 : OptionChainTradingClassExpirySelection => selection.Expiry;
        internal static void SetExpiryDate<T0>(T0 calc, DateTime expiry, int key1, int key2) where T0 : elbeRen.OptionCalc => calc.ExpiryDate = expiry;
        internal static bool WaitForHandle<T0>(T0 handle, int timeout, char key1, char key2) where T0 : WaitHandle => handle.WaitOne(timeout);
    }

    internal partial class CtlRealTimeImpliedVolatility
    {
        internal static string GetTradingClass<T0>(T0 selection, int key1, int key2) where T0 : OptionChainTradingClassExpirySelection => selection.TradingClass;
        internal static ElementPosition GetPosition<T0>(T0 area, int key1, int key2) where T0 : ChartArea => area.Position;
        internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, int key1, int key2) => parameters.CanvasColor;
        internal static void SetGridLineColor<T0>(T0 grid, Color color, char key1, char key2) where T0 : Grid => grid.LineColor = color;
        internal static void DisposeHandle<T0>(T0 handle, int key1, char key2) where T0 : WaitHandle => handle.Dispose();
        internal static void SetTitleText<T0, T1>(T0 title, T1 text, char key1, int key2) where T0 : Title where T1 : class => title.Text = text as string;
        internal static Task RunTask<T0>(T0 action, int key1, char key2) where T0 : Delegate => Task.Run((Action)(object)action);
    }
}
