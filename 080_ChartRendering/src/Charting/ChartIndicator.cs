/*
 * An indicator object on the chart that owns a set of line series and a set of level labels, each
 * kept in a concurrent dictionary under a string key. AddSeries and AddLabel fill those
 * dictionaries and stamp each item with a per-instance counter value. Drawing, hit testing,
 * tooltip properties, colour stops and the y-range all walk the same dictionaries, mostly ordered
 * by that stamp. UpdateSeries and FindSeries look series up by their lowercased key, so callers
 * can pass a name in any case.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
    internal sealed class ChartIndicator : ChartIndicator2
    {
        /// <summary>
        /// Rounds each coordinate to the nearest integer with Point.Round; key and salt do not
        /// affect the result.
        /// </summary>
        internal static System.Drawing.Point ToPoint(System.Drawing.PointF point, int key, int salt) => System.Drawing.Point.Round(point);
        /// <summary>
        /// Returns the value with leading and trailing whitespace removed.
        /// </summary>
        internal static string TrimValue(string value, int key, char salt) => value.Trim();

        #region factory
        /// <summary>
        /// Shared by all instances: each constructor copies it into SortOrder and then increments
        /// it, so the first indicator created gets 0, the next 1, and so on.
        /// </summary>
        private static int instanceCounter = 0;
        #endregion

        /// <summary>
        /// Next Index given to a series; it only grows, so a replaced or re-added series gets a
        /// new, higher Index.
        /// </summary>
        private int seriesCounter;
        /// <summary>
        /// Next Priority given to a label; like the series counter, it is never reset.
        /// </summary>
        private int labelCounter;

        /// <summary>
        /// Название доп. серии 
        /// </summary>
        public List<string> Symbols;

        /// <summary>
        /// Keys are series names lowercased by AddSeries.
        /// </summary>
        private readonly ConcurrentDictionary<string, ChartSeries> seriesItems;

        /// <summary>
        /// Keys are fresh lowercase GUIDs created by AddLabel, so two labels never share a key.
        /// </summary>
        private readonly ConcurrentDictionary<string, IndicatorDrawer> labelItems;

        private ChartStateRecord.Annotation annotation;

        #region pubproperties 
        public string Title()
        {
            // A null, empty or whitespace annotation counts as missing and falls back to Name.
            if (!string.IsNullOrWhiteSpace(this.annotation.Text))
                return this.annotation.Text;
            return this.Name;
        }

        public ChartIndicator(string sname, string indname, string extraParameter, ChartObjectStore graphicsService)
                    : base(sname, ObjectType.otIndicator, graphicsService)
        {
            // инициализация конкурентных коллекций
            this.annotation = new ChartStateRecord.Annotation();
            this.annotation.Text = string.Empty;
            this.seriesItems = new ConcurrentDictionary<string, ChartSeries>();
            this.labelItems = new ConcurrentDictionary<string, IndicatorDrawer>();

            base.Label = indname;
            // A null extraParameter leaves the annotation null, which Title treats as no title.
            this.annotation.Text = extraParameter?.Clone() as string; 

            // Starts hidden; HitTest and OnMouseDown do nothing until IsVisible is set.
            this.IsVisible = false;

            base.SortOrder = instanceCounter;
            instanceCounter++;
        }

        internal ConcurrentDictionary<string, ChartSeries> GetSeries() { return this.seriesItems; }
        internal ConcurrentDictionary<string, IndicatorDrawer> GetLabels() { return this.labelItems; }

     

        /// <summary>
        /// Название
        /// </summary>
        public string BuildDescription()
        {
            // The null-conditional makes a null Symbols list compare as false, so only a non-empty
            // list adds the bracketed suffix, e.g. Label "MA" with symbols A and B gives
            // "MA(A,B)".
            if (this.Symbols?.Count > 0)
                return $"{this.Label}({string.Join(",", this.Symbols)})";

            return this.Label;
        }

        public string BuildFullDescription()
        {
            if (this.Symbols?.Count > 0)
                return $"{this.Title()}({string.Join(",", this.Symbols)})";
            return this.Title();
        }

        /// <summary>
        /// Ignores the point and reports whether the indicator is selected.
        /// </summary>
        public override bool HitTestHandle(D2DPoint p) => 
            this.Selected;


        /// <summary>
        /// Error testing point for belonging indicator
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public override bool HitTest(D2DPoint p)
        {
            if (base.Chart == null)
                return false;
            if (this.GetHost() == null)
                return false;
            if (!this.IsVisible)
                return false;

            // Selection is cleared on every hit test that gets past the guards, whether or not a
            // series is hit.
            this.IsSelected = false;

            // если одна из серий содержит точку, то точка принадлежит серии ( и надо вернуть succes = true)
            foreach (var pair in this.GetSeries().OrderBy(val => val.Value.Index))
            {
                // Series are tried in Index order, so the earliest added series wins when lines
                // overlap.
                if (pair.Value.HitTestLine(p))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Remember point for mouse point for moving indicator
        /// </summary>
        /// <param name="p"></param>
        public override void OnMouseDown(D2DPoint p)
        {
            if (!this.IsVisible)
                return;
            if (base.Chart == null)
                return;
            if (this.GetHost() == null)
                return;

            foreach (var pair in this.GetSeries().OrderBy(val => val.Value.Index))
            {
                // Stops at the first series whose marker hit test succeeds, so only one of
                // overlapping series handles the press.
                if (pair.Value.HitTestMarker(p))
                    return; // from overlapping only one series
            }
        }

        /// <summary>
        /// Test mouse point for get into vicinity
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public override bool HandleDoubleClick(D2DPoint p)
        {
            try
            {
                if (base.Chart == null)
                    return false;
                if (this.GetHost() == null)
                    return false;

                foreach (var pair in this.GetSeries().OrderBy(val => val.Value.Index))
                {
                    if (pair.Value.HitTestHandle(p))
                    {
                        return true; // from overlapping only one series
                    }
                }

                return false;
            }
            catch (Exception e)
            {
                // Any exception during the hit test is passed to the chart's ႤႭႼ and the click is
                // reported as not handled.
                this.Chart?.ႤႭႼ(e);
                return false;
            }
        }

        /// <summary>
        /// Draw indicator methods
        /// </summary>
        /// <param name="g"></param>
        public override void Draw(D2DGraphics g, bool isExportToImage = false)
        {
            if (g == null)
                return;
            if (!this.IsEnabled)
                return;
            // When exporting to an image nothing is drawn.
            if (isExportToImage)
                return;

            // Labels are drawn first, in Priority order, so series drawn afterwards paint over
            // them.
            foreach (var label in this.GetLabels().OrderBy(val => val.Value.Priority))
            {
                label.Value.Draw(g);
            }

            foreach (var series in this.GetSeries().OrderBy(val => val.Value.Index))
            {
                series.Value.DrawSeries(g);
            }
        }

        public override int GetZOrder()
        {
            // Result is the largest value count among the series, e.g. series of 120 and 80 values
            // give 120; no series or no values give 0.
            int result = 0; // 0 means undefined count
            foreach (var series in this.GetSeries())
            {
                int? cnt = series.Value?.GetValues()?.Count;
                result = Math.Max(result, cnt ?? 0);
            }

            return result;
        }

        public string AddSeries(string name, string seriesN, D2DColor colorN, int widthN = 1, LineStyle styleN = LineStyle.Solid)
        {
            var obj = new ChartIndicator.SeriesCreator();

            // A blank name is replaced by a lowercase GUID so the series still gets a unique key.
            if (string.IsNullOrWhiteSpace(name))
                name = Guid.NewGuid().ToString().ToLower();

            var newSeries = new ChartSeries(this)
            {
                Name = name,
                Title = seriesN,
                Color = colorN,
                Width = widthN,
                Style = styleN
            };

            newSeries.Index = this.seriesCounter++;
            obj.Series = newSeries;

            // Adding a name that already exists under any casing replaces the old series; Name
            // keeps the caller's casing while the key and return value are lowercase, e.g. "MA" is
            // stored and returned as "ma".
            this.GetSeries().AddOrUpdate(name.ToLower(), obj.Series, (k, v) => obj.Series);

            return name.ToLower();
        }

        public string AddLabel(
            string name,
            double levelValue,
            D2DColor colorN,
            int widthN = 1,
            LineStyle styleN = LineStyle.Solid,
            ContentAlignment align = ContentAlignment.TopRight
        )
        {
            var obj = new ChartIndicator.LabelCreator();
            // Every label gets a new random key, so AddLabel never overwrites an existing label;
            // the caller must keep the returned key to refer to it.
            string key = Guid.NewGuid().ToString().ToLower();

            var newLevel = new IndicatorDrawer(this)
            {
                Label = name,
                Value = levelValue,
                LineColor = colorN,
                LineWidth = widthN,
                LineStyle = styleN,
                TextAlignment = align
            };

            newLevel.Priority = this.labelCounter++;
            obj.Label = newLevel;

            this.GetLabels().AddOrUpdate(key, obj.Label, (k, v) => obj.Label);

            return key;
        }

        public void UpdateSeries(string name, IList<double> xs, IList<double> ys)
        {
            // The name is lowercased to match AddSeries keys, so it must not be null; an unknown
            // name leaves series null and the call does nothing.
            if (!this.GetSeries().TryGetValue(name.ToLower(), out ChartSeries series))
                series = null;

            series?.SetValues(xs, ys);
        }


        public ChartSeries FindSeries(string name)
        {
            if (this.GetSeries().TryGetValue(name.ToLower(), out ChartSeries s))
                return s;
            return null;
        }

        /// <summary>
        /// Returns dictionary with info on the given index
        /// </summary>
        /// <param name="index">Index for data</param>
        /// <returns>Dictionary with values for the given index</returns>
        public override Dictionary<string, string> GetProperties(int index)
        {
            // Returns null rather than an empty dictionary for a negative index, no series or no
            // chart.
            if (index < 0) return null;
            if (this.GetSeries().Count < 1) return null;
            if (this.Chart == null) return null;

            string pointInfo = string.Format("{0}", this.Chart.PrecisionDigits);

            Dictionary<string, string> info = new Dictionary<string, string>();
            // The row prefix is the Label, or Name when Label is blank.
            string tab = string.IsNullOrWhiteSpace(this.Label) ? this.Name : this.Label;
            string strTooltip = string.Empty;
            if (this.Symbols != null && this.Symbols.Count > 0)
                strTooltip = string.Join(",", this.Symbols);

            foreach (var pair in this.GetSeries().OrderBy(val => val.Value.Index))
            {
                var series = pair.Value;
                var y = series.GetValueAt(index);

                // A value near zero is shown as an empty string rather than a number.
                string yval = DateTimeConversions.IsNearZero(y) ? string.Empty : y.ToString(pointInfo);

                string key = tab;
                // Keys build up as prefix, then series title, then symbols, e.g. Label "MACD",
                // title "signal" and symbols A,B give "MACD(signal)(A,B)".
                if (!string.IsNullOrWhiteSpace((string)series.Title))
                    key = $"{tab}({(string)series.Title})";
                
                if (!string.IsNullOrWhiteSpace(strTooltip))
                    key = $"{key}({strTooltip})";

                // If two series produce the same key, the one with the lower Index keeps the row.
                if (!info.ContainsKey(key))
                    info.Add(key, yval);
            }
            return info;
        }

        public override List<Tuple<D2DColor, double>> GetColorStops()
        {
            // No stops are produced when there is no host or its panel is minimized.
            if (this.Host == null) return null;
            if (this.Host.PanelStatus == ChartPanelStatus.Minimized) return null;
            List<Tuple<D2DColor, double >> result = new List<Tuple<D2DColor, double>>();

            foreach (var pair in this.GetSeries().OrderBy(val => val.Value.Index))
            {
                var value = pair.Value;
                var data = value.GetValues();
                if (data == null)
                    continue;
                if (data.Count < 1)
                    continue;
                // Each stop pairs the series colour with its last value; series with no values add
                // nothing.
                var tuple = new Tuple<D2DColor, double>(value.Color, data[data.Count - 1]);
                result.Add(tuple);
            }

            return result;
        }

        /// <summary>
        /// Compute Min and Max (for Y-axis and for Range represented in info)
        /// The return values for NaNs mean min and max values will not touch y-Axis 
        /// </summary>
        /// <param name="startIndex">index of the first visible data</param>
        /// <param name="endIndex">index of the last visible data</param>
        /// <param name="min">min value of the y-axis</param>
        /// <param name="max">max value of the y-axis</param>
        public override void GetRange(int startIndex, int endIndex, out double min, out double max)
        {
            double localMin;
            double localMax;
            // нужно обрабатывать ошибочные значения  
            try
            {
                // Starting at +∞ and −∞ lets the first accepted series set both bounds; if every
                // series is skipped the bounds stay infinite.
                min = double.PositiveInfinity;
                max = double.NegativeInfinity;
                foreach (var pair in this.GetSeries())
                {
                    pair.Value.GetMinMax(startIndex, endIndex, out localMin, out localMax);

                    // compare min and max is neccessary for indicators with more then one series
                    if (DateTimeConversions.IsNearZero(localMin) || DateTimeConversions.IsNearZero(localMax))
                        continue;
                    if (double.IsInfinity(localMin) || double.IsInfinity(localMax))
                        continue;

                    min = Math.Min(min, localMin);
                    max = Math.Max(max, localMax);
                }
            }
            catch (Exception e)
            {
                // On any error both bounds become NaN and the exception is passed to the chart's
                // ႤႭႼ.
                min = max = double.NaN;
                this.Chart?.ႤႭႼ(e);
            }
        }


        /// <summary>
        /// Сериесы, добавленные в индикатор
        /// </summary>
        /// <returns></returns>
        public int GetSeriesCount()
        {
            return this.GetSeries().Count;
        }

        public ChartSeries FindSeriesByIndex(int serN)
        {
            // Returns the first series with that Index, or null when none has it.
            return this.GetSeries().Select(va => va.Value).FirstOrDefault(va => va.Index == serN);
        }

        /// <summary>
        /// Сет имен доп. серий
        /// </summary>
        /// <returns></returns>
        public override HashSet<string> GetNameSet()
        {
            // The names are the lowercase dictionary keys, not the casing passed to AddSeries.
            return this.GetSeries().Keys.ToHashSet();
        }
        #endregion

        #region privatefuncs

        /// <summary>
        /// Holds the new series so the AddOrUpdate update delegate returns the same instance that
        /// was added.
        /// </summary>
        private sealed class SeriesCreator
        {
            public ChartSeries Series = null;

            internal ChartSeries ReturnSeries(string key, ChartSeries vl)
            {
                // Ignores both arguments and returns the held series.
                return Series;
            }
        }

        /// <summary>
        /// Holds the new label so the AddOrUpdate update delegate returns the same instance.
        /// </summary>
        internal sealed class LabelCreator
        {
            public IndicatorDrawer Label = null;

            internal IndicatorDrawer ReturnLabel(string key, IndicatorDrawer vl)
            {
                return Label;
            }
        }
        #endregion
    }
}
