using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using GammaExposureCharts;
using OpenInterestCharts;
using galdaLio.Strategies;
using Xunit;

namespace Tests.StrikeChartsAndAcquisitionDialog
{
    /// <summary>048: the gamma exposure by strike chart opens on a form and takes a strategy whose underlying holds a chain.</summary>
    public class GammaExposureStrikesChartTests
    {
        [Fact]
        public void TheStrikesChartTakesTheStrategyAndTitlesItsUnderlying()
        {
            var symbol = new SymbolSelection { ImportTicker = "GEXTEST" + Guid.NewGuid().ToString("N") };
            Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.Run(symbol, () =>
            {
                DateTime expiry = DateTime.UtcNow.Date.AddDays(10);
                var underlying = Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.MakeUnderlying(symbol,
                    (expiry, 100.0, OptionSeries.CALL, 10000.0, 0.02),
                    (expiry, 90.0, OptionSeries.PUT, 4000.0, 0.05));
                underlying.Last = 100.0;
                underlying.Name = "Gamma Test Stock";
                var strategy = new StrategyContext();
                Assert.True(strategy.AddSecurity(underlying));
                strategy.Calculate(DateTime.Today);
                using (var form = new Form { Width = 800, Height = 500 })
                {
                    var control = new GammaExposureChartControl2 { Dock = DockStyle.Fill };
                    form.Controls.Add(control);
                    form.Show();
                    var chart = (Chart)typeof(GammaExposureChartControl2).GetField("chart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(control);
                    // Handing the control a strategy titles the chart with its underlying; a redraw, as its host makes, loads
                    // the expiry list (GammaExposureByStrike, whose SQL is in an encoded table not in the source: none here).
                    control.Strategy = strategy;
                    control.FastRedraw();
                    Application.DoEvents();
                    Assert.Same(strategy, control.Strategy);
                    Assert.Equal("Gamma Test Stock", chart.Titles[0].Text);
                    control.Dispose();
                }
                // The expiry lookup opened a database under a name made of empty decoded parts and the symbol's identifier.
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                System.IO.File.Delete(IxroLio.GammaExposure.Classes.GammaExposureData.GetAppDataPath() + GammaExposurePanel.GetSymbolIdentifier(symbol));
            });
        }
    }
}

namespace Tests.StrikeChartsAndAcquisitionDialog
{
    /// <summary>051: the option pain chart opens on a form and plots, per strike, what calls and puts of the first expiry pay.</summary>
    public class OptionPainChartTests
    {
        [Fact]
        public void TheChartPlotsTheFirstExpirysCallAndPutPainPerStrike()
        {
            var symbol = new SymbolSelection { ImportTicker = "OIPTEST" + Guid.NewGuid().ToString("N"), TradingClass = "ABC" };
            Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.Run(symbol, () =>
            {
                DateTime near = DateTime.UtcNow.Date.AddDays(30), far = DateTime.UtcNow.Date.AddDays(60);
                // Multiplier 100: near calls 2/10/5 and puts 4/6/3 contracts at 90/100/110; the far expiry's 500 calls at 90 are not shown.
                var underlying = Tests.OptionAnalyticsAndWorkflow.GammaExposureTests.MakeUnderlying(symbol,
                    (near, 90.0, OptionSeries.CALL, 2.0, 0.0), (near, 100.0, OptionSeries.CALL, 10.0, 0.0), (near, 110.0, OptionSeries.CALL, 5.0, 0.0),
                    (near, 90.0, OptionSeries.PUT, 4.0, 0.0), (near, 100.0, OptionSeries.PUT, 6.0, 0.0), (near, 110.0, OptionSeries.PUT, 3.0, 0.0),
                    (far, 90.0, OptionSeries.CALL, 500.0, 0.0));
                underlying.Last = 100.0;
                var strategy = new StrategyContext();
                Assert.True(strategy.AddSecurity(underlying));
                strategy.Calculate(DateTime.Today);
                using (var form = new Form { Width = 800, Height = 500 })
                {
                    var control = new OpenInterestChartControl { Dock = DockStyle.Fill };
                    form.Controls.Add(control);
                    form.Show();
                    // Handing the control a strategy and redrawing it, as its host does, lists the stored expiries and picks the first.
                    control.Strategy = strategy;
                    control.FastRedraw();
                    Application.DoEvents();
                    var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    var view = typeof(OpenInterestChartControl).GetField("chartView", flags).GetValue(control);
                    var chart = (Chart)view.GetType().GetField("ChartView", flags).GetValue(view);
                    double[] X(int series) => chart.Series[series].Points.Select(p => p.XValue).ToArray();
                    double[] Y(int series) => chart.Series[series].Points.Select(p => p.YValues[0]).ToArray();
                    Assert.Equal(new[] { 90.0, 100.0, 110.0 }, X(0));
                    // At 90 the 100 and 110 puts pay 10 x 600 + 20 x 300; at 100 the 90 call 10 x 200 and the 110 put 10 x 300;
                    // at 110 the 90 and 100 calls 20 x 200 + 10 x 1000.
                    Assert.Equal(new[] { 0.0, 2000.0, 14000.0 }, Y(0));
                    Assert.Equal(new[] { 12000.0, 3000.0, 0.0 }, Y(1));
                    // A point's tooltip gives its pain total first and its strike last.
                    string tip = ((Tuple<double, double, string>)chart.Series[0].Points[1].Tag).Item3;
                    Assert.EndsWith(" @ Strike 100.00", tip);
                    control.Dispose();
                }
            });
        }
    }
}

namespace Tests.StrikeChartsAndAcquisitionDialog
{
    /// <summary>032: the acquisition dialog the gamma exposure and open interest views open lists a chain's expiries and hands back the ticked ones.</summary>
    public class AcquisitionParamsDialogTests
    {
        [Fact]
        public void TheDialogFiltersByTradingClassAndHandsBackTheTickedExpiriesByClass()
        {
            DateTime first = DateTime.UtcNow.Date.AddDays(10), second = DateTime.UtcNow.Date.AddDays(40);
            var chain = new OptionChain();
            foreach (var (tradingClass, expiry) in new[] { ("ABC", first), ("ABC", second), ("XYZ", first) })
                foreach (var series in new[] { OptionSeries.CALL, OptionSeries.PUT })
                    chain.Add(new OptionChainElement { Expiry = expiry, Strike = 100.0, Series = series, Symbol = new SymbolSelection { TradingClass = tradingClass } });
            using (var dialog = new beeTheoreticalsUI.Forms.frmAcquisitionParams(null, chain, null, 100.0))
            {
                dialog.Show();
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                T Field<T>(string name) => (T)typeof(beeTheoreticalsUI.Forms.frmAcquisitionParams).GetField(name, flags).GetValue(dialog);
                var rows = Field<DevComponents.DotNetBar.SuperGrid.SuperGridControl>("gridExpiries").PrimaryGrid.Rows.Cast<DevComponents.DotNetBar.SuperGrid.GridRow>().ToList();
                var tradingClasses = Field<DevComponents.DotNetBar.Controls.ComboBoxEx>("cmbAcquisitionParamsWhere");
                Assert.Equal(3, rows.Count);
                // Choosing a trading class shows only its expiries; the first entry ("Chain") shows them all again.
                tradingClasses.SelectedIndex = 2;
                Assert.Equal(new[] { "XYZ" }, rows.Where(r => r.Visible).Select(r => ((OptionChainTradingClassExpirySelection)r.Tag).TradingClass));
                tradingClasses.SelectedIndex = 0;
                Assert.All(rows, r => Assert.True(r.Visible));
                // Tick the second ABC expiry and the XYZ one, then OK.
                foreach (var row in rows.Where(r => ((OptionChainTradingClassExpirySelection)r.Tag).Expiry == second || ((OptionChainTradingClassExpirySelection)r.Tag).TradingClass == "XYZ"))
                    row.Cells[0].Value = true;
                Field<DevComponents.DotNetBar.ButtonX>("btnAcquisitionParamsOK").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(new[] { "ABC", "XYZ" }, dialog.Result.Keys.OrderBy(k => k));
                Assert.Equal(new[] { second }, dialog.Result["ABC"]);
                Assert.Equal(new[] { first }, dialog.Result["XYZ"]);
                Assert.Equal(17, dialog.NumStrikes);
            }
        }
    }
}
