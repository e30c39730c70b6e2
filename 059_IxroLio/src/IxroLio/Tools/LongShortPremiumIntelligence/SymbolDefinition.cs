/*
 * Holds one symbol's option-chain selection: the symbol, its trading-class and expiry picks, a
 * strike count, an optional option chain, a highlight color and an optional last value. Symbol,
 * Last and the dark color read and write through a backing entry object, while the chain, expiries
 * and strike count are kept in fields. Serialize writes a marker and format version 4 into a
 * private buffer and then hands that buffer to the outer writer. Deserialize reads the buffer
 * back, rejects a wrong marker, and reads the later fields only when the stored version is new
 * enough.
 */
namespace IxroLio.Tools.LongShortPremiumIntelligence
{

    using System;
    using DataFeed;
    using Resources;
    using System.IO;
    using Forms;
    using System.Drawing;
    using System.Collections.Generic;
    using Properties;

    public class SymbolDefinition
    {
        private DataFeed.OptionChain chain;
        private List<DataFeed.OptionChainTradingClassExpirySelection> expiries;
        private int numStrikes;
        /// <summary>
        /// Backing store for Symbol, Last and DarkStyleColor; those properties hold no value of
        /// their own.
        /// </summary>
        private PremiumIntelligenceData.SymbolSelectionEntry entry;
        public DataFeed.SymbolSelection Symbol
        {
            get {
                return entry.Selection;
            }

            set {
                entry.Selection = value;
            }
        }
        public DataFeed.OptionChain Chain
        {
            get { return chain; }
            set
            {
                chain = value;
            }
        }
        public List<DataFeed.OptionChainTradingClassExpirySelection> Expiries
        {
            get { return expiries; }
            set
            {
                expiries = value;
            }
        }
        public int NumStrikes
        {
            get { return numStrikes; }
            set
            {
                numStrikes = value;
            }
        }
        /// <summary>
        /// Null means no value; Serialize writes a presence flag before the double.
        /// </summary>
        public double? Last
        {
            get
            { return entry.OptionalValue; }
            set { entry.OptionalValue = value; }
        }
        /// <summary>
        /// One instance shared by every constructor call, created once in the static constructor.
        /// </summary>
        private static readonly Random random;
        public Color DarkStyleColor
        {
            get
            {
                return entry.HighlightColor; }
            set
            {
                entry.HighlightColor = value;
            }
        }
        /// <summary>
        /// Read-only and recomputed from DarkStyleColor on each get, so it follows any change to
        /// the dark color.
        /// </summary>
        public Color LightStyleColor
        {
            get
            {
                return ctlOptionEvaluator.GetLightStyleColor(DarkStyleColor, 947, 'Σ');
            }
        }
        /// <summary>
        /// Assigns a random dark-style color in which each channel is 128 plus a value drawn from
        /// the shared Random. Deserialize replaces it only for data of version 3 or later.
        /// </summary>
        public SymbolDefinition()
        {
            int r = 128 + AddOptionToStrategyEventArgs.GenerateRandomValue<Random>(random, 127, 141, 166);
            int g = 128 + AddOptionToStrategyEventArgs.GenerateRandomValue<Random>(random, 127, 179, 152);
            int b = 128 + AddOptionToStrategyEventArgs.GenerateRandomValue<Random>(random, 127, 918, 957);
            Color darkStyleColor = Color.FromArgb(r, g, b);
            DarkStyleColor = darkStyleColor;
        }
        internal void Serialize(BinaryWriter writer, bool includeChain = false)
        {
            // A null writer writes nothing and raises no error.
            if (writer == null)
                return;
            // Fields go into a separate in-memory buffer first, which is passed to the outer
            // writer as one block at the end; Deserialize reads that block back into its own
            // buffer.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (BinaryWriter dataWriter = new BinaryWriter(memoryStream))
                {
                    frmAnalysisChartSettings.WriteInt(dataWriter, 75021748, 54, 39);
                    // Format version; Deserialize reads the chain flag above version 1, the color
                    // above 2 and Last above 3, so all three follow here.
                    frmAnalysisChartSettings.WriteInt(dataWriter, 4, 204, 221);
                    ProbabilityMapCalculator.WriteSymbolSelection(dataWriter, Symbol, 'Ƈ', 'Ɛ');
                    // A null Expiries list is written as a count of zero with no entries.
                    int count = (Expiries?.Count) ?? 0;
                    frmAnalysisChartSettings.WriteInt(dataWriter, count, 887, 870);
                    for (int index = 0; index < count; index += 1)
                    {
                        var selection = Expiries[index];
                        string tradingClass = SymbolDefinitionList.GetTradingClass(selection, 8, 123);
                        // When the check reports an empty trading class, it is written as
                        // string.Empty; the reader applies the same rule.
                        if (ProbabilityMapCalculator.IsEmptyValue<string>(tradingClass, '˴', 703))
                            tradingClass = string.Empty;
                        CtlAnalysisChartSettingsAxis.WriteString(dataWriter, tradingClass, 'Ĥ', 261);
                        DateTime expiry = PropertyAccessors.GetExpiry(selection, 533, 573);
                        PremiumIntelligenceUi.SymbolGridControl.WriteInt64(dataWriter, SkewCalculator.DateTimeToBinary(ref expiry, 782, 874), 735, '˘');
                    }
                    frmAnalysisChartSettings.WriteInt(dataWriter, NumStrikes, 770, 787);
                    // The flag is always written, so the reader knows whether a chain follows.
                    ctlMarketStrategy.WriteFlag(dataWriter, includeChain, 96, 113);
                    if (includeChain)
                        DpdChartControl.WriteOptionChain(dataWriter, Chain, 290, 350);
                    dataWriter.Write(DarkStyleColor.ToArgb());
                    // Presence flag, then the value: a Last of 12.5 writes true and then 12.5,
                    // while null writes only false.
                    dataWriter.Write((Last != null));
                    if (Last != null)
                        dataWriter.Write(((double)Last));
                    calneVo.LoadSave.Write(writer, memoryStream);
                }
            }
        }
        internal static SymbolDefinition Deserialize(BinaryReader reader)
        {
            // A null reader, or a block whose first integer isn't the marker written by Serialize,
            // yields null rather than an exception.
            if (reader == null)
                return null;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                PIEntry.ReadStream(reader, memoryStream, '˱', 683);
                // Rewind after filling the buffer so reading starts at the marker.
                PremiumIntelligenceUi.PremiumEntryList.SeekStream<Stream>(memoryStream, 0L, SeekOrigin.Begin, 647, 647);
                using (BinaryReader dataReader = new BinaryReader(memoryStream))
                {
                    int magic = FrmExportSettings.ReadInt32Value(dataReader, 847, 'ͅ');
                    if (magic != 75021748)
                    {
                        return null;
                    }
                    int version = FrmExportSettings.ReadInt32Value(dataReader, 1016, 'ϲ');
                    var definition = new SymbolDefinition() { Symbol = PremiumIntelligenceUi.PayoffChartPanel.ReadSymbolSelection(dataReader, true, 954, 'ι') };
                    if (definition.Expiries == null)
                    {
                        definition.Expiries = new List<DataFeed.OptionChainTradingClassExpirySelection>();
                    }
                    int count = FrmExportSettings.ReadInt32Value(dataReader, 539, 'ȑ');
                    for (int index = 0; index < count; index += 1)
                    {
                        string tradingClass = PremiumIntelligenceUi.PayoffChartPanel.ReadText(dataReader, 602, 554);
                        if (ProbabilityMapCalculator.IsEmptyValue<string>(tradingClass, '²', 249))
                            tradingClass = string.Empty;
                        var expiry = ctlMontecarlo.ConvertFromBinaryTime(Properties.Resources.ReadInt64Value(dataReader, '˺', 651), 821, 840);
                        definition.Expiries.Add(new DataFeed.OptionChainTradingClassExpirySelection() { TradingClass = tradingClass, Expiry = expiry });
                    }
                    definition.NumStrikes = FrmExportSettings.ReadInt32Value(dataReader, 331, 'Ł');
                    // Older data simply ends earlier: a version 1 block stops after NumStrikes,
                    // leaving Chain unset and the constructor's random color in place.
                    if (version > 1)
                    {
                        if (PremiumIntelligenceData.ReadFlag(dataReader, 139, 'Ü'))
                            definition.Chain = dataReader.ReadOptionChain();
                    }
                    if (version > 2)
                        definition.DarkStyleColor = System.Drawing.Color.FromArgb(dataReader.ReadInt32());
                    if (version > 3)
                    {
                        if (dataReader.ReadBoolean())
                            definition.Last = new double?(dataReader.ReadDouble());
                    }
                    return definition;
                }
            }
        }
        static SymbolDefinition()
        {
            // Runs once, before the type is first used, so every instance draws from this one
            // Random.
            random = new Random();
        }
    }
}
