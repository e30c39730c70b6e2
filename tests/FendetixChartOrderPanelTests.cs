using System.Reflection;
using System.Windows.Forms;
using App.Trading;
using DataFeed;
using Xunit;

namespace Tests.FendetixChartOrderPanel
{
    /// <summary>
    /// 039_Fendetix's chart order panel: the feed hands the chart its panel, the chart initializes it at the clicked price,
    /// and the panel's submit sends the feed's order with the bracket prices typed in (no server: the order goes to the
    /// panel's submit event, which the chart hands to the feed).
    /// </summary>
    [Collection("Book windows")]
    public class FendetixChartOrderPanelTests
    {
        [Fact]
        public void SubmitSendsTheFeedsLimitOrderWithItsBracketPrices()
        {
            var feed = new Fendetix.Fendetix();
            var symbol = new SymbolOrder { Symbol = "BTC-PERPETUAL", DataFeed = Fendetix.Fendetix.DATAFEED_NAME, SecurityType = "CRYPTO" };
            var form = new Form();
            ChartOrderParameters panel = feed.GetChartOrderParametersControl();
            try
            {
                Assert.IsType<ChartOrderPanel>(panel);
                form.Controls.Add(panel);
                form.Show();
                // A buy below the last price is a limit order; the brackets are open.
                panel.Initialize(symbol, Side.Buy, 30000d, 2d, true, 30100d);
                OrderRequest sent = null;
                panel.OnSubmitOrder += request => sent = request;

                T Field<T>(string name) => (T)typeof(ChartOrderPanel).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                Field<ComboBox>("BracketModeCombo").SelectedIndex = 1; // absolute prices
                Field<DevComponents.Editors.DoubleInput>("StopLossInput").Value = 29500d;
                Field<DevComponents.Editors.DoubleInput>("TakeProfitInput").Value = 31000d;
                Field<Button>("SubmitButton").PerformClick();

                Assert.NotNull(sent);
                Assert.Same(symbol, sent.SymbolSelection);
                Assert.Equal(Side.Buy, sent.Side);
                Assert.Equal(2d, sent.Quantity);
                Assert.Equal(OrderType.LIMIT, sent.GenericOrderType);
                Assert.Equal(30000d, sent.LimitPrice);
                Assert.Equal(BracketMode.Price, sent.Brackets.Mode);
                Assert.Equal(29500d, sent.Brackets.StopLoss);
                Assert.Equal(31000d, sent.Brackets.TakeProfit);
            }
            finally
            {
                form.Dispose();
                Application.DoEvents();
            }
        }
    }
}
