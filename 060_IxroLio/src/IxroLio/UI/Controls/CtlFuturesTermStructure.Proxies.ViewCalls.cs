// Proxy wrappers the futures term structure view (CtlFuturesTermStructure.*) calls and no file holds; each does what
// its name and arguments say, the trailing char/int arguments are obfuscation.
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Strategies;

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmSelectOptions
    {
        // the strategy's underlying (the term structure's own pieces read it as the strategy's main underlying)
        internal static galdaLio.Underlyings.Underlying SelectUnderlying<T0>(T0 strategy, char key1, int key2) where T0 : StrategyContext
        {
            return strategy.MainUnderlying;
        }
    }
}

namespace IxroLio.UI.Forms.Portfolio
{
    public partial class FrmAnalysisOutputSetup
    {
        internal static bool AreStringsEqual<T0>(T0 first, T0 second, int key1, char key2) where T0 : class
        {
            return string.Equals(first as string, second as string);
        }

        internal static double GetMinimumTick<T0>(T0 symbol, double price, char key1, char key2) where T0 : SymbolSelection
        {
            return symbol.GetMinTick(price);
        }
    }
}

namespace App.OptionStrategyEditors
{
    internal partial class OptionStrategyEditor
    {
        // the symbol's current tick: the snapshot the tick cache holds for it (null before any)
        internal static Tick GetCurrentTick<T0>(T0 symbol, int key1, int key2) where T0 : SymbolSelection
        {
            return TickCache.GetCurrentSnapshot(symbol);
        }

        internal static double GetBidAskAverage<T0>(T0 tick, int key1, int key2) where T0 : Tick
        {
            return (tick.BidPrice + tick.AskPrice) / 2d;
        }
    }

    internal sealed partial class DividendsEditor
    {
        internal static IDataFeed GetDataFeed<T0>(T0 symbol, int key1, int key2) where T0 : SymbolSelection
        {
            return AvailableDataFeeds.GetBySymbolSelection(symbol);
        }
    }
}

namespace IxroLio.UI.Resources
{
    internal static partial class ctlEditOptionGeneral
    {
        internal static void SetPointColors<T0>(T0 point, Color color, int key1, char key2) where T0 : DataPoint
        {
            point.Color = color;
        }

        internal static Color GetForegroundColor<T0>(T0 template, int key1, char key2) where T0 : PayoffChartTemplate
        {
            return template.ForegroundColor;
        }
    }

    // The term structure's title and axis texts: its resource table is not in the source, so they give no text.
    internal static partial class CtlFuturesTermStructure
    {
        internal static string GetResourceTextA() { return ""; }

        internal static string GetResourceTextB() { return ""; }

        internal static string GetResourceTextC() { return ""; }

        internal static string GetResourceTextD() { return ""; }
    }
}

namespace IxroLio.UI.Controls.Parts
{
    public sealed partial class CtlStrategyPropertiesHorizontal
    {
        // The chart area's axis: keys giving 73 name the price axis (AxisY2: INT_Redraw resets its format and limits the
        // way the plain lines beside it set AxisY2's), 71 the other axis the view plots on (AxisX).
        internal static Axis GetChartAxis<T0>(T0 area, int key1, int key2) where T0 : ChartArea
        {
            switch (key1 ^ key2)
            {
                case 73:
                    return area.AxisY2;
                case 71:
                    return area.AxisX;
                default:
                    return null;
            }
        }
    }
}

namespace IxroLio.UI.Controls
{
    internal static class TermStructureExtensions
    {
        // ComputeAxisRange rounds the axis bounds to the underlying's price step (value.RoundToStep(step), in no file):
        // the nearest multiple of the step.
        internal static double RoundToStep(this double value, double step)
        {
            return System.Math.Round(value / step) * step;
        }
    }
}
