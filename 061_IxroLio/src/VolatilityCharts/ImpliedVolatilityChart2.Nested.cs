/*
 * Chart state is moved between in-memory snapshots, gzip-compressed files and chart series. A
 * snapshot starts empty, and Load rebuilds one from a file, returning null when the file is
 * missing or cannot be read. SeriesHandlers converts between a Series' points and a sorted
 * dictionary keyed by X, in both directions. FilterContext groups a chart, its strategy context
 * and an expiry predicate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.UI;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart2 : AbstractPartControl
    {
        private sealed partial class ChartSnapshot
        {
            public ChartSnapshot()
            {
                // Starting the timestamp at DateTime.MinValue means any timestamp later stored in
                // the settings compares as equal or later.
                settings = new StringTable.TimedValue();
                settings.Timestamp = DateTime.MinValue;
                primarySeries = new SortedDictionary<double, double>();
                probabilityByStrike = new SortedDictionary<double, double>();
            }

            /// <summary>
            /// Returns null for an empty path, a missing file or any exception while reading, so
            /// callers must handle null; failures are logged and not rethrown.
            /// </summary>
            public static ChartSnapshot Load(string path)
            {
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    return null;
                }

                try
                {
                    // FileShare.ReadWrite lets the read proceed while another handle still has the
                    // file open for writing.
                    using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (GZipStream gzipStream = new GZipStream(fileStream, CompressionMode.Decompress, false))
                    using (BinaryReader reader = new BinaryReader(gzipStream))
                    {
                        // The bytes are decompressed before Deserialize sees them, so the file
                        // must be gzip data wrapping the binary layout Deserialize expects.
                        return Deserialize(reader);
                    }
                }
                catch (Exception ex)
                {
                    ImpliedVolatilityChart.ResolveLogger(447, 453).Error(ex);
                    return null;
                }
            }
        }

        [Serializable]
        internal sealed class SeriesHandlers
        {
            public static readonly SeriesHandlers Instance = new SeriesHandlers();

            public static Func<OptionChainElement, double> StrikeSelector;

            public static Func<Series, string> SeriesNameSelector;

            public static Action<Series, SortedDictionary<double, double>> PointAdder;

            public static Action<Series, SortedDictionary<double, double>> PointFiller;

            internal double GetStrike(OptionChainElement element)
            {
                return element.Strike;
            }

            internal string GetSeriesName(Series series)
            {
                return series.Name;
            }

            /// <summary>
            /// Points without a Y value are skipped. Add throws on a repeated X, or on an X already
            /// in the dictionary, so two points at strike 100 would fail the copy.
            /// </summary>
            internal void CopyPoints(Series series, SortedDictionary<double, double> points)
            {
                if (series == null || points == null)
                {
                    return;
                }

                foreach (DataPoint point in series.Points)
                {
                    if (point.YValues == null || point.YValues.Length < 1)
                    {
                        continue;
                    }

                    double x = point.XValue;
                    double y = point.YValues[0];
                    points.Add(x, y);
                }
            }

            /// <summary>
            /// Replaces every point in the series with the dictionary's entries in ascending X
            /// order. The finally block resumes updates even if AddXY throws.
            /// </summary>
            internal void FillSeries(Series series, SortedDictionary<double, double> points)
            {
                if (series == null || points == null)
                {
                    return;
                }

                try
                {
                    series.Points.SuspendUpdates();
                    series.Points.Clear();
                    foreach (KeyValuePair<double, double> point in points)
                    {
                        series.Points.AddXY(point.Key, point.Value);
                    }
                }
                finally
                {
                    series.Points.ResumeUpdates();
                }
            }
        }

        private sealed partial class FilterContext
        {
            public ImpliedVolatilityChart2 Owner;

            public StrategyContext Context;

            public Func<OptionChainElement, bool> ExpiryFilter;
        }
    }
}
