using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using garraTra;
using Xunit;

namespace Tests.NewsFeedReader
{
    public class NewsReaderTests
    {
        [Fact]
        public void FeedFile_Refresh_ListsItemsNewestFirstAndSearchFilters()
        {
            string path = Path.Combine(Path.GetTempPath(), "m002b_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path,
                "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>Market news</title><link>http://localhost/</link><description>d</description>" +
                "<item><title>Stocks rise</title><link>http://localhost/1</link><pubDate>Mon, 07 Dec 2026 10:00:00 GMT</pubDate></item>" +
                "<item><title>Oil falls</title><link>http://localhost/2</link><pubDate>Tue, 08 Dec 2026 11:30:00 GMT</pubDate></item>" +
                "</channel></rss>");
            try
            {
                using (var reader = new NewsReader())
                {
                    ListView list = reader.Controls.OfType<ListView>().Single();
                    reader.FeedAddress = path;
                    reader.CmdRefresh_MouseUp(null, null);
                    Assert.Equal(new[] { "Oil falls", "Stocks rise" }, Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].Text));

                    ((TextBox)typeof(NewsReader).GetField("tbSearch", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(reader)).Text = "stock";
                    Assert.Equal("stock", reader.LastSearchText);
                    Assert.Equal(new[] { "Stocks rise" }, Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].Text));
                }
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void FeedFile_NotAFeed_ListsNothing()
        {
            string path = Path.Combine(Path.GetTempPath(), "m002b_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<html><body>not a feed</body></html>");
            try
            {
                using (var reader = new NewsReader())
                {
                    reader.FeedAddress = path;
                    reader.CmdRefresh_MouseUp(null, null);
                    Assert.Equal(0, reader.Controls.OfType<ListView>().Single().VirtualListSize);
                }
            }
            finally { File.Delete(path); }
        }
    }
}
