using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DataFeed;
using Xunit;

namespace Tests.LannoViaFeed
{
    public class LannoViaFeedTests
    {
        private static void RunSta(System.Action body)
        {
            System.Exception error = null;
            var t = new Thread(() => { try { body(); } catch (System.Exception ex) { error = ex; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(20000));
            if (error != null) throw new System.Exception("on the UI thread", error);
        }

        private static SymbolSelection Symbol(string feed, string symbol, string account = null)
        {
            var s = new SymbolSelection { DataFeed = feed, Symbol = symbol };
            if (account != null) s.BrokerOrderParameters = new BrokerOrderParameters { Account = account };
            return s;
        }

        private static bool WaitFor(System.Func<bool> condition)
        {
            for (int i = 0; i < 60 && !condition(); i++) Thread.Sleep(50);
            return condition();
        }

        // Login takes the server address from the login control (127.0.0.1 here): the feed refuses anything
        // but its own control, and with an address it runs up to its web check, whose address is an
        // encoded string (no text): the check fails and no socket to the quote server is opened.
        [Fact]
        public void Login_RefusesOtherControls_AndStopsAtTheWebCheck()
        {
            RunSta(() =>
            {
                var feed = new LannoVia.LannoVia();
                Assert.False(feed.Login(null));
                var ctl = (LannoVia.ctlLogin)feed.GetLoginControl();
                ctl.txtIPAddress.Text = "127.0.0.1";
                Assert.True(feed.ValidateLoginParameters(ctl));
                Assert.False(feed.Login(ctl));
                Assert.False(feed.IsConnected());
            });
        }

        // Subscriptions go through the feed's queue worker, which the login starts once the quote socket is
        // up (started here as the login does, without a socket): a symbol counts once however many
        // subscribers it has, and only the last unsubscribe drops it; a null symbol is refused at once.
        [Fact]
        public void Subscriptions_CountedOncePerSymbol_UntilTheLastUnsubscribe()
        {
            var feed = new LannoVia.LannoVia();
            var hub = typeof(LannoVia.LannoVia).Assembly.GetType("Trading.Ui.SubscriptionHub");
            hub.GetMethod("StartFeed").Invoke(null, new object[] { feed, null });
            try
            {
                var results = new List<SubscriptionConnectionResult>();
                feed.Subscribe((SymbolSelection)null, true, true, (s, r) => { lock (results) results.Add(r); });
                Assert.Equal(SubscriptionConnectionResult.NotAvailable, Assert.Single(results));

                var a = Symbol(feed.DataFeedName, "J4A");
                feed.Subscribe(a, true, true, (s, r) => { lock (results) results.Add(r); });
                feed.Subscribe(Symbol(feed.DataFeedName, "J4A"));
                feed.Subscribe(Symbol(feed.DataFeedName, "J4B"));
                Assert.True(WaitFor(() => feed.GetConnectedItems().Count == 2 && feed.GetConnectedItems().Any(i => i.Symbol == "J4A" && i.NumSubscriptions == 2)));
                Assert.Equal(2, feed.GetSubscribedCount());
                Assert.Contains(SubscriptionConnectionResult.CONNECTED, results);

                feed.UnSubscribe(a);
                Assert.True(WaitFor(() => feed.GetConnectedItems().Any(i => i.Symbol == "J4A" && i.NumSubscriptions == 1)));
                Assert.Equal(2, feed.GetSubscribedCount());
                feed.UnSubscribe(a);
                Assert.True(WaitFor(() => feed.GetSubscribedCount() == 1 && feed.GetConnectedItems().Count == 1));
                Assert.Equal("J4B", feed.GetConnectedItems().Single().Symbol);
            }
            finally
            {
                feed.UnSubscribe(Symbol(feed.DataFeedName, "J4B"));
                WaitFor(() => feed.GetSubscribedCount() == 0);
                hub.GetMethod("StopFeed").Invoke(null, null);
            }
        }

        // Ticks follow the symbol's price bands; a price at or below zero or a missing symbol gets the feed's
        // fixed 0.001 tick, and rounding and stepping leave such prices unchanged.
        [Fact]
        public void Ticks_FollowTheSymbolsPriceBands()
        {
            var feed = new LannoVia.LannoVia();
            var s = Symbol(feed.DataFeedName, "J4T");
            s.SetTicksMap(new SortedDictionary<double, double> { { 0, 0.01 }, { 10, 0.05 } });
            Assert.Equal(0.05, feed.GetMinTick(s, 12), 10);
            Assert.Equal(0.01, feed.GetMinTick(s, 5), 10);
            Assert.Equal(0.001, feed.GetMinTick(s, 0), 10);
            Assert.Equal(0.001, feed.GetMinTick((SymbolSelection)null, 5), 10);
            Assert.Equal(12.05, feed.RoundTick(s, 12.07), 10);
            Assert.Equal(-1, feed.RoundTick(s, -1), 10);
            Assert.Equal(12.10, feed.GetNextTick(s, 12.05), 10);
            Assert.Equal(4.99, feed.GetPrevTick(s, 5.0), 10);
            Assert.Equal(0, feed.GetNextTick(s, 0), 10);
        }

        // Symbols compare by feed (null and foreign feeds first), then by symbol, case-sensitive; order
        // symbols also by their account, missing order parameters first.
        [Fact]
        public void SymbolComparison_ByFeedSymbolThenAccount()
        {
            var feed = new LannoVia.LannoVia();
            string name = feed.DataFeedName;
            Assert.Equal(0, feed.CompareRealtimeSymbols(null, null));
            Assert.True(feed.CompareRealtimeSymbols(null, Symbol(name, "X")) < 0);
            Assert.True(feed.CompareRealtimeSymbols(Symbol(name, "X"), null) > 0);
            Assert.True(feed.CompareRealtimeSymbols(Symbol("Other feed", "X"), Symbol(name, "X")) < 0);
            Assert.Equal(0, feed.CompareRealtimeSymbols(Symbol(name, "X"), Symbol(feed.ShortDataFeedName, "X")));
            Assert.NotEqual(0, feed.CompareRealtimeSymbols(Symbol(name, "abc"), Symbol(name, "ABC")));

            Assert.Equal(0, feed.CompareOrderSymbols(Symbol(name, "X", "A1"), Symbol(name, "X", "A1")));
            Assert.NotEqual(0, feed.CompareOrderSymbols(Symbol(name, "X", "A1"), Symbol(name, "X", "A2")));
            Assert.True(feed.CompareOrderSymbols(Symbol(name, "X"), Symbol(name, "X", "A1")) < 0);
        }

        // History needs the login: before it the feed answers with no bars and says why, both directly and
        // through the asynchronous call.
        [Fact]
        public void History_BeforeLogin_GivesNoBarsAndAnError()
        {
            var feed = new LannoVia.LannoVia();
            var selection = new ChartSelection { SymbolSelection = Symbol(feed.DataFeedName, "J4H") };
            Assert.Null(feed.GetHistory(selection, out string error, System.Guid.NewGuid()));
            Assert.False(string.IsNullOrEmpty(error));

            var done = new ManualResetEventSlim();
            List<Bar> bars = new List<Bar>();
            string asyncError = null;
            System.Guid reported = System.Guid.Empty;
            System.Guid id = feed.GetHistoryAsync(selection, System.Guid.NewGuid(), (f, requestId, b, e) => { reported = requestId; bars = b; asyncError = e; done.Set(); });
            Assert.True(done.Wait(5000));
            Assert.Equal(id, reported);
            Assert.Null(bars);
            Assert.Equal(error, asyncError);
        }
        // The history store (LannoVia.HistoryStore.cs, LannoVia.HistoryOptimization.cs) on a store of its own in memory, with the tables the
        // feed's hidden create statements would make.
        private static void WithHistoryStore(System.Action<System.Data.SQLite.SQLiteConnection> body)
        {
            var field = typeof(LannoVia.LannoVia).GetField("historyDB", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            using (var db = new System.Data.SQLite.SQLiteConnection("Data Source=:memory:;Version=3;"))
            {
                db.Open();
                using (var cmd = new System.Data.SQLite.SQLiteCommand("CREATE TABLE [_Bars] (Timestamp INTEGER, Open REAL, High REAL, Low REAL, Close REAL, Volume INTEGER, TickCount INTEGER); CREATE TABLE metaTable (Name TEXT PRIMARY KEY, Date INTEGER); CREATE TABLE History1 (Header INTEGER);", db))
                    cmd.ExecuteNonQuery();
                field.SetValue(null, db);
                try { body(db); }
                finally { field.SetValue(null, null); }
            }
        }

        private static long Count(System.Data.SQLite.SQLiteConnection db, string sql)
        {
            using (var cmd = new System.Data.SQLite.SQLiteCommand(sql, db))
                return (long)cmd.ExecuteScalar();
        }

        // Every bar of a save is stored, the newest too, and saving the same days again replaces their rows.
        [Fact]
        public void History_SaveKeepsEveryBar_AndReplacesTheSavedRange()
        {
            var save = typeof(LannoVia.LannoVia).GetMethod("SaveDataToHistoryTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            WithHistoryStore(db =>
            {
                var day = new System.DateTime(2024, 1, 2);
                System.Func<List<Bar>> bars = () => Enumerable.Range(0, 3).Select(i => new Bar(day.AddDays(i), 1, 2, 0.5, 1.5, 100)).ToList();
                save.Invoke(null, new object[] { "Bars", bars() });
                Assert.Equal(3, Count(db, "SELECT count(*) FROM [_Bars]"));
                save.Invoke(null, new object[] { "Bars", bars() });
                Assert.Equal(3, Count(db, "SELECT count(*) FROM [_Bars]"));
            });
        }

        // The store's cleanup drops the rows older than a month and keeps the recent ones.
        [Fact]
        public void History_CleanupDropsOnlyRowsOlderThanAMonth()
        {
            var optimize = typeof(LannoVia.LannoVia).GetMethod("OptimizeHistoryDatabase", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            WithHistoryStore(db =>
            {
                using (var cmd = new System.Data.SQLite.SQLiteCommand("INSERT INTO History1 VALUES (@old), (@recent)", db))
                {
                    cmd.Parameters.AddWithValue("@old", System.DateTime.Now.AddMonths(-2).Ticks);
                    cmd.Parameters.AddWithValue("@recent", System.DateTime.Now.AddDays(-1).Ticks);
                    cmd.ExecuteNonQuery();
                }
                optimize.Invoke(null, null);
                Assert.Equal(1, Count(db, "SELECT count(*) FROM History1"));
                Assert.Equal(1, Count(db, "SELECT count(*) FROM History1 WHERE Header > " + System.DateTime.Now.AddMonths(-1).Ticks));
            });
        }
    }
}
