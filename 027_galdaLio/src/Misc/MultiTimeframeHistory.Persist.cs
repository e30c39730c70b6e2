using System;
using System.Collections.Concurrent;
using System.IO;
using galdaLio.Portfolio;

namespace galdaLio.Misc
{
    public partial class MultiTimeframeHistory<T>
    {
        // Version 1 layout (written from the SerializationSupport callers): the version number, then the
        // 1-minute points in the layout of the typed Save/Load pair; the other periods are rebuilt from them.
        internal void Save(BinaryWriter bw)
        {
            bw.Write(1);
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
