extern alias BarChartFeed;
extern alias ObbenoFeed;
using System;
using System.Linq;
using DataFeed;
using Xunit;

namespace Tests.FeedRegistrationAtStart
{
    // 083's start (Bootstrap.Main) registers its market data providers through DataManagerExt.Initialize.
    public class DataManagerExtTests
    {
        [Fact]
        public void TheStartRegistersEachFeedItsCodeNames()
        {
            var before = AvailableDataFeeds.DataFeeds.Keys.ToList();
            SymbolManager2.DataManagerExt.Initialize();
            var added = AvailableDataFeeds.DataFeeds.Where(p => !before.Contains(p.Key)).ToList();
            try
            {
                Assert.Contains(added, p => p.Value is BarChartFeed::BarChart.BarChart && p.Key == "BarChart");
                Assert.Contains(added, p => p.Value is ObbenoFeed::Obbeno.Obbeno && p.Key == "Obbeno");
                Assert.Contains(added, p => p.Value is LannoVia.LannoVia && p.Key == LannoVia.LannoVia.DATAFEED_NAME);
                Assert.Contains(added, p => p.Value is IB.IBDataFeed);
                Assert.Contains(added, p => p.Value is OblaRel.OblaRel);
            }
            finally
            {
                foreach (var p in added)
                    AvailableDataFeeds.DataFeeds.Remove(p.Key);
            }
        }
    }
}
