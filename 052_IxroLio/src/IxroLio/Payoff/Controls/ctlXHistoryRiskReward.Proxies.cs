// Proxy wrappers the payoff controls call on ctlXHistoryRiskReward and its InfoBarData (missing from the tree); each
// does what its name and arguments say, the trailing char/int arguments are obfuscation.
using System;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using zalneBex;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward
    {
        internal static void CloseForm<T0>(T0 form, int a, int b) where T0 : System.Windows.Forms.Form { form.Close(); }

        internal static bool CheckPermission(calneVo.UserPermissions permission, int a, int b) { return calneVo.UserInfo.HasPermission(permission); }

        internal static void DetachDataDownloadHandler<T0, T1>(T1 underlying, T0 handler, int a, int b) where T0 : class where T1 : galdaLio.Underlyings.Underlying { underlying.OnDataDownloadComplete -= handler as galdaLio.Underlyings.Underlying.OnDataDownloadCompleteDelegate; }

        internal static void SetTooltipText(ToolTip toolTip, Label label, string text, int a, int b) { toolTip.SetToolTip(label, text); }

        internal static void LogWarning<T0, T1>(T1 logger, T0 message, char a, int b) where T1 : Logger { logger.Warn(message); }

        internal static int GetManagedThreadId(Thread thread, int a, char b) { return thread.ManagedThreadId; }

        internal static double ReadPointXValue<T0>(T0 point, int a, char b) where T0 : DataPoint { return point.XValue; }

        public partial class InfoBarData
        {
            internal static double GetAbsoluteValue(double value, int a, int b) { return Math.Abs(value); }

            internal static void SetStripLineText(StripLine stripLine, string text, int a, int b) { stripLine.Text = text; }

            internal static string GetCurrencySymbol<T0>(T0 strategy, int a, char b) where T0 : StrategyContext { return strategy.CurrencySymbol; }
        }
    }
}
