using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using Xunit;

namespace Tests.IQFeedRules
{
    public class IQFeedTests
    {
        // The feed hands out its own login control and checks it through ValidateLoginParameters:
        // an empty product ID (user name) fails, both fields filled pass, another feed's control fails.
        [Fact]
        public void FeedLoginControlRejectsEmptyUserName()
        {
            bool[] results = new bool[3];
            Exception error = null;
            // Own thread: beeDialogs shows no modal window off the UI thread (no main form here).
            Thread thread = new Thread(() =>
            {
                try
                {
                    var feed = new global::IQFeed.IQFeed();
                    LoginControl login = feed.GetLoginControl();
                    var user = (TextBox)login.GetType().BaseType.GetField("loginText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(login);
                    var password = (TextBox)login.Controls.Find("uxPasswordText", true)[0];
                    user.Text = ""; password.Text = "secret";
                    results[0] = feed.ValidateLoginParameters(login);
                    user.Text = "PRODUCT";
                    results[1] = feed.ValidateLoginParameters(login);
                    results[2] = feed.ValidateLoginParameters(new LoginControl());
                }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            Assert.Null(error);
            Assert.False(results[0]);
            Assert.True(results[1]);
            Assert.False(results[2]);
        }

        // The feed leaves prices as they are: no rounding, next and previous tick are the price,
        // the minimum tick is one cent for a symbol and a tenth of a cent for a multi-leg symbol.
        [Fact]
        public void TickRulesKeepThePrice()
        {
            var feed = new global::IQFeed.IQFeed();
            var symbol = new SymbolSelection { Symbol = "AAPL" };
            var legs = new MultiLegSymbol();
            Assert.Equal(12.3456, feed.RoundTick(symbol, 12.3456));
            Assert.Equal(12.3456, feed.RoundTick(legs, 12.3456));
            Assert.Equal(12.3456, feed.GetNextTick(symbol, 12.3456));
            Assert.Equal(12.3456, feed.GetPrevTick(symbol, 12.3456));
            Assert.Equal(0.01, feed.GetMinTick(symbol, 12.3456));
            Assert.Equal(0.001, feed.GetMinTick(legs, 12.3456));
        }

        // Symbols compare by data feed name first, then by identifier; null sorts first.
        [Fact]
        public void SymbolComparisonOrdersByFeedThenIdentifier()
        {
            var feed = new global::IQFeed.IQFeed();
            var a = new SymbolSelection { Symbol = "MSFT", DataFeed = "A" };
            var b = new SymbolSelection { Symbol = "AAPL", DataFeed = "B" };
            var c = new SymbolSelection { Symbol = "AAPL", DataFeed = "A" };
            Assert.Equal(0, feed.CompareRealtimeSymbols(null, null));
            Assert.Equal(-1, feed.CompareRealtimeSymbols(null, a));
            Assert.Equal(1, feed.CompareRealtimeSymbols(a, null));
            Assert.True(feed.CompareRealtimeSymbols(a, b) < 0);
            Assert.True(feed.CompareRealtimeSymbols(a, c) > 0);
            Assert.Equal(0, feed.CompareRealtimeSymbols(c, new SymbolSelection { Symbol = "AAPL", DataFeed = "A" }));
            Assert.Equal(feed.CompareRealtimeSymbols(a, c), feed.CompareOrderSymbols(a, c));
        }
    }
}
