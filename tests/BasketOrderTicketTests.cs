using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DataFeedUI;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using Xunit;

namespace Tests.BasketOrderTicket
{
    // 060's order ticket (IxroLio.UI.Forms.Basket.frmBuySell): Buy sends the ticket's quantity as an order on its
    // security, at the typed limit price in limit mode (index 1, the mode it opens in) and at 0 in market mode.
    public class OrderTicketTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static object Member(object target, string name)
        {
            Type type = target.GetType();
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (field != null) return field.GetValue(target);
                PropertyInfo property = type.GetProperty(name, Any | BindingFlags.DeclaredOnly);
                if (property != null) return property.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        private static OptionBlackScholesCall MakeOption()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            var call = new OptionBlackScholesCall(null, new SymbolSelection());
            call.Strike = 100;
            call.FixedVolatility = 20;
            call.ExpiryDate = DateTime.Today.AddDays(60);
            call.Underlying = stock;
            Assert.True(strategy.AddSecurity(call));
            call.Bid = 2.0;
            call.Ask = 2.5;
            return call;
        }

        private static object OnlyTrade(Security security)
        {
            Assert.NotNull(security.Trades);
            var trades = (IList)Member(security.Trades, "Trades2");
            Assert.Single(trades);
            return trades[0];
        }

        private static void Buy(Security security, int orderType, double quantity, double limitPrice)
        {
            Type type = typeof(IxroLio.UI.AbstractPartControl).Assembly.GetType("IxroLio.UI.Forms.Basket.frmBuySell", true);
            using (var form = (Form)Activator.CreateInstance(type, security))
            {
                // The program opens the ticket with ShowDialog, which a form already shown refuses.
                Assert.False(form.Visible);
                form.Show();
                object parts = Member(form, "_my_Parts");
                ((ComboBox)Member(parts, "StrategyComboBox")).SelectedIndex = orderType;
                ((beeDoubleInput)Member(form, "_NudQuantity")).Value = quantity;
                ((TextBoxPriceControl)Member(form, "_TxtLimitPrice")).CurrentValue = limitPrice;
                type.GetMethod("OnClickBuy", Any).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void LimitModeBuysTheQuantityAtTheTypedLimitPrice()
        {
            var call = MakeOption();
            Buy(call, 1, 3, 2.35);

            object trade = OnlyTrade(call);
            Assert.Equal(TradeLimitPrice.USER_DEFINED_PRICE, Member(trade, "LimitPrice"));
            Assert.Equal(3d, (double)Member(trade, "Quantity"), 6);
            Assert.Equal(galdaLio.Trades.OrderSource.Portfolio, Member(trade, "Source"));
            // This version's trade keeps the order's price in Commission (027 Trades/Trade.Construction.cs).
            Assert.Equal(2.35, (double)Member(trade, "Commission"), 6);
            Assert.Equal(1, Member(trade, "Direction"));
        }

        [Fact]
        public void MarketModeBuysAtNoLimitPrice()
        {
            var call = MakeOption();
            Buy(call, 0, 3, 2.35);

            object trade = OnlyTrade(call);
            Assert.Equal(TradeLimitPrice.MARKET, Member(trade, "LimitPrice"));
            Assert.Equal(0, (double)Member(trade, "Commission"), 6);
        }
    }
}
