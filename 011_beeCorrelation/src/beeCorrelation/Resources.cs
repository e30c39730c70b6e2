using DataFeed;

namespace beeCorrelation.Resources
{
    namespace data
    {
        // The log texts and the pair-key format of the correlation; their resource table is not in the source, so they are empty.
        public static class CorrelationData
        {
            public static string ctlCorrelation_CorrelationPair_Assembly504954744 => string.Empty;
            public static string ctlCorrelation_CorrelationPair_Assembly1265645321 => string.Empty;
            public static string ctlCorrelation_CorrelationPair_Assembly1265645322 => string.Empty;
            public static string ctlCorrelation_CorrelationPair_Assembly1265645323 => string.Empty;
            public static string ctlCorrelation_CorrelationPair_Assembly1265645324 => string.Empty;
            public static string ctlCorrelation_CorrelationPair_Assembly1265645325 => string.Empty;
            public static string ctlCorrelation_CorrelationPair_Assembly1265645326 => string.Empty;
            public static string ctlCorrelation_CorrelationPair_Assembly2593392039 => string.Empty;
        }
    }

    internal static class ctlCorrelationChart
    {
        internal static int GetBarCount<T>(T serie, int keyA, int keyB) where T : BarSerieInterface
        {
            return serie.Count;
        }
    }
}
