using System.Collections.Generic;
using Trading.Helpers;

namespace Evdalor
{
    /// <summary>An underlying's instruments (its options and futures), kept in Evdalor.UNDERLYINGS_DATA.</summary>
    internal sealed class EvdalorUnderlyingSearchData
    {
        internal readonly List<InstrumentRecord> Options = new List<InstrumentRecord>();
        internal readonly List<InstrumentRecord> Futures = new List<InstrumentRecord>();

        internal List<InstrumentRecord> GetOptions() => Options;
        internal List<InstrumentRecord> GetFutures() => Futures;
    }
}
