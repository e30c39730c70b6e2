extern alias ObbenoFeed;
using System.Linq;
using System.Text;
using Xunit;
using ControlHelpers = ObbenoFeed::SymbolGrid.ControlHelpers;
using LineSplitter = ObbenoFeed::OrderFeed.LineSplitter;

namespace Tests.ObbenoLineSplitting
{
    // 086_SymbolGrid: the feed session's line reader (OrderFeed.LineSplitter, created by FeedSession.Connect for each
    // connection): received byte chunks become lines only at CR-LF; the rest waits for the next chunk.
    public class ObbenoSessionLineTests
    {
        private static string[] Feed(LineSplitter reader, string chunk)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(chunk + "####");
            return reader.SplitLines(bytes, chunk.Length).ToArray();
        }

        [Fact]
        public void LinesCompleteOnlyAtCrLfAndPartialChunksWait()
        {
            var reader = new LineSplitter();
            Assert.Equal(new[] { "EURUSD|10-1.5-20-1.7", "Text|ok|" }, Feed(reader, "EURUSD|10-1.5-20-1.7\r\nText|ok|\r\nFIB|1"));
            // Only the count of bytes given is read: the receive buffer's stale tail ("####") never joins a line.
            Assert.Equal(new[] { "FIB|12-3" }, Feed(reader, "2-3\r\n"));
            // A CR whose LF has not arrived yet holds that line (and the ones after it) back.
            Assert.Empty(Feed(reader, "A|1\r"));
            Assert.Equal(new[] { "A|1", "B|2" }, Feed(reader, "\nB|2\r\n"));
        }
    }

    // 086_SymbolGrid: the bridge's line reader (SymbolGrid.ControlHelpers, created by FeedBridge.Connect for each
    // connection): a line ends at its CR-LF pair; a bare LF inside a line stays in it and holds back no later line.
    public class ObbenoBridgeLineTests
    {
        [Fact]
        public void ABareLineFeedHoldsBackNoLaterLine()
        {
            var reader = new ControlHelpers();
            byte[] bytes = Encoding.ASCII.GetBytes("Text|a\nb|\r\nFIB|10-1.5\r\n");
            Assert.Equal(new[] { "Text|a\nb|", "FIB|10-1.5" }, reader.ReadLines(bytes, bytes.Length).ToArray());
            bytes = Encoding.ASCII.GetBytes("EURUSD|1\r\n");
            Assert.Equal(new[] { "EURUSD|1" }, reader.ReadLines(bytes, bytes.Length).ToArray());
        }
    }
}
