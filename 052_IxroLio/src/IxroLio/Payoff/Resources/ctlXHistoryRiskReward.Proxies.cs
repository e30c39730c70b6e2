// Proxy wrappers and text getters the payoff, risk-reward and settings controls call on this resource class (missing
// from the tree). The text getters read a resource table that is not in the source: they return no text. The other
// wrappers do what their name and arguments say; the trailing char/int arguments are obfuscation.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataFeed;
using galdaLio;
using zalneBex;

namespace IxroLio.Payoff.Resources
{
    internal static partial class ctlXHistoryRiskReward
    {
        internal static string GetPayoffLabel() { return ""; }
        internal static string GetRewardLabel() { return ""; }
        internal static string GetRiskLabel() { return ""; }

        internal static void LogError<T0, T1>(T1 logger, T0 message, int a, int b) where T1 : Logger { logger.Error(message); }
        internal static void LogMessage<T0, T1>(T1 logger, T0 message, int a, int b) where T1 : Logger { logger.Info(message); }
        internal static void WriteLog<T0, T1>(T1 logger, T0 message, int a, int b) where T1 : Logger { logger.Info(message); }
        internal static void WriteLogMessage<T0, T1>(T1 logger, T0 message, int a, int b) where T1 : Logger { logger.Info(message); }

        internal static bool AreDatesEqual(DateTime first, DateTime second, int a, int b) { return first == second; }

        internal static int GetMouseDelta<T0>(T0 e, int a, int b) where T0 : MouseEventArgs { return e.Delta; }

        internal static void PostWindowMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam, int a, int b) { Controls.ctlXHistoryRiskReward.PostWindowMessage(hWnd, msg, wParam, lParam, a, b); }

        internal static SymbolSelection GetSymbolSelection<T0>(T0 security, int a, int b) where T0 : Security { return security.Symbol; }

        internal static void GetHighLowRange(BarSerie bars, int firstIndex, int lastIndex, ref double highest, ref double lowest) { bars.GetHighestLowest(firstIndex, lastIndex, ref highest, ref lowest); }
    }
}
