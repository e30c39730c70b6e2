/*
 * Keeps chart objects in several keyed collections and lets callers edit, find and format their
 * price values. Every lookup first passes the key through AreaSeriesRenderer.ToLowerText and then
 * tries the collections in a fixed order, stopping at the first hit. FormatValue turns a price
 * into text, shortening large values with a suffix from LookupKeys. UpdateRange rebuilds the
 * vertical range from the last points of each Indicators2 entry and writes it to Cursors,
 * BaseValue, LinearMin and the log bounds. IsSuspended and IsDragging let a range update be put
 * off while suspended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StockChartDX;

namespace Charting;

internal sealed partial class ChartObjectStore : IDisposable
{
    /// <summary>
    /// Sets the Y of the object's first point. A key held in more than one collection only updates
    /// the first one found, in the order Annotations2, Lines, Annotations, Indicators. Returns
    /// false when no collection holds the key.
    /// </summary>
    public bool TrySetSeriesValue(string key, double value)
    {
        key = AreaSeriesRenderer.ToLowerText<string>(key, 870, 'ͽ');
        if (Annotations2.TryGetValue(key, out var annotation))
        {
            annotation.AnchorPoint.Y = value;
            return true;
        }
        if (Lines.TryGetValue(key, out var tool))
        {
            tool.StartPoint.Y = value;
            return true;
        }
        if (Annotations.TryGetValue(key, out var drawing))
        {
            drawing.StartValue.Y = value;
            return true;
        }
        if (Indicators.TryGetValue(key, out var order))
        {
            order.StartValue.Y = value;
            return true;
        }
        return false;
    }

    public bool TrySetSecondaryValue(string key, double value)
    {
        key = AreaSeriesRenderer.ToLowerText<string>(key, 535, 'Ȍ');
        // An Annotations2 hit returns true without changing anything. It also ends the search, so
        // Lines, Annotations and Indicators entries with the same key are left as they are.
        if (Annotations2.TryGetValue(key, out _))
        {
            return true;
        }
        if (Lines.TryGetValue(key, out var tool))
        {
            tool.EndPoint.Y = value;
            return true;
        }
        if (Annotations.TryGetValue(key, out var drawing))
        {
            drawing.EndValue.Y = value;
            return true;
        }
        if (Indicators.TryGetValue(key, out var order))
        {
            order.EndValue.Y = value;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Searches a different set in a different order: Annotations, Lines, then Annotations2, and
    /// never Indicators. A null entry is passed over and the search goes on.
    /// </summary>
    public DrawingObject FindDrawing(string key)
    {
        key = AreaSeriesRenderer.ToLowerText<string>(key, 464, 'ǋ');
        if (Annotations.TryGetValue(key, out var value) && value != null)
        {
            return value.ToDrawingObject();
        }
        if (Lines.TryGetValue(key, out var tool) && tool != null)
        {
            return tool.ToDrawingObject();
        }
        if (Annotations2.TryGetValue(key, out var annotation) && annotation != null)
        {
            return annotation.CreateDrawingObject();
        }
        return null;
    }

    /// <summary>
    /// Passing int.MinValue for decimals means "pick the default". Near-zero or infinite values,
    /// and any exception, give an empty string.
    /// </summary>
    public string FormatValue(double value, int decimals = int.MinValue)
    {
        string text = string.Empty;
        if (DateTimeConversions.IsNearZero(value) || OnExceptionEventArgs.IsInfiniteValue(value, 649, '˂'))
        {
            return text;
        }
        try
        {
            // Before the store is ready, the decimals argument is ignored. The count comes from
            // Chart.LineThickness, plus one when ActiveIndex is above zero.
            if (!IsReady)
            {
                int defaultDecimals = Chart.LineThickness;
                if (ActiveIndex > 0)
                {
                    defaultDecimals++;
                }
                return FormatValue(value, string.Empty, defaultDecimals);
            }
            int fractionDigits = 1;
            int digits = 0;
            if (!(DoubleHelper.Evaluate(value, 56, 34) < double.Epsilon))
            {
                digits = 1 + (int)PriceStyleEnumExtensions.FloorValue(DoubleHelper.Evaluate(DoubleHelper.Evaluate(value, 102, 124), 55, 44), 15, 62);
            }
            int exponent = 0;
            // Rounds the digit count down to a multiple of three, capped at 9. For example, 5
            // digits gives 3*(4/3)=3, 7 gives 6, and 13 gives 12, which is capped to 9.
            if (digits > 4)
            {
                exponent = 3 * ((digits - 1) / 3);
            }
            if (exponent >= 9)
            {
                exponent = 9;
            }
            double scaled = value / OnFlatOpenPositionArgs.SelectMathResult(10.0, exponent, 55, 6);
            int whole = (int)value;
            if (DoubleHelper.Evaluate(scaled - whole, 97, 123) < double.Epsilon)
            {
                fractionDigits = 0;
            }
            // With an exponent of 3, 6 or 9, LookupKeys is read at index 1, 2 or 3, and any
            // explicit decimals are ignored.
            if (exponent >= 3)
            {
                return FormatValue(scaled, string.Empty, fractionDigits) + LookupKeys[exponent / 3];
            }
            if (decimals == int.MinValue)
            {
                decimals = Chart.LineThickness;
                // When any Indicators2 key contains "VolumeDepth", decimals come from the symbol
                // selection's MinimumAmount. A missing or invalid amount falls back to 1.0.
                if (Indicators2.Keys.Any((string key) => key.Contains("VolumeDepth")))
                {
                    double? minimumAmount = AverageTrueRangeIndicator.FindPanelForControl(Chart)?.GetSecondaryColor()?.SymbolSelection?.MinimumAmount;
                    double amount = minimumAmount ?? 1.0;
                    if (!StockChartDX.Resources.Cursors.IsValidPriceValue(amount, 'D', 70))
                    {
                        amount = 1.0;
                    }
                    decimals = ITextEditorForm.CountDecimalDigits(amount, 200, '¾');
                }
            }
            return FormatValue(scaled, string.Empty, decimals);
        }
        catch
        {
            return text;
        }
    }

    /// <summary>
    /// Returns with no change when there is no chart or count is below 1. While suspended it only
    /// sets IsDragging, which the end of a full pass clears again.
    /// </summary>
    public void UpdateRange(int count)
    {
        if (Chart == null)
        {
            return;
        }
        if (count < 1)
        {
            return;
        }
        if (IsSuspended)
        {
            IsDragging = true;
            return;
        }
        double minimum = 0.0;
        double maximum = 0.0;
        // Count is exactly 1 here, so the current Cursors bounds become the starting values. Any
        // larger count starts from 0.0.
        if (count <= 1)
        {
            minimum = Cursors.Minimum;
            maximum = Cursors.Maximum;
        }
        bool flag = false;
        IEnumerator<KeyValuePair<string, ChartIndicator2>> enumerator = Indicators2.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<string, ChartIndicator2> current = enumerator.Current;
                if (current.Value == null)
                {
                    continue;
                }
                // The flag is set even for entries that are skipped further down. Once set,
                // LinearMin is pinned to 0.
                flag |= CandlesRenderer.HasSuffix<string, string>(current.Key, "AveragePriceFrom", 393, 'Ƌ') || PageCache2.AreStringsEqual<string, string>(current.Key, "AveragePriceTo", 330, 351);
                // The window ends one below GetZOrder and reaches back count points, clamped at 0.
                // With GetZOrder 100 and count 20 it covers 79 to 99. GetZOrder 1 gives 0 to 0,
                // which is skipped.
                int lastIndex = current.Value.GetZOrder() - 1;
                int firstIndex = lastIndex - count;
                if (firstIndex < 0)
                {
                    firstIndex = 0;
                }
                if (lastIndex <= firstIndex)
                {
                    continue;
                }
                if (Chart.LastIndex < firstIndex)
                {
                    continue;
                }
                current.Value.GetRange(firstIndex, lastIndex, out var low, out var high);
                // Entries whose low or high is near zero or infinite do not add to the range.
                if (DateTimeConversions.IsNearZero(low) || DateTimeConversions.IsNearZero(high))
                {
                    continue;
                }
                if (OnExceptionEventArgs.IsInfiniteValue(low, 299, 'Š') || OnExceptionEventArgs.IsInfiniteValue(high, 299, 'Š'))
                {
                    continue;
                }
                minimum = OnFlatOpenPositionArgs.SelectMathResult(minimum, low, 316, 268);
                maximum = RectangleTool.ClampMax(maximum, high, 665, 'ʅ');
            }
        }
        finally
        {
            enumerator?.Dispose();
        }
        if (DateTimeConversions.IsNearZero(minimum) || OnExceptionEventArgs.IsInfiniteValue(minimum, 415, 'ǔ') || DateTimeConversions.IsNearZero(maximum) || OnExceptionEventArgs.IsInfiniteValue(maximum, 29, 'V'))
        {
            // With no usable range, the fallback bounds are set and Cursors gets inverted infinite
            // limits.
            BaseValue = 1.0;
            LinearMin = 0.0;
            Cursors.Minimum = double.PositiveInfinity;
            Cursors.Maximum = double.NegativeInfinity;
        }
        else
        {
            Cursors.Minimum = minimum;
            Cursors.Maximum = maximum;
            // A spread that evaluates to 20 gives a margin of 0.4. A maximum of 110 then becomes
            // BaseValue 110.4, and a minimum of 90 becomes LinearMin 89.6.
            double margin = DoubleHelper.Evaluate(maximum - minimum, 741, 767) * 0.02;
            BaseValue = maximum + margin;
            if (flag)
            {
                LinearMin = 0.0;
            }
            else
            {
                LinearMin = minimum - margin;
            }
        }
        LogMax = Math.Log10(BaseValue);
        // Math.Log10 returns negative infinity when LinearMin is 0 and NaN when it is negative.
        LogMin = Math.Log10(LinearMin);
        IsDragging = false;
    }
}
