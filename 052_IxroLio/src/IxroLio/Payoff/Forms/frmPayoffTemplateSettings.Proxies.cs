// Proxy wrappers the payoff controls call on frmPayoffTemplateSettings (missing from the tree); each does what its
// name and arguments say, the trailing char/int arguments are obfuscation.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using zalneBex;

namespace IxroLio.Payoff.Forms
{
    public partial class frmPayoffTemplateSettings
    {
        internal static LegendCollection GetLegends(Chart chart, int a, int b) { return chart.Legends; }

        internal static DataFeed.IDataFeed GetSecurityDataFeed<T0>(T0 security, int a, int b) where T0 : galdaLio.Security { return security.DataFeed; }

        internal static void AddClickHandler(ToolStripMenuItem item, EventHandler handler, char a, int b) { item.Click += handler; }

        internal static bool WaitForHandle<T0>(T0 handle, int timeout, int a, int b) where T0 : WaitHandle { return handle.WaitOne(timeout); }

        internal static string GetStrategyName<T0>(T0 strategy, int a, int b) where T0 : StrategyContext { return strategy.Name; }

        internal static void IncrementLong(calneVo.ThreadSafeLong counter, int a, char b) { counter.Value = counter.Value + 1; }

        internal static void SetLegendAlignment<T0>(T0 legend, StringAlignment alignment, int a, int b) where T0 : Legend { legend.Alignment = alignment; }

        internal static bool GetControlState<T0>(T0 control, char a, int b) where T0 : Control { return control.Visible; }

        internal static Guid CreateNewGuid(char a, char b) { return Guid.NewGuid(); }

        internal static void LogException<T0, T1>(T1 logger, T0 exception, int a, int b) where T0 : Exception where T1 : Logger { logger.Error(exception); }
    }
}
