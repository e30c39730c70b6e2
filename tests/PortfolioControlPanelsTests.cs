using System;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using Xunit;

namespace Tests.PortfolioControlPanels
{
    /// <summary>Job of 053: the portfolio's correlation panel lists the underlyings of its strategies and writes the chosen main underlying back.</summary>
    public class PortfolioCorrelationPanelTests
    {
        // PortfolioCharts.PortfolioPanel is internal to 053; it is reached through its public methods.
        private static readonly Type PanelType = Assembly.Load("053_PortfolioCharts").GetType("PortfolioCharts.PortfolioPanel", true);

        // A portfolio of two strategies, each holding one stock trade.
        internal static PortfolioData TwoTradePortfolio()
        {
            var portfolio = new PortfolioData();
            foreach (var symbol in new[] { "MSFT", "AAPL" })
            {
                var strategy = new StrategyContext();
                var stock = new UnderlyingStock(null, new SymbolSelection { Symbol = symbol });
                Assert.True(strategy.AddSecurity(stock));
                stock.Last = 100;
                Assert.NotNull(stock.AddTrade(10, TradeLimitPrice.USER_DEFINED_PRICE, 100));
                // Calculating the strategy settles its main underlying, as the program does before showing it.
                strategy.Calculate(DateTime.Today);
                portfolio.Strategies[symbol] = strategy;
            }
            return portfolio;
        }

        private static T Field<T>(Control panel, string name)
            => (T)PanelType.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);

