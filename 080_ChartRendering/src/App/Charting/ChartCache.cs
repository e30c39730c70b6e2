/*
 * Keeps one chart panel's vertical geometry (ChartTop, Bottom, Margin, Position) and value range,
 * converts between pixel y-coordinates and values, and holds the panel's series, overlays, areas,
 * drawings and annotations in concurrent dictionaries keyed by name or Guid. PixelToValue,
 * ValueToPixel and UpdateSeriesData all derive the plot height the same way, as Bottom minus
 * ChartTop, Margin and Position, and pick a separate path when the chart's scale is SEMILOG and
 * MinValue is positive. SetChart must run before PixelToValue or FormatLabel, which dereference
 * Chart without a null check. ForwardPointer hands a point to every stored element.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed partial class ChartCache : IDisposable
    {
        private static readonly string[] LookupNames;

        /// <summary>
        /// Height of the band below ChartTop where PixelToValue returns NaN; it is also subtracted
        /// from the plot height.
        /// </summary>
        internal float Margin;

        internal bool HasData;

        internal int ActiveCount;

        internal bool NeedsRedraw;

        private float Scale;

        internal ChartPanelStatus PanelStatus;

        private double RelativeBottom;

        internal double MaxValue;

        internal double MinValue;

        internal bool NeedsRedraw2;

        internal D2DRect Bounds;

        internal StockChartControl Chart;

        internal ChartDrawingObject ActiveSeries;

        internal double LogMax;

        internal double LogMin;

        internal bool HasMoved;

        internal bool IsLocked;

        internal double ChartTop;

        internal double Bottom;

        /// <summary>
        /// Extra offset that shifts the plot origin down and shrinks the plot height in every
        /// conversion.
        /// </summary>
        internal long Position;

        internal D2DRect ClipRect;

        internal readonly ConcurrentDictionary<Guid, AreaDrawing> ItemsById;

        internal readonly ConcurrentDictionary<string, ChartObjectBase> Areas;

        internal readonly ChartLayout HitTester;

        internal readonly ConcurrentDictionary<string, ChartElement> Overlays;

        internal readonly ConcurrentDictionary<string, SeriesElement> AnnotationObjects;

        internal readonly ConcurrentDictionary<string, ChartDrawingObject> Series;

        internal readonly ConcurrentDictionary<string, MarkerElement> Drawings;

        private VolumeOverlayParameters.OverlayParameterState overlayParameters;

        public ChartCache()
        {
            overlayParameters = new VolumeOverlayParameters.OverlayParameterState();
            ItemsById = new ConcurrentDictionary<Guid, AreaDrawing>();
            Areas = new ConcurrentDictionary<string, ChartObjectBase>();
            Overlays = new ConcurrentDictionary<string, ChartElement>();
            AnnotationObjects = new ConcurrentDictionary<string, SeriesElement>();
            Series = new ConcurrentDictionary<string, ChartDrawingObject>();
            Drawings = new ConcurrentDictionary<string, MarkerElement>();
            NeedsRedraw2 = true;
            ClipRect = new D2DRect(0f, 0f, 0f, 0f);
            HasMoved = false;
            MaxValue = 0.0;
            MinValue = 0.0;
            ChartTop = 0.0;
            Bottom = 0.0;
            Margin = 0f;
            Position = 0L;
            IsLocked = false;
            NeedsRedraw = true;
            ActiveSeries = null;
            HasData = false;
            Chart = null;
            ActiveCount = 0;
            LogMax = 0.0;
            LogMin = 0.0;
            overlayParameters.Ⴈ = 0L;
            // The layout helper receives this instance, so it is built last, after the
            // dictionaries and fields it may read are set.
            HitTester = new ChartLayout(this);
        }

        public void SetChart(StockChartControl chart)
        {
            Chart = chart;
        }

        /// <summary>
        /// The input is a y-coordinate. Example: ChartTop 0, Margin 20, Position 0 and Bottom 220
        /// give a height of 200, and pixel 120 becomes the fraction 1 - (120 - 20) / 200 = 0.5
        /// before FractionToValue maps it to a value.
        /// </summary>
        public double PixelToValue(double pixel)
        {
            double result = 0.0;
            if (pixel >= ChartTop && pixel <= ChartTop + Margin)
            {
                return double.NaN;
            }

            // The height is truncated to an int, so fractional pixel sizes are dropped before
            // dividing.
            int height = (int)(Bottom - ChartTop - Margin - Position);
            if (Chart.ႣႳႰ == YAxisScaleType.SEMILOG && MinValue > 0.0)
            {
                // In SEMILOG mode the variable pixel is reused to hold the mapped value, which is
                // then passed on to the limit helper.
                pixel = FractionToValue(1.0 - (pixel - ChartTop - Margin - Position) / height);
                if ((MinValue > 0.0 || pixel > 0.0) && MaxValue > 0.0)
                {
                    result = RectangleTool.CalculateLimit(10.0, pixel, 932, 928);
                }

                return result;
            }

            result = FractionToValue(1.0 - (pixel - ChartTop - Margin - Position) / height);
            return result;
        }

        /// <summary>
        /// Inverts PixelToValue: it returns 0 when no chart data is attached, otherwise the origin
        /// plus height scaled by one minus the value's fraction. Example: origin 20, height 200 and
        /// fraction 0.25 give 20 + (200 - 50) = 170.
        /// </summary>
        public double ValueToPixel(double value)
        {
            if (Chart?.ႣႭႣ == null)
            {
                return 0.0;
            }

            int height = (int)KagiSeriesRenderer.RoundPrice(Bottom - ChartTop - Margin - Position, 'ø', 239);
            double result;
            if (Chart.ႣႳႰ == YAxisScaleType.SEMILOG && MinValue > 0.0)
            {
                result = ChartTop + Margin + Position + (height - height * ValueToFraction(ChartLayout.Ⴗ(value, 391, 428)));
                // On the semilog path, results within 5 pixels of Bottom, or below it, snap to
                // Bottom.
                if (result > Bottom - 5.0)
                {
                    result = Bottom;
                }
            }
            else
            {
                result = ChartTop + Margin + Position + (height - height * ValueToFraction(value));
            }

            // A last comparison on the distance from Bottom can move the result to one pixel above
            // Bottom.
            if (AlertLineDirectionExtensions.Ⴍ(result - Bottom, 606, 'ɒ') < 0.5)
            {
                result = Bottom - 1.0;
            }

            return result;
        }

        /// <summary>
        /// Rewrites the arrays in place and does nothing for null or empty data or when no chart
        /// data is attached.
        /// </summary>
        public void UpdateSeriesData(ref List<double[]> data)
        {
            BarContext context = new BarContext();
            context.Owner = this;
            if (data == null || data.Count < 1)
            {
                return;
            }

            if (Chart?.ႣႭႣ == null)
            {
                return;
            }

            context.Scale = (int)KagiSeriesRenderer.RoundPrice(Bottom - ChartTop - Margin - Position, 'Į', 313);
            // Offset is the pixel of the plot's bottom edge, origin plus height; the mapping
            // delegates read Scale and Offset from the shared context.
            context.Offset = ChartTop + Margin + Position + context.Scale;
            if (Chart.ႣႳႰ == YAxisScaleType.SEMILOG && MinValue > 0.0)
            {
                // Each array is handled on its own parallel iteration, so the mapping runs
                // concurrently across arrays but never on one array from two threads.
                Parallel.ForEach(data, new Action<double[]>(context.MapToPixels));
            }
            else
            {
                Parallel.ForEach(data, new Action<double[]>(context.MapToValues));
            }
        }

        /// <summary>
        /// The first candle series whose symbol selection passes the check formats the label.
        /// Dictionary enumeration order is not defined, so with several candle series the choice is
        /// not fixed.
        /// </summary>
        public string FormatLabel(double value)
        {
            foreach (KeyValuePair<string, ChartDrawingObject> pair in Series)
            {
                CandleCursorHandler candles = pair.Value as CandleCursorHandler;
                if (candles == null)
                {
                    continue;
                }

                DataFeed.SymbolSelection symbolSelection = candles.ChartSelection()?.SymbolSelection;
                if (!OnDeleteSeriesEventArgs.Ⴀ<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(symbolSelection, null, 798, 773))
                {
                    return (string)OnEndPanelResizeEventArgs.Ⴓ<DataFeed.SymbolSelection>(candles.ChartSelection().SymbolSelection, value, 438, 457);
                }
            }

            // With no usable candle selection, any series key accepted by the filter cache's
            // primary-name test selects a fixed formatter.
            if (Series.Keys.Any(FilterCache.Instance.MatchesPrimaryName))
            {
                return OnChangeTimeframeArgs.Ⴓ(value, 1, 535, 619);
            }

            // Otherwise the format string gains one '0' per count in the chart's setting, and is
            // formatted with the invariant culture so the output is the same on every locale.
            string format = Chart.ႣႣႨ > 0
                ? IntrabarsVolumeParameters.Ⴅ(1846968497, 9L, null, 6) + new string('0', Chart.ႣႣႨ)
                : IntrabarsVolumeParameters.Ⴅ(1846968502, 3L, null, 5);
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)] public void InvalidateRender()
        {
            NeedsRedraw = true;
        }

        /// <summary>
        /// Visits series, overlays, areas, drawings and annotations in that order and skips null
        /// entries. Enumerating a ConcurrentDictionary does not throw when entries change
        /// meanwhile, but it may miss them.
        /// </summary>
        public void ForwardPointer(D2DPoint point)
        {
            foreach (KeyValuePair<string, ChartDrawingObject> pair in Series)
            {
                ChartDrawingObject value = pair.Value;
                if (value != null)
                {
                    value.OnMouseWheel(point);
                }
            }

            foreach (KeyValuePair<string, ChartElement> pair in Overlays)
            {
                ChartElement overlay = pair.Value;
                if (overlay != null)
                {
                    overlay.ႨႠ(point);
                }
            }

            foreach (KeyValuePair<string, ChartObjectBase> pair in Areas)
            {
                ChartObjectBase area = pair.Value;
                if (area != null)
                {
                    area.ႰႥ(point);
                }
            }

            foreach (KeyValuePair<string, MarkerElement> pair in Drawings)
            {
                MarkerElement drawing = pair.Value;
                if (drawing != null)
                {
                    drawing.ႨႭ(point);
                }
            }

            foreach (KeyValuePair<string, SeriesElement> pair in AnnotationObjects)
            {
                // The explicit cast throws InvalidCastException if a stored SeriesElement is not a
                // ChartObjectBase.
                ChartObjectBase annotation = (ChartObjectBase)pair.Value;
                if (annotation != null)
                {
                    annotation.ႰႥ(point);
                }
            }
        }
    }
}
