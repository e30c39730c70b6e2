using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Tools;
using PremiumIntelligenceUi;
using Xunit;

namespace Tests.MarketStrategyTheme
{
    /// <summary>059's market strategy panel (ribbon job 35) themes its payoff chart as ctlMontecarlo themes its price chart:
    /// the canvas as the second background colour and the text grey as the border.</summary>
    public class MarketStrategyThemeTests
    {
        private sealed class FeedProxy : RealProxy
        {
            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void ThePayoffChartTakesTheCanvasAsItsSecondBackgroundAndTheGreyBorder()
        {
            using (var form = new Form { Width = 900, Height = 600 })
            {
                var panel = new ctlMarketStrategy((IDataFeed)new FeedProxy().GetTransparentProxy(), new SymbolSelection { Symbol = "XYZ", Name = "XYZ Corp" }, Environment.CurrentDirectory) { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                Application.DoEvents();
                var view = (SymbolGridControl.ChartPanelControls)typeof(ctlMarketStrategy).GetField("chartView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                var chart = view.PayoffChart;
                Assert.Equal(StyleManager.MetroColorGeneratorParameters.CanvasColor, chart.BackSecondaryColor);
                // The grey the titles take.
                Assert.Equal(chart.Titles[0].ForeColor, chart.BorderlineColor);
            }
        }
    }
}