        [Fact]
        public void ChosenUnderlyingOfATwoTradePortfolioIsWrittenBack()
        {
            var portfolio = TwoTradePortfolio();
            using (var form = new Form { Width = 500, Height = 300 })
            {
                var panel = (Control)Activator.CreateInstance(PanelType, true);
                panel.Dock = DockStyle.Fill;
                form.Controls.Add(panel);
                form.Show();
                PanelType.GetMethod("SetPortfolio").Invoke(panel, new object[] { portfolio });
                Application.DoEvents();

                var combo = Field<ComboBox>(panel, "comboUnderlying");
                Assert.Equal(new[] { "AAPL", "MSFT" }, combo.Items.Cast<object>().Select(o => o.ToString()).ToArray());
                // Correlation starts off: applying keeps it off with no main underlying.
                Assert.False(combo.Enabled);
                PanelType.GetMethod("ApplyCorrelationSettings").Invoke(panel, null);
                Assert.False(portfolio.UseCorrelationForMontecarloResults);
                Assert.Equal(string.Empty, portfolio.CorrelationMainUnderlying);

                Field<CheckBox>(panel, "checkBoxCorrelation").Checked = true;
                Assert.True(combo.Enabled);
                combo.SelectedIndex = 1;
                PanelType.GetMethod("ApplyCorrelationSettings").Invoke(panel, null);
                Assert.True(portfolio.UseCorrelationForMontecarloResults);
                Assert.Equal("MSFT", portfolio.CorrelationMainUnderlying);
            }
        }
    }

    /// <summary>Jobs of 053's portfolio settings: the leg colours and commitment colours panels show the portfolio's colours and save the edits back.</summary>
    public class PortfolioColourSettingsTests
    {
        private static readonly Type PanelType = Assembly.Load("053_PortfolioCharts").GetType("PortfolioCharts.PortfolioLegColorsControl", true);

        [Fact]
        public void ShownLegColoursAreSavedBackToThePortfolio()
        {
            var portfolio = new PortfolioData();
            var legs = portfolio.ChartsViewSettings.Legs;
            legs.GridColor = Color.Olive;
            legs.NegativeValueColor = Color.Red;
            using (var panel = (Control)Activator.CreateInstance(PanelType, new object[] { portfolio }))
            {
                var grid = (DevComponents.DotNetBar.ColorPickerButton)PanelType.GetField("SelColGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                var positive = (DevComponents.DotNetBar.ColorPickerButton)PanelType.GetField("SelColPos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                Assert.Equal(Color.Olive, grid.SelectedColor);
                positive.SelectedColor = Color.Lime;
                PanelType.GetMethod("SaveLegColors").Invoke(panel, null);
                Assert.Equal(Color.Lime, legs.PositiveValueColor);
                Assert.Equal(Color.Red, legs.NegativeValueColor);
                Assert.Equal(Color.Olive, legs.GridColor);
            }
        }

        [Fact]
        public void ShownCommitmentColoursAreSavedBackToThePortfolio()
        {
            var type = Assembly.Load("053_PortfolioCharts").GetType("PortfolioCharts.QuickAlertsPanel", true);
            var portfolio = new PortfolioData();
            var commitment = portfolio.ChartsViewSettings.Commitment;
            commitment.NotesColor = Color.Teal;
            using (var panel = (Control)Activator.CreateInstance(type, new object[] { portfolio }))
            {
                var notes = (DevComponents.DotNetBar.ColorPickerButton)type.GetField("colorPickerNotes", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                var top = (DevComponents.DotNetBar.ColorPickerButton)type.GetField("colorPickerTop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                Assert.Equal(Color.Teal, notes.SelectedColor);
                top.SelectedColor = Color.Navy;
                type.GetMethod("SaveSettings").Invoke(panel, null);
                Assert.Equal(Color.Navy, commitment.BackgroundTopColor);
                Assert.Equal(Color.Teal, commitment.NotesColor);
            }
        }
    }

    /// <summary>Job of 053: the portfolio's main control opens on a portfolio of two trades as 033's AddPortfolioPanel opens it.</summary>
    public class PortfolioMainControlTests
    {
        [Fact]
        public void OpensOnATwoTradePortfolioWithOneStrategyRowEach()
        {
            var portfolio = PortfolioCorrelationPanelTests.TwoTradePortfolio();
            using (var form = new Form { Width = 1200, Height = 800 })
            {
                var control = new IxroLio.Portfolio.ctlIxroLioPortfolio(portfolio) { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                var grid = (DevComponents.DotNetBar.SuperGrid.SuperGridControl)control.Controls.Find("strategyGrid", true).Single();
                // The strategies grid fills on the control's refresh timer (every 2.5 s with strategies).
                for (int i = 0; i < 100 && grid.PrimaryGrid.Rows.Count < 2; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }

                Assert.Same(portfolio, control.Portfolio);
                var rows = grid.PrimaryGrid.Rows.Cast<DevComponents.DotNetBar.SuperGrid.GridRow>().ToList();
                var shown = rows.Select(r => ((Tuple<StrategyContext, SuspendedStrategyData>)r.Tag).Item1).ToList();
                Assert.Equal(2, shown.Count);
                Assert.True(new System.Collections.Generic.HashSet<StrategyContext>(shown).SetEquals(portfolio.Strategies.Values));
                // Each strategy's commitment column shows its 10 shares bought at 100.
                var commitment = grid.PrimaryGrid.Columns.Cast<DevComponents.DotNetBar.SuperGrid.GridColumn>()
                    .Single(c => Equals((c.Tag as beeUI.GenericColumnTag)?.columnID, StrategyContext.Properties.Commitment));
                Assert.All(rows, r => Assert.Contains(1000.0.ToString("N2"), Convert.ToString(r.Cells[commitment].Value)));
            }
        }
    }
    /// <summary>Job of 053: a positions panel of the portfolio grid (GridPartControl.ColumnGridPanel) lays out the chosen property columns.</summary>
    public class PositionColumnsPanelTests
    {
        private static readonly Type PanelType = Assembly.Load("053_PortfolioCharts").GetType("PortfolioCharts.GridPartControl+ColumnGridPanel", true);

        [Fact]
        public void ChosenColumnsFollowATaggedColumnThatHasNoProperty()
        {
            var panel = (DevComponents.DotNetBar.SuperGrid.GridPanel)Activator.CreateInstance(PanelType, new object[] { null, null });
            var free = new DevComponents.DotNetBar.SuperGrid.GridColumn { Tag = new beeUI.GenericColumnTag() };
            var name = new DevComponents.DotNetBar.SuperGrid.GridColumn { Tag = new beeUI.GenericColumnTag { columnID = galdaLio.Security.Properties.Name } };
            panel.Columns.Add(free);
            panel.Columns.Add(name);

            PanelType.GetMethod("ShowSelectedColumns", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(panel, new object[] { new System.Collections.Generic.List<galdaLio.Security.Properties> { galdaLio.Security.Properties.Name }, false });

            // The column with no property keeps the first slot; the chosen one is shown after it.
            Assert.True(free.Visible);
            Assert.True(name.Visible);
            Assert.Equal(1, name.DisplayIndex);
        }
    }
}
