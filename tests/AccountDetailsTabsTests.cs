using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using XRemoting.Data;
using Xunit;

namespace Tests.AccountDetailsTabs
{
    /// <summary>079: the account details show one tab per cash account of the logged-in user, each with its balance
    /// view, and select the tab of an order's account.</summary>
    public class AccountDetailsTests
    {
        [Fact]
        public void EachCashAccountGetsOneTabInIdOrderAndAnOrdersAccountIsSelected()
        {
            var bond = new BondAccount();
            var first = new Dossier();
            first.CashAccounts.Add(new CashAccount { ZenvirelCashAccountID = "CA-2" });
            first.CashAccounts.Add(new CashAccount { ZenvirelCashAccountID = "CA-1" });
            var second = new Dossier();
            second.CashAccounts.Add(new CashAccount { ZenvirelCashAccountID = "CA-2" });
            bond.Dossiers.Add(first);
            bond.Dossiers.Add(second);
            XRemoting.Session.UserStateManager.BondAccounts.Add(bond);
            try
            {
                using (var details = new DataImport.AccountTabsControl())
                {
                    var tabs = details.Controls[0].Controls.OfType<SuperTabControl>().Single();
                    Assert.Equal(new[] { "CA-1", "CA-2" }, tabs.Tabs.Cast<SuperTabItem>().Select(t => t.Text).ToArray());
                    Assert.Equal(0, tabs.SelectedTabIndex);
                    foreach (SuperTabItem tab in tabs.Tabs)
                        Assert.IsType<DataImport.CashBalanceView>(((Control)tab.AttachedControl).Controls[0]);
                    // the last view built asked the session's balance manager for its account
                    Assert.Equal("CA-2", XRemoting.Session.CashAccountBalanceManager.CashAccountID);

                    var order = new BrokerOrderParameters();
                    order.SetZenvirelCashAccount("CA-2", "second");
                    details.SelectAccount(order);
                    Assert.Equal("CA-2", tabs.SelectedTab.Text);
                }
            }
            finally
            {
                XRemoting.Session.UserStateManager.BondAccounts.Remove(bond);
            }
        }
    }
}
