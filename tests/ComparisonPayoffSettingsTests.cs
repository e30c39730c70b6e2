using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.Payoff.Controls;
using IxroLio.Payoff.Forms;
using Xunit;

namespace Tests.ComparisonPayoffSettings
{
    /// <summary>Job of 052: a right click on the comparison payoff chart opens its settings dialog; what OK takes from it
    /// reaches the chart.</summary>
    public class ComparisonPayoffSettingsTests
    {
        private static StrategyContext MakeStrategy(double strike, double qty, double price)
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            var call = new OptionBlackScholesCall(null, new SymbolSelection());
            call.Strike = strike;
            call.FixedVolatility = 20;
            call.ExpiryDate = DateTime.Today.AddDays(60);
            call.Underlying = stock;
            Assert.True(strategy.AddSecurity(call));
            Assert.NotNull(call.AddTrade(qty, TradeLimitPrice.USER_DEFINED_PRICE, price));
            strategy.Calculate(DateTime.Today);
            return strategy;
        }

        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static object Field(object o, string name) => o.GetType().GetField(name, Any).GetValue(o);

        [Fact]
        public void TheSettingsDialogOpenedByARightClickSetsTheChartAndKeepsOneStrategyShown()
        {
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var payoff = new ctlComparisonPayoff { Dock = DockStyle.Fill };
                form.Controls.Add(payoff);
                form.Show();
                payoff.WorkingStrategies = new List<StrategyContext> { MakeStrategy(105, 1, 2), null, null, null };
                payoff.Strategy = MakeStrategy(100, 1, 5);
                payoff.FullRedraw();
                int changed = 0;
                payoff.OnChartSettingsChanged += (s, e) => changed++;

                // In the dialog the user unticks every strategy, picks a new standard deviation colour and presses OK.
                bool seen = false;
                EventHandler user = null;
                user = (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<frmComparisonPayoffSettings>().FirstOrDefault();
                    if (dialog == null || !dialog.Visible)
                        return;
                    Application.Idle -= user;
                    seen = true;
                    var controls = Field(dialog, "infoBarData");
                    var page = Field(controls, "Resources");
                    var colours = Field(controls, "Layout");
                    CheckBoxX Box(string name) => (CheckBoxX)Field(page, name);
                    // It shows the chart's settings: the strategy and comparison strategies 2 and 3 are shown, 1 is not.
                    Assert.True(Box("OptionCheckOne").Checked);
                    Assert.False(Box("OptionCheckThree").Checked);
                    Assert.True(Box("OptionCheckFive").Checked);
                    Assert.True(Box("OptionCheckSeven").Checked);
                    foreach (var name in new[] { "OptionCheckOne", "OptionCheckThree", "OptionCheckFive", "OptionCheckSeven", "OptionCheckNine" })
                        Box(name).Checked = false;
                    ((ColorPickerButton)Field(colours, "VegaPicker")).SelectedColor = Color.Orange;
                    ((Button)Field(dialog, "ConfirmButton")).PerformClick();
                };
                Application.Idle += user;
                try
                {
                    var chart = (Chart)Field(payoff, "payoffChart");
                    typeof(Control).GetMethod("OnMouseUp", Any).Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0) });
                }
                finally
                {
                    Application.Idle -= user;
                }

                Assert.True(seen);
                Assert.Equal(1, changed);
                // No strategy left shown: the chart's own strategy is shown again, the compared one stays hidden.
                Assert.True(payoff.MainStrategyVisible);
                Assert.False(payoff.Strategy2Visible);
                Assert.False(payoff.Strategy3Visible);
                Assert.Equal(Color.Orange.ToArgb(), payoff.StdDevColor.ToArgb());
                var expiryLine = (StripLine)Field(payoff, "expiryStripLine");
                Assert.Equal(Color.Orange.ToArgb(), expiryLine.BorderColor.ToArgb());
            }
        }
    }
}
