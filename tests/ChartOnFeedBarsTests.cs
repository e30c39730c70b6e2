using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using Helpers;
using miraFen;
using StockChartDX;
using torraNix;
using Xunit;

namespace Tests.ChartOnFeedBars
{
    /// <summary>
    /// The chart control (miraFen.ctlChart) opened on a form over a symbol of a MetaStock folder: the chart asks the history
    /// manager for its bars, the MetaStock feed reads them from the written file, and the chart takes them in.
    /// </summary>
    public class ChartOpensOnFeedBarsTests
    {
        private const string FeedName = "ChartTestMetaStock";
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // A daily MetaStock data file written with 020's own writer (as tests/MetaStockFeedHistoryTests.cs does): one bar per day
        // from 1 March 2023, the close rising by one each day.
        private static Metafile WriteDailyFile(string dir, string symbol, int days)
        {
            var list = new List<Quote>();
            for (int i = 0; i < days; i++)
            {
                DateTime d = new DateTime(2023, 3, 1).AddDays(i);
                float o = 100 + i, h = 103 + i, l = 98 + i, c = 101 + i, oi = 0, v = 1000 + 10 * i;
                list.Add(new Quote(ref d, ref o, ref h, ref l, ref c, ref oi, ref v));
            }
            byte mask = 127;
            Fields fields = new Fields(ref mask);
            byte[] records = Functions.SerializeQuotes(list.ToArray(), 7, fields);
            string file = Path.Combine(dir, "F1.DAT");
            File.WriteAllBytes(file, new byte[28].Concat(records).ToArray());
            QuoteRecord record = new QuoteRecord { Length = 28, Category = 7, Code = string.Empty, FieldData = fields, Name = symbol, Description = symbol };
            return new Metafile(file, ref record);
        }

        // The feed's importer is a window whose constructor fails under Mono at its icon, so the feed is handed an
        // importer object whose portfolio group holds the written file (as tests/MetaStockFeedHistoryTests.cs does).
        private static MetaStockDataFeed.DataFeed FeedOver(string dir, Metafile meta)
        {
            var feed = new MetaStockDataFeed.DataFeed();
            var importer = (MetaStockDataFeed.MetastockImporter_)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MetaStockDataFeed.MetastockImporter_));
            Portfolio portfolio = new Portfolio(dir, false);
            portfolio.Stocks.Add(meta);
            var group = new PortfolioGroup();
            group.add(ref portfolio);
            FieldInfo storeField = typeof(MetaStockDataFeed.MetastockImporter_).GetField("controlStore", BindingFlags.NonPublic | BindingFlags.Instance);
            object store = storeField.GetValue(importer);
            store.GetType().GetField("Portfolio", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(store, group);
            storeField.SetValue(importer, store);
            typeof(MetaStockDataFeed.DataFeed).GetField("MetastockImporter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(feed, importer);
            return feed;
        }

        // Opens a chart on a form over a written symbol of the given number of daily bars, waits until the chart has
        // finished loading, hands it to check, then closes it and stops the history workers.
        internal static void WithChart(int days, Action<Form, ctlChart> check)
        {
            string dir = Path.Combine(Path.GetTempPath(), "chartbars_" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            Metafile meta = WriteDailyFile(dir, "ABC", days);
            var feed = FeedOver(dir, meta);
            AvailableDataFeeds.DataFeeds[FeedName] = feed;
            try
            {
                HistoryContextManager.InitializeDatafeeds();
                // The history worker of a feed starts when the feed reports a login; the MetaStock login needs its
                // login window, so the feed's login event is raised as a login raises it.
                ((EventHandler)typeof(MetaStockDataFeed.DataFeed).GetField("OnLoginEvent", Any).GetValue(feed))?.Invoke(feed, EventArgs.Empty);

                var selection = new ChartSelection { Periodicity = Periodicity.Daily, Interval = 1, BarsCount = days, FirstBarDateTime = DateTime.MinValue };
                selection.SymbolSelection = new SymbolSelection { Symbol = "ABC", LocalSymbol = meta.File.ToLower(), DataFeed = FeedName };

                using (var form = new Form { Width = 900, Height = 600 })
                {
                    var chart = new ctlChart(selection) { Dock = DockStyle.Fill };
                    bool finished = false;
                    chart.OnFinishedLoadingData += (sender, e) => finished = true;
                    form.Controls.Add(chart);
                    form.Show();
                    var watch = System.Diagnostics.Stopwatch.StartNew();
                    while (!finished && watch.ElapsedMilliseconds < 15000)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    Assert.True(finished);
                    check(form, chart);
                }
            }
            finally
            {
                HistoryContextManager.TerminateAllDatafeeds();
                AvailableDataFeeds.DataFeeds.Remove(FeedName);
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void Chart_on_a_form_takes_the_bars_the_feed_reads()
        {
            WithChart(30, (form, chart) =>
            {
                BarSerie bars = chart.GetDataFromChart();
                Assert.Equal(30, bars.Count);
                Assert.Equal(30, chart.StockChartX1.RecordCount);
                Assert.Equal(new DateTime(2023, 3, 1), bars.GetItem(0).Date);
                Assert.Equal(new DateTime(2023, 3, 30), bars.GetItem(29).Date);
                Assert.Equal(128.0, bars.GetItem(28).Open);
                Assert.Equal(130.0, bars.GetItem(29).Close);
                Assert.True(chart.StockChartX1.Visible);

                // One picture of the window (to /tmp), for a person to look at.
                form.Refresh();
                Application.DoEvents();
                using (var picture = new System.Drawing.Bitmap(form.Width, form.Height))
                {
                    form.DrawToBitmap(picture, new System.Drawing.Rectangle(0, 0, form.Width, form.Height));
                    picture.Save(Path.Combine(Path.GetTempPath(), "chartbars_chart.png"));
                }
            });
        }

        [Fact]
        public void The_chart_book_reports_an_order_it_did_not_place_as_refused()
        {
            WithChart(5, (form, chart) =>
            {
                // a change of the side panel's tab hands the book the chart's order handler; an order that names no
                // symbol is placed nowhere
                chart.chartHost.tabControl.SelectedTab = chart.chartHost.secondTab;
                CtlBaseBook book = chart.chartHost.bookView;
                Assert.False(book.OnPlaceOrder(book, new OrderRequest { Quantity = 1 }, 0d));
            });
        }
    }
}
