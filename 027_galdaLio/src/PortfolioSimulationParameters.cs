/*
 * Holds the settings of a portfolio simulation (mode, reference underlying, a single or per-key
 * trend, end date and volatility change) and saves and restores them in binary form. WriteTo
 * serializes the fields into an in-memory buffer that starts with a fixed id and a version number,
 * then hands the buffer to LoadSave.Write. ReadFrom has DailyRealizedTrade.ReadFromStream fill a
 * buffer, rewinds it and reads the fields back in the same order. Both methods depend on that
 * field order matching exactly. The static helpers below each pass one or two of their arguments
 * on to a member of another type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using renlaVel;
using beeTheoreticals;
using DataFeed;

namespace galdaLio
{
    public class PortfolioSimulationParameters
    {
        private PortfolioSimulationMode mode;
        private string referenceUnderlying;
        private PortfolioSimulationTrendMode trendMode;
        private double singleTrend;
        /// <summary>
        /// Readonly and exposed only through a getter, so callers and ReadFrom fill this dictionary
        /// in place rather than replacing it.
        /// </summary>
        private readonly Dictionary<string, double> individualTrend;
        private DateTime endDate;
        private double volatilityChange;

        // Simulation mode
        public PortfolioSimulationMode Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        // Reference underlying
        public string ReferenceUnderlying
        {
            get { return this.referenceUnderlying; }
            set { this.referenceUnderlying=value; }
        }

        // Trend to be applied globally or individually
        public PortfolioSimulationTrendMode TrendMode
        {
            get { return this.trendMode; }
            set { this.trendMode = value; }
        }

        // Fixed trend to be applied
        public double SingleTrend
        {
            get { return this.singleTrend; }
            set { this.singleTrend = value; }
        }

        // Individual trends
        public Dictionary<string, double> IndividualTrend
        {
            get { return this.individualTrend; }
        }

        // Simulation end date
        public DateTime EndDate
        {
            get { return this.endDate; }
            set { this.endDate = value; }
        }

        // Volatility change
        public double VolatilityChange
        {
            get { return this.volatilityChange; }
            set { this.volatilityChange = value; }
        }

        /// <summary>
        /// Sets the defaults: independent mode, automatic trend, single trend 0.5, no individual
        /// trends, no volatility change, and an end date of today's local date at midnight.
        /// </summary>
        public PortfolioSimulationParameters()
        {
            this.mode = PortfolioSimulationMode.Indipendent;
            this.referenceUnderlying = string.Empty;
            this.trendMode = PortfolioSimulationTrendMode.Automatic;
            this.singleTrend = 0.5;
            this.individualTrend = new Dictionary<string, double>();
            this.endDate = DateTime.Now.Date;
            this.volatilityChange = 0.0;
        }
        /// <summary>
        /// A null writer returns without writing anything.
        /// </summary>
        internal void WriteTo(BinaryWriter writer)
        {
            if (writer == null)
                return;
            var storage = new MemoryStream();
            try
            {
                using (var bw = new BinaryWriter(storage as MemoryStream))
                {
                    // Fixed header value that ReadFrom compares against before it trusts the rest
                    // of the data.
                    bw.Write(306427216);
                    // Version number, which ReadFrom reads and then skips.
                    bw.Write(1);
                    // BinaryWriter.Write(string) throws on null, so a null reference underlying is
                    // turned into an empty string first. This also changes the object's own
                    // property.
                    if (string.IsNullOrEmpty(ReferenceUnderlying))
                        ReferenceUnderlying = string.Empty;
                    // Field order here must match the reads in ReadFrom one for one.
                    bw.Write((int)this.Mode);
                    bw.Write(this.ReferenceUnderlying);
                    bw.Write((int)this.TrendMode);
                    bw.Write(this.SingleTrend);
                    // Only the ticks are stored, so DateTimeKind is lost and the date reads back
                    // as Unspecified.
                    bw.Write(this.EndDate.Ticks);
                    bw.Write(this.VolatilityChange);
                    var count = this.IndividualTrend.Count;
                    // The count goes before the pairs so ReadFrom knows how many key/value pairs
                    // to read.
                    bw.Write(count);
                    foreach (var k in this.IndividualTrend)
                    {
                        bw.Write(k.Key);
                        bw.Write(k.Value);
                    }
                    // The buffer is passed on while bw is still open, inside the using block.
                    LoadSave.Write(writer, storage);
                }
            }
            finally
            {
                // Disposes the buffer even when serialization throws.
                if (storage is MemoryStream)
                {
                    storage.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns null for a null reader or a header id that does not match.
        /// </summary>
        internal static PortfolioSimulationParameters ReadFrom(BinaryReader reader)
        {
            if (reader == null)
                return null;
            var storage = new MemoryStream();
            try
            {
                // Fills storage from the reader. The 13 and 'P' arguments are passed through as
                // given.
                DailyRealizedTrade.ReadFromStream(reader, storage as MemoryStream, 13, 'P');
                // Filling the stream leaves its position at the end, so it is rewound before
                // reading.
                storage.Seek(0, SeekOrigin.Begin);
                using (var br = new BinaryReader(storage as MemoryStream))
                {
                    var id = br.ReadInt32();
                    if (id != 306427216)
                        return null;
                    br.ReadInt32();
                    var p = new PortfolioSimulationParameters();
                    // Enum values are cast without range checks, so an unknown number comes
                    // through as an undefined enum value.
                    p.Mode = (PortfolioSimulationMode)br.ReadInt32();
                    p.ReferenceUnderlying = br.ReadString();
                    p.TrendMode = (PortfolioSimulationTrendMode)br.ReadInt32();
                    p.SingleTrend = br.ReadDouble();
                    // Rebuilt from raw ticks, so the result has DateTimeKind.Unspecified.
                    p.EndDate = new DateTime(br.ReadInt64());
                    p.VolatilityChange = br.ReadDouble();
                    var count = br.ReadInt32();
                    for (var i = 0; i < count; i++)
                    {
                        var key = br.ReadString();
                        var value = br.ReadDouble();
                        // Dictionary.Add throws ArgumentException if the stored data holds the
                        // same key twice.
                        p.IndividualTrend.Add(key, value);
                    }
                    return p;
                }
            }
            finally
            {
                if (storage is MemoryStream)
                    storage.Dispose();
            }
        }

        /// <summary>
        /// Uses only value and format. If format is not a string, null is passed on.
        /// </summary>
        internal static string FormatAmount<T0>(double value, T0 format, char token1, int token2) where T0 : class
        {
            return calneVo.Extensions.ToCurrencyString(value, format as string);
        }

        internal static BarSerie FindBarSerie(Guid id, char token1, short token2)
        {
            return HistoryContextManager.GetBarSeries(id);
        }

        /// <summary>
        /// Always returns the chart area's secondary X axis.
        /// </summary>
        internal static Axis SelectAxis<T0>(T0 chartArea, int token1, int token2) where T0 : ChartArea
        {
            return chartArea.AxisX2;
        }

        /// <summary>
        /// Returns the MergedCall surface of the collection.
        /// </summary>
        internal static TheoreticalSurface GetMergedSurface<T0>(T0 surfaces, short token1, short token2) where T0 : TheoreticalSurfacesCollection
        {
            return surfaces.MergedCall;
        }

        internal static double GetPointValue<T0>(T0 dividend, short token1, int token2) where T0 : RealizedDividend
        {
            return dividend.PointValue;
        }

        internal static Guid GetId<T0>(T0 order, char token1, char token2) where T0 : RealMarketOrder
        {
            return order.ID;
        }

        internal static void SetRiskFreeRate<T0>(T0 quotation, double rate, int token1, short token2) where T0 : TheoreticalQuotation
        {
            quotation.RiskFreeRate = rate;
        }

        /// <summary>
        /// Holds a weight and an enabled flag. Its empty constructor leaves both at 0 and false.
        /// </summary>
        internal sealed class TrendState
        {
            internal double Weight;
            internal bool Enabled;

            internal TrendState()
            {
            }
        }
    }
}
