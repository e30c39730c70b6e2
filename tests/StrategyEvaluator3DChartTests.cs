using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Analysis;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Tools;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Xunit;

namespace Tests.StrategyEvaluator3DChart
{
    /// <summary>
    /// 059: the strategy evaluator's 3D chart (ctlStrategyEvaluatorCompound's PayoffChartPanel), made as 056's ctlStrategy
    /// makes it, plots a one-stock strategy over its X and Z inputs: 76 × 76 points (each range holds its 75 steps and
    /// its maximum), the underlying price as a percent change from the last price, the surface's value the P/L at now.
    /// The analysis runs on a saved and reloaded copy of the strategy, which finds its stock's feed among the connected ones.
    /// </summary>
    public class StrategyEvaluatorChart3DTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic;

        private static object Field(object owner, string name) => owner.GetType().GetField(name, Any).GetValue(owner);

        // A connected feed answering nothing, so the reloaded copy finds its stock's feed without asking the user.
        private sealed class FeedProxy : RealProxy
        {
            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "get_DataFeedName" ? "TestFeed" : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void TheSurfaceHoldsTheStocksProfitOverTheGridOfBothAxes()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "TESTA" }) { Last = 100.0 };
            Assert.True(strategy.AddSecurity(stock));
            Assert.NotNull(stock.AddTrade(10, TradeLimitPrice.USER_DEFINED_PRICE, 95));
            strategy.Calculate(strategy.GetPreferredAnalysisDate());
            // The only connected feed (feeds other tests leave connected would make the copy ask the user).
            var others = DataManager.ConnectedDataFeeds.ToArray();
            DataManager.ConnectedDataFeeds.Clear();
            DataManager.ConnectedDataFeeds["TestFeed"] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            try
            {
                using (var form = new Form { Width = 1100, Height = 700 })
                {
                    var evaluator = new ctlStrategyEvaluatorCompound { Dock = DockStyle.Fill };
                    form.Controls.Add(evaluator);
                    form.Show();
                    ((IxroLio.UI.AbstractPartControl)evaluator).Strategy = strategy;
                    evaluator.RedrawEnabled = true;
                    object panel = Field(evaluator, "ChartControl");
                    var busy = (calneVo.ThreadSafeBool)Field(panel, "isBusy");
                    var surface = (NTriangulatedSurfaceSeries)((NChartControl)Field(Field(panel, "analysisSource"), "ChartControl")).Charts[0].Series[0];
                    var price = new OptionEvaluatorInput { InputParameter = InputParameterType.UnderlyingPrice, Minimum = -10, Maximum = 10 };
                    var volatility = new OptionEvaluatorInput { InputParameter = InputParameterType.Volatility, Minimum = 10, Maximum = 40 };

                    // First the price on X and the volatility on Z, then the other way round.
                    foreach (bool priceOnX in new[] { true, false })
                    {
                        evaluator.SetSettings(new StrategyEvaluatorSettings { XInput = priceOnX ? price : volatility, ZInput = priceOnX ? volatility : price });
                        for (DateTime end = DateTime.Now.AddSeconds(60); (surface.Values.Count != 76 * 76 || busy.Value) && DateTime.Now < end; System.Threading.Thread.Sleep(10))
                            Application.DoEvents();

                        // The points come sorted by the price change, then by the volatility, whichever axis shows which;
                        // 10 shares bought at 95 make 10 × (price - 95).
                        Assert.Equal(76 * 76, surface.Values.Count);
                        foreach (int i in new[] { 0, 577, 2885, 5775 })
                        {
                            double change = -10 + i / 76 * 20 / 75.0, vol = 10 + i % 76 * 30 / 75.0;
                            Assert.Equal(priceOnX ? change : vol, surface.XValues[i], 6);
                            Assert.Equal(priceOnX ? vol : change, surface.ZValues[i], 6);
                            Assert.Equal(10 * (100 * (1 + change / 100) - 95), surface.Values[i], 6);
                        }
                    }
                }
            }
            finally
            {
                DataManager.ConnectedDataFeeds.Clear();
                foreach (var other in others) DataManager.ConnectedDataFeeds[other.Key] = other.Value;
            }
        }
    }
}
