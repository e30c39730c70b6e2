/*
 * Holds a backtest's name, a string-to-string parameter map and a StrategySettings object, and
 * moves them between copies and a binary stream. Each constructor starts from empty values and
 * then copies from another instance or from a beeChart.ChartBacktestSettings, so a null source
 * gives an empty object. Saving writes two integers, the name, the parameter pairs and the
 * settings into a private buffer that goes to the caller's stream as one block. Loading reads that
 * block back in the same order and returns null when the first integer does not match.
 */
using System;
using System.Collections.Concurrent;
using System.Text;
using System.IO;
using System.Collections.Generic;

using calneVo;

namespace miraFen
{

    public class ChartBacktestSettings
    {
        public ConcurrentDictionary<string, string> Parameters;
        public StrategySettings Settings;

        /// <summary>
        /// The name is kept in a ThreadSafeObject wrapper and read or set only through the Name
        /// property.
        /// </summary>
        private ThreadSafeObject<string> name;

        public ChartBacktestSettings()
        {
            name = new ThreadSafeObject<string>(string.Empty);
            Parameters = new ConcurrentDictionary<string, string>();
            Settings = new StrategySettings();
        }

        /// <summary>
        /// Fields are built before the null check, so a null rhs leaves an empty but usable object.
        /// Parameters are copied entry by entry and Settings through StrategySettings' copy
        /// constructor, so the copy gets its own containers rather than rhs's.
        /// </summary>
        public ChartBacktestSettings(ChartBacktestSettings rhs)
        {
            name = new ThreadSafeObject<string>(string.Empty);
            Parameters = new ConcurrentDictionary<string, string>();
            Settings = new StrategySettings();

            if (rhs == null)
                return;
            Name = rhs.Name;

            Parameters.Clear();
            foreach (KeyValuePair<string, string> pair in rhs.Parameters)
            {
                Parameters.AddOrUpdate(pair.Key, pair.Value, (oldkey, oldvalue) => pair.Value);
            }

            Settings = new StrategySettings(rhs.Settings);
        }

        /// <summary>
        /// The source's Parameters and Settings are each checked for null; a null one leaves the
        /// empty default in place.
        /// </summary>
        internal ChartBacktestSettings(beeChart.ChartBacktestSettings settings)
        {
            name = new ThreadSafeObject<string>(string.Empty);
            Parameters = new ConcurrentDictionary<string, string>();
            Settings = new StrategySettings();

            if (settings == null)
                return;

            Name = settings.Name;
            if (settings.Parameters != null)
                foreach (KeyValuePair<string, string> pair in settings.Parameters)
                    Parameters.AddOrUpdate(pair.Key, pair.Value, (oldkey, oldvalue) => pair.Value);
            if (settings.Settings != null)
                Settings = new StrategySettings(settings.Settings);
        }

        public string Name
        {
            get { return name.Value; }
            set { name.Value = value; }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Name: {0}\n", Name);
            // ConcurrentDictionary promises no enumeration order, so the parameter lines can come
            // out in any order.
            foreach (KeyValuePair<string, string> pair in Parameters)
                sb.AppendFormat("{0}: {1}\n", pair.Key, pair.Value);
            sb.AppendFormat("{0}\n", Settings);
            return sb.ToString();
        }

        virtual internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            MemoryStream ms = null;
            BinaryWriter bw1 = null;
            try
            {
                ms = new MemoryStream();
                bw1 = new BinaryWriter(ms);
                // LoadBinaryReader compares the first integer with this same constant and rejects
                // the block otherwise; the second integer is read back and discarded.
                bw1.Write(71368031); bw1.Write(1);
                SaveBinaryWriterBase(bw1);
                // The record is built in its own buffer and then written to the caller's stream as
                // one length-framed block, which LoadBinaryReader reads back.
                LoadSave.Write(bw, ms);
            }
            finally
            {
                ms?.Dispose();
                bw1?.Dispose();
            }
        }

        static internal ChartBacktestSettings LoadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;

            ChartBacktestSettings cbs = null;
            MemoryStream ms = null;
            BinaryReader br1 = null;
            try
            {
                ms = new MemoryStream();
                // Reads the one length-framed block SaveBinaryWriter wrote (the template writes more
                // after it).
                LoadSave.Read(br, ms);
                ms.Seek(0, SeekOrigin.Begin);
                br1 = new BinaryReader(ms);
                // Any other leading value makes the method return null instead of a partly filled
                // object; the finally block still disposes the buffer and reader.
                if (br1.ReadInt32() != 71368031)
                    return null;
                br1.ReadInt32();
                cbs = new ChartBacktestSettings();
                ReadBinaryReaderBase(br1, cbs);
                return cbs;
            }
            finally
            {
                ms?.Dispose();
                br1?.Dispose();
            }
        }

        protected void SaveBinaryWriterBase(BinaryWriter bw)
        {
            // writes the contents of the backtest, in the beginning of the stream
            // not including the beginning of the stream

            if (bw == null)
                return;

            // A null name is replaced with an empty string on the object itself, since
            // BinaryWriter.Write(string) throws on null.
            if (String.IsNullOrEmpty(Name))
                Name = string.Empty;
            bw.Write(Name);

            // The count is written even when it is zero, because the reader always expects it
            // before the pairs.
            int count = Parameters == null ? 0 : Parameters.Count;
            bw.Write(count);
            if (count > 0)
            {
                foreach (KeyValuePair<string, string> pair in Parameters)
                {
                    string temp_key = pair.Key;
                    string temp_value = pair.Value;
                    // Null keys or values are written as empty strings, so a null value loads back
                    // as "". For example, Name "A" with {"period":"14"} writes "A", 1, "period",
                    // "14".
                    if (String.IsNullOrEmpty(temp_key))
                        temp_key = string.Empty;
                    if (String.IsNullOrEmpty(temp_value))
                        temp_value = string.Empty;
                    bw.Write(temp_key);
                    bw.Write(temp_value);
                }
            }

            // The settings follow the last pair directly, so the reader must consume exactly count
            // pairs first.
            LoadSave.Write(bw, Settings);
        }

        protected static void ReadBinaryReaderBase(BinaryReader br, ChartBacktestSettings cbs)
        {
            if (br == null || cbs == null)
                return;

            // Fields are read in the same order SaveBinaryWriterBase wrote them.
            cbs.Name = br.ReadString();

            int count = br.ReadInt32();
            // A zero or negative count reads no pairs. AddOrUpdate keeps the last value when a key
            // repeats and adds to any entries cbs already holds.
            if (count > 0)
            {
                int i = 0;
                while (i < count)
                {
                    string temp_key = br.ReadString();
                    string temp_value = br.ReadString();

                    cbs.Parameters.AddOrUpdate(temp_key, temp_value, (oldkey, oldvalue) => temp_value);

                    i++;
                }
            }

            cbs.Settings = LoadSave.ReadStrategySettings(br);
        }
    }
}
