// The IxroLio.OpenInterest.Resources.CtlTradingClassExpiry proxies the open interest by expiry chart (OpenInterestChartPart)
// calls and no file holds: each does what its name and arguments say (pinned by the same lines of the option pain chart,
// OpenInterestChartControl, which sets those properties plainly); the trailing char/int arguments are obfuscation and are
// ignored, except where a member says it is key-switched.
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.OpenInterest.Resources
{
    internal sealed partial class CtlTradingClassExpiry
    {
        // The value axis title's text: its resource table is not in the source, so it gives no text.
        internal static string GetResourceString() { return string.Empty; }

        // The format of the put/call ratio readout of OpenInterestPanel (left out): its resource table is not in the source,
        // so it gives no text.
        internal static string GetFallbackResourceString() { return string.Empty; }

        internal static void AddItemClickHandler<T0, T1>(T0 item, T1 handler, int key1, int key2) where T0 : ToolStripItem where T1 : Delegate { item.Click += (EventHandler)(object)handler; }

        internal static void DisposeTimer(System.Threading.Timer timer, int key1, int key2) { timer.Dispose(); }

        // The chart's calls name the types; the key-switched mouse hook (CtlTradingClassExpiry.ChartProxies.cs) serves them.
        internal static void AddMouseHandlers<T0, T1>(T0 control, T1 handler, int key1, int key2) where T0 : Control where T1 : Delegate
        {
            AddMouseHandlers((Control)control, (MouseEventHandler)(object)handler, key1, key2);
        }

        internal sealed partial class AssemblyResolver
        {
            internal static void SetAxisTitle<T0, T1>(T1 axis, T0 title, char key1, int key2) where T0 : class where T1 : Axis { axis.Title = (string)(object)title; }

            // The left-out charts' calls name the chart's type; the key-switched reset (CtlTradingClassExpiry.ChartProxies.cs)
            // serves them.
            internal static void ResetChart<T0>(T0 chart, int key1, char key2) where T0 : Chart { ResetChart((Chart)chart, key1, key2); }

            // The key the open interest per strike chart (left out) compares to skip a reload: the symbol's own symbol.
            internal static string GetSymbol(DataFeed.SymbolSelection selection, char key1, char key2) { return selection.Symbol; }

            internal static void SetItemEnabled<T0>(T0 item, bool enabled, int key1, int key2) where T0 : ToolStripItem { item.Enabled = enabled; }
        }
    }
}
