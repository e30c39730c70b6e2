using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using garraTra;
using Xunit;

namespace Tests.PortfolioPositionsView
{
    /// <summary>002's portfolio view (garraTra.ctlPortfolio): on a form, it asks every connected feed for its open
    /// positions, lists them in its grid (symbol, account), values them from the quotes, sums the P/L, and re-sorts
    /// on a column header.</summary>
    [Collection("Book windows")]
    public class PortfolioViewTests : IDisposable
    {
        private const string FeedName = "M7PortfolioFeed";

        // A connected feed: keeps the open-positions request, names symbols by their ticker, records subscriptions.
        private sealed class FeedProxy : RealProxy
        {
            public readonly List<string> Subscribed = new List<string>();
            public OnGetAllOpenPositionsAsyncCompletedDelegate PositionsCallback;
            public Guid PositionsRequest;
            public ConcurrentDictionary<SymbolSelection, OpenPosition> Positions;

            public FeedProxy() : base(typeof(IDataFeed)) { }

            public IDataFeed Feed => (IDataFeed)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                switch (call.MethodName)
                {
                    case "get_DataFeedName": value = FeedName; break;
                    case "GetSymbolIdentification": value = ((SymbolSelection)call.Args[0]).Symbol; break;
                    case "Subscribe": Subscribed.Add(((SymbolSelection)call.Args[0]).Symbol); break;
                    case "GetAllOpenPositionsAsync":
                        var callback = PositionsCallback = (OnGetAllOpenPositionsAsyncCompletedDelegate)call.Args[0];
                        var request = PositionsRequest = Guid.NewGuid();
                        value = request;
                        // Once it holds positions, the feed answers each request from another thread, as a broker does.
                        var positions = Positions;
                        if (positions != null)
                            ThreadPool.QueueUserWorkItem(_ => { Thread.Sleep(50); callback(Feed, request, positions); });
                        break;
                }
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        private readonly FeedProxy feed = new FeedProxy();
        private readonly Form form = new Form { Width = 900, Height = 400 };
        private readonly ctlPortfolio view;

        public PortfolioViewTests()
        {
            AvailableDataFeeds.DataFeeds[FeedName] = feed.Feed;
            DataManager.ConnectedDataFeeds[FeedName] = feed.Feed;
            view = new ctlPortfolio { Dock = DockStyle.Fill };
            form.Controls.Add(view);
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            AvailableDataFeeds.DataFeeds.Remove(FeedName);
            DataManager.ConnectedDataFeeds.TryRemove(FeedName, out _);
        }

        private T Field<T>(string name) => (T)typeof(ctlPortfolio).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);

        private beeSuperGrid Grid => Field<beeSuperGrid>("grid");

        private GridColumn Column(string key) =>
            Grid.PrimaryGrid.Columns.Cast<GridColumn>().Single(c => ((GenericColumnTag)c.Tag).columnID.ToString() == key);

        private static bool PumpUntil(Func<bool> done, int ms = 15000)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (done())
                    return true;
                Thread.Sleep(20);
            }
            return done();
        }

        // The symbols of the grid's rows in their order, as the view shows them.
        private string[] ShownSymbols()
        {
            Grid.Refresh();
            var symbol = Column("Symbol");
            return Grid.PrimaryGrid.Rows.OfType<GridRow>().Select(r => r.Cells[symbol].FormattedValue).ToArray();
        }

        private static SymbolSelection Selection(string symbol, string account) =>
            new SymbolSelection { Symbol = symbol, DataFeed = FeedName, BrokerOrderParameters = new BrokerOrderParameters { AccountString = account } };

        // The feed answers the view's request with two positions: AAPL valued from its quotes (no broker result),
        // MSFT with the broker's result.
        private void AnswerPositions()
        {
            Assert.NotNull(feed.PositionsCallback);
            SymbolSelection aapl = Selection("AAPL", "U1"), msft = Selection("MSFT", "U2");
            TickCache.ProcessTick(new Tick(aapl, 0, DateTime.Now, 0, 56, 54, 0, 0));
            var positions = new ConcurrentDictionary<SymbolSelection, OpenPosition>();
            positions[msft] = new OpenPosition { Quantity = 5, AveragePrice = 200, ProfitLoss = -30 };
            positions[aapl] = new OpenPosition { Quantity = 10, AveragePrice = 50, ProfitLoss = double.NaN };
            feed.Positions = positions;
            feed.PositionsCallback(feed.Feed, feed.PositionsRequest, positions);
            Assert.True(PumpUntil(() => ShownSymbols().Length == 2));
        }

        [Fact]
        public void OpenPositions_AreListedWithAccountsAndTheirProfitSummed()
        {
            AnswerPositions();

            var account = Column("Account");
            var rows = Grid.PrimaryGrid.Rows.OfType<GridRow>().ToArray();
            var shown = rows.ToDictionary(r => r.Cells[Column("Symbol")].FormattedValue, r => r.Cells[account].FormattedValue);
            Assert.Equal("U1", shown["AAPL"]);
            Assert.Equal("U2", shown["MSFT"]);
            Assert.Equal(new[] { "AAPL", "MSFT" }, feed.Subscribed.OrderBy(s => s));

            // The refresh values AAPL at the mid quote (10 x 55 against a cost of 10 x 50 = +50) and takes MSFT's -30
            // from the broker: the total shows +20.
            var total = Field<Label>("countLabel");
            Assert.True(PumpUntil(() => total.Text == "20"), total.Text);
        }

        [Fact]
        public void ColumnHeaderSort_OrdersRowsAndSecondClickReverses()
        {
            AnswerPositions();

            var symbol = Column("Symbol");
            Grid.PrimaryGrid.SetSort(symbol, SortDirection.Ascending);
            Assert.True(PumpUntil(() => ShownSymbols().SequenceEqual(new[] { "AAPL", "MSFT" })), string.Join(",", ShownSymbols()));
            Assert.Equal(SortIndicator.Ascending, symbol.SortIndicator);

            Grid.PrimaryGrid.SetSort(symbol, SortDirection.Ascending);
            Assert.True(PumpUntil(() => ShownSymbols().SequenceEqual(new[] { "MSFT", "AAPL" })), string.Join(",", ShownSymbols()));
            Assert.Equal(SortIndicator.Descending, symbol.SortIndicator);
        }
    }
}
