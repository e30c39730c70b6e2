// Missing members of GeneratorData (the expert generator's document), written from their callers: GeneratorPanel shows
// Underlyings, Conditions and Planning and saves/opens the file; ExpertSerializer and PlanningRunner write and read it.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using calneVo;
using DataFeed;
using RichTextEditing;
using zalneBex;

namespace beeExpertGenerator
{
    public partial class GeneratorData
    {
        private const int SerializationSignature = 311843729;
        private const int SerializedDataVersion = 1;

        public List<ChartSelection> Underlyings { get; set; } = new List<ChartSelection>();

        public List<ConditionData> Conditions { get; set; } = new List<ConditionData>();

        // The run itself (loading each underlying's bars, running each condition's alert script, writing the advisor texts
        // through TextGenerator and the charts through FrmExpertGenerator.OnCreateChartImage, then publishing) is not in
        // the source, and EasyScript cannot parse script text here: these two stay empty.
        public void GenerateAnalysis()
        {
        }

        public void GenerateNewsletter()
        {
        }

        internal void Serialize(BinaryWriter writer)
        {
            if (writer == null)
                return;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter w = new BinaryWriter(ms))
                {
                    w.Write(SerializationSignature);
                    w.Write(SerializedDataVersion);
                    w.Write(ID.ToByteArray());
                    int count = Underlyings != null ? Underlyings.Count : 0;
                    w.Write(count);
                    for (int i = 0; i < count; i++)
                        DataFeed.SerializationSupport.Write(w, Underlyings[i]);
                    count = Conditions != null ? Conditions.Count : 0;
                    w.Write(count);
                    for (int i = 0; i < count; i++)
                        ExpertSerializer.WriteConditionData(w, Conditions[i]);
                    PlanningSerializationSupport.Write(w, Planning);
                    LoadSave.Write(writer, ms);
                }
            }
        }

        internal static GeneratorData Deserialize(BinaryReader reader)
        {
            if (reader == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(reader, ms);
                ms.Seek(0, SeekOrigin.Begin);
                using (BinaryReader r = new BinaryReader(ms))
                {
                    if (r.ReadInt32() != SerializationSignature)
                        return null;
                    r.ReadInt32();
                    GeneratorData ret = new GeneratorData { ID = new Guid(r.ReadBytes(16)) };
                    int count = r.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        ChartSelection cs = DataFeed.SerializationSupport.ReadChartSelection(r);
                        if (cs != null)
                            ret.Underlyings.Add(cs);
                    }
                    count = r.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        ConditionData condition = ExpertSerializer.ReadConditionData(r);
                        if (condition != null)
                            ret.Conditions.Add(condition);
                    }
                    ret.Planning = PlanningSerializationSupport.ReadPlanningSettings(r) ?? new PlanningSettings();
                    return ret;
                }
            }
        }

        public bool SaveToFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return false;
            if (ID == Guid.Empty)
                ID = Guid.NewGuid();
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                using (GZipStream gs = new GZipStream(fs, CompressionMode.Compress, false))
                using (BinaryWriter bw = new BinaryWriter(gs))
                    ExpertSerializer.WriteGeneratorData(bw, this);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return false;
            }
        }

        public static object LoadFromFile(string fileName, bool logErrors, out Exception error)
        {
            error = null;
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (GZipStream gs = new GZipStream(fs, CompressionMode.Decompress, false))
                using (BinaryReader br = new BinaryReader(gs))
                    return ExpertSerializer.ReadGeneratorData(br);
            }
            catch (Exception ex)
            {
                error = ex;
                if (logErrors)
                    Logger.Iceberg.Error(ex);
                return null;
            }
        }
    }
}
