using System;
using System.Collections.Concurrent;
using System.IO;
using galdaLio.Portfolio;

namespace galdaLio.Misc
{
    public partial class MultiTimeframeHistory<T>
    {
        // Layout (written from the SerializationSupport callers): the entry layout version, then the
        // 1-minute points in the layout of the typed Save/Load pair; the other periods are rebuilt from them.
        // The typed writers write the current entry layout: for PortfolioHistoryData that is ReadState's version 9.
        internal void Save(BinaryWriter bw)
        {
            bw.Write(9);
            switch ((object)Data_1Minute)
            {
                case ConcurrentDictionary<DateTime, double> d: Save(bw, d); break;
                case ConcurrentDictionary<DateTime, GreeksComposition> d: Save(bw, d); break;
                case ConcurrentDictionary<DateTime, PortfolioHistoryData> d: Save(bw, d); break;
                case ConcurrentDictionary<DateTime, PortfolioHedgeHistoryData> d: Save(bw, d); break;
                default: bw.Write(0); break;
            }
        }

        internal static MultiTimeframeHistory<T> ReadVersion1(BinaryReader br)
        {
            int version = br.ReadInt32();
            object data = null;
            if (typeof(T) == typeof(double)) data = LoadDoubleHistory(br, version, TimeSpan.Zero);
            else if (typeof(T) == typeof(GreeksComposition)) data = LoadGreeksHistory(br, version, TimeSpan.Zero);
            else if (typeof(T) == typeof(PortfolioHistoryData)) data = LoadPortfolioHistory(br, version, TimeSpan.Zero);
            else if (typeof(T) == typeof(PortfolioHedgeHistoryData)) data = LoadHedgeHistory(br, version, TimeSpan.Zero);
            var history = new MultiTimeframeHistory<T>();
            history.LoadFrom1Minute(data as ConcurrentDictionary<DateTime, T>);
            return history;
        }
    }
}
