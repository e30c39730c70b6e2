using System;
using System.Collections.Generic;
using System.Reflection;
using DataFeed;
using XRemoting.Data;
using Xunit;

namespace Tests.OblaRelChartOrderControl
{
    /// <summary>079: the OblaRel feed's chart order control opens on the logged-in user's accounts, turns a buy below the
    /// last price into a limit order at the typed price and quantity with the picked accounts, and the feed refuses to
    /// place it while the session is logged out.</summary>
    public class ChartOrderControlTests
    {
        [Fact]
        public void ControlGivesLimitOrderWithPickedAccountsAndFeedRefusesItLoggedOut()
        {
            var bond = new BondAccount { Id = "B1", Alias = "Bond" };
            var dossier = new Dossier { Id = "D1", IdDossier = "D1", Number = "D1", CustomizedAliasDossier = "Alpha" };
            dossier.CashAccounts.Add(new CashAccount { IdCashAccount = "C1", Alias = "C1" });
            bond.Dossiers.Add(dossier);
            bond.DerivateAccounts.Add(new DerivateAccount { IdDerivateAccount = "DA1", CustomerCode = "" });
            bond.Mifids.Add(new MifidService { ServiceId = "S1", Description = "Advice" });
            XRemoting.Session.UserStateManager.BondAccounts.Add(bond);
            try
            {
                var feed = new OblaRel.OblaRel();
                var symbol = new SymbolSelection { DataFeed = "OblaRel", Symbol = "ENI", Name = "ENI" };
                symbol.BrokerOrderParameters = feed.GetAllAccounts()[0];
                var requests = new List<OrderRequest>();
                using (ChartOrderParameters control = feed.GetChartOrderParametersControl())
                {
                    control.OnSubmitOrder += requests.Add;
                    control.Initialize(symbol, Side.Buy, 99.5, 7, false, 100.0);
                    Assert.Equal(99.5, control.Price);
                    Assert.Equal(7, control.Quantity);
                    Assert.Equal(BracketMode.None, control.BracketMode);
                    // the submit button's handler
                    control.GetType().GetMethod("stxV_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { null, EventArgs.Empty });
                }

                OrderRequest request = Assert.Single(requests);
                Assert.Equal(Side.Buy, request.Side);
                Assert.Equal(7, request.Quantity);
                Assert.Equal(99.5, request.LimitPrice);
                Assert.Null(request.StopPrice);
                Assert.Equal(BracketMode.None, request.Brackets.Mode);
                Assert.Equal("B1", request.BrokerParameters.ZenvirelBondAccountID);
                Assert.Equal("D1", request.BrokerParameters.ZenvirelDossierID);
                Assert.Equal("C1", request.BrokerParameters.ZenvirelCashAccountID);
                Assert.Equal("DA1", request.BrokerParameters.ZenvirelDerivateAccountID);
                Assert.Equal("S1", request.BrokerParameters.ZenvirelMifidServiceID);

                Assert.False(feed.PlaceOrder(request, out Guid orderId, out string error));
                Assert.Equal(Guid.Empty, orderId);
            }
            finally
            {
                XRemoting.Session.UserStateManager.BondAccounts.Remove(bond);
            }
        }
    }
}
