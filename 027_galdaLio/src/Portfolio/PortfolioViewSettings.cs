/*
 * Holds the display settings for each portfolio chart and table view and saves or restores them as
 * one versioned binary block. Eight of the sixteen properties keep their value in fields of this
 * class; the other eight pass through to the shared chartSettings bundle. WriteState writes a
 * marker, a version number and every setting into a private memory buffer, then passes that buffer
 * to calneVo.LoadSave.Write. ReadState reverses this and rebuilds an instance, reading later
 * additions only when the stored version is high enough. Clone chains the two to make a copy, and
 * SetDefault gives every setting a fresh default object.
 */
using galdaLio;
using DataFeed;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security;
using galdaLio;
using galdaLio.Serialization;
using galdaLio.Strategies;
using galdaLio.Misc;
using galdaLio.Resources;
using beeCorrelation;

namespace galdaLio.Portfolio
{
    public partial class PortfolioViewSettings : ICloneable
    {
        /// <summary>
        /// Settings kept directly on this object; the properties whose values live in chartSettings
        /// have no field here.
        /// </summary>
        private PortfolioViewCashFlowSettings cashflow;

        private PortfolioViewExposureSettings exposureByUnderlying;

        private PortfolioViewCommitmentSettings commitment;

        private PortfolioViewMarginsPieChartSettings marginsPieChart;

        private PortfolioViewGreeksSettings unRealizedGreeks;

        private PortfolioViewGreeksSettings realizedGreeks;

        private PortfolioViewGreeksSettings totalsGreeks;

        /// <summary>
        /// OptionalField lets the .NET serialization formatters accept data saved before this field
        /// existed and leave it unset there. The versioned format in WriteState and ReadState
        /// handles its own versions and does not consult this attribute.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        private PortfolioViewHistoryDataSettings historyChart;

        /// <summary>
        /// Shared bundle behind Payoff, Legs, ExposureByExpiry, MarginsHistogram,
        /// HedgeHistoryChart, BreakDownChart, VerticalCharts and Correlation. Those setters write
        /// into it, so SetDefault in the constructor already goes through it.
        /// </summary>
        private StrategySettings.ChartSettingsBundle chartSettings;

        public PortfolioViewSettings()
        {
            // Every setting starts from a fresh default. ReadState relies on this, so sections
            // missing from older saved data keep these defaults.
            this.SetDefault();
        }

        /// <summary>
        /// Reads and writes go to chartSettings, so a change made to the bundle from elsewhere also
        /// changes what this returns.
        /// </summary>
        public PortfolioViewPayoffSettings Payoff
        {
            get
            {
                return this.chartSettings.PayoffSettings;
            }
            set
            {
                this.chartSettings.PayoffSettings = value;
            }
        }

        public PortfolioViewLegs Legs
        {
            get
            {
                return this.chartSettings.Legs;
            }
            set
            {
                this.chartSettings.Legs = value;
            }
        }

        public PortfolioViewCashFlowSettings Cashflow
        {
            get
            {
                return this.cashflow;
            }
            set
            {
                this.cashflow = value;
            }
        }

        public PortfolioViewExposureSettings ExposureByExpiry
        {
            get
            {
                return this.chartSettings.ExposureSettings;
            }
            set
            {
                this.chartSettings.ExposureSettings = value;
            }
        }

        /// <summary>
        /// Kept in its own field, unlike ExposureByExpiry, though both use the same settings type.
        /// WriteState and ReadState both put expiry first and underlying second.
        /// </summary>
        public PortfolioViewExposureSettings ExposureByUnderlying
        {
            get
            {
                return this.exposureByUnderlying;
            }
            set
            {
                this.exposureByUnderlying = value;
            }
        }

        public PortfolioViewCommitmentSettings Commitment
        {
            get
            {
                return this.commitment;
            }
            set
            {
                this.commitment = value;
            }
        }

        public PortfolioViewMarginsHistogramSettings MarginsHistogram
        {
            get
            {
                return this.chartSettings.MarginsHistogramSettings;
            }
            set
            {
                this.chartSettings.MarginsHistogramSettings = value;
            }
        }

        public PortfolioViewMarginsPieChartSettings MarginsPieChart
        {
            get
            {
                return this.marginsPieChart;
            }
            set
            {
                this.marginsPieChart = value;
            }
        }

        public PortfolioViewGreeksSettings UnRealizedGreeks
        {
            get
            {
                return this.unRealizedGreeks;
            }
            set
            {
                this.unRealizedGreeks = value;
            }
        }

        public PortfolioViewGreeksSettings RealizedGreeks
        {
            get
            {
                return this.realizedGreeks;
            }
            set
            {
                this.realizedGreeks = value;
            }
        }

