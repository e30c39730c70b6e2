extern alias BarChartFeed;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.BarChartFeedRules
{
    public class BarChartFeedTests
    {
        private sealed class TickedSelection : DataFeed.SymbolSelection
        {
            public TickedSelection(string feed, string symbol, SortedDictionary<double, double> ticks)
            {
                DataFeed = feed;
                Symbol = symbol;
                ImportTicker = symbol;
                TicksMap = ticks;
            }
        }

        private static void RunSta(System.Action body)
        {
            System.Exception error = null;
            var t = new Thread(() => { try { body(); } catch (System.Exception ex) { error = ex; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(30000));
            if (error != null) throw new System.Exception("on the UI thread", error);
        }

        // The feed's login control refuses an empty user name (the feed hands the decision to it); with a
        // name the login goes to the user-info server the setting names (127.0.0.1, nothing listening):
        // the request fails and the feed stays logged out.
        [Fact]
        public void Login_ControlRefusesEmptyUser_AndLoginFailsWithoutServer()
        {
            RunSta(() =>
            {
                var feed = new BarChartFeed::BarChart.BarChart();
                using (var ctl = (BarChartFeed::SymbolSelection.LoginSettingsPanel)feed.GetLoginControl())
                {
                    var user = ctl.Controls.OfType<TextBox>().Single(t => !t.UseSystemPasswordChar);
                    user.Text = "";
                    Assert.False(feed.ValidateLoginParameters(ctl));
                    user.Text = "   ";
                    Assert.False(feed.ValidateLoginParameters(ctl));
                    user.Text = "trader";
                    Assert.True(feed.ValidateLoginParameters(ctl));
                    Assert.False(feed.ValidateLoginParameters(null));
                    // Under Mono the web request behind the login continues on the thread's current context, which the
                    // control installed on this STA thread and nothing pumps here: the login runs under a plain one.
                    var context = SynchronizationContext.Current;
                    SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
                    try { Assert.False(feed.Login(ctl)); }
                    finally { SynchronizationContext.SetSynchronizationContext(context); }
                }
            });
        }

        // Before a login: a symbol subscribed twice is held once until its last unsubscribe, a null
        // symbol is refused; history asks for a login first; orders are not offered by this feed.
        [Fact]
        public void SubscriptionsHistoryOrders_FollowTheFeedsRules()
        {
            var feed = new BarChartFeed::BarChart.BarChart();
            var sel = new TickedSelection("BarChart", "ESZ6", null);
            var results = new List<DataFeed.SubscriptionConnectionResult>();
            feed.Subscribe((DataFeed.SymbolSelection)null, true, false, (s, r) => results.Add(r));
            feed.Subscribe(sel, true, false, (s, r) => results.Add(r));
            feed.Subscribe(sel, true, false, (s, r) => results.Add(r));
            Assert.Equal(new[] { DataFeed.SubscriptionConnectionResult.NOT_CONNECTED, DataFeed.SubscriptionConnectionResult.CONNECTED, DataFeed.SubscriptionConnectionResult.CONNECTED }, results.ToArray());
            Assert.Equal(1, feed.GetSubscribedCount());
            feed.UnSubscribe(sel);
            Assert.Equal(1, feed.GetSubscribedCount());
            feed.UnSubscribe(sel);
            Assert.Equal(0, feed.GetSubscribedCount());

            Assert.Null(feed.GetHistory(new DataFeed.ChartSelection(), out string historyError, System.Guid.NewGuid()));
            Assert.False(string.IsNullOrEmpty(historyError));
            // the asynchronous request that fails (a selection with no symbol) still calls back, with no bars and
            // its error
            var answered = new System.Threading.ManualResetEventSlim();
            string asyncError = null;
            feed.GetHistoryAsync(new DataFeed.ChartSelection { SymbolSelection = null }, System.Guid.NewGuid(), (f, id, bars, error) => { asyncError = bars == null ? error : null; answered.Set(); });
            Assert.True(answered.Wait(10000));
            Assert.False(string.IsNullOrEmpty(asyncError));

            Assert.False(feed.PlaceOrder((DataFeed.OrderRequest)null, out System.Guid orderId, out string orderError));
            Assert.Equal(System.Guid.Empty, orderId);
        }

        // Prices snap to the symbol's tick band ({0: 0.01, 10: 0.05}); next/previous tick step one tick of
        // the band.
        [Fact]
        public void Ticks_RoundAndStepByTheSymbolsBand()
        {
            var feed = new BarChartFeed::BarChart.BarChart();
            var sel = new TickedSelection("BarChart", "ESZ6", new SortedDictionary<double, double> { { 0, 0.01 }, { 10, 0.05 } });
            Assert.Equal(12.05, feed.RoundTick(sel, 12.07), 6);
            Assert.Equal(5.37, feed.RoundTick(sel, 5.372), 6);
            Assert.Equal(12.10, feed.GetNextTick(sel, 12.05), 6);
            Assert.Equal(12.00, feed.GetPrevTick(sel, 12.05), 6);
            Assert.Equal(0.001, feed.GetMinTick((DataFeed.SymbolSelection)null, 5), 6);
            Assert.Equal(7.5, feed.GetNextTick((DataFeed.SymbolSelection)null, 7.5), 6);
            Assert.Equal(-1, feed.GetPrevTick(sel, -1), 6);
        }

        // Symbols compare by feed first, then by identifier; a null symbol sorts first; order and realtime
        // comparison are the same rule.
        [Fact]
        public void Symbols_CompareByFeedThenIdentifier()
        {
            var feed = new BarChartFeed::BarChart.BarChart();
            var a = new TickedSelection("BarChart", "AAPL", null);
            var a2 = new TickedSelection("BarChart", "AAPL", null);
            var b = new TickedSelection("BarChart", "MSFT", null);
            var other = new TickedSelection("Another", "ZZZ", null);
            Assert.Equal(0, feed.CompareRealtimeSymbols(a, a2));
            Assert.True(feed.CompareRealtimeSymbols(a, b) < 0);
            Assert.True(feed.CompareRealtimeSymbols(other, a) < 0);
            Assert.True(feed.CompareRealtimeSymbols(null, a) < 0);
            Assert.Equal(0, feed.CompareRealtimeSymbols(null, null));
            Assert.Equal(feed.CompareRealtimeSymbols(b, a), feed.CompareOrderSymbols(b, a));
        }
    }
}
