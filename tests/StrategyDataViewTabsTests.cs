using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Strategy.UI;
using IxroLio.UI.Controls;
using Xunit;

namespace Tests.StrategyDataViewTabs
{
    // 057's strategy data view (IxroLio.Strategy.UI.CtlStrategyDataCompound) opened on a Form under Xvfb with a call
    // bought twice at 4.5 and sold twice at 6 on a stock at 100: the legs tab shows the strategy's legs, the notes tab
    // its notes (typing writes them back), and the daily realized tab, built when it is opened, a row per realized day.
    public class StrategyDataViewTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        private static void Pump()
        {
            for (int i = 0; i < 5; i++)
                Application.DoEvents();
        }

        [Fact]
        public void LegsNotesAndDailyRealizedShowTheStrategy()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "XYZ" });
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            var call = new OptionBlackScholesCall(null, new SymbolSelection());
            call.Strike = 100;
            call.FixedVolatility = 20;
            call.ExpiryDate = DateTime.Today.AddDays(60);
            call.Underlying = stock;
            Assert.True(strategy.AddSecurity(call));
            Assert.NotNull(call.AddTrade(2, TradeLimitPrice.USER_DEFINED_PRICE, 4.5));
            Assert.NotNull(call.AddTrade(-2, TradeLimitPrice.USER_DEFINED_PRICE, 6));
            strategy.Calculate(DateTime.Today);
            strategy.Notes = "hedge below 95";

            using (var form = new Form { Width = 1100, Height = 400 })
            {
                var view = new CtlStrategyDataCompound { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.Strategy = strategy;
                view.FullRedraw();

                Assert.Equal(2, view.Legs.RowCount);
                var notes = Field<TextBoxX>(view, "txtNotes");
                Assert.Equal("hedge below 95", notes.Text);
                notes.Text = "roll in May";
                Assert.Equal("roll in May", strategy.Notes);

                var tabs = Field<SuperTabControl>(view, "tabControl");
                tabs.SelectedTabIndex = 5;
                Pump();
                var daily = Field<CtlDailyRealizedGeneric>(view, "dailyRealizedControl");
                Assert.NotNull(daily);
                Assert.Same(Field<SuperTabControlPanel>(view, "thirdTabPanel"), daily.Parent);
                var grid = Field<object>(daily, "gridHost");
                var superGrid = (SuperGridControl)grid.GetType().GetField("Grid", Any).GetValue(grid);
                Assert.Equal(strategy.GetDailyRealized().Count, superGrid.PrimaryGrid.Rows.Count);
                Assert.Equal(DateTime.Today, ((GridRow)superGrid.PrimaryGrid.Rows[0]).Cells[0].Value);

                // Leaving the tab takes the daily view down (its disposal is posted to the form).
                tabs.SelectedTabIndex = 0;
                Pump();
                Assert.Null(Field<CtlDailyRealizedGeneric>(view, "dailyRealizedControl"));
                Assert.True(daily.IsDisposed);
                form.Close();
            }
        }

        [Fact]
        public void OrderManagerLayoutFollowsTheOpenOrderManagerAndTakesALayoutFilledInPlace()
        {
            using (var form = new Form { Width = 1100, Height = 400 })
            {
                var view = new CtlStrategyDataCompound { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                // The order manager tab's control, as InnerShowOrderManagerControl puts it there (its legend left as is).
                var orderManager = new ctlOrderManager { Dock = DockStyle.Fill };
                view.GetType().GetField("_orderManager", Any).SetValue(view, orderManager);
                Field<SuperTabControlPanel>(view, "tabOrdersPanel").Controls.Add(orderManager);
                Pump();

                // The columns are changed in the open order manager, then the layout is read for saving.
                orderManager.SetCurrentLayout(new System.Collections.Generic.List<int> { 5, 4, 12 });
                Assert.Equal(new[] { 5, 4, 12 }, orderManager.GetCurrentLayout());
                Assert.Equal(new[] { 5, 4, 12 }, view.OrderManagerLayout);

                // A stored layout is loaded the way the strategy panels do it: filled in place, then applied.
                var loaded = new[] { 7, 14, 3 };
                view.OrderManagerLayout.Clear();
                view.OrderManagerLayout.AddRange(loaded);
                Assert.Equal(loaded, view.OrderManagerLayout);
                view.NotifyLayoutChanged();
                Assert.Equal(loaded, orderManager.GetCurrentLayout());
                Assert.Equal(loaded, view.OrderManagerLayout);
                form.Close();
            }
        }
    }
}
