using DataFeed;
using Xunit;

namespace Tests.TimeframeTitle
{
    // Timeframe titles (038 ChartSelection.GetPeriodicityTitle, read by PeriodicityPair, ChartSelection's title and the
    // watchlist and scanner timeframe menus): a timeframe of several bars formats its number into the localized text,
    // whose name decodes to "" (the string table is not in the source); that lookup has to give a format, not null.
    public class TimeframeTitleTests
    {
        [Fact]
        public void AFiveMinuteTimeframeGetsATitle()
        {
            Assert.NotNull(new PeriodicityPair(Periodicity.Minutely, 5).ToString());
            Assert.NotNull(PeriodicityPair.GetTitle(Periodicity.Hourly, 4));
        }
    }
}
