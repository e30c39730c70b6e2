using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Strategies;
using IxroLio.Strategy.Controls;
using Xunit;

namespace Tests.StrategyPanelAddUnderlying
{
    /// <summary>056: a new strategy's first underlying, added on the strategy panel (ctlStrategy.AddUnderlying, made as 033
    /// makes the panel): a symbol that asks for the Monte Carlo profit and
    /// loss by default turns the strategy's share columns into contract columns; another symbol leaves them.</summary>
    public class StrategyPanelAddUnderlyingTests
    {
        private const string FeedName = "X056FEED";

        // A connected feed answering nothing else.
        private sealed class FeedProxy : RealProxy
        {
            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "IsConnected" ? true
                    : call.MethodName == "get_DataFeedName" ? FeedName
                    : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AMonteCarloDefaultSymbolTurnsShareColumnsIntoContractColumns(bool monteCarloDefault)
        {
            var expected = monteCarloDefault
                ? new List<StrategyContext.Properties> { StrategyContext.Properties.Contracts, StrategyContext.Properties.ContractsValue }
                : new List<StrategyContext.Properties> { StrategyContext.Properties.Shares, StrategyContext.Properties.SharesValue };
            AvailableDataFeeds.DataFeeds[FeedName] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            try
            {
                var strategy = new StrategyContext();
                strategy.StrategyViewColumns = new List<StrategyContext.Properties> { StrategyContext.Properties.Shares, StrategyContext.Properties.SharesValue };
                var symbol = new SymbolSelection { Symbol = "X056U", ImportTicker = "X056U", DataFeed = FeedName, CategoryID = 1, UseMontecarloMaxProfitLossAsDefault = monteCarloDefault };
                using (var form = new Form { Width = 1100, Height = 700 })
                {
                    var panel = new ctlStrategy(ref strategy, ChainViewMode.Simple, true) { Dock = DockStyle.Fill };
                    form.Controls.Add(panel);
                    form.Show();
                    Application.DoEvents();
                    Assert.True(panel.AddUnderlying(symbol));
                    Assert.Equal(expected, strategy.StrategyViewColumns);
                    panel.Dispose();
                }
            }
            finally
            {
                AvailableDataFeeds.DataFeeds.Remove(FeedName);
            }
        }
    }
}
