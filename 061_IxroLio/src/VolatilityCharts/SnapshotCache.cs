// The comparison set (SnapshotCache) of CtlHistoricalImpliedComparison: its runners keyed by symbol, and
// the file it was saved to. No file holds its body; written from its callers (the comparison view's pieces,
// SerializationExtensions.ReadVolatilityCurveData) and ComparisonRunner.Save/Load, which write and read each runner.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;

namespace VolatilityCharts
{
    internal partial class SnapshotCache
    {
        internal ConcurrentDictionary<string, ComparisonRunner> CacheEntries { get; } = new ConcurrentDictionary<string, ComparisonRunner>();

        internal string FilePath { get; set; }

        internal static void LogDebug<T0, T1>(T1 logger, T0 message, char key1, char key2) where T1 : zalneBex.Logger => logger.Debug(message);

        internal bool SaveToFile(string path, out Exception error)
        {
            error = null;
            try
            {
                File.WriteAllBytes(path, ToByteList().ToArray());
                FilePath = path;
                return true;
            }
            catch (Exception ex)
            {
                error = ex;
                return false;
            }
        }

        internal List<byte> ToByteList()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    WriteEntries(writer);
                }
                return new List<byte>(stream.ToArray());
            }
        }

        internal static object FromByteList(List<byte> data)
        {
            if (data == null)
                return null;
            using (BinaryReader reader = new BinaryReader(new MemoryStream(data.ToArray())))
            {
                return ReadCache(reader);
            }
        }

        internal void WriteEntries(BinaryWriter writer)
        {
            writer.Write(CacheEntries.Count);
            foreach (KeyValuePair<string, ComparisonRunner> entry in CacheEntries)
            {
                writer.Write(entry.Key);
                entry.Value.Save(writer);
            }
        }

        internal static SnapshotCache ReadCache(BinaryReader reader)
        {
            SnapshotCache cache = new SnapshotCache();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                string key = reader.ReadString();
                ComparisonRunner runner = ComparisonRunner.Load(reader);
                if (runner != null)
                    cache.CacheEntries[key] = runner;
            }
            return cache;
        }
    }
}
