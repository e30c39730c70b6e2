using System.Collections.Generic;

namespace DataFeed
{
    /// <summary>
    /// The margins a broker reports for an order request: name and value of each margin.
    /// </summary>
    public class MarginsItem
    {
        public Dictionary<string, string> Items { get; set; }
    }
}
