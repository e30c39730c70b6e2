// Wrappers the chart's files call under these names; each does what its name and arguments say
// (the trailing char/int arguments are obfuscation and are ignored).
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using calneVo;
using DataFeed;

namespace StockChartDX
{
    public static partial class PriceStyleEnumExtensions
    {
        internal static double GetTickAskPrice<T0>(T0 tick, int key, char salt) where T0 : Tick => tick.AskPrice;

        internal static double ConvertToDoubleValue(object item, int key, char salt) => calneVo.Extensions.ConvertToDouble(item);
    }

    public partial class OnPanelsIndexesChangedArgs
    {
        internal static double[] GetCloseValues<T0>(T0 bars, int maxBars, char key, int salt) where T0 : BarSerieInterface => bars.GetCloseAsArray(maxBars);

        internal static double CalculateProfitLoss<T0, T1>(T1 position, T0 symbol, double lastPrice, int key, int salt) where T0 : SymbolSelection where T1 : OpenPosition
            => symbol.GetProfitLoss(position.Quantity, position.GetRealAveragePrice(symbol), lastPrice);
    }

    public partial class OnChangeBarsCountArgs
    {
        internal static double GetAveragePriceValue<T0, T1>(T1 position, T0 symbol, int key, int salt) where T0 : SymbolSelection where T1 : OpenPosition
            => position.GetRealAveragePrice(symbol);
    }

    public partial class PointAndFigureParameters
    {
        internal static void GetOHLCPoints(BarInterface bar, out DateTime date, out double open, out double high, out double low, out double close, out double volume)
            => bar.GetValues(out date, out open, out high, out low, out close, out volume);

        internal static PriceStyleParameters RecoverState(MemoryStream ms) => ReadParameters(ms);
    }

    public abstract partial class PriceStyleParameters
    {
        // the caption colour on a light background
        internal static Color GetPresetColor(int key, int salt) => Color.Black;
    }

    public partial class OnTextMessageEventArgs
    {
        internal static bool CheckPermission(UserPermissions permission, char key, int salt) => UserInfo.HasPermission(permission);
    }
}

namespace Charting
{
    internal sealed partial class SeriesBuffer
    {
        internal static int GetRowCount(MarketDepth depth, char key, int salt) => depth.NumRows;
    }

    internal sealed partial class AverageTrueRangeIndicator
    {
        public sealed partial class DisplayItemState
        {
            internal static void WriteDouble(BinaryWriter writer, double value, int key, char salt) => writer.Write(value);

            internal static bool RectangleContains(ref Rectangle rect, Point point, int key, char salt) => rect.Contains(point);
        }
    }

    // The resource table these names read is not in the source: they return no text.
    internal sealed partial class ColoredAreaRenderer
    {
        internal static class Resources
        {
            internal static string DefaultName => string.Empty;
            internal static string SeriesTextHistOpen => string.Empty;
            internal static string SeriesTextHistHigh => string.Empty;
            internal static string SeriesTextHistLow => string.Empty;
        }
    }

    // The embedded resources this resolver served are not in the source: it finds none.
    internal sealed partial class EmbeddedAssemblyLoader
    {
        internal static System.Reflection.Assembly OnResourceResolve(object sender, ResolveEventArgs e) => null;
    }
}
