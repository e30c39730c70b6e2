using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using App.Charting;
using DataFeed;
using Xunit;

namespace Tests.PairLegFeedSubscription
{
    // 024_lorriTix: a pair leg's feed subscriber (ChartFeedSubscriber, what CointegrationPair.Start subscribes): the feed's
    // quotes of its symbol extend the leg's bar series, and the symbol's tick size gives its price precision.
    public class ChartFeedSubscriberTests
    {
        // A feed as the subscriber sees it: a fixed tick size, the quote handler it attaches, the symbols (un)subscribed.
        sealed class FeedProxy : RealProxy
        {
            public double MinTick;
            public NewQuoteHandler Handler;
            public List<string> Calls = new List<string>();

            public FeedProxy(double minTick) : base(typeof(IDataFeed)) { MinTick = minTick; }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                Calls.Add(call.MethodName);
                if (call.MethodName == "GetMinTick") value = MinTick;
                else if (call.MethodName == "add_OnNewQuote") Handler += (NewQuoteHandler)call.Args[0];
                else if (call.MethodName == "remove_OnNewQuote") Handler -= (NewQuoteHandler)call.Args[0];
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        static ChartSelection Selection(string symbol) =>
            new ChartSelection { SymbolSelection = new SymbolSelection { Symbol = symbol }, Periodicity = Periodicity.Daily, Interval = 1 };

        static BarSerie Serie() =>
            new BarSerie(Enumerable.Range(0, 5).Select(i => new Bar(new DateTime(2024, 1, 1).AddDays(i), 100 + i, 101 + i, 99 + i, 100.5 + i, 1000)).ToList());

        static Tick Quote(string symbol, double price, double volume) =>
            new Tick(new SymbolSelection { Symbol = symbol }, price, DateTime.Now, volume, 0, 0, 0, 0);

        [Fact]
        public void QuotesOfTheSymbolOpenOneNewBarAndMergeIntoIt()
        {
            var feed = new FeedProxy(0.01);
            var leg = new ChartFeedSubscriber((IDataFeed)feed.GetTransparentProxy(), Selection("AAA"), Serie());
            leg.Subscribe(false);
            Assert.NotNull(feed.Handler);

            feed.Handler(Quote("AAA", 101.5, 10));
            feed.Handler(Quote("AAA", 103, 5));
            feed.Handler(Quote("BBB", 500, 7));     // another symbol's quote
            feed.Handler(Quote("AAA", 0, 9));       // no price
            feed.Handler(Quote("AAA", 99, 7));

            Assert.Equal(6, leg.barSeries.Count);
            BarInterface bar = leg.barSeries.GetLastItem();
            Assert.Equal(101.5, bar.Open);
            Assert.Equal(103, bar.High);
            Assert.Equal(99, bar.Low);
            Assert.Equal(99, bar.Close);
            Assert.Equal(22, bar.Volume);
            Assert.True(bar.Date > DateTime.Now && bar.Date <= DateTime.Now.AddDays(1));
            Assert.Equal(new DateTime(2024, 1, 5), leg.barSeries.GetItem(4).Date);
            Assert.Equal(104.5, leg.barSeries.GetItem(4).Close);
        }

        [Fact]
        public void PrecisionFollowsTickSizeAndLastReleaseUnsubscribes()
        {
            Assert.Equal(2, new ChartFeedSubscriber((IDataFeed)new FeedProxy(0.25).GetTransparentProxy(), Selection("AAA"), Serie()).Precision);
            Assert.Equal(1, new ChartFeedSubscriber((IDataFeed)new FeedProxy(0.1).GetTransparentProxy(), Selection("AAA"), Serie()).Precision);
            Assert.Equal(0, new ChartFeedSubscriber((IDataFeed)new FeedProxy(5).GetTransparentProxy(), Selection("AAA"), Serie()).Precision);

            var feed = new FeedProxy(0.01);
            var leg = new ChartFeedSubscriber((IDataFeed)feed.GetTransparentProxy(), Selection("AAA"), Serie());
            leg.Subscribe(true);                    // an analysis only counts a reference
            Assert.DoesNotContain("Subscribe", feed.Calls);
            leg.Subscribe(false);
            leg.Subscribe(false);                   // the feed subscription is made once
            Assert.Single(feed.Calls, c => c == "Subscribe");
            leg.ReleaseReference();
            leg.ReleaseReference();
            Assert.NotNull(leg.barSeries);
            Assert.DoesNotContain("UnSubscribe", feed.Calls);
            leg.ReleaseReference();
            Assert.Null(leg.barSeries);
            Assert.Null(feed.Handler);
            Assert.Contains("UnSubscribe", feed.Calls);
        }
    }
}