        public PortfolioViewGreeksSettings TotalsGreeks
        {
            get
            {
                return this.totalsGreeks;
            }
            set
            {
                this.totalsGreeks = value;
            }
        }

        public PortfolioViewHistoryDataSettings HistoryChart
        {
            get
            {
                return this.historyChart;
            }
            set
            {
                this.historyChart = value;
            }
        }

        public PortfolioViewHedgeHistoryDataSettings HedgeHistoryChart
        {
            get
            {
                return this.chartSettings.HedgeHistoryDataSettings;
            }
            set
            {
                this.chartSettings.HedgeHistoryDataSettings = value;
            }
        }

        public PortfolioViewBreakDownSettings BreakDownChart
        {
            get
            {
                return this.chartSettings.BreakDownSettings;
            }
            set
            {
                this.chartSettings.BreakDownSettings = value;
            }
        }

        public PayoffChartTemplate VerticalCharts
        {
            get
            {
                return this.chartSettings.PayoffTemplate;
            }
            set
            {
                this.chartSettings.PayoffTemplate = value;
            }
        }

        public CorrelationChartTemplate Correlation
        {
            get
            {
                return this.chartSettings.CorrelationTemplate;
            }
            set
            {
                this.chartSettings.CorrelationTemplate = value;
            }
        }

