using System;
using System.IO;
using DataFeed;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using Xunit;

namespace Tests.StrategyViewerLoader
{
    /// <summary>The offline strategy viewer's job: a strategy saved with 027 opens offline with the snapshot the viewer draws.</summary>
    public class StrategyViewerLoaderTests
    {
        [Fact]
        public void SavedStrategyOpensOfflineWithItsSnapshotAndCloses()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            var call = new OptionBlackScholesCall(null, new SymbolSelection());
            call.Strike = 100;
            call.FixedVolatility = 20;
            call.ExpiryDate = new DateTime(2030, 6, 21);
            call.Underlying = stock;
            Assert.True(strategy.AddSecurity(call));
            Assert.NotNull(call.AddTrade(1, TradeLimitPrice.USER_DEFINED_PRICE, 5));
            strategy.Calculate(DateTime.Today);
            string file = Path.Combine(Path.GetTempPath(), "StrategyViewer_" + Guid.NewGuid().ToString("N") + ".strategy");
            try
            {
                Assert.True(strategy.SaveToFile(file, false));

                // The viewer's loader: StrategiesManagement.OpenStrategyFile(file, offline: true).
                StrategyContext opened = StrategiesManagement.OpenStrategyFile(file, true);
                Assert.NotNull(opened);
                StrategyContextSnapshot snapshot = opened.CurrentSnapshot;
                Assert.NotNull(snapshot);
                Assert.Equal(100, snapshot.MainUnderlyingLastPrice);
                Assert.NotEmpty(snapshot.StrategyProperties);
                // The payoff curve the segment draws comes back with the snapshot.
                Assert.True(snapshot.PayoffData.NumPoints > 0);
                // The trades view sorts and highlights by each trade's edit time (DTEdt).
                foreach (var trade in snapshot.TradesProperties.Values)
                    Assert.IsType<DateTime>(trade[galdaLio.Trades.Trade.Properties.DTEdt].ElementValue);

                // The viewer closes the file once it holds the snapshot.
                Assert.True(StrategiesManagement.CloseStrategyFile(opened));
                Assert.False(StrategiesManagement.CloseStrategyFile(opened));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SnapshotPropertyGridsBuildTheirColumns()
        {
            // The viewer's properties and legs views build their columns from the strategy's and the security's tables.
            var strategyPanel = new DevComponents.DotNetBar.SuperGrid.GridPanel();
            StrategyContext.CreateGridColumns(strategyPanel);
            Assert.Contains(strategyPanel.Columns, c => c.HeaderText == "Strategy Name");
            var legsPanel = new DevComponents.DotNetBar.SuperGrid.GridPanel();
            galdaLio.Security.CreateGridColumns(legsPanel);
            Assert.NotEmpty(legsPanel.Columns);
        }
    }
}
