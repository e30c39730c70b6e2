using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using PrinoTec.EasyScript;
using garraTra;
using Xunit;

namespace Tests.StockScannerAndNews
{
    public class StockScannerAndNewsTests
    {
        private static string TempFile(string ext)
        {
            return Path.Combine(Path.GetTempPath(), "m002_" + Guid.NewGuid().ToString("N") + ext);
        }

        private static StockScannerData MakeScan(string feedName)
        {
            var scan = new StockScannerData { name = "momentum", DataFeedName = feedName };
            scan.symbols.Selections.Add(new ChartSelection { SymbolSelection = new SymbolSelection { Symbol = "AAPL", DataFeed = "Feed1" } });
            var alert = new AlertIdentification { ScriptName = "RSI" };
            alert.Parameters["period"] = "14";
            scan.alerts.Add(alert);
            return scan;
        }

        [Fact]
        public void ScannerFile_SavedAndLoaded_KeepsSymbolsAlertsAndFeed()
        {
            string path = TempFile(".sqm");
            try
            {
                Assert.True(MakeScan("Feed2").SaveToFile(path));
                StockScannerData loaded = StockScannerData.LoadFromFile(path);
                Assert.Equal("momentum", loaded.name);
                Assert.Equal("Feed2", loaded.DataFeedName);
                Assert.Equal("AAPL", loaded.symbols.Selections.Single().SymbolSelection.Symbol);
                Assert.Equal("RSI(14)", loaded.alerts.Single().ToString());

                // A file without a feed name takes the feed of its first symbol.
                Assert.True(MakeScan("").SaveToFile(path));
                Assert.Equal("Feed1", StockScannerData.LoadFromFile(path).DataFeedName);

                File.WriteAllText(path, "not a scanner file");
                Assert.Null(StockScannerData.LoadFromFile(path));
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void NewsFeed_RssFile_ItemsAreListed()
        {
            string path = TempFile(".xml");
            File.WriteAllText(path,
                "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>Market news</title><link>http://localhost/</link><description>d</description>" +
                "<item><title>Stocks rise</title><link>http://localhost/1</link><pubDate>Mon, 07 Dec 2026 10:00:00 GMT</pubDate></item>" +
                "<item><title>Oil falls</title><link>http://localhost/2</link><pubDate>Tue, 08 Dec 2026 11:30:00 GMT</pubDate></item>" +
                "</channel></rss>");
            try
            {
                Type feedType = Type.GetType("System.ServiceModel.Syndication.SyndicationFeed, System.ServiceModel, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089", true);
                using (var reader = new FeedReader.FeedXmlReader(path))
                {
                    dynamic feed = feedType.GetMethods().First(m => m.Name == "Load" && !m.IsGenericMethod && m.GetParameters()[0].ParameterType == typeof(System.Xml.XmlReader)).Invoke(null, new object[] { reader });
                    var titles = new List<string>();
                    foreach (dynamic item in (IEnumerable)feed.Items)
                        titles.Add((string)item.Title.Text);
                    Assert.Equal(new[] { "Stocks rise", "Oil falls" }, titles);
                }
            }
            finally { File.Delete(path); }
        }

        private static void Invoke(object target, string method)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, null);
        }
    }
}
