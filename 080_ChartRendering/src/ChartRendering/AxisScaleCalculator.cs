/*
 * Maps between vertical pixel positions and Y-axis values for a chart panel, formats axis values
 * as text, and passes mouse-up events to the layers held in its keyed concurrent dictionaries. The
 * plot band starts at MinValue + Padding + ItemSize and ends at MaxValue. YToValue, ValueToY and
 * ProcessSeriesData all take the band height from these fields. They switch to a base-10 semilog
 * path only when the owner chart's scale type is SEMILOG and CollapsedSize is positive.
 * SetOwnerChart must be called before YToValue and FormatValue, which read the chart without a
 * null check.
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

namespace ChartRendering
{
    internal sealed partial class AxisScaleCalculator : IDisposable
    {
        private static readonly string[] SeriesNames;

        internal readonly ConcurrentDictionary<Guid, AreaIndicator> PanelsById;
        /// <summary>
        /// Indicators, Overlays, Annotations, Panels and Markers are each walked by
        /// HandleMouseEvent, and FormatValue also inspects Panels.
        /// </summary>
        internal readonly ConcurrentDictionary<string, BrushCache> Indicators;
        internal readonly ChartPanel HitTester;
        internal readonly ConcurrentDictionary<string, IndicatorLayer> Overlays;
        internal readonly ConcurrentDictionary<string, ByteTable> Annotations;
        internal readonly ConcurrentDictionary<string, DrawingObject2> Panels;
        internal readonly ConcurrentDictionary<string, MarkerLayer> Markers;
        internal float Padding;
        internal bool IsReady;
        internal int SelectedIndex;
        internal bool IsDirty;
        internal ChartPanelStatus PanelStatus;
        private double PreviousScale;
        private D2DRect Bounds;
        private double lastScale;
        private double Anchor;
        internal double CursorY;
        internal double CollapsedSize;
        internal bool IsRebuilding;
        internal D2DRect ViewRect;
        internal StockChartControl Chart;
        internal DrawingObject2 ActivePanel;
        internal double LogMax;
        internal double LogLowerBound;
        internal bool IsResizing;
        internal bool IsEnabled;
        /// <summary>
        /// MinValue and MaxValue act as the top and bottom pixel bounds of the plot in the mapping
        /// methods, not as data limits.
        /// </summary>
        internal double MinValue;
        internal double MaxValue;
        internal long ItemSize;
        internal D2DRect LastBounds;
        private StockChartDX.ColoredAreaDataExtensions.PanelLayout ColorState;

        public AxisScaleCalculator()
        {
            ColorState = new StockChartDX.ColoredAreaDataExtensions.PanelLayout();
            PanelsById = new ConcurrentDictionary<Guid, AreaIndicator>();
            Indicators = new ConcurrentDictionary<string, BrushCache>();
            Overlays = new ConcurrentDictionary<string, IndicatorLayer>();
            Annotations = new ConcurrentDictionary<string, ByteTable>();
            Panels = new ConcurrentDictionary<string, DrawingObject2>();
            Markers = new ConcurrentDictionary<string, MarkerLayer>();
            // A new calculator starts marked as rebuilding and dirty, with zeroed bounds and no
            // owner chart.
            IsRebuilding = true;
            LastBounds = new D2DRect(0f, 0f, 0f, 0f);
            IsResizing = false;
            CursorY = 0d;
            CollapsedSize = 0d;
            MinValue = 0d;
            MaxValue = 0d;
            Padding = 0f;
            ItemSize = 0L;
            IsEnabled = false;
            IsDirty = true;
            ActivePanel = null;
            IsReady = false;
            Chart = null;
            SelectedIndex = 0;
            LogMax = 0d;
            LogLowerBound = 0d;
            ColorState.Flags = 0L;
            // HitTester is created after every other field is set, since it is handed this
            // instance.
            HitTester = new ChartPanel(this);
        }

        public void SetOwnerChart(StockChartControl chart)
        {
            Chart = chart;
        }

        public double YToValue(double y)
        {
            // Positions inside the top padding band map to no value; with MinValue 0 and Padding
            // 10, any y from 0 to 10 gives NaN.
            if (y >= MinValue && y <= MinValue + Padding)
                return double.NaN;

            // Plot height in whole pixels: with MinValue 0, Padding 10, ItemSize 0 and MaxValue
            // 110 it is 100, so y = 60 gives the fraction 1 - 50/100 = 0.5 before denormalizing.
            int height = (int)(MaxValue - MinValue - Padding - ItemSize);
            if (Chart.YAxisScaleType == YAxisScaleType.SEMILOG && CollapsedSize > 0d)
            {
                double result = 0d;
                // In semilog mode the denormalized value is used as a base-10 exponent, and the
                // result stays 0 unless both that exponent and CursorY are positive.
                y = DenormalizeValue(1d - (y - MinValue - Padding - ItemSize) / height);
                if (y > 0d && CursorY > 0d)
                    result = Math.Pow(10d, y);
                return result;
            }
            return DenormalizeValue(1d - (y - MinValue - Padding - ItemSize) / height);
        }

        public double ValueToY(double value)
        {
            // Without a chart main element there is nothing to map against, so 0 is returned.
            if (Chart?.MainElement == null)
                return 0d;

            int height = (int)MathHelpers.Apply(MaxValue - MinValue - Padding - ItemSize, 136, 202);
            double y;
            if (Chart.YAxisScaleType == YAxisScaleType.SEMILOG && CollapsedSize > 0d)
            {
                y = MinValue + Padding + ItemSize + (height - height * NormalizeValue(MathHelpers.Apply(value, 425, 490)));
                // Semilog positions less than 5 pixels above the bottom, or past it, are pinned to
                // the bottom edge.
                if (y > MaxValue - 5d)
                    y = MaxValue;
            }
            else
            {
                y = MinValue + Padding + ItemSize + (height - height * NormalizeValue(value));
            }
            // Any position within half a pixel of the bottom, including the pinned semilog case,
            // is moved to one pixel above it.
            if (Math.Abs(y - MaxValue) < 0.5)
                y = MaxValue - 1d;
            return y;
        }

        public void ProcessSeriesData(ref List<double[]> series)
        {
            var state = new ForEachState();
            state.Owner = this;
            if (series == null || series.Count < 1)
                return;
            if (Chart?.MainElement == null)
                return;

            // The state carries the integer plot height as Multiplier, and BaseValue is the band's
            // top offset plus that height.
            state.Multiplier = 0;
            state.BaseValue = 0d;
            state.Multiplier = (int)MathHelpers.Apply(MaxValue - MinValue - Padding - ItemSize, 86, 20);
            state.BaseValue = MinValue + Padding + ItemSize + state.Multiplier;
            // One ForEachState instance is shared by all parallel iterations; semilog mode uses
            // ApplyTransform and linear mode uses ApplyInverseTransform.
            if (Chart.YAxisScaleType == YAxisScaleType.SEMILOG && CollapsedSize > 0d)
                Parallel.ForEach<double[]>(series, state.ApplyTransform);
            else
                Parallel.ForEach<double[]>(series, state.ApplyInverseTransform);
        }

        public string FormatValue(double value)
        {
            // The first renderer with a symbol selection decides the format, in the dictionary's
            // enumeration order, which ConcurrentDictionary does not fix.
            foreach (var pair in Panels)
            {
                var renderer = pair.Value as ChartPanelRenderer;
                SymbolSelection selection = renderer?.Selection()?.SymbolSelection;
                if (selection != null)
                    return MathHelpers.FormatSelection<SymbolSelection>(selection, value, 'Ʃ', 'Ǣ');
            }

            // Otherwise, any panel key that the delegate cache recognizes as a known name switches
            // to a fixed number format.
            if (Panels.Keys.Any(DelegateCache.Instance.IsKnownName))
                return StringFormatter.FormatNumber(value, 'Ȧ', 576);

            // In the fallback format, one '0' per decimal place is appended to a decoded prefix,
            // so DecimalPlaces 2 adds "00"; the invariant culture keeps the output independent of
            // the machine locale.
            string format = Chart.DecimalPlaces > 0
                ? string.Concat(SpeedLinesOverlay.DecodeString(2051959298, 7, null), new string('0', Chart.DecimalPlaces))
                : SpeedLinesOverlay.DecodeString(2051959321, 0, null);
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void MarkDirty()
        {
            // Only sets the flag; nothing is recomputed here.
            IsDirty = true;
        }

        public void HandleMouseEvent(D2DPoint point)
        {
            // Every call passes OnMouseUp to each non-null item in this fixed order: panels,
            // overlays, indicators, markers, annotations.
            foreach (var item in Panels.Select(pair => pair.Value))
                item?.OnMouseUp(point);
            foreach (var item in Overlays.Select(pair => pair.Value))
                item?.OnMouseUp(point);
            foreach (var item in Indicators.Select(pair => pair.Value))
                item?.OnMouseUp(point);
            foreach (var item in Markers.Select(pair => pair.Value))
                item?.OnMouseUp(point);
            foreach (var item in Annotations.Select(pair => pair.Value))
                item?.OnMouseUp(point);
        }
    }
}
