using System.Collections.Generic;

namespace DataFeed
{
    internal static partial class SecurityTypeConverter
    {
        /// <summary>The quantity preset panels of a ChartOrderParameters.</summary>
        internal struct EntryHolder
        {
            public List<App.Charting.OrderButtonPanel> Entries;
        }
    }
}
