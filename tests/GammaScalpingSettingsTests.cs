using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.UI;
using Xunit;

namespace Tests.GammaScalpingSettings
{
    /// <summary>049: the gamma scalping panel, opened on a form over a strategy whose underlying holds an option chain.</summary>
    public class GammaScalpingPanelTests
    {
        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        private static StrategyContext MakeStrategy()
        {
            DateTime expiry = DateTime.UtcNow.Date.AddDays(30);
            var chain = new OptionChain();
            foreach (var series in new[] { OptionSeries.CALL, OptionSeries.PUT })
                chain.Add(new OptionChainElement { Expiry = expiry, Strike = 100.0, Series = series, Symbol = new SymbolSelection { TradingClass = "GSP" } });
            var underlying = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "GSPTEST" });
            underlying.SetOptionsChain(chain);
            underlying.Last = 100.0;
            var strategy = new StrategyContext();
            Assert.True(strategy.AddSecurity(underlying));
            strategy.Calculate(DateTime.Today);
            return strategy;
        }

        [Fact]
        public void ThePanelShowsTheStrategysGammaScalpingSettingsAndWritesTheEditedOnesBack()
        {
            var strategy = MakeStrategy();
            GammaScalping scalping = strategy.GammaScalping;
            scalping.HighlightStatus = true;
            var type = Type.GetType("GammaScalpingControls.GammaScalpingPanel, 049_GammaScalpingControls", true);
            using (var form = new Form { Width = 600, Height = 700 })
            {
                var panel = (AbstractPartControl)Activator.CreateInstance(type);
                panel.Dock = DockStyle.Fill;
                form.Controls.Add(panel);
                form.Show();
                panel.Strategy = strategy;
                Assert.Same(strategy, panel.Strategy);
                // A highlighted status is cleared when the panel takes the strategy, and the panel counts ten refresh ticks.
                Assert.False(scalping.HighlightStatus);
                var bundle = Field(panel, "gridState");
                Assert.Equal(10, (int)Field(bundle, "Counter"));

                // A full redraw enables the panel on the strategy's settings and lists its tradable underlying, which becomes the
                // one traded; the two command entries follow it. Nothing is started, so the levels grid stays empty.
                scalping.NumLevels = 4;
                panel.FullRedraw();
                Assert.True(panel.Enabled);
                Assert.Equal(4, ((IntegerInput)Field(panel, "levelsInput")).Value);
                var underlyings = (ComboBoxEx)Field(panel, "multiplierCombo");
                Underlying underlying = strategy.Securities.OfType<Underlying>().Single();
                Assert.Equal(3, underlyings.Items.Count);
                Assert.Same(underlying, underlyings.Items[0]);
                Assert.Equal(0, underlyings.SelectedIndex);
                Assert.Same(underlying, scalping.TradeUnderlying);
                Assert.Empty(((DevComponents.DotNetBar.SuperGrid.SuperGridControl)Field(bundle, "SuggestionGrid")).PrimaryGrid.Rows);

                // The levels box writes the number of levels; the multiplier list holds every multiplier and writes the picked one.
                ((IntegerInput)Field(panel, "levelsInput")).Value = 7;
                Assert.Equal(7, scalping.NumLevels);
                var multipliers = (ComboBoxEx)Field(bundle, "SymbolComboBox");
                var values = multipliers.Items.Cast<beeUI.ComboItem>().Select(i => (GammaScalpingLevelsMultiplier)i.Value).ToList();
                Assert.Equal(Enum.GetNames(typeof(GammaScalpingLevelsMultiplier)), values.Select(v => v.ToString()));
                multipliers.SelectedIndex = values.IndexOf(GammaScalpingLevelsMultiplier.Divide3);
                Assert.Equal(GammaScalpingLevelsMultiplier.Divide3, scalping.Multiplier);

                // The e-mail box and the alert sound box write theirs.
                ((CheckBoxX)Field(panel, "emailCheckBox")).Checked = true;
                Assert.True(scalping.NotifyViaEMail);
                ((TextBoxX)Field(panel, "alertSoundTextBox")).Text = "alert.wav";
                Assert.Equal("alert.wav", scalping.AlertSound);

                Assert.False(scalping.Started);
            }
        }
    }
}
