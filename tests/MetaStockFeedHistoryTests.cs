using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DataFeed;
using Helpers;
using torraNix;
using Xunit;

namespace Tests.MetaStockFeedHistory
{
    public class MetaStockDataFeedTests
    {
        // Writes a daily MetaStock data file with 020's own writer (as tests/BarsQuotesAndSymbolDatabaseTests.cs does).
        // The index-file names are in the encoded string table, so the entry is built from its record.
        private static Metafile WriteDailyFile(string dir, string symbol, params float[][] quotes)
        {
            var list = new List<Quote>();
            foreach (var q in quotes)
            {
                DateTime d = new DateTime(2023, 3, (int)q[0]);
                float o = q[1], h = q[2], l = q[3], c = q[4], oi = 0, v = q[5];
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

        // The feed builds its importer (a window) over the chosen root on the first history request.
        // Under Mono that window's constructor fails at its icon (Icon.FromHandle), so the feed is
        // handed an importer object whose portfolio group holds the written file.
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

        [Fact]
        public void History_of_a_written_symbol_comes_back_as_bars_through_the_feed()
        {
            string dir = Path.Combine(Path.GetTempPath(), "metastock_feed_" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            try
            {
                Metafile meta = WriteDailyFile(dir, "ABC", new float[] { 6, 10, 12, 9, 11.5f, 1000 }, new float[] { 7, 11, 13, 10, 12.5f, 2000 }, new float[] { 8, 12, 14, 11, 13.5f, 3000 });
                IDataFeed feed = FeedOver(dir, meta);
                var selection = new ChartSelection { Periodicity = Periodicity.Daily, BarsCount = 2, FirstBarDateTime = DateTime.MinValue };
                // The feed finds the file by its path (Metafile.File), in any case.
                selection.SymbolSelection = new SymbolSelection { LocalSymbol = meta.File.ToLower() };

                string error;
                List<Bar> bars = feed.GetHistory(selection, out error, Guid.Empty);

                Assert.Equal(string.Empty, error);
                Assert.Equal(2, bars.Count);
                Assert.Equal(new DateTime(2023, 3, 7), bars[0].Date);
                Assert.Equal(new DateTime(2023, 3, 8), bars[1].Date);
                Assert.Equal(12.0, bars[1].Open);
                Assert.Equal(14.0, bars[1].High);
                Assert.Equal(11.0, bars[1].Low);
                Assert.Equal(13.5, bars[1].Close);
                Assert.Equal(3000.0, bars[1].Volume);

                selection.BarsCount = 0;
                selection.FirstBarDateTime = new DateTime(2023, 3, 7);
                Assert.Equal(new[] { 12.5, 13.5 }, feed.GetHistory(selection, out error, Guid.Empty).Select(b => b.Close));

                selection.SymbolSelection.LocalSymbol = "XYZ";
                Assert.Null(feed.GetHistory(selection, out error, Guid.Empty));
                Assert.NotEqual(string.Empty, error);
            }
            finally
            {
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void Login_validation_refuses_a_missing_control()
        {
            IDataFeed feed = new MetaStockDataFeed.DataFeed();
            Assert.False(feed.ValidateLoginParameters(null));
        }
    }
}
