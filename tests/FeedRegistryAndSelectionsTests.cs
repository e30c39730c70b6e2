using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DataFeed;
using Xunit;

namespace Tests.FeedRegistryAndSelections
{
    // 038_DataFeed: the feed registry (DataManager), the symbol selection (saving, identity, tick rounding).
    public class DataManagerTests : IDisposable
    {
        // A feed as the registry sees it: a name, its aliases, and events that can be subscribed.
        private sealed class FeedProxy : RealProxy
        {
            private readonly string name;
            private readonly IList<string> aliases;

            public FeedProxy(string name, IList<string> aliases) : base(typeof(IDataFeed)) { this.name = name; this.aliases = aliases; }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "get_DataFeedName" ? name
                    : call.MethodName == "get_AllDataFeedNames" ? aliases
                    : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        private static IDataFeed Feed(string name, params string[] aliases) => (IDataFeed)new FeedProxy(name, aliases).GetTransparentProxy();

        public void Dispose()
        {
            AvailableDataFeeds.DataFeeds.Remove("T038Feed");
            DataManager.ConnectedDataFeeds.Clear();
            DataManager.Terminate();
        }

        [Fact]
        public void AddedFeedIsFoundByNameAndBySymbolSelection()
        {
            var feed = Feed("T038Feed");
            DataManager.AddDataFeed(feed);

            Assert.Same(feed, AvailableDataFeeds.GetByName("T038Feed"));
            Assert.Same(feed, AvailableDataFeeds.GetBySymbolSelection(new SymbolSelection { Symbol = "ESZ6", DataFeed = "T038Feed" }));
            Assert.Null(AvailableDataFeeds.GetByName("T038Other"));
        }

        [Fact]
        public void ConnectedFeedAnswersForItsAliasesAndEmptyNames()
        {
            DataManager.ConnectedDataFeeds["T038Main"] = Feed("T038Main", "T038Alias");

            Assert.True(DataManager.IsConnected("T038Main"));
            Assert.True(DataManager.IsConnected("T038Alias"));
            Assert.True(DataManager.IsConnected(""));
            Assert.False(DataManager.IsConnected("T038Missing"));
            Assert.False(DataManager.CheckAllDataFeedsConnected(new List<string> { "T038Alias", "T038Missing" }));
            Assert.True(DataManager.CheckAllDataFeedsConnected(new List<string> { "T038Alias", "T038Main" }));
        }
    }

    public class SymbolSelectionTests
    {
        private static SymbolSelection SaveAndRead(SymbolSelection selection)
        {
            var ms = new MemoryStream();
            using (var bw = new BinaryWriter(ms))
            {
                selection.SaveBinaryWriter(bw);
                bw.Flush();
                using (var br = new BinaryReader(new MemoryStream(ms.ToArray())))
                    return SymbolSelection.ReadBinaryReader(br, false);
            }
        }

        [Fact]
        public void SavedSelectionReadsBackWithItsFields()
        {
            var selection = new SymbolSelection { Symbol = "ESZ6", Exchange = "CME", Currency = "USD", DataFeed = "T038NoFeed", Strike = 4500, PointValue = 50, Expiry = new DateTime(2026, 12, 18) };
            selection.BrokerOrderParameters.AccountString = "U123";

            var back = SaveAndRead(selection);

            Assert.NotNull(back);
            Assert.Equal(selection, back);
            Assert.Equal("CME", back.Exchange);
            Assert.Equal("USD", back.Currency);
            Assert.Equal("T038NoFeed", back.DataFeed);
            Assert.Equal(4500, back.Strike);
            Assert.Equal(50, back.PointValue);
            Assert.Equal(new DateTime(2026, 12, 18), back.Expiry);
            Assert.Equal("U123", back.BrokerOrderParameters.AccountString);
        }

        [Fact]
        public void SelectionsAreEqualBySymbolAndAccountOnly()
        {
            var a = new SymbolSelection { Symbol = "ESZ6", Exchange = "CME", DataFeed = "T038NoFeed" };
            var b = new SymbolSelection { Symbol = "ESZ6", Exchange = "GLOBEX", DataFeed = "T038NoFeed" };
            var c = new SymbolSelection { Symbol = "ESZ6", DataFeed = "T038NoFeed" };
            c.BrokerOrderParameters.AccountString = "U999";

            Assert.True(a == b);
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            Assert.False(a == c);
            Assert.False(a == null);
        }

        [Fact]
        public void PriceIsRoundedToTheTickOfItsBand()
        {
            var selection = new SymbolSelection { Symbol = "ESZ6", DataFeed = "T038NoFeed" };
            selection.SetTicksMap(new SortedDictionary<double, double> { { 0, 0.01 }, { 10, 0.05 } });

            Assert.Equal(12.05, selection.RoundTick(12.03), 10);
            Assert.Equal(9.99, selection.RoundTick(9.991), 10);
            Assert.Equal(0.05, selection.GetMinTick(12));
            Assert.Equal(0.01, selection.GetMinTick(10));
        }

