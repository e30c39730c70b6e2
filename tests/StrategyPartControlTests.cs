using System;
using System.Collections.Generic;
using System.Reflection;
using DevComponents.DotNetBar.SuperGrid;
using Xunit;

namespace Tests.StrategyPartControlCases
{
    /// <summary>053: a legs panel of the strategies grid (StrategyPartControl.ActiveStrategyBinder) lays out the chosen property columns.</summary>
    public class StrategyLegsColumnsTests
    {
        private static readonly Type PanelType = Assembly.Load("053_PortfolioCharts").GetType("PortfolioCharts.StrategyPartControl+ActiveStrategyBinder", true);

        [Fact]
        public void ChosenColumnsFollowATaggedColumnThatHasNoProperty()
        {
            // The panel's own constructor needs the strategies grid around it; the grid panel part is
            // built alone and the panel's font set as the constructor sets it without a container.
            var panel = (GridPanel)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(PanelType);
            typeof(GridPanel).GetConstructor(Type.EmptyTypes).Invoke(panel, null);
            PanelType.GetField("gridFont", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, new System.Drawing.Font("Arial", 9f));
            var free = new GridColumn { Tag = new beeUI.GenericColumnTag() };
            var name = new GridColumn { Tag = new beeUI.GenericColumnTag { columnID = galdaLio.Security.Properties.Name } };
            panel.Columns.Add(free);
            panel.Columns.Add(name);

            PanelType.GetMethod("ConfigureColumns", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(panel, new object[] { new List<galdaLio.Security.Properties> { galdaLio.Security.Properties.Name }, false });

            // The column with no property keeps the first slot; the chosen one is shown after it.
            Assert.True(free.Visible);
            Assert.True(name.Visible);
            Assert.Equal(1, name.DisplayIndex);
        }
    }

    /// <summary>053: the strategies grid's command opens the underlying chart of every selected strategy.</summary>
    public class StrategyUnderlyingChartsTests
    {
        [Fact]
        public void AStrategyWithNoSymbolInTheMiddleLeavesTheLaterChartsOpening()
        {
            var type = Assembly.Load("053_PortfolioCharts").GetType("PortfolioCharts.StrategyPartControl", true);
            var pairType = type.Assembly.GetType("PortfolioCharts.SuspendedStrategyPair", true);
            var pairs = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(pairType));
            foreach (var symbol in new[] { "MSFT", null, "AAPL" })
            {
                var strategy = new galdaLio.Strategies.StrategyContext();
                var stock = new galdaLio.Underlyings.UnderlyingStock(null, symbol == null ? null : new DataFeed.SymbolSelection { Symbol = symbol });
                Assert.True(strategy.AddSecurity(stock));
                strategy.Calculate(DateTime.Today);
                pairs.Add(Activator.CreateInstance(pairType, new object[] { symbol ?? "none", strategy, null }));
            }
            var opened = new List<string>();
            IxroLio.UI.GlobalEvents.OnOpenUnderlyingChartDelegate onOpen = (id, selection) => opened.Add(selection.Symbol);
            IxroLio.UI.GlobalEvents.OnOpenUnderlyingChart += onOpen;
            try
            {
                using (var control = (System.Windows.Forms.Control)Activator.CreateInstance(type, true))
                {
                    var host = type.GetField("gridHost", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                    host.GetType().GetField("ItemList", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(host, pairs);
                    type.GetMethod("OpenUnderlyingCharts", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { null, EventArgs.Empty });
                }
            }
            finally
            {
                IxroLio.UI.GlobalEvents.OnOpenUnderlyingChart -= onOpen;
            }
            Assert.Equal(new[] { "MSFT", "AAPL" }, opened.ToArray());
        }
    }
}
