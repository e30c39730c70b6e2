using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.UI;
using Xunit;
using HedgeMode = galdaLio.Strategies.HedgeMode;

namespace Tests.HedgeSettingsTab
{
    /// <summary>050: the general tab of the hedging view's settings panel (HedgeSettingsPanel2 makes it and hands it the
    /// strategy), opened on a form over a strategy whose underlying holds an option chain. The view ctlViewHedging and
    /// HedgeSettingsPanel2 do not open yet: their sub-panels' resource sets are not in the source.</summary>
    public class HedgeSettingsTabTests
    {
        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        private static StrategyContext MakeStrategy()
        {
            DateTime expiry = DateTime.UtcNow.Date.AddDays(30);
            var chain = new OptionChain();
            foreach (var series in new[] { OptionSeries.CALL, OptionSeries.PUT })
                chain.Add(new OptionChainElement { Expiry = expiry, Strike = 100.0, Series = series, Symbol = new SymbolSelection { TradingClass = "HVT" } });
            var underlying = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "HVTEST" });
            underlying.SetOptionsChain(chain);
            underlying.Last = 100.0;
            var strategy = new StrategyContext();
            Assert.True(strategy.AddSecurity(underlying));
            strategy.Calculate(DateTime.Today);
            return strategy;
        }

        [Fact]
        public void TheAutoHedgeModeListShowsTheStrategysModeAndWritesThePickedOne()
        {
            var strategy = MakeStrategy();
            strategy.Settings.HedgeMode = HedgeMode.None;
            var type = Type.GetType("Hedging.Controls.HedgeSettingsPanel, 050_Hedging", true);
            using (var form = new Form { Width = 600, Height = 400 })
            {
                var panel = (AbstractPartControl)Activator.CreateInstance(type, true);
                panel.Dock = DockStyle.Fill;
                form.Controls.Add(panel);
                form.Show();
                panel.Strategy = strategy;
                panel.FullRedraw();

                var modes = (ComboBoxEx)Field(panel, "cboAutohedgeModes");
                var items = modes.Items.Cast<ComboItem>().ToList();
                Assert.Equal(2, items.Count);
                Assert.Equal(HedgeMode.None, (HedgeMode)items[0].Value);
                Assert.Equal(HedgeMode.FairRate, (HedgeMode)items[1].Value);
                Assert.Same(items[0], modes.SelectedItem);

                modes.SelectedItem = items[1];
                Assert.Equal(HedgeMode.FairRate, strategy.Settings.HedgeMode);
                Assert.Equal(HedgeMode.FairRate, strategy.AutoHedgeMode);
            }
        }
    }
}
