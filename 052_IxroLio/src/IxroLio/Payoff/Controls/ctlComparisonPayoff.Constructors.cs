/*
 * Gives locked access to the payoff state through getters and setters for single values, bulk
 * writers, bulk readers, and a constructor that sets every value to its empty default. Each member
 * takes lock (this), so a grouped write such as ApplySeries and a grouped read such as ReadSeries
 * never interleave. Several accessors forward to fields of the settings object created in the
 * constructor rather than to fields of PayoffState itself. ClearAllCaches empties the computed
 * data but keeps the dates, price bounds, Multiplier, Increment and both label fields, so the same
 * object can be reused before recomputing.
 */
using IxroLio.Payoff.Forms;
using System;
using System.Collections.Concurrent;

namespace IxroLio.Payoff.Controls
{
    using Security = galdaLio.Security;

    public partial class ctlComparisonPayoff
    {
        #region Definitions

        private sealed partial class PayoffState
        {
            /// <summary>
            /// Stores the value in settings.Multiplier, the same field the constructor sets to NaN.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public void SetStartValue(double value)
            {
                lock (this)
                {
                    settings.Multiplier = value;
                }
            }
            /// <summary>
            /// Reads settings.Increment, the field SetEndValue writes, so the pair round-trips.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public double GetEndValue()
            {
                lock (this)
                {
                    return settings.Increment;
                }
            }
            [System.Runtime.CompilerServices.SpecialName]
            public void SetEndValue(double value)
            {
                lock (this)
                {
                    settings.Increment = value;
                }
            }
            /// <summary>
            /// Backed by maxPrice, which starts as NaN and is not reset by ClearAllCaches.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public double GetCachedValue()
            {
                lock (this)
                {
                    return maxPrice;
                }
            }
            [System.Runtime.CompilerServices.SpecialName]
            public void SetCachedValue(double value)
            {
                lock (this)
                {
                    maxPrice = value;
                }
            }
            /// <summary>
            /// The step value is settings.LowerBound and the offset value below is
            /// settings.UpperBound; both start as NaN.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            public double GetStepValue()
            {
                lock (this)
                {
                    return settings.LowerBound;
                }
            }
            [System.Runtime.CompilerServices.SpecialName]
            public void SetStepValue(double value)
            {
                lock (this)
                {
                    settings.LowerBound = value;
                }
            }
            [System.Runtime.CompilerServices.SpecialName]
            public double GetOffsetValue()
            {
                lock (this)
                {
                    return settings.UpperBound;
                }
            }
            [System.Runtime.CompilerServices.SpecialName]
            public void SetOffsetValue(double value)
            {
                lock (this)
                {
                    settings.UpperBound = value;
                }
            }
            /// <summary>
            /// Resets break-even, strike, tolerance, offset and title, empties all twelve
            /// dictionaries and drops every stored range and series array. The dictionaries are
            /// cleared, not replaced, so any reference to one held elsewhere sees it empty.
            /// </summary>
            public void ClearAllCaches()
            {
                lock (this)
                {
                    this.settings.Tolerance = double.NaN;
                    breakEven = double.NaN;
                    strikePrice = double.NaN;
                    this.settings.Offset = double.NaN;
                    this.settings.Title = string.Empty;
                    spotPriceCache.Clear();
                    volatilityCache.Clear();
                    greeksCache.Clear();
                    impliedVolatilityCache.Clear();
                    deltaCache.Clear();
                    gammaCache.Clear();
                    priceCache.Clear();
                    // Null is the empty state for ranges and series, so after a clear, ReadBounds
                    // and ReadSeries return null for these.
                    priceRange2 = null;
                    priceRange = null;
                    spotPriceCacheBySecurity.Clear();
                    curvesBySecurity.Clear();
                    payoffsBySecurity.Clear();
                    dividendCacheBySecurity.Clear();
                    scenariosBySecurity.Clear();
                    priceSamples = null;
                    gridPrices = null;
                    this.settings.PriceSeries = null;
                    this.settings.ValueSeries = null;
                    payoffValues = null;
                }
            }
            /// <summary>
            /// Sets the labels and both ranges in one locked step, so ReadBounds cannot return a
            /// new break-even paired with old ranges. The caption goes to the label field and
            /// labelText to settings.Label.
            /// </summary>
            public void ApplyRangeAndLabels(double breakEvenValue, double offset, string title, string labelText, string caption, Tuple<double, double> range2, Tuple<double, double> range)
            {
                lock (this)
                {
                    breakEven = breakEvenValue;
                    this.settings.Offset = offset;
                    this.settings.Title = title;
                    this.settings.Label = labelText;
                    label = caption;
                    priceRange2 = range2;
                    priceRange = range;
                }
            }
            /// <summary>
            /// Replaces only the two ranges, leaving break-even and offset as they were.
            /// </summary>
            public void ApplyBounds(Tuple<double, double> range2, Tuple<double, double> range)
            {
                lock (this)
                {
                    priceRange2 = range2;
                    priceRange = range;
                }
            }
            /// <summary>
            /// Stores the array references themselves, so later changes to a passed array are
            /// visible through ReadSeries.
            /// </summary>
            public void ApplySeries(double[] samples, double[] grid, double[] prices, double[] values, double[] payoffs)
            {
                lock (this)
                {
                    priceSamples = samples;
                    gridPrices = grid;
                    this.settings.PriceSeries = prices;
                    this.settings.ValueSeries = values;
                    payoffValues = payoffs;
                }
            }
            /// <summary>
            /// Returns break-even, offset and both ranges from one locked read; the title and
            /// labels are not returned here.
            /// </summary>
            public void ReadBounds(out double breakEvenValue, out double offset, out Tuple<double, double> range2, out Tuple<double, double> range)
            {
                lock (this)
                {
                    breakEvenValue = breakEven;
                    offset = settings.Offset;
                    range2 = priceRange2;
                    range = priceRange;
                }
            }
            /// <summary>
            /// Returns the stored array references, which may be null after ClearAllCaches, so
            /// callers must check for null before indexing.
            /// </summary>
            public void ReadSeries(out double[] samples, out double[] grid, out double[] prices, out double[] values, out double[] payoffs)
            {
                lock (this)
                {
                    samples = priceSamples;
                    grid = gridPrices;
                    prices = settings.PriceSeries;
                    values = settings.ValueSeries;
                    payoffs = payoffValues;
                }
            }
            /// <summary>
            /// Creates settings first, because every later settings assignment dereferences it.
            /// </summary>
            public PayoffState()
            {
                this.settings = new frmComparisonPayoffSettings.PayoffParameters();
                // Concurrency level 2 and initial capacity 750 for the per-price caches; the
                // per-security maps start with capacity 32.
                spotPriceCache = new ConcurrentDictionary<double, double>(2, 750);
                volatilityCache = new ConcurrentDictionary<double, double>(2, 750);
                priceCache = new ConcurrentDictionary<double, double>(2, 750);
                spotPriceCacheBySecurity = new ConcurrentDictionary<Security, ConcurrentDictionary<double, double>>(2, 32);
                curvesBySecurity = new ConcurrentDictionary<Security, ConcurrentDictionary<double, double>>(2, 32);
                payoffsBySecurity = new ConcurrentDictionary<Security, ConcurrentDictionary<double, double>>(2, 32);
                dividendCacheBySecurity = new ConcurrentDictionary<Security, ConcurrentDictionary<double, double>>(2, 32);
                scenariosBySecurity = new ConcurrentDictionary<Security, ConcurrentDictionary<double, double>>(2, 32);
                // All dates start as DateTime.MinValue and all numeric values as NaN, the same
                // empty markers ClearAllCaches restores for the values it resets.
                this.settings.StartDate = DateTime.MinValue;
                startDate = DateTime.MinValue;
                endDate = DateTime.MinValue;
                currentDate = DateTime.MinValue;
                this.settings.EndDate = DateTime.MinValue;
                expiryDate = DateTime.MinValue;
                this.settings.LowerBound = double.NaN;
                this.settings.UpperBound = double.NaN;
                minPrice = double.NaN;
                this.settings.Increment = double.NaN;
                maxPrice = double.NaN;
                margin = double.NaN;
                this.settings.Multiplier = double.NaN;
                this.settings.Title = string.Empty;
                this.settings.Offset = double.NaN;
                breakEven = double.NaN;
                strikePrice = double.NaN;
                this.settings.Tolerance = double.NaN;
                // Both labels are filled by the string-table helpers rather than by literals, and
                // ClearAllCaches never resets them.
                label = ctlChartsCompound.DecodeStringTable(null, 7, 6L, 925478572);
                this.settings.Label = ctlXHistoryRiskReward.DecodeString(2, 1, 1851094369);
                greeksCache = new ConcurrentDictionary<double, double>(2, 750);
                impliedVolatilityCache = new ConcurrentDictionary<double, double>(2, 750);
                deltaCache = new ConcurrentDictionary<double, double>(2, 750);
                gammaCache = new ConcurrentDictionary<double, double>(2, 750);
            }
        }
        #endregion
    }
}
