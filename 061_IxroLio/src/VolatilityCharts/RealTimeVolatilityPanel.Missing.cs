// Members the implied-volatility-standard chart (RealTimeVolatilityPanel, its pieces still left out) calls and no file
// holds: from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using DataFeed;
using galdaLio.Strategies;

namespace IxroLio.Volatility.Resources
{
    internal partial class ctlImpliedRealTime
    {
        // RealTimeVolatilityPanel's state holder (its field realTimeView): the fields are typed from their uses in its
        // pieces; a struct, as the constructor fills its fields without creating it. ႭႠ, the context menu, is the one field
        // its designer (.InitializeComponent.cs) names only by its obfuscated name.
        internal struct ChartWorkerState
        {
            internal List<OptionChainTradingClassExpirySelection> Selections;
            internal double Minimum;
            internal double Maximum;
            internal double Average;
            internal double Spread;
            internal double OpenPrice;
            internal double HighPrice;
            internal double LowPrice;
            internal double ClosePrice;
            internal Color LineColor;
            internal Color FillColor;
            internal Color[] Palette;
            internal int Interval;
            internal int PointCount;
            internal int RetryCount;
            internal int ProgressValue;
            internal bool IsRunning;
            internal ThreadSafeDouble LatestValue;
            internal Dictionary<Series, Label> SeriesLabels;
            internal ThreadSafeObject<Tuple<string, int, int, int>> SharedState;
            internal ManualResetEvent StopSignal;
            internal Control HostControl;
            internal Label StatusLabel;
            internal Chart PriceChart;
            internal ContextMenuStrip ႭႠ;
            internal ToolStripMenuItem MenuItem;
            internal System.Windows.Forms.Timer RefreshTimer;
            internal DevComponents.DotNetBar.ButtonX ActionButton;
        }
    }
}

namespace IxroLio.Volatility.Resources
{
    internal partial class ctlImpliedRealTime
    {
        // As the same wrapper in 039 (EmbeddedAssemblyResolver.4.cs): the task message dialog with title and text.
        internal static Form ShowTaskForm<T0, T1, T2>(T2 title, T1 message, bool flag, T0 owner, char key1, int key2) where T0 : IWin32Window where T1 : class where T2 : class
            => beeUI.beeDialogs.ShowTaskMessage(title as string, message as string, flag, owner);
    }

    internal partial class ctlImpliedVolatilityStandard
    {
        internal static string GetLegendText<T0>(T0 properties, char key1, int key2) where T0 : DataPointCustomProperties => properties.LegendText;
        internal static double GetThreadSafeValue<T0>(T0 value, char key1, int key2) where T0 : ThreadSafeDouble => value.Value;
    }

    internal partial class CtlRealTimeImpliedVolatility
    {
        internal static string GetStrategyName<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext => strategy.Name;
    }
}

namespace IxroLio.Volatility.Controls.Charts
{
    public static partial class IVCompareDataSerializationSupport
    {
        internal static void SetCellType<T0>(T0 cell, LegendCellType type, int key1, char key2) where T0 : LegendCell => cell.CellType = type;
    }
}

namespace IxroLio.Volatility.Forms
{
    public partial class FrmTriggerLevels
    {
        internal static void SetLogarithmic<T0>(T0 axis, bool value, int key1, char key2) where T0 : Axis => axis.IsLogarithmic = value;
    }
}

namespace VolatilityCharts
{
    internal sealed partial class RealTimeVolatilityPanel
    {
        // The tags of the legend menu's entries (.MouseDown.cs reads them, .ChartEvents.cs sets them); no file holds the enum.
        private enum ItemState
        {
            HideAll,
            ShowAll,
            Underlying,
            Updated,
        }

        // Called first when the layout is reset (ApplyChartLayout) and after series are shown or hidden (.MouseDown.cs); no file
        // holds their bodies. Not pinned: they do nothing.
        private void ResetChart()
        {
        }

        private void RefreshChartView()
        {
        }
    }
}
