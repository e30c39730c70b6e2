/*
 * Maps between price values and vertical pixel positions on a chart panel and formats prices for
 * display. It also fans a resize point out to several keyed collections of drawing objects.
 * PixelToPrice, PriceToPixel and ProcessBars share one plot height, BaseLine minus MinValue,
 * PriceStep and Padding, and each switches between a linear and a SEMILOG path on the attached
 * chart's YAxisScale. The Chart set through SetChartControl is read by all three conversions and
 * by FormatValue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using unvell.D2DLib;
using StockChartDX;

namespace ChartRendering
{
    internal sealed partial class ChartBackgroundRenderer : IDisposable
    {
        #region private fields

        private bool disposed;
        private static readonly string[] ResourceKeys;
        /// <summary>
        /// Keyed stores of drawing objects; DispatchPoint2 forwards a point to every non-null value
        /// in these five collections.
        /// </summary>
        internal readonly ConcurrentDictionary<Guid, ColoredAreaDrawing> StatesById;
        internal readonly ConcurrentDictionary<string, DrawingObject3> Lines;
        internal readonly SeriesRenderer Hits;
        internal readonly ConcurrentDictionary<string, DrawingLayer> Candles;

        internal readonly ConcurrentDictionary<string, LineInfo> DrawingCache;
        internal readonly ConcurrentDictionary<string, DrawingObject2> Labels;
        internal readonly ConcurrentDictionary<string, AxisLayer> Markers;

        internal float PriceStep;
        internal bool IsReady;
        internal int Phase;
        internal bool NeedsRedraw;
        private float LastPointerY;
        internal ChartPanelStatus PanelStatus;
        private double NormalizedTop;
        private long lastTicks;
        private D2DRect cachedBounds;
        private double cachedOffset;
        internal double BaseOffset;
        internal double AccumulatedOffset;
        internal bool IsEnabled;
        internal D2DRect ViewBounds;
        internal StockChartControl Chart;
        internal DrawingObject2 ActiveSeries;
        internal double Baseline;
        internal double LogYMin;
        internal bool HasResized;
        internal bool HasPendingDraw;
        internal double MinValue;
        internal double BaseLine;
        internal long Padding;
        internal D2DRect Bounds;
        private DrawingLayer.LayerState LayerState;

        #endregion

        #region ctor

        /// <summary>
        /// Starts with empty collections, zeroed geometry, IsEnabled true and NeedsRedraw true so
        /// the first paint draws. Hits is built last and receives this renderer after every
        /// collection is allocated.
        /// </summary>
        public ChartBackgroundRenderer()
        {
            LayerState = new DrawingLayer.LayerState();
            StatesById = new ConcurrentDictionary<Guid, ColoredAreaDrawing>();
            Lines = new ConcurrentDictionary<string, DrawingObject3>();
            Candles = new ConcurrentDictionary<string, DrawingLayer>();
            DrawingCache = new ConcurrentDictionary<string, LineInfo>();
            Labels = new ConcurrentDictionary<string, DrawingObject2>();
            Markers = new ConcurrentDictionary<string, AxisLayer>();
            IsEnabled = true;
            Bounds = new D2DRect(0f, 0f, 0f, 0f);
            HasResized = false;
            BaseOffset = 0.0;
            AccumulatedOffset = 0.0;
            MinValue = 0.0;
            BaseLine = 0.0;
            PriceStep = 0.0f;
            Padding = 0;
            HasPendingDraw = false;
            NeedsRedraw = true;
            ActiveSeries = null;
            IsReady = false;
            Chart = null;
            Phase = 0;
            Baseline = 0.0;
            LogYMin = 0.0;
            lastTicks = 0L;
            Hits = new SeriesRenderer(this);
        }
        #endregion
        #region public and internal methods

        /// <summary>
        /// PixelToPrice and FormatValue read Chart without a null check, so this must run before
        /// either is called; PriceToPixel and ProcessBars return early while Chart or its
        /// DataSeries is null.
        /// </summary>
        public void SetChartControl(StockChartControl stockChartControl)
        {
            Chart = stockChartControl;
        }

        /// <summary>
        /// FromPlot
        /// </summary>
        public double PixelToPrice(double y)
        {
            // Pixels in the band from MinValue to MinValue + PriceStep return NaN. Below that, the
            // fraction from the plot top is inverted, so the top maps to normalized 1.0. Example:
            // MinValue 10, PriceStep 20, Padding 5, BaseLine 335 gives height 300; y 35 gives 1.0
            // and y 335 gives 0.0 before DenormalizeValue.
            double result = 0;
            if (y >= MinValue && y <= MinValue + PriceStep)
                return double.NaN;

            int num2 = (int)(BaseLine - MinValue - PriceStep - Padding);
            if (Chart.YAxisScale != YAxisScaleType.SEMILOG)
                return DenormalizeValue(1.0 - (y - MinValue - PriceStep - Padding) / num2);

            // In SEMILOG mode the denormalized value is a base-10 exponent. The result stays 0
            // unless AccumulatedOffset, the exponent and BaseOffset are all positive.
            if (AccumulatedOffset > 0.0)
            {
                y = DenormalizeValue(1.0 - (y - MinValue - PriceStep - Padding) / num2);
                if (y > 0.0 && BaseOffset > 0.0)
                    result = Math.Pow(10.0, y);
            }
            return result;
        }


        /// <summary>
        /// ToPlot
        /// </summary>
        public double PriceToPixel(double val)
        {
            if (Chart?.DataSeries == null)
                return 0d;

            // Inverse of PixelToPrice. The normalized value is scaled by the plot height and
            // flipped so larger values sit higher; SEMILOG first takes Math.Log10 of the value.
            var ToPlotResult = 0d;
            int num2 = (int)OnPaintEventArgs.Truncate(BaseLine - MinValue - PriceStep - Padding, 295, 270);
            if (Chart.YAxisScale != YAxisScaleType.SEMILOG)
            {
                ToPlotResult = MinValue + PriceStep + Padding + (num2 - num2 * NormalizeValue(val));
            }
            else
            {
                if (!(AccumulatedOffset > 0.0))
                    return ToPlotResult;
                ToPlotResult = MinValue + PriceStep + Padding + (num2 - num2 * NormalizeValue(Math.Log10(val)));
            }

            // Clamps results near the bottom edge. Anything within 5 pixels of BaseLine, or below
            // it, snaps to BaseLine and then to BaseLine - 1. Example: BaseLine 335 and a raw
            // result of 332 give 334.
            if (ToPlotResult > BaseLine - 5.0)
                ToPlotResult = BaseLine;
            if (Math.Abs(ToPlotResult - BaseLine) < 0.5)
                ToPlotResult = BaseLine - 1.0;
            return ToPlotResult;
        }

        public void ProcessBars(ref List<double[]> list)
        {
            // BatchContext carries this renderer, the plot height in Step and the plot bottom in
            // Baseline to the per-bar delegates. Empty or null lists and a missing DataSeries
            // leave the bars unchanged.
            BatchContext nested = new BatchContext();
            nested.Owner = this;
            if (list == null || list.Count < 1)
                return;
            if (Chart?.DataSeries == null)
                return;

            nested.Step = 0;
            nested.Baseline = 0;
            nested.Step = (int)OnPaintEventArgs.Truncate(BaseLine - MinValue - PriceStep - Padding, 111, 70);
            if (Chart.YAxisScale != YAxisScaleType.SEMILOG)
            {
                nested.Baseline = MinValue + PriceStep + Padding + nested.Step;
                // Each bar array is processed in parallel in place, so the order in which bars are
                // handled is not fixed. SEMILOG uses ApplyReverse instead of ApplyForward, and it
                // processes nothing when AccumulatedOffset is not positive.
                Parallel.ForEach(list, new Action<double[]>(nested.ApplyForward));
                return;
            }

            if (!(AccumulatedOffset > 0.0))
                return;
            nested.Baseline = MinValue + PriceStep + Padding + nested.Step;
            Parallel.ForEach(list, new Action<double[]>(nested.ApplyReverse));
        }

        public string FormatValue(double data)
        {
            // The first ChartDataLoader label whose text color has a SymbolSelection chooses the
            // format; the other fallbacks apply only when none does.
            foreach (KeyValuePair<string, DrawingObject2> current in Labels)
            {
                if (current.Value is ChartDataLoader price)
                {
                    var symbolSelection = price.GetTextColor()?.SymbolSelection;
                    if (symbolSelection != null)
                        return (string)OnExceptionEventArgs.FormatForSymbol(price.GetTextColor().SymbolSelection, data, 306, 362);
                }
            }

            // If any label key is recognized by DelegateCache, the Heikin-Ashi price formatter is
            // used.
            if (Labels.Keys.Any(DelegateCache.Instance.IsCachedKey))
                return HeikinAshiParameters.FormatPrice(data, 617, 633);

            string format;
            // Otherwise a resolved prefix is followed by one zero per PriceDecimals, e.g. two
            // decimals appends "00". The value is formatted with the invariant culture, so the
            // output does not depend on the thread locale.
            if (Chart.PriceDecimals > 0)
                format = string.Concat(TpoProfile.ResolveString(775986175, typeof(CandlesImbalanceParameters), 1, null), new string('0', Chart.PriceDecimals));
            else
                format = TpoProfile.ResolveString(775986170, typeof(HeatmapOverlay.VarianceAccumulator), 8, null);
            return data.ToString(format, CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void MarkDirty()
        {
            // Only raises the flag; the actual redraw is handled elsewhere.
            NeedsRedraw = true;
        }

        /// <summary>
        /// Hits is not among the collections that receive the point.
        /// </summary>
        public void DispatchPoint2(D2DPoint point)
        {
            foreach (KeyValuePair<string, DrawingObject2> item in Labels)
            {
                item.Value?.ResizeTo(point);
            }
            foreach (KeyValuePair<string, DrawingLayer> item in Candles)
            {
                item.Value?.ResizeTo(point);
            }
            foreach (KeyValuePair<string, DrawingObject3> item in Lines)
            {
                item.Value?.ResizeTo(point);
            }
            foreach (KeyValuePair<string, AxisLayer> item in Markers)
            {
                item.Value?.ResizeTo(point);
            }
            foreach (KeyValuePair<string, LineInfo> item in DrawingCache)
            {
                item.Value?.ResizeTo(point);
            }
        }
        #endregion
    }
}
