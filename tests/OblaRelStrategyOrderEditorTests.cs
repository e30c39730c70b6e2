using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using XRemoting.Data;
using Xunit;

namespace Tests.OblaRelStrategyOrderEditor
{
    /// <summary>079: the OblaRel feed's strategy order editor opens on the logged-in user's accounts, chains bond account,
    /// dossier and cash account, gives the picked accounts as order parameters and shows saved ones again.</summary>
    public class StrategyOrderEditorTests
    {
        static Dossier MakeDossier(string id, string alias, string cashId)
        {
            var dossier = new Dossier { Id = id, IdDossier = id, Number = id, CustomizedAliasDossier = alias };
            dossier.CashAccounts.Add(new CashAccount { IdCashAccount = cashId, Alias = cashId });
            return dossier;
        }

        [Fact]
        public void EditorPicksSortedFirstAccountsAndShowsSavedParameters()
        {
            var bond = new BondAccount { Id = "B1", Alias = "Bond" };
            bond.Dossiers.Add(MakeDossier("D2", "Zeta", "C2"));
            bond.Dossiers.Add(MakeDossier("D1", "Alpha", "C1"));
            bond.DerivateAccounts.Add(new DerivateAccount { IdDerivateAccount = "DA1", CustomerCode = "" });
            bond.Mifids.Add(new MifidService { ServiceId = "S1", Description = "Advice" });
            XRemoting.Session.UserStateManager.BondAccounts.Add(bond);
            try
            {
                var feed = new OblaRel.OblaRel();
                using (var editor = feed.GetStrategyOrderParametersControl())
                {
                    ComboBoxEx Combo(string name) => (ComboBoxEx)editor.Controls.Find(name, true)[0];
                    // the dossier list is sorted by its alias, so "Alpha" (D1) is picked first and its cash account follows
                    Assert.Equal("Alpha", Combo("cmbDossier").Text);
                    Assert.Equal("C1", Combo("cmbCashAccount").Text);
                    // a derivatives account without a customer code shows its id
                    Assert.Equal("DA1", Combo("cmbDerivateAccount").Text);

                    BrokerOrderParameters picked = editor.GetParameters();
                    Assert.Equal("B1", picked.ZenvirelBondAccountID);
                    Assert.Equal("D1", picked.ZenvirelDossierID);
                    Assert.Equal("C1", picked.ZenvirelCashAccountID);
                    Assert.Equal("DA1", picked.ZenvirelDerivateAccountID);
                    Assert.Equal("S1", picked.ZenvirelMifidServiceID);

                    var saved = new BrokerOrderParameters();
                    saved.SetZenvirelBondAccount("B1", "Bond");
                    saved.SetZenvirelDossier("D2", "D2");
                    saved.SetZenvirelCashAccount("C2", "C2");
                    editor.ShowParameters(saved);
                    Assert.Equal("Zeta", Combo("cmbDossier").Text);
                    Assert.Equal("C2", Combo("cmbCashAccount").Text);
                    Assert.Equal("C2", editor.GetParameters().ZenvirelCashAccountID);
                }
            }
            finally
            {
                XRemoting.Session.UserStateManager.BondAccounts.Remove(bond);
            }
        }

        [Fact]
        public void BookSettingsKeepSavedDossierOfSymbol()
        {
            var bond = new BondAccount { Id = "B1", Alias = "Bond" };
            bond.Dossiers.Add(MakeDossier("D1", "Alpha", "C1"));
            bond.Dossiers.Add(MakeDossier("D2", "Zeta", "C2"));
            foreach (var dossier in bond.Dossiers)
                dossier.CashAccounts[0].Id = dossier.CashAccounts[0].IdCashAccount;
            bond.DerivateAccounts.Add(new DerivateAccount { IdDerivateAccount = "DA1", CustomerCode = "" });
            bond.Mifids.Add(new MifidService { ServiceId = "S1", Description = "Advice" });
            XRemoting.Session.UserStateManager.BondAccounts.Add(bond);
            try
            {
                var symbol = new SymbolSelection { DataFeed = "OblaRel", Symbol = "ENI", Name = "ENI" };
                symbol.BrokerOrderParameters = new OblaRel.OblaRel().GetAllAccounts().Single(p => p.ZenvirelDossierID == "D2");
                // the first dossier the lists select while they are filled must not replace the saved one
                using (new OblaRel.ctlBookSettings(symbol))
                {
                    Assert.Equal("D2", symbol.BrokerOrderParameters.ZenvirelDossierID);
                    Assert.Equal("C2", symbol.BrokerOrderParameters.ZenvirelCashAccountID);
                }
            }
            finally
            {
                XRemoting.Session.UserStateManager.BondAccounts.Remove(bond);
            }
        }

        static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        [Fact]
        public void SymbolWindowOpensOnAccountsAndItsPanelsReadThePickedOnes()
        {
            var bond = new BondAccount { Id = "B1", Alias = "Bond", Description = "Bond" };
            var dossier = MakeDossier("D2", "Zeta", "C2");
            dossier.CashAccounts[0].Id = "C2";
            bond.Dossiers.Add(dossier);
            bond.DerivateAccounts.Add(new DerivateAccount { IdDerivateAccount = "DA1", CustomerCode = "CC1" });
            bond.Mifids.Add(new MifidService { ServiceId = "S1", Description = "Advice" });
            XRemoting.Session.UserStateManager.BondAccounts.Add(bond);
            try
            {
                using (var window = new AccountsDetails.BrokerOrderForm(new OblaRel.OblaRel()))
                {
                    var grid = All(window).OfType<AccountsDetails.SymbolGridPanel>().Single();
                    Assert.Single(All(window).OfType<DataImport.OrderEntryPanel>());
                    BrokerOrderParameters picked = grid.OrderParametersProvider();
                    Assert.Equal("B1", picked.ZenvirelBondAccountID);
                    Assert.Equal("D2", picked.ZenvirelDossierID);
                    Assert.Equal("C2", picked.ZenvirelCashAccountID);
                    Assert.Equal("DA1", picked.ZenvirelDerivateAccountID);
                    Assert.Equal("CC1", picked.ZenvirelDerivateAccountName);
                }
            }
            finally
            {
                XRemoting.Session.UserStateManager.BondAccounts.Remove(bond);
            }
        }
    }
}
