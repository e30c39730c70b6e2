/*
 * Represents one indicator on a chart panel as a set of named line plots and horizontal price
 * labels, each kept in a concurrent dictionary owned by the indicator. AddPlot and AddLabel
 * register entries. Each new plot gets the next plot offset and each new label the next label
 * slot, and these sequence numbers set the order for drawing, hit-testing, property listing and
 * color stops. SetPlotValues, FindPlot and FindPlotByIndex reach single plots afterwards. Value
 * ranges, handle counts and legend properties are gathered by walking every plot.
 */
namespace ChartRendering
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using unvell.D2DLib;

    /// <summary>
    /// Chart object that owns an indicator's plots and labels. Mouse handling and drawing are
    /// passed on to those parts in offset or slot order.
    /// </summary>
    internal sealed class ChartIndicator : DrawingObject2
    {
        /// <summary>
        /// Optional item names. When the list is non-null and non-empty they are joined into the
        /// text returned by GetItemsText, GetDetailText and GetProperties; null and empty lists are
        /// treated the same.
        /// </summary>
        public List<string> ItemNames;
        /// <summary>
        /// Shared across all instances and only ever incremented. Each new indicator takes the
        /// current count as its ZIndex, so the first one created gets 0, the next 1, and so on.
        /// </summary>
        private static int instanceCount;
        /// <summary>
        /// Next offset handed to a plot. It increases on every AddPlot, including one that replaces
        /// an existing name, so offsets are never reused.
        /// </summary>
        private int nextPlotOffset;
        /// <summary>
        /// Next slot handed to a label, increased on every AddLabel call.
        /// </summary>
        private int nextLabelSlot;

        public ChartIndicator(string name, string text, string displayName, AxisScaleCalculator scale) : base(name, StockChartDX.ObjectType.otIndicator, scale)
        {
            Text = text;
            this.displayName = displayName;
            IsEditable = false;
            // The stacking position follows creation order across the whole process, not per
            // chart.
            ZIndex = instanceCount;
            instanceCount++;
        }

        private readonly string displayName = string.Empty;
        /// <summary>
        /// Plots keyed by the lower-cased name that AddPlot returns.
        /// </summary>
        private readonly ConcurrentDictionary<string, SeriesView> plots = new ConcurrentDictionary<string, SeriesView>();
        /// <summary>
        /// Labels keyed by the string that AddLabel generates and returns.
        /// </summary>
        private readonly ConcurrentDictionary<string, PriceLabel> labels = new ConcurrentDictionary<string, PriceLabel>();
        /// <summary>
        /// Returns Label when IsEmptyValue reports displayName, otherwise the display name given to
        /// the constructor.
        /// </summary>
        public string GetDisplayName()
        {
            if (ValueHelpers.IsEmptyValue<string>(displayName, 795, 880))
                return Label;
            else
                return displayName;
        }
        /// <summary>
        /// Returns the live dictionary, not a copy, so callers that change it change this
        /// indicator.
        /// </summary>
        internal ConcurrentDictionary<string, SeriesView> GetPlots()
        {
            return plots;
        }
        internal ConcurrentDictionary<string, PriceLabel> GetLabels()
        {
            return labels;
        }
        /// <summary>
        /// Returns Text alone unless ItemNames has entries. In that case Text and the joined names
        /// are combined through the formatting call.
        /// </summary>
        public string GetItemsText()
        {
            if (ItemNames != null)
            {
                if (ItemNames.Count > 0)
                {
                    return StockChartDX.VolumeByPriceParameters.Ⴓ<object, object, string>(ClusterSummary.DecodeString(null, 6, 4L, 361120082), Text, string.Join(StockChartDX.OnItemMouseEventArgs.Ⴃ(8, 8, 174896139), ItemNames), 345, 279);
                }
                else
                {
                    return Text;
                }
            }
            else
            {
                return Text;
            }
        }
        /// <summary>
        /// Follows the same rule as GetItemsText, but starts from GetDisplayName instead of Text.
        /// </summary>
        public string GetDetailText()
        {
            if (ItemNames != null)
            {
                if (ItemNames.Count > 0)
                {
                    return StockChartDX.VolumeByPriceParameters.Ⴓ<object, object, string>(ClusterSummary.DecodeString(null, 4, 8L, 361120080), GetDisplayName(), string.Join(StockChartDX.OnItemMouseEventArgs.Ⴃ(3, 10, 174896128), ItemNames), 975, 897);
                }
                else
                {
                    return GetDisplayName();
                }
            }
            else
            {
                return GetDisplayName();
            }
        }
        public override bool CanMove(D2DPoint point)
        {
            return IsFilled;
        }
        /// <summary>
        /// Always false until IsEditable is set true, because the constructor clears it. Before
        /// testing, it clears IsHidden. The first plot in offset order that reports a hit decides
        /// the result.
        /// </summary>
        public override bool HitTest(D2DPoint point)
        {
            if (Chart == null || GetContext() == null || !IsEditable)
            {
                return false;
            }

            IsHidden = false;

            foreach (var indicator in GetPlots().OrderBy(pair => pair.Value.Offset))
            {
                if (indicator.Value.HitTest(point))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Stops at the first plot, in offset order, whose BeginDrag returns true, so one press
        /// starts at most one drag.
        /// </summary>
        public override void OnMouseDown(D2DPoint point)
        {
            if (!IsEditable || Chart == null || GetContext() == null)
            {
                return;
            }
            foreach (var indicator in GetPlots().OrderBy(pair => pair.Value.Offset))
            {
                if (indicator.Value.BeginDrag(point))
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Returns true as soon as one plot in offset order handles the move. Any exception is
        /// passed to the chart's handler and reported as false.
        /// </summary>
        public override bool ContainsPoint(D2DPoint point)
        {
            if (Chart == null || GetContext() == null)
            {
                return false;
            }
            try
            {
                foreach (var indicator in GetPlots().OrderBy(pair => pair.Value.Offset))
                {
                    if (indicator.Value.ProcessMouseMove(point))
                    {
                        return true;
                    }

                }

                return false;
            }
            catch (Exception ex)
            {
                Chart?.ႠႷႼ(ex);
            }
            return false;
        }
        /// <summary>
        /// Labels are drawn before plots, so plots paint over labels. Within each group the lower
        /// slot or offset is drawn first.
        /// </summary>
        public override void Draw(D2DGraphics graphics, bool skip = false)
        {
            if (graphics == null || !IsInitialized || skip)
            {
                return;
            }
            foreach (var label in (from pair in GetLabels()
                                   orderby pair.Value.Slot
                                   select pair))
            {
                label.Value.Draw(graphics);
            }
            foreach (var plot in (from pair in GetPlots()
                                  orderby pair.Value.Offset
                                  select pair))
            {
                plot.Value.Draw(graphics);
            }
        }
        /// <summary>
        /// Returns the largest value count over all plots, with a null plot or null value list
        /// counting as 0. Plots holding 100 and 250 values give 250, and no plots give 0.
        /// </summary>
        public override int GetHandleCount()
        {
            int maxIndCount = 0;
            foreach (var indicatorPair in GetPlots())
            {
                maxIndCount = BarSeriesView.MaxOfPair(maxIndCount, indicatorPair.Value?.GetSeriesValues()?.Count ?? 0, 660, 705);
            }
            return maxIndCount;
        }
        /// <summary>
        /// Plots are keyed by the lower-cased name, so "RSI" and "rsi" collide and the later call
        /// replaces the earlier plot. The replacement takes a new, higher offset, so it moves to
        /// the end of the drawing order. Callers should keep the returned key, not the name they
        /// passed in.
        /// </summary>
        public string AddPlot(string name, string description, D2DColor color, int width = 1, StockChartDX.LineStyle style = StockChartDX.LineStyle.Solid)
        {
            if (ValueHelpers.IsEmptyValue<string>(name, 479, 436))
            {
                // An empty name is replaced by a generated one before the plot is created.
                Guid guid = CandleSeriesPainter.CreateGuid('˘', 'ʏ');
                name = HeatmapSeries.NormalizeKey<string>(StockChartDX.PriceStyleEnumExtensions.Ⴄ<string>(ref guid, SpeedLinesOverlay.DecodeString(2051959644, 2, null), 'Ɓ', 'ǈ'), 960, 'Ε');
            }
            var indicator = new SeriesView(this)
            {
                Label = name,
                Description = description,
                LineColor = color,
                LineWidth = width,
                Style = style,
                Offset = nextPlotOffset++
            };
            // The update delegate discards the old value, so an existing key always ends up with
            // the new plot.
            GetPlots().AddOrUpdate(name.ToLower(), indicator, (key, oldValue) => indicator);
            return name.ToLower();
        }
        /// <summary>
        /// The caller's text is not used as the key. A key is generated on each call and returned,
        /// and callers need that key to find the label again.
        /// </summary>
        public string AddLabel(string text, double value, D2DColor color, int thickness = 1, StockChartDX.LineStyle style = StockChartDX.LineStyle.Solid, ContentAlignment alignment = ContentAlignment.TopRight)
        {
            Guid guid = CandleSeriesPainter.CreateGuid('ȫ', 'ɼ');
            string key = HeatmapSeries.NormalizeKey<string>(StockChartDX.PriceStyleEnumExtensions.Ⴄ<string>(ref guid, SpeedLinesOverlay.DecodeString(2051959638, 8, null), 'Ɯ', 'Ǖ'), 270, 'ś');
            var label = new PriceLabel(this)
            {
                Text = text,
                Value = value,
                Color = color,
                Thickness = thickness,
                Style = style,
                Alignment = alignment,
                Slot = nextLabelSlot++
            };
            GetLabels().AddOrUpdate(key, label, (existingKey, oldValue) => label);
            return key;
        }
        /// <summary>
        /// A name with no matching plot is ignored silently, and no values are set.
        /// </summary>
        public void SetPlotValues(string plotName, IList<double> values, IList<double> overlayValues)
        {
            if (!GetPlots().TryGetValue(HeatmapSeries.NormalizeKey<string>(plotName, 324, 'đ'), out var lt))
            {
                lt = null;
            }
            lt?.SetValues(values, overlayValues);
        }
        /// <summary>
        /// Returns null when no plot matches the normalized name.
        /// </summary>
        public SeriesView FindPlot(string plotName)
        {
            if (GetPlots().TryGetValue(HeatmapSeries.NormalizeKey<string>(plotName, 389, 'ǐ'), out SeriesView indicator))
            {
                return indicator;
            }
            return null;
        }
        /// <summary>
        /// Returns null for a negative index, when there are no plots, or when there is no chart.
        /// Otherwise it builds one entry per plot in offset order. The key is made from Text (or
        /// Label when Text is empty), the plot description if any, and the item names if any. The
        /// value is the plot's value at the index formatted with the chart's format string. A value
        /// that IsZero reports gives an empty string.
        /// </summary>
        public override Dictionary<string, string> GetProperties(int index)
        {
            if (index < 0)
            {
                return null;
            }
            if (GetPlots().Count < 1)
            {
                return null;
            }
            if (Chart == null)
            {
                return null;
            }
            string valueFormat = ThreeLineBreakRenderer.FormatText<string, object>(BrushCache.ႳႤ(null, 888768906, 8), Chart.ႤႤႷ, '͇', '͌');
            var properties = new Dictionary<string, string>();
            // Prefix used for every key. Label is the fallback when Text is empty.
            string prefix = ValueHelpers.IsEmptyValue<string>(Text, 261, 366) ? Label : Text;
            var itemsText = string.Empty;
            if (ItemNames != null)
            {
                if (ItemNames.Count > 0)
                {
                    itemsText = string.Join(StockChartDX.OnItemMouseEventArgs.Ⴃ(6, index, 174896133), ItemNames);
                }
                else
                {
                    itemsText = string.Empty;
                }
            }
            var orderedPlots = from pair in GetPlots()
                               orderby pair.Value.Offset
                               select pair;
            foreach (var plotPair in orderedPlots)
            {
                double value = plotPair.Value.GetValueAt(index);
                string valueText = DateConversionExtensions.IsZero(value)
                    ? string.Empty
                    : value.ToString(valueFormat, StockChartDX.ColoredAreaDataExtensions.Ⴗ(0x27, 1));
                string description = plotPair.Value.Description;
                string key = ValueHelpers.IsEmptyValue<string>(description, 521, 610)
                    ? prefix
                    : StockChartDX.VolumeByPriceParameters.Ⴓ<object, object, string>(StockChartDX.PriceStyles.Settings.HeatmapParameters.Ⴅ(4, 220965604, typeof(ImbalanceRenderer), null), prefix, description, 528, 606);
                if (!ValueHelpers.IsEmptyValue<string>(itemsText, 480, 395))
                {
                    key = StockChartDX.VolumeByPriceParameters.Ⴓ<object, object, string>(StockChartDX
                        .OnOrderQuantityChangeRequestedEventArgs.Ⴀ(278368172, 5, 'ÿ'), key
                        , itemsText, 1015, 953);
                }
                // When two plots produce the same key, the one with the lower offset keeps its
                // value and the later one is dropped.
                if (!properties.ContainsKey(key))
                {
                    properties.Add(key, valueText);
                }
            }
            return properties;
        }
        /// <summary>
        /// Returns null when there is no context or the panel is minimized. Otherwise it gives one
        /// stop per plot that has at least one value, pairing the plot's line color with its last
        /// value, in offset order.
        /// </summary>
        public override List<Tuple<D2DColor, double>> GetColorStops()
        {
            if (Context == null || Context.PanelStatus == StockChartDX.ChartPanelStatus.Minimized)
            {
                return null;
            }
            var colorStops = new List<Tuple<D2DColor, double>>();
            var orderedPlots = from pair in GetPlots()
                               orderby pair.Value.Offset
                               select pair;
            foreach (SeriesView plot in from pair in orderedPlots
                                        select pair.Value)
            {
                var indicatorOutputValues = plot.GetSeriesValues();
                if (indicatorOutputValues != null && indicatorOutputValues.Count >= 1)
                {
                    var item = new Tuple<D2DColor, double>(plot.LineColor,
                        indicatorOutputValues[indicatorOutputValues.Count - 1]);
                    colorStops.Add(item);
                }
            }
            return colorStops;
        }
        /// <summary>
        /// Merges the value range of every plot between the two indexes. A plot is skipped when
        /// IsZero reports either its low or its high, or when the extra check flags either one. If
        /// no plot passes, minimum stays at positive infinity and maximum at negative infinity. On
        /// any exception both become NaN and the exception goes to the chart.
        /// </summary>
        public override void TryGetBounds(int startIndex, int endIndex, out double minimum, out double maximum)
        {
            try
            {
                minimum = double.PositiveInfinity;
                maximum = double.NegativeInfinity;
                foreach (var plotPair in GetPlots())
                {
                    plotPair.Value.GetRange(startIndex, endIndex, out var low, out var high);
                    if (DateConversionExtensions.IsZero(low))
                    {
                        continue;
                    }
                    if (DateConversionExtensions.IsZero(high))
                    {
                        continue;
                    }
                    if (StockChartDX.PriceStyles.Settings.Interfaces.ICandleColorsParametersExtensions.Ⴄ(low, 't', 114))
                    {
                        continue;
                    }
                    if (StockChartDX.PriceStyles.Settings.Interfaces.ICandleColorsParametersExtensions.Ⴄ(high, 'ǣ', 485))
                    {
                        continue;
                    }
                    minimum = ChartRenderer.MinimumOf(minimum, low, 781, '͚');
                    maximum = StockChartDX.HeikinAshiParameters.ႳႳ(maximum, high, 810, 843);
                }
            }
            catch (Exception ex)
            {
                minimum = maximum = double.NaN;
                Chart?.ႠႷႼ(ex);
            }
        }
        public int GetPlotCount()
        {
            return GetPlots().Count;
        }
        /// <summary>
        /// Matches on the stored Offset, not on position in the dictionary. Replaced plots leave
        /// gaps in the offsets, so an offset that no plot holds returns null.
        /// </summary>
        public SeriesView FindPlotByIndex(int offset)
        {
            return (from pair in GetPlots()
                    select pair.Value).FirstOrDefault(plot => plot.Offset == offset);
        }
        /// <summary>
        /// Returns the plot keys, that is, the lower-cased names produced by AddPlot.
        /// </summary>
        public override HashSet<string> GetAliases()
        {
            return GetPlots().Keys.ToHashSet();
        }
    }
}
