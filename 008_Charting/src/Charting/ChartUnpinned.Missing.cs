using System;
using System.Drawing;

// Members that ctlChart2 and the classes it reaches call and no class held, whose bodies are not pinned
// by any caller (not their names, their arguments' types, how their results are used, a twin's plain call, nor a
// field they must touch). Each is the least its callers need: it does nothing or returns the empty value of its type.
namespace Charting
{
    internal sealed partial class DataEditForm
    {
        // Wired by the constructor to the grid's BeginEdit (EndEdit's handler is in the source; 009's twin
        // BarDataForm's BeginEdit handler is not either).
        private void Grid_BeginEdit(object sender, DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e)
        {
        }
    }

    internal sealed partial class OptimizationEstimateControl
    {
        // Whether the chart changed since it was saved (closing asks only then); 009's twin reads its chart's Changed,
        // which StockChartX does not have.
        internal static bool IsChartChanged<T0>(T0 chart, int key1, char key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            return false;
        }
    }

    internal sealed partial class ProgressPanel2
    {
        // Read by the chart's state update, its pending-action timer and its label redraw (one key for all three).
        internal static bool ReadChartOptions<T0>(T0 chart, int key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            return false;
        }
    }

    internal partial class BacktestChartPanel
    {
        // The last argument of the "data feeds not connected" message.
        internal static string GetConnectedFeedName(int key1, char key2)
        {
            return string.Empty;
        }
    }

    internal sealed partial class OrderSignalHandler
    {
        // Raised by nothing; the strategy panel listens to it.
        public EventHandler<EventArgs> Finished;

        // Read into the chart template; nothing sets it.
        internal readonly calneVo.ThreadSafeBool HasBacktestOpenPosition = new calneVo.ThreadSafeBool(false);

        // The order book's settings-changed handler the chart hands it (ctlBook2 has no such event).
        internal static void AttachSettingsHandler<T0>(T0 book, Action<object> handler, int key1, int key2) where T0 : class
        {
        }

        // The chain the chart's order check reads (Backtest.settings.ExecMode, GetScriptText).
        internal BacktestChartPanel Backtest
        {
            get { return null; }
        }

        internal string GetScriptText()
        {
            return null;
        }

        // The fills, changes and removals of the strategy's orders the chart and the strategy panel report.
        internal void OnOrderFilled(Guid orderId, double quantity, double price)
        {
        }

        internal void ApplyOrderChange(Guid orderId, double quantity, double price)
        {
        }

        internal void ResetOrderState(Guid orderId)
        {
        }

        // The open position's order the backtest starts from when the strategy uses the open position.
        private void ProcessPositionOrder(DataFeed.OpenPosition position, fenviLin.TimeFrame timeFrame)
        {
        }

        // A signal handled while orders are deferred (Execute; the other path prepares the arguments and
        // processes the signal).
        private void ProcessOrderSignal(beeChart.ctlChart2 chart, string tickmap, int settingsIndex)
        {
        }
    }

    internal sealed partial class StrategyPanel
    {
        public string GetTitleSuffix()
        {
            return string.Empty;
        }

        public string GetPendingMessage()
        {
            return null;
        }

        public void ShowPendingMessage()
        {
        }

        public void SetActive(bool active)
        {
        }

        public string SelectedText()
        {
            return null;
        }

        public void SetEnabled(bool enabled)
        {
        }
    }

    internal sealed partial class OptimizerPanel
    {
        public void ClearObjects()
        {
        }

        public string GetText()
        {
            return null;
        }
    }

    internal static partial class ChartExtensions
    {
        // Called on the chart's range slider when the control is set up.
        internal static void ApplyMetroStyle<T0>(T0 slider, char key1, int key2) where T0 : class
        {
        }
    }

    internal sealed partial class ExportHelpers
    {
        // The chart group's trading-button image file given to the chart (StockChartX holds no such image).
        internal static void SetTradingButtonImageFile<T0, T1>(T0 chart, T1 fileName, char key1, char key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX where T1 : class
        {
        }
    }

    // The alerts panel's constructor calls it on itself after InitializeComponent.
    internal static partial class ResourceLoaderHelper
    {
        internal static void LoadCulture(System.Windows.Forms.Control control)
        {
        }
    }
}

namespace beeChart
{
    public partial class beeOptimizationDialogManager
    {
        // Called from OptimizationPanel's and ParamEditorForm's static constructors (as Initialize from
        // ColorSchemePanel's); what they set up is not in the source.
        internal static void Ⴄ()
        {
        }

        internal static void Ⴍ()
        {
        }
    }
}

namespace beeChart.Resources
{
    internal sealed partial class frmObjectProperties
    {
        // ParameterInputForm hands each value box a handler that selects the box's text; which event of the box
        // it is wired to no call shows.
        internal static void AddSelectHandler<T0, T1>(T1 control, T0 handler, int key1, char key2) where T0 : class where T1 : System.Windows.Forms.Control
        {
        }
    }

    internal static partial class DataManager
    {
        // The colour ParamEditorForm's designer gives its layout: which colour no call shows.
        internal static Color Ⴅ(char key1, char key2)
        {
            return Color.Empty;
        }
    }
}

namespace beeChart
{
    // The chart's source refresh calls these on its chart before it reloads; the class is in no file.
    internal static class StockChartXHelpers
    {
        internal static void RemoveChartHighFreqObjects(AxSTOCKCHARTXLib.AxStockChartX chart)
        {
        }

        internal static void SetBarSeries(AxSTOCKCHARTXLib.AxStockChartX chart, string name, int count, bool flag1, bool flag2, bool flag3, bool flag4)
        {
        }
    }
}
