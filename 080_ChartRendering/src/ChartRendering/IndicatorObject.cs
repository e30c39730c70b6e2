/*
 * Groups several plotted value series and horizontal price levels into one chart indicator, which
 * the chart treats as a single drawing object. Plots live in a concurrent dictionary keyed by
 * lowercased name, and levels live in the dictionary held by a shared state object. Two counters
 * in that state give each plot its ZOrder and each level its Priority. Hit testing, dragging,
 * drawing, tooltips and colour stops walk the plots in ascending ZOrder. AddEntry or AddLevel must
 * run first, and UpdateValues then fills a plot's data.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering;

internal sealed class IndicatorObject : DrawingObject2
{
    /// <summary>
    /// Shared by every instance, and each constructor takes the next value as its Index, so the
    /// first indicator created gets 0.
    /// </summary>
    private static int _idCounter;
    private readonly string _label;
    /// <summary>
    /// May be null; when it holds items they are joined into captions and tooltip keys.
    /// </summary>
    public List<string> tags;
    private readonly ConcurrentDictionary<string, PlotSeries> _plots;
    /// <summary>
    /// Holds the level dictionary plus the Version and RefCount counters that order plots and
    /// levels.
    /// </summary>
    private PriceLevel.SharedState _plotSettings;

    public string GetDisplayName()
    {
        if (string.IsNullOrEmpty(_label))
        {
            return Name;
        }

        return _label;
    }

    /// <summary>
    /// Starts hidden, and _label ends up as displayName, which GetDisplayName falls back from when
    /// it is null or empty.
    /// </summary>
    public IndicatorObject(string name, string label, string displayName, ChartBackgroundRenderer chart) : base(name, ObjectType.otIndicator, chart)
    {
        _plotSettings = new PriceLevel.SharedState();
        _label = string.Empty;
        _plots = new ConcurrentDictionary<string, PlotSeries>();
        _plotSettings.Entries = new ConcurrentDictionary<string, LabelRenderer>();
        Label = label;
        _label = displayName;
        IsVisible = false;
        Index = _idCounter++;
    }

    internal ConcurrentDictionary<string, PlotSeries> GetEntries()
    {
        return _plots;
    }

    internal ConcurrentDictionary<string, LabelRenderer> GetLevelEntries()
    {
        return _plotSettings.Entries;
    }

    public string GetTagSummary()
    {
        if (tags != null && tags.Count > 0)
        {
            return string.Format(OnOrderPriceChangedEventArgs.DecodeString(3, null, 8, 2037042894), Label, string.Join(ResourceStrings.DecodeString(null, 4, 1794149744), tags));
        }

        return Label;
    }

    public string GetCaption()
    {
        if (tags is { Count: > 0 })
        {
            return string.Format(OnOrderPriceChangedEventArgs.DecodeString(2, null, 4, 2037042882), GetDisplayName(), string.Join(ResourceStrings.DecodeString(null, 0, 1794149748), tags));
        }

        return GetDisplayName();
    }

    public override bool CanResize(D2DPoint point)
    {
        return Selected;
    }

    /// <summary>
    /// The first plot in ZOrder whose line is hit ends the scan with true. IsHighlighted is cleared
    /// before scanning and is not set again here.
    /// </summary>
    public override bool HitTest(D2DPoint point)
    {
        if (Chart == null || ChartId() == null || !IsVisible)
        {
            return false;
        }

        var result = false;
        IsHighlighted = false;
        foreach (var plot in GetEntries().OrderBy(x => x.Value.ZOrder))
        {
            if (!plot.Value.HitTestLine(point))
            {
                continue;
            }

            result = true;
            break;
        }

        return result;
    }

    /// <summary>
    /// Only the first plot in ZOrder that accepts the point takes the drag; later plots are not
    /// tried.
    /// </summary>
    public override void BeginDrag(D2DPoint point)
    {
        if (!IsVisible || Chart == null || ChartId() == null)
        {
            return;
        }

        foreach (var plot in GetEntries().OrderBy(x => x.Value.ZOrder))
        {
            if (!plot.Value.TryDragPoint(point))
            {
                continue;
            }

            break;
        }
    }

    /// <summary>
    /// Any exception is logged through the chart and reported as not draggable.
    /// </summary>
    public override bool CanDrag(D2DPoint point)
    {
        try
        {
            if (Chart == null || ChartId() == null)
            {
                return false;
            }

            foreach (var plot in GetEntries().OrderBy(x => x.Value.ZOrder))
            {
                if (plot.Value.TryBeginDrag(point))
                {
                    return true;
                }
            }

            return false;
        }
        catch (Exception exception)
        {
            Chart?.LogException(exception);
            return false;
        }
    }

    /// <summary>
    /// Levels are drawn before plots, so plot lines paint over level lines, and a plot added later
    /// paints over earlier ones.
    /// </summary>
    public override void Draw(D2DGraphics graphics, bool skipContent = false)
    {
        if (graphics == null || !IsActive || skipContent)
        {
            return;
        }

        foreach (var level in GetLevelEntries().OrderBy(x => x.Value.Priority))
        {
            level.Value.DrawLabel(graphics);
        }

        foreach (var plot in GetEntries().OrderBy(x => x.Value.ZOrder))
        {
            plot.Value.Draw(graphics);
        }
    }

    /// <summary>
    /// Returns the largest value count among the plots, with a null plot or null list counting as
    /// 0. For example, plots holding 100 and 250 values give 250, and no plots give 0.
    /// </summary>
    public override int GetLayer()
    {
        var result = 0;
        foreach (var plot in GetEntries())
        {
            var count = plot.Value?.GetValues()?.Count ?? 0;
            result = Math.Max(result, count);
        }

        return result;
    }

    public string AddEntry(
        string name,
        string caption,
        D2DColor color,
        int lineWidth = 1,
        LineStyle style = LineStyle.Solid)
    {
        // An empty or null name is replaced by a fresh GUID string, so unnamed plots never
        // collide.
        if (string.IsNullOrEmpty(name))
        {
            var guid = Guid.NewGuid();
            name = guid.ToString(AreaSeriesRenderer.DecodeText(null, typeof(ChartPanelStatus), 3, 1562233151)).ToLower();
        }

        var obj = new PlotSeries(this)
        {
            Label = name,
            Caption = caption,
            Color = color,
            LineWidth = lineWidth,
            Style = style
        };
        // Post-increment gives the first plot ZOrder 0 and the next 1. Re-adding an existing name
        // also takes a new, higher ZOrder.
        obj.ZOrder = _plotSettings.Version++;

        // Keys are lowercased, so "RSI" and "rsi" name the same plot, and adding it again replaces
        // the old one. The lowercased key that is returned matches what UpdateValues and FindEntry
        // look up.
        GetEntries().AddOrUpdate(name.ToLower(), obj, (key, existing) => obj);
        return name.ToLower();
    }

    public string AddLevel(
        string name,
        double value,
        D2DColor color,
        int lineWidth = 1,
        LineStyle style = LineStyle.Solid,
        ContentAlignment textPlace = ContentAlignment.TopRight)
    {
        // The key is always a new GUID and name serves only as display text, so levels with equal
        // names stay separate. The returned key is the only handle to a level.
        var guid = Guid.NewGuid();
        var key = guid.ToString(AreaSeriesRenderer.DecodeText(name, typeof(CJulian), 5, 1562233145)).ToLower();

        var obj = new LabelRenderer(this)
        {
            Text = name,
            price = value,
            LineColor = color,
            StrokeWidth = lineWidth,
            StrokeStyle = style,
            labelAlignment = textPlace
        };
        // The first level gets Priority 0, and Draw paints levels in that order.
        obj.Priority = _plotSettings.RefCount++;

        GetLevelEntries().AddOrUpdate(key, obj, (k, existing) => obj);
        return key;
    }

    public void UpdateValues(string name, IList<double> values, IList<double> barTimes)
    {
        // An unknown name is ignored silently; name must not be null because it is lowercased.
        if (GetEntries().TryGetValue(name.ToLower(), out var value))
        {
            value.SetValues(values, barTimes);
        }
    }

    public PlotSeries FindEntry(string name)
    {
        if (GetEntries().TryGetValue(name.ToLower(), out var value))
        {
            return value;
        }

        return null;
    }

    public override Dictionary<string, string> GetParameters(int barIndex)
    {
        // Returns null for a negative bar, an indicator with no plots, or no chart.
        if (barIndex < 0 || GetEntries().Count < 1 || Chart == null)
        {
            return null;
        }

        // Built from the chart's PricePrecision so every value shows the same number of decimals.
        var format = string.Format(OnOrderPriceChangedEventArgs.DecodeString(16, null, 6, 2037042929), Chart.PricePrecision);
        var result = new Dictionary<string, string>();
        var baseName = string.IsNullOrEmpty(Label) ? Name : Label;
        var tagText = tags != null && tags.Count > 0
            ? string.Join(ResourceStrings.DecodeString(null, 4, 1794149744), tags)
            : string.Empty;

        foreach (var plot in GetEntries().OrderBy(x => x.Value.ZOrder))
        {
            var value = plot.Value.GetValueAt(barIndex);
            // A NaN at that bar shows as an empty string rather than "NaN".
            var valueText = double.IsNaN(value) ? string.Empty : value.ToString(format, CultureInfo.InvariantCulture);
            var caption = plot.Value.Caption;
            // The key starts from Label, or Name when Label is empty. It is combined with the plot
            // caption when there is one, then with the joined tags when any exist.
            var key = string.IsNullOrEmpty(caption)
                ? baseName
                : string.Format(ResourceStrings.DecodeString(null, 0, 1794149747), baseName, caption);
            key = string.IsNullOrEmpty(tagText)
                ? key
                : string.Format(OnIndicatorPropertiesClickedEventArgs.DecodeString(7, 0, 24, 397789254), key, tagText);

            // When two plots produce the same key, the one with the lower ZOrder keeps its value
            // and the later one is dropped.
            if (!result.ContainsKey(key))
            {
                result.Add(key, valueText);
            }
        }

        return result;
    }

    public override List<Tuple<D2DColor, double>> GetColorStops()
    {
        // A missing series or a minimized panel yields null rather than an empty list.
        if (Series == null || Series.PanelStatus == ChartPanelStatus.Minimized)
        {
            return null;
        }

        var item = new List<Tuple<D2DColor, double>>();
        foreach (var lastPrice in GetEntries().OrderBy(x => x.Value.ZOrder))
        {
            var plot = lastPrice.Value;
            var priceValues = plot.GetValues();

            if (priceValues is not IList<double>)
            {
                continue;
            }

            if (priceValues.Count < 1)
            {
                continue;
            }

            // Pairs the plot colour with its last value; plots with no values were skipped above
            // and contribute nothing.
            var item2 = new Tuple<D2DColor, double>(plot.Color, priceValues[priceValues.Count - 1]);

            item.Add(item2);
        }

        return item;
    }

    public override void GetBounds(int firstBar, int lastBar, out double minValue, out double maxValue)
    {
        try
        {
            // If no plot contributes, the bounds stay at +∞ and −∞ on return.
            minValue = double.PositiveInfinity;
            maxValue = double.NegativeInfinity;
            foreach (var current in GetEntries())
            {
                current.Value.GetMinMax(firstBar, lastBar, out var min, out var max);

                // Plots whose range is NaN, or which IsInfiniteValue rejects, are left out of the
                // running bounds.
                if (double.IsNaN(min) || double.IsNaN(max))
                {
                    continue;
                }

                if (KagiChartPainter.IsInfiniteValue(min, 160, 150) || KagiChartPainter.IsInfiniteValue(max, 1014, 960))
                {
                    continue;
                }

                minValue = SeriesBuilder.RoundToTick(minValue, min, 'Κ', 941);
                maxValue = SeriesBuilder.RoundToTick(maxValue, max, '\u0097', 161);
            }
        }
        catch (Exception exception)
        {
            // On any exception both bounds become NaN and the error is logged through the chart.
            maxValue = (minValue = double.NaN);
            Chart?.LogException(exception);
        }
    }

    public int CountEntries()
    {
        return GetEntries().Count;
    }

    public PlotSeries FindEntryById(int id)
    {
        // Matches on ZOrder, not Index, and returns null when nothing matches. A plot that was
        // replaced took a new ZOrder, so its old id no longer finds it.
        return GetEntries().Select(x => x.Value).FirstOrDefault(x => x.ZOrder == id);
    }

    public override HashSet<string> GetNames()
    {
        // Returns a new set of the lowercased plot keys, so later additions do not change it.
        return GetEntries().Keys.ToHashSet();
    }
}