        /// <summary>
        /// Makes the copy by writing this instance to a memory stream and reading it back through
        /// ReadState. The copy is therefore built from the bytes rather than from this object's
        /// references. The result is null if ReadState does not find the marker.
        /// </summary>
        public object Clone()
        {
            object result;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(memoryStream))
                {
                    this.WriteState(writer);
                    // Rewinds after writing; otherwise ReadState would start at the end of the
                    // stream and find nothing to read.
                    memoryStream.Seek(0L, SeekOrigin.Begin);
                    using (BinaryReader reader = new BinaryReader(memoryStream))
                    {
                        result = PortfolioViewSettings.ReadState(reader);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Replaces each of the sixteen settings with a new default object and drops any previous
        /// values, including those stored in chartSettings.
        /// </summary>
        public void SetDefault()
        {
            this.Payoff = new PortfolioViewPayoffSettings();
            this.Cashflow = new PortfolioViewCashFlowSettings();
            this.ExposureByExpiry = new PortfolioViewExposureSettings();
            this.ExposureByUnderlying = new PortfolioViewExposureSettings();
            this.Commitment = new PortfolioViewCommitmentSettings();
            this.MarginsHistogram = new PortfolioViewMarginsHistogramSettings();
            this.MarginsPieChart = new PortfolioViewMarginsPieChartSettings();
            this.UnRealizedGreeks = new PortfolioViewGreeksSettings();
            this.RealizedGreeks = new PortfolioViewGreeksSettings();
            this.TotalsGreeks = new PortfolioViewGreeksSettings();
            this.Correlation = new CorrelationChartTemplate();
            this.Legs = new PortfolioViewLegs();
            this.HistoryChart = new PortfolioViewHistoryDataSettings();
            this.BreakDownChart = new PortfolioViewBreakDownSettings();
            this.VerticalCharts = new PayoffChartTemplate();
            this.HedgeHistoryChart = new PortfolioViewHedgeHistoryDataSettings();
        }

        internal void WriteState(BinaryWriter A_0)
        {
            // A null writer makes the call a silent no-op: nothing is written and no error is
            // raised.
            if (A_0 == null)
            {
                return;
            }
            // Everything is first built in a private buffer, so it can be handed on as one block
            // at the end.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
                {
                    // Fixed marker that ReadState checks before reading anything else. It is
                    // followed by the format version, currently 5.
                    binaryWriter.Write(802578641);
                    binaryWriter.Write(5);
                    galdaLio.Serialization.SerializationSupport.WritePortfolioViewPayoffSettings(binaryWriter, this.Payoff);
                    galdaLio.Serialization.SerializationSupport.WritePortfolioViewCashFlowSettings(binaryWriter, this.Cashflow);
                    galdaLio.Serialization.SerializationSupport.WritePortfolioViewExposureSettings(binaryWriter, this.ExposureByExpiry);
                    galdaLio.Serialization.SerializationSupport.WritePortfolioViewExposureSettings(binaryWriter, this.ExposureByUnderlying);
                    galdaLio.Serialization.SerializationSupport.WritePortfolioViewCommitmentSettings(binaryWriter, this.Commitment);
                    galdaLio.Serialization.SerializationSupport.WritePortfolioViewMarginsHistogramSettings(binaryWriter, this.MarginsHistogram);
                    galdaLio.Serialization.SerializationSupport.WritePortfolioViewMarginsPieChartSettings(binaryWriter, this.MarginsPieChart);
                    galdaLio.Serialization.SerializationSupport.WritePortfolioViewGreeksSettings(binaryWriter, this.UnRealizedGreeks);
                    galdaLio.Serialization.SerializationSupport.WritePortfolioViewGreeksSettings(binaryWriter, this.RealizedGreeks);
                    // Correlation is written through a BinaryWriter.Write overload instead of
                    // SerializationSupport. ReadState uses the matching
                    // ReadCorrelationChartTemplate call at the same position.
                    binaryWriter.Write(this.Correlation);
                    galdaLio.Serialization.SerializationSupport.WritePortfolioViewLegs(binaryWriter, this.Legs);
                    // The order of these writes is the layout ReadState expects. A new setting
                    // belongs at the end together with a version bump, because the reader gates
                    // the trailing sections on the version number.
                    galdaLio.Serialization.SerializationSupport.WritePortfolioViewHistoryDataSettings(binaryWriter, this.HistoryChart);
                    galdaLio.Serialization.SerializationSupport.WritePayoffChartTemplate(binaryWriter, this.VerticalCharts);
                    galdaLio.Serialization.SerializationSupport.WritePortfolioViewHedgeHistoryDataSettings(binaryWriter, this.HedgeHistoryChart);
                    galdaLio.Serialization.SerializationSupport.WritePortfolioViewBreakDownSettings(binaryWriter, this.BreakDownChart);
                    galdaLio.Serialization.SerializationSupport.WritePortfolioViewGreeksSettings(binaryWriter, this.TotalsGreeks);
                }
                // Hands the buffered block and the outer writer to calneVo.LoadSave.Write;
                // ReadState starts with the matching calneVo.LoadSave.Read.
                calneVo.LoadSave.Write(A_0, memoryStream);
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong marker; otherwise returns a new instance
        /// filled from the stream.
        /// </summary>
        internal static PortfolioViewSettings ReadState(BinaryReader A_0)
        {
            if (A_0 == null)
            {
                return null;
            }
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Fills the buffer from the outer reader, then rewinds it so parsing starts at the
                // marker.
                calneVo.LoadSave.Read(A_0, memoryStream);
                memoryStream.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader binaryReader = new BinaryReader(memoryStream))
                {
                    if (binaryReader.ReadInt32() == 802578641)
                    {
                        // Stored format version. It decides which trailing sections follow the
                        // thirteen that every accepted version contains.
                        int num = binaryReader.ReadInt32();
                        // These thirteen reads must match the first thirteen writes in WriteState
                        // one for one; a change in either list shifts every later field.
                        PortfolioViewSettings portfolioViewSettings = new PortfolioViewSettings
                        {
                            Payoff = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewPayoffSettings(binaryReader),
                            Cashflow = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewCashFlowSettings(binaryReader),
                            ExposureByExpiry = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewExposureSettings(binaryReader),
                            ExposureByUnderlying = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewExposureSettings(binaryReader),
                            Commitment = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewCommitmentSettings(binaryReader),
                            MarginsHistogram = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewMarginsHistogramSettings(binaryReader),
                            MarginsPieChart = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewMarginsPieChartSettings(binaryReader),
                            UnRealizedGreeks = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewGreeksSettings(binaryReader),
                            RealizedGreeks = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewGreeksSettings(binaryReader),
                            Correlation = binaryReader.ReadCorrelationChartTemplate(),
                            Legs = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewLegs(binaryReader),
                            HistoryChart = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewHistoryDataSettings(binaryReader),
                            VerticalCharts = galdaLio.Serialization.SerializationSupport.ReadPayoffChartTemplate(binaryReader)
                        };
                        // Data below version 5 holds a count and that many integers at this point.
                        // They are read only to step past them, and their values are discarded.
                        // Version 5 data, as WriteState now writes it, has no such block.
                        if (num < 5)
                        {
                            int count = binaryReader.ReadInt32();
                            for (int i = 0; i < count; i++)
                            {
                                binaryReader.ReadInt32();
                            }
                        }
                        // Each later section is read only if the version is new enough. For
                        // version 3 data, the skip block is consumed, HedgeHistoryChart (3 > 1)
                        // and BreakDownChart (3 > 2) are read, and TotalsGreeks keeps the
                        // constructor default because 3 is not above 3.
                        if (num > 1)
                        {
                            portfolioViewSettings.HedgeHistoryChart = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewHedgeHistoryDataSettings(binaryReader);
                        }
                        if (num > 2)
                        {
                            portfolioViewSettings.BreakDownChart = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewBreakDownSettings(binaryReader);
                        }
                        if (num > 3)
                        {
                            portfolioViewSettings.TotalsGreeks = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewGreeksSettings(binaryReader);
                        }
                        return portfolioViewSettings;
                    }
                }
            }
            // Reached only when the marker does not match; nothing after the marker is read.
            return null;
        }
    }
}
