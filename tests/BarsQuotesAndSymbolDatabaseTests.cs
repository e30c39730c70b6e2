using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataFeed;
using Helpers;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using torraNix;
using Xunit;

namespace Tests.BarsQuotesAndSymbolDatabase
{
    public class DataFeedTests
    {
        private static Bar B(int day, double close)
        {
            return new Bar(new DateTime(2024, 1, day), close - 1, close + 1, close - 2, close, 100 * day);
        }

        [Fact]
        public void BarSerie_saved_to_file_loads_back_the_same_bars()
        {
            var serie = new BarSerie(new List<Bar> { B(2, 10), B(3, 11), B(4, 12.5) });
            string file = Path.Combine(Path.GetTempPath(), "bars_" + Guid.NewGuid() + ".bars");
            try
            {
                Assert.True(serie.SaveToFile(file));
                var loaded = BarSerieInterface.LoadFromFile(file);
                Assert.NotNull(loaded);
                var bars = loaded.GetItems();
                Assert.Equal(3, bars.Count);
                Assert.Equal(new DateTime(2024, 1, 4), bars[2].Date);
                Assert.Equal(12.5, bars[2].Close);
                Assert.Equal(400, bars[2].Volume);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MergeMultiTimeFrame_takes_coarser_bars_only_before_the_finer_series_starts()
        {
            var fine = new List<Bar> { B(12, 20), B(10, 18), B(11, 19) };
            var coarse = new List<Bar> { B(1, 1), B(5, 5), B(10, 9), B(11, 9) };
            var merged = BarSerieInterface.MergeMultiTimeFrame(new List<List<Bar>> { fine, coarse });
            Assert.Equal(new[] { 1, 5, 10, 11, 12 }, merged.Select(b => b.Date.Day).ToArray());
            Assert.Equal(new[] { 1.0, 5, 18, 19, 20 }, merged.Select(b => b.Close).ToArray());
        }

        [Fact]
        public void CompressBars_keeps_a_week_across_the_year_end_in_one_bar()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                // Monday 30 December 2024 to Friday 3 January 2025: one week starting on Sunday 29 December
                var days = Enumerable.Range(0, 5).Select(i => new Bar(new DateTime(2024, 12, 30).AddDays(i), 10 + i, 11 + i, 9 + i, 10.5 + i, 100)).ToList();
                var weeks = Bar.CompressBars(days, 604800);
                Assert.Single(weeks);
                Assert.Equal(new DateTime(2025, 1, 3), weeks[0].Date);
                Assert.Equal(10, weeks[0].Open);
                Assert.Equal(15, weeks[0].High);
                Assert.Equal(14.5, weeks[0].Close);
                Assert.Equal(500, weeks[0].Volume);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }

    public class MetaStockTests
    {
        // Writes a daily data file of the given quotes (date, open, high, low, close, volume) and
        // returns its entry. The period codes (daily, intraday) are in the encoded string table,
        // which is not in the source; an index record with no period code is read as daily.
        private static Metafile WriteDailyFile(string dir, params float[][] quotes)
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
            QuoteRecord record = new QuoteRecord { Length = 28, Category = 7, Code = string.Empty, FieldData = fields, Name = "ABC", Description = "Abc Corp" };
            return new Metafile(file, ref record);
        }

        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "metastock_" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void Quotes_written_to_a_data_file_are_read_back_as_bars()
        {
            string dir = NewDir();
            try
            {
                Metafile meta = WriteDailyFile(dir, new float[] { 6, 10, 12, 9, 11.5f, 1000 }, new float[] { 7, 11, 13, 10, 12.5f, 2000 }, new float[] { 8, 12, 14, 11, 13.5f, 3000 });

                var bars = meta.GetBarSerie(false).GetItems();
                Assert.Equal(3, bars.Count);
                Assert.Equal(new DateTime(2023, 3, 8), bars[2].Date);
                Assert.Equal(12.0, bars[2].Open);
                Assert.Equal(14.0, bars[2].High);
                Assert.Equal(11.0, bars[2].Low);
                Assert.Equal(13.5, bars[2].Close);
                Assert.Equal(3000.0, bars[2].Volume);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Sort_orders_the_quotes_by_date_and_drops_repeated_days()
        {
            string dir = NewDir();
            try
            {
                Metafile meta = WriteDailyFile(dir, new float[] { 8, 12, 14, 11, 13.5f, 3000 }, new float[] { 6, 10, 12, 9, 11.5f, 1000 }, new float[] { 7, 11, 13, 10, 12.5f, 2000 }, new float[] { 7, 11, 13, 10, 12.5f, 2000 });
                bool deleteDuplicates = true;
                meta.Sort(ref deleteDuplicates);
                Assert.Equal(new[] { 6, 7, 8 }, meta.QuoteData.Select(q => q.QDate.Day).ToArray());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Sort_keeps_the_intraday_bars_of_one_day_that_differ_in_time()
        {
            string dir = NewDir();
            try
            {
                Metafile meta = WriteDailyFile(dir, new float[] { 6, 10, 12, 9, 11.5f, 1000 });
                // A period code other than daily's: bars are told apart by date and time.
                meta.TimeFrame = "I";
                var list = new List<Quote>();
                foreach (float t in new[] { 100000f, 93000f, 103000f })
                {
                    DateTime d = new DateTime(2023, 3, 6);
                    float time = t, o = 10, h = 12, l = 9, c = 11, oi = 0, v = 1000;
                    list.Add(new Quote(ref d, ref time, ref o, ref h, ref l, ref c, ref oi, ref v));
                }
                meta.QuoteData = list.ToArray();
                meta.IsLoaded = true;
                bool deleteDuplicates = true;
                meta.Sort(ref deleteDuplicates);
                Assert.Equal(new[] { 93000f, 100000f, 103000f }, meta.QuoteData.Select(q => q.QTime).OrderBy(x => x).ToArray());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }

    public class MontecarloTests
    {
        [Fact]
        public void Genera_builds_paths_whose_final_prices_spread_around_the_start()
        {
            var mc = new Montecarlo.Montecarlo();
            mc.Genera(100.0, 0.02, 20, 2000);
            Assert.Equal(20, mc.XSize());
            Assert.Equal(2000, mc.GetFinalPrices().Length);
            Assert.Equal(1.0, mc.ProbBetween(mc.GetLowest(), mc.GetHighest()), 6);
            double up = mc.ProbEndUpper(100.0);
            Assert.InRange(up, 0.35, 0.65);
            Assert.True(mc.ProbEndUpper(130.0) < up);
        }

        [Fact]
        public void Genera_compresses_more_than_100_days_into_100_columns()
        {
            var mc = new Montecarlo.Montecarlo();
            mc.Genera(50.0, 0.01, 250, 10);
            Assert.Equal(100, mc.XSize());
        }
    }

    public class SymbolDatabaseTests
    {
        static SymbolDatabaseTests()
        {
            // The CI's MariaDB listens on 3306 (the code's own port is 6033).
            ConnectionSettings.Port = 3306;
        }

        private static void Exec(MySqlConnection conn, string sql, int id)
        {
            using (var cmd = new MySqlCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@id", id);
                cmd.ExecuteNonQuery();
            }
        }

        private static MySqlConnection OpenWriter()
        {
            var conn = new MySqlConnection(Connection.GetConnectionString(Connection.ForcedDBPermissions.READ_WRITE));
            conn.Open();
            return conn;
        }

        private const string InsertSymbol =
            "INSERT IGNORE INTO categories VALUES (1, 'Stocks'); INSERT IGNORE INTO markets (id, `market__market_name__`) VALUES (1, 'NYSE'); INSERT IGNORE INTO sectors VALUES (1, 'Tech'); INSERT IGNORE INTO currencies VALUES (1, 'USD'); INSERT IGNORE INTO ticks VALUES (1, 'P');" +
            "INSERT INTO `names` VALUES (@id, 'SymDb Corp'); INSERT INTO securities (id, symbol, name_id, point_value, multiplier, isin, currency_id, tick_id) VALUES (@id, 'SYMDB', @id, 2, 50, 'US0000000001', 1, 1); INSERT INTO securities_info (security_id, category_id, market_id, sector_id) VALUES (@id, 1, 1, 1);";

        private const string DeleteSymbol = "DELETE FROM securities_info WHERE security_id = @id; DELETE FROM securities WHERE id = @id; DELETE FROM `names` WHERE id = @id;";

        [Fact]
        public void A_symbol_written_in_a_committed_transaction_is_preloaded_for_a_feed()
        {
            int id = 900000 + new Random().Next(50000);
            using (var conn = OpenWriter())
            {
                try
                {
                    using (var trans = new POTransaction(conn))
                    {
                        Exec(conn, InsertSymbol, id);
                        trans.Commit();
                    }

                    using (var read = Connection.GetConnection(Connection.ForcedDBPermissions.READ_ONLY))
                    {
                        UnderlyingGrid.ReadDefaultValues(read);
                        UnderlyingGrid.PreloadSecurities(read, "PreloadFeed");
                    }
                    var symbol = UnderlyingGrid.GetPreloadedSymbols("PreloadFeed").Single(s => s.ID == id);
                    Assert.Equal("SYMDB", symbol.Symbol);
                    Assert.Equal("SymDb Corp", symbol.Name);
                    Assert.Equal("NYSE", symbol.MarketName);
                    Assert.Equal("USD", symbol.CurrencyName);
                    Assert.Equal("US0000000001", symbol.Isin);
                    Assert.Equal(100.0, symbol.PointValue);
                    Assert.Null(symbol.Expiry);
                }
                finally
                {
                    Exec(conn, DeleteSymbol, id);
                }
            }
        }

        [Fact]
        public void A_transaction_disposed_without_commit_is_rolled_back()
        {
            int id = 950000 + new Random().Next(40000);
            using (var conn = OpenWriter())
            {
                using (new POTransaction(conn))
                    Exec(conn, InsertSymbol, id);
                using (var cmd = new MySqlCommand("SELECT COUNT(*) FROM securities WHERE id = @id", conn))
                {
                    cmd.Parameters.AddWithValue("@id", id);
                    Assert.Equal(0L, Convert.ToInt64(cmd.ExecuteScalar()));
                }
            }
        }

        [Fact]
        public void The_last_use_of_a_symbol_is_written_to_the_database()
        {
            int id = 850000 + new Random().Next(50000);
            using (var conn = OpenWriter())
            {
                Exec(conn, "INSERT INTO securities_info (security_id, category_id, market_id, sector_id) VALUES (@id, 1, 1, 1);", id);
                try
                {
                    UnderlyingGrid.UpdateLastUseDateForSymbols(new[] { id });
                    var abort = new calneVo.ThreadSafeBool(false);
                    UnderlyingGrid.WriteLastDateTimeUsedSymbols(ref abort);
                    using (var cmd = new MySqlCommand("SELECT lastUsed FROM securities_info WHERE security_id = @id", conn))
                    {
                        cmd.Parameters.AddWithValue("@id", id);
                        var lastUsed = (DateTime)cmd.ExecuteScalar();
                        Assert.InRange(lastUsed, DateTime.UtcNow.AddMinutes(-2), DateTime.UtcNow.AddMinutes(2));
                    }
                }
                finally
                {
                    Exec(conn, "DELETE FROM securities_info WHERE security_id = @id;", id);
                }
            }
        }

        [Fact]
        public void The_read_only_user_cannot_write()
        {
            using (var conn = Connection.GetConnection(Connection.ForcedDBPermissions.READ_ONLY))
            {
                Assert.NotNull(conn);
                Assert.Throws<MySqlException>(() => Exec(conn, InsertSymbol, 999999));
            }
        }
    }

    public class TickRulesTests
    {
        // Ticks of 0.01 below 10 and 0.05 from 10 up.
        private static double MinTick(double price)
        {
            return price < 10.0 ? 0.01 : 0.05;
        }

        [Fact]
        public void Next_and_previous_ticks_follow_the_price_band()
        {
            Assert.Equal(10.05, Connection.GetNextTick(MinTick, 10.0), 9);
            Assert.Equal(9.95, Connection.GetPrevTick(MinTick, 10.0), 9);
            Assert.Equal(9.98, Connection.GetPrevTick(MinTick, 9.99), 9);
            Assert.Equal(10.0, Connection.GetNextTick(MinTick, 9.99), 9);
            Assert.Equal(10.0, Connection.GetNextTick(MinTick, 9.993), 9);
        }

        [Fact]
        public void Unknown_tick_table_rounds_to_a_thousandth()
        {
            Assert.Equal(0.001, Connection.GetMinTick(-12345, 5.0));
            Assert.Equal(5.124, Connection.RoundTick(-12345, 5.1237), 9);
        }

        [Fact]
        public void Currency_lookup_prefers_the_exact_code_over_the_alternative()
        {
            Connection.currencies[-901] = new CurrencyDescription { Name = "GBX" };
            Connection.currencies[-902] = new CurrencyDescription { Name = "GBP" };
            try
            {
                Assert.Equal(-902, Connection.GetCurrencyCodeFromISO3LettersCode("GBP", "GBX"));
                Assert.Equal(-901, Connection.GetCurrencyCodeFromISO3LettersCode("XXX", "GBX"));
                Assert.Equal(-1, Connection.GetCurrencyCodeFromISO3LettersCode("", " "));
            }
            finally
            {
                Connection.currencies.TryRemove(-901, out _);
                Connection.currencies.TryRemove(-902, out _);
            }
        }
    }

    public class TradingHoursTests
    {
        [Fact]
        public void Overnight_session_of_whole_hours_gets_its_close_moved_past_midnight()
        {
            // Monday 22:00 to Tuesday 06:00, asked for at Monday noon, before the session opens.
            var session = new MarketSession(1, 2, new DateTime(2024, 1, 8, 22, 0, 0), new DateTime(2024, 1, 9, 6, 0, 0))
            {
                sessionStartMarketTz = new DateTime(2024, 1, 8, 22, 0, 0),
                sessionEndMarketTz = new DateTime(2024, 1, 9, 6, 0, 0)
            };
            Connection.markets[-903] = new MarketDescription { Name = "H8", TimeZone = "none" };
            MarketTimes.marketTimes[-903] = new MarketTimes { marketID = -903, sessions = { session } };
            try
            {
                Connection.GetTradingHours(new List<int> { -903 }, new DateTime(2024, 1, 8, 12, 0, 0, DateTimeKind.Local),
                    out TimeSpan start, out TimeSpan end, out bool inSession, false);

                Assert.Equal(TimeSpan.FromHours(22), start);
                Assert.Equal(TimeSpan.FromHours(30), end);
                Assert.False(inSession);
            }
            finally
            {
                Connection.markets.TryRemove(-903, out _);
                MarketTimes.marketTimes.TryRemove(-903, out _);
            }
        }
    }
}
