/*
 * Holds the settings of one spread view between two chart selections and stores them in two ways.
 * Formatter deserialization resets the newer fields before reading and clamps the period counts
 * afterward. The hand-written binary path writes a header and every field except assetActions into
 * a memory buffer, then hands the buffer to calneVo.LoadSave. Reading takes the buffer back and
 * parses the fields in exactly the order they were written.
 */
extern alias DataFeed038;

// Its chart selections go through 038's SerializationSupport (lorriTix.SerializationSupport, which the bare name binds to here, has no
// ChartSelection members; 017 declares a class of the same name, hence the alias).
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization;
using DataFeed;
using zalneBex;
using DataFeed.Analytics.Overspread;
namespace lorriTix
{
    public class OverspreadViewData
    {
        /// <summary>
        /// The binary format never writes assetActions, so ReadBinaryReader always returns it as
        /// null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public AssetsActionsClass assetActions;
        [OptionalField(VersionAdded = 3)]
        public AssetsActionsData assetActionsData;
        public Guid ID = Guid.NewGuid();
        public double MinCointegrationValue;
        public int ScorePeriods = 400;
        public int StatisticalPeriods = 250;
        public ChartSelection symbol0;
        public ChartSelection symbol1;
        public SpreadViewTemplate template;
        public string Title = string.Empty;

        public TCointergationView type;
        [OptionalField(VersionAdded = 2)]
        public double Weight0 = 1.0;
        [OptionalField(VersionAdded = 2)]
        public double Weight1 = 1.0;
        #region serialization
        /// <summary>
        /// Formatter deserialization skips field initializers, so these defaults are set here by
        /// hand. Otherwise a stream written before version 2 would leave both weights at 0.0
        /// instead of 1.0.
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            assetActions = null;
            assetActionsData = null;
            Weight0 = 1.0;
            Weight1 = 1.0;
        }

        [OnDeserializing]
        protected void OnDeserializing(StreamingContext sc)
        {
            ProtoBeforeDeserialization();
        }

        /// <summary>
        /// Replaces out-of-range counts with the initializer defaults. For example, ScorePeriods of
        /// 0 or 1500 becomes 400, and StatisticalPeriods of 1 becomes 250 while 2 stays 2.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (ScorePeriods <= 0)
                ScorePeriods = 400;
            if (ScorePeriods > 1000)
                ScorePeriods = 400;

            if (StatisticalPeriods <= 1)
                StatisticalPeriods = 250;
            if (StatisticalPeriods > 1000)
                StatisticalPeriods = 250;
        }

        [OnDeserialized]
        protected void OnDeserialized(StreamingContext sc)
        {
            ProtoAfterDeserialization();
        }

        /// <summary>
        /// The reader checks the magic number first and returns null on a mismatch.
        /// </summary>
        private const int MAGIC_NUMBER = 742037105;
        private const int BINARYWRITER_VERSION = 1;
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
            {
                return;
            }
            using (var m = new MemoryStream())
            {
                using (var ms = new BinaryWriter(m))
                {
                    ms.Write(MAGIC_NUMBER);
                    ms.Write(BINARYWRITER_VERSION);
                    // BinaryWriter.Write(string) throws on null, so a null Title is replaced
                    // before it is written; this also changes the object itself.
                    if (string.IsNullOrEmpty(Title))
                        Title = string.Empty;
                    // Always 16 bytes, which matches ReadBytes(16) on the reading side.
                    ms.Write(ID.ToByteArray());
                    ms.Write((int)type);
                    // The field order from here down must match the object initializer in
                    // ReadBinaryReader exactly.
                    DataFeed038::DataFeed.SerializationSupport.Write(ms, symbol0);
                    DataFeed038::DataFeed.SerializationSupport.Write(ms, symbol1);
                    ms.Write(MinCointegrationValue);
                    ms.Write(StatisticalPeriods);
                    ms.Write(ScorePeriods);
                    ms.Write(Title);
                    SerializationSupport.Write(ms, template);
                    ms.Write(Weight0);
                    ms.Write(Weight1);
                    SerializationSupport.WriteAssetsActionsData(ms, assetActionsData);
                    // The whole record is buffered first and then passed to bw in a single call.
                    calneVo.LoadSave.Write(bw, m);
                }
            }
        }
        /// <summary>
        /// Returns null when br is null or the magic number does not match.
        /// </summary>
        internal static OverspreadViewData ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            using (var m = new MemoryStream())
            {
                calneVo.LoadSave.Read(br, m);
                // Rewinds the buffer so parsing starts at the magic number.
                m.Seek(0, SeekOrigin.Begin);
                using (var ms = new BinaryReader(m))
                {
                    if (ms.ReadInt32() != MAGIC_NUMBER)
                        return null;
                    // The version number is read and discarded.
                    ms.ReadInt32();
                    var a = new OverspreadViewData
                    {
                        ID = new Guid(ms.ReadBytes(16)),
                        type = (TCointergationView)ms.ReadInt32(),
                        symbol0 = DataFeed038::DataFeed.SerializationSupport.ReadChartSelection(ms),
                        symbol1 = DataFeed038::DataFeed.SerializationSupport.ReadChartSelection(ms),
                        MinCointegrationValue = ms.ReadDouble(),
                        StatisticalPeriods = ms.ReadInt32(),
                        ScorePeriods = ms.ReadInt32(),
                        Title = ms.ReadString(),
                        template = SerializationSupport.ReadSpreadViewTemplate(ms),
                        Weight0 = ms.ReadDouble(),
                        Weight1 = ms.ReadDouble(),
                        assetActionsData = SerializationSupport.ReadAssetsActionsData(ms, null)
                    };

                    // Applies the same clamping as the formatter path, so periods loaded from a
                    // binary record are kept within range too.
                    a.ProtoAfterDeserialization();

                    return a;
                }
            }
        }

        #endregion
    }
}