        [Fact]
        public void CopyKeepsTheOptionExerciseStyleAndCalcMethod()
        {
            var selection = new SymbolSelection { Symbol = "ESZ6", DataFeed = "T038NoFeed", OptionExerciseStyle = OptionClass.AMERICAN, OptionCalcMethod = OptionCalcMethod.BINOMIAL };

            var copy = selection.CreateCopy();

            Assert.Equal((OptionClass?)OptionClass.AMERICAN, copy.OptionExerciseStyle);
            Assert.Equal((OptionCalcMethod?)OptionCalcMethod.BINOMIAL, copy.OptionCalcMethod);
        }
    }

    public class SessionAndChainTests
    {
        [Fact]
        public void SessionPastMidnightHoldsATimeAfterMidnight()
        {
            var session = new ExchangeSession(new DateTime(2026, 3, 2, 22, 0, 0, DateTimeKind.Utc), new DateTime(2026, 3, 3, 2, 0, 0, DateTimeKind.Utc));

            Assert.True(session.IsInSession(new DateTime(2026, 3, 3, 1, 0, 0, DateTimeKind.Utc), 0));
            Assert.True(session.IsInSession(new DateTime(2026, 3, 2, 23, 0, 0, DateTimeKind.Utc), 0));
            Assert.False(session.IsInSession(new DateTime(2026, 3, 3, 10, 0, 0, DateTimeKind.Utc), 0));
        }

        [Fact]
        public void RemovingExpiredOptionsKeepsThoseExpiringToday()
        {
            DateTime today = DateTime.UtcNow.Date;
            var chain = new OptionChain();
            chain.Add(new OptionChainElement { Expiry = today, Strike = 100.0, Series = OptionSeries.CALL, Symbol = new SymbolSelection { ImportTicker = "T038TODAY", TradingClass = "ABC" } });
            chain.Add(new OptionChainElement { Expiry = today.AddDays(-1), Strike = 100.0, Series = OptionSeries.CALL, Symbol = new SymbolSelection { ImportTicker = "T038PAST", TradingClass = "ABC" } });

            chain.RemoveExpiredOptions();

            Assert.Equal(1, chain.OptionsCount);
            Assert.Equal(new[] { today }, chain.GetExpiries("ABC"));
        }
    }

    public class BrokerOrderParametersTests
    {
        [Fact]
        public void ParametersWithoutCashAccountIdCompareWithoutThrowing()
        {
            var withoutId = new BrokerOrderParameters { Account = "U1" };
            withoutId.SetZenvirelCashAccount(null, "cash");
            var withId = new BrokerOrderParameters { Account = "U1" };
            withId.SetZenvirelCashAccount("C1", "cash");

            Assert.False(withoutId.Equals(withId));
            Assert.True(withoutId.Equals(withoutId.CreateCopy()));
        }
    }

    public class ChartSelectionFilterTests
    {
        private static ChartSelection Filtered(DateTime from, DateTime to) => new ChartSelection
        {
            SymbolSelection = new SymbolSelection { Symbol = "ESZ6", DataFeed = "T038NoFeed" },
            Periodicity = Periodicity.Minutely,
            Interval = 5,
            BarsCount = 10,
            FilterData = true,
            FilterDataFrom = from,
            FilterDataTo = to
        };

        [Fact]
        public void SameFilterHoursOnAnotherDayGiveTheSameRequestId()
        {
            var monday = Filtered(new DateTime(2026, 1, 5, 9, 0, 0), new DateTime(2026, 1, 5, 17, 30, 0));
            var tuesday = Filtered(new DateTime(2026, 1, 6, 9, 0, 0), new DateTime(2026, 1, 6, 17, 30, 0));

            Assert.Equal(monday.GetHistoricalRequestID(), tuesday.GetHistoricalRequestID());
        }

        [Fact]
        public void CachedBarsKeepThePartOfANightWindowAfterMidnight()
        {
            var type = typeof(ChartSelection).Assembly.GetType("App.Charting.BarAggregation", true);
            object aggregation = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
            var serie = new BarSerie();
            serie.SetFromList(new List<Bar>
            {
                new Bar(new DateTime(2026, 1, 5, 23, 0, 0), 1, 1, 1, 1, 10),
                new Bar(new DateTime(2026, 1, 6, 1, 0, 0), 2, 2, 2, 2, 10),
                new Bar(new DateTime(2026, 1, 6, 10, 0, 0), 3, 3, 3, 3, 10)
            });
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            type.GetField("barSerie", flags).SetValue(aggregation, serie);
            var selection = Filtered(new DateTime(2026, 1, 5, 22, 0, 0), new DateTime(2026, 1, 6, 6, 0, 0));

            var result = (BarSerie)type.GetMethod("LoadBars", flags).Invoke(aggregation, new object[] { selection });

            Assert.Equal(new[] { 23, 1 }, result.GetBarList().Select(bar => bar.Date.Hour).ToArray());
        }
    }
}
