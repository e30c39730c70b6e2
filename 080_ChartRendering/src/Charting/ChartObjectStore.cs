/*
 * Keeps a chart panel's drawable objects in thread-safe dictionaries, along with the vertical
 * layout fields used to convert between pixel y and price. YToPrice, PriceToY and ProcessRows all
 * take the plot height as Height - LowerBound - Offset - Gap. They use a separate semilog path
 * when the chart's axis is SEMILOG and LinearMin is positive. FormatLabel chooses a price
 * formatter from the indicators, and UpdateItems sends a pointer position to each stored object.
 * YToPrice reads Chart without a null check, so SetChart must run first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
    internal sealed partial class ChartObjectStore : IDisposable
    {
        private static readonly string[] LookupKeys;

        /// <summary>
        /// Concurrent dictionaries let other threads add or remove entries while UpdateItems or
        /// FormatLabel enumerate them, without an exception being thrown.
        /// </summary>
        internal readonly ConcurrentDictionary<Guid, ColoredAreaRenderer> Subscriptions = new ConcurrentDictionary<Guid, ColoredAreaRenderer>();

        internal readonly ConcurrentDictionary<string, DrawingObjectBase> Annotations = new ConcurrentDictionary<string, DrawingObjectBase>();

        internal readonly AreaSeriesRenderer Renderer;
        internal readonly ConcurrentDictionary<string, DrawingTool> Lines = new ConcurrentDictionary<string, DrawingTool>();

        internal readonly ConcurrentDictionary<string, OrderLine> Indicators = new ConcurrentDictionary<string, OrderLine>();
        internal readonly ConcurrentDictionary<string, ChartIndicator2> Indicators2 = new ConcurrentDictionary<string, ChartIndicator2>();

        internal readonly ConcurrentDictionary<string, EmbeddedAssemblyLoader> Annotations2 = new ConcurrentDictionary<string, EmbeddedAssemblyLoader>();

        /// <summary>
        /// Height of a band at the top of the panel; YToPrice returns NaN for any y inside it.
        /// </summary>
        internal float Offset;

        internal bool IsReady;

        internal int ActiveIndex;

        /// <summary>
        /// Starts true, the same state Invalidate sets.
        /// </summary>
        internal bool IsDirty = true;

        private bool IsPaused;

        private float Tolerance;

        internal ChartPanelStatus PanelStatus;

        private long LastTicks;

        private D2DRect CachedBounds;

        internal double BaseValue;
        internal double LinearMin;

        internal bool IsDragging = true;

        internal D2DRect ViewBounds;
        internal StockChartControl Chart;

        internal ChartIndicator2 CurrentScale;

        internal double LogMax;
        internal double LogMin;
        internal bool IsSuspended;

        internal bool IsCrosshairVisible;

        /// <summary>
        /// LowerBound is the smallest y of the panel and Height its largest; the mappings place the
        /// top of the value range at LowerBound + Offset + Gap and the bottom at Height.
        /// </summary>
        internal double LowerBound;
        internal double Height;

        internal long Gap;

        internal D2DRect Bounds = new D2DRect(0f, 0f, 0f, 0f);

        private CursorBounds Cursors = new CursorBounds();

        public ChartObjectStore()
        {
            Renderer = new AreaSeriesRenderer(this);
        }

        public void SetChart(StockChartControl stockChartControl)
        {
            Chart = stockChartControl;
        }

        /// <summary>
        /// With LowerBound 0, Offset 20, Gap 10 and Height 330, the height is 300: y = 30 maps to
        /// FromNormalized(1) and y = 330 maps to FromNormalized(0), while y = 10 returns NaN.
        /// </summary>
        public double YToPrice(double y)
        {
            double price = 0d;

            if (y >= LowerBound && y <= LowerBound + Offset)
                return double.NaN;

            // The int cast truncates the height; if it is zero, the double division gives Infinity
            // or NaN rather than throwing.
            int height = (int)(Height - LowerBound - Offset - Gap);

            if (Chart.yAxisScale == YAxisScaleType.SEMILOG && LinearMin > 0d)
            {
                // y is reused to hold the denormalized value, and price stays 0 unless both it and
                // BaseValue are positive.
                y = FromNormalized(1d - (y - LowerBound - Offset - Gap) / height);
                if (y > 0d && BaseValue > 0d)
                    price = OnFlatOpenPositionArgs.SelectMathResult(10d, y, 348, 365);
            }
            else
            {
                price = FromNormalized(1d - (y - LowerBound - Offset - Gap) / height);
            }

            return price;
        }

        /// <summary>
        /// Inverse of YToPrice; returns 0 when no chart or active indicator is set.
        /// </summary>
        public double PriceToY(double price)
        {
            if (Chart?.ActiveIndicator == null)
                return 0d;

            int height = (int)OhlcSeriesPainter.RoundValue(Height - LowerBound - Offset - Gap, '\u0384', 979);
            double y;

            if (Chart.yAxisScale == YAxisScaleType.SEMILOG && LinearMin > 0d)
            {
                y = LowerBound + Offset + Gap + (height - height * ToNormalized(MathHelpers.Transform(price, 843, 848)));
                // Semilog results within 5 pixels above the bottom edge are pinned to Height.
                if (y > Height - 5d)
                    y = Height;
            }
            else
            {
                y = LowerBound + Offset + Gap + (height - height * ToNormalized(price));
            }

            if (MathHelpers.Transform(y - Height, 525, 535) < 0.5)
                y = Height - 1d;

            return y;
        }

        /// <summary>
        /// Converts every row in place through a RowContext and does nothing for a null or empty
        /// list or when there is no active indicator.
        /// </summary>
        public void ProcessRows(ref List<double[]> rows)
        {
            var context = new RowContext();
            context.Owner = this;

            if (rows == null || rows.Count < 1)
                return;

            if (Chart?.ActiveIndicator == null)
                return;

            context.Scale = 0;
            context.Baseline = 0d;
            context.Scale = (int)OhlcSeriesPainter.RoundValue(Height - LowerBound - Offset - Gap, '\u0266', 561);

            if (Chart.yAxisScale == YAxisScaleType.SEMILOG && LinearMin > 0d)
            {
                // Baseline is the bottom pixel of the plot and is the same in both branches; only
                // the per-row converter differs.
                context.Baseline = LowerBound + Offset + Gap + context.Scale;
                // Rows are converted concurrently, so a converter must only touch its own row
                // array.
                Parallel.ForEach(rows, context.ConvertSeriesValues);
                return;
            }

            context.Baseline = LowerBound + Offset + Gap + context.Scale;
            Parallel.ForEach(rows, context.ConvertBandValues);
        }

        public string FormatLabel(double value)
        {
            // Dictionary order is unspecified, so when several ATR indicators qualify, any one of
            // them may supply the format.
            foreach (var pair in Indicators2)
            {
                if (!(pair.Value is AverageTrueRangeIndicator indicator))
                    continue;

                SymbolSelection selection = indicator.GetSecondaryColor()?.SymbolSelection;
                if (!ChartCursorHandler.AreSymbolsEqual<SymbolSelection, SymbolSelection>(selection, null, 138, 172))
                    return PriceHelpers.FormatPrice<SymbolSelection>(indicator.GetSecondaryColor().SymbolSelection, value, 282, 348);
            }

            if (Indicators2.Keys.Any(DelegateCache.Instance.IsKnownKey))
                return DrawingObjectBase.FormatScaled(value, 1, 939, 899);

            string format;
            // A LineThickness of zero or less uses its own format; otherwise that many '0' digits
            // are appended, so 3 adds "000".
            if (Chart.LineThickness <= 0)
                format = OpenPositionSettingsExtensions.DecodeString(7, 8L, 1323761957);
            else
                format = OpenPositionSettingsExtensions.DecodeString(1, 8L, 1323761967) + new string('0', Chart.LineThickness);

            // InvariantCulture keeps the output independent of the user's locale.
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Invalidate()
        {
            IsDirty = true;
        }

        /// <summary>
        /// Forwards the point to every non-null object in a fixed order: Indicators2, Lines,
        /// Annotations, Annotations2, then Indicators.
        /// </summary>
        public void UpdateItems(D2DPoint mousePoint)
        {
            foreach (var indicator in Indicators2)
                indicator.Value?.OnMouseUp(mousePoint);

            foreach (var line in Lines)
                line.Value?.OnPointerMove(mousePoint);

            foreach (var annotation in Annotations)
                annotation.Value?.Complete(mousePoint);

            foreach (var annotation in Annotations2)
                annotation.Value?.CommitTextArea(mousePoint);

            foreach (var indicator in Indicators)
                indicator.Value?.Complete(mousePoint);
        }
    }
}
