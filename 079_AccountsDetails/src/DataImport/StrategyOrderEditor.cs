/*
 * Lets the user pick a bond account and, beneath it, a dossier, cash account, derivative account
 * and MIFID service, and converts between those picks and BrokerOrderParameters. Lists fill in a
 * cascade: Init loads bond accounts from the subscription manager, and choosing one refills the
 * dossier, derivative and trader lists from that account. Choosing a dossier then refills the cash
 * accounts. GetParameters reads the current picks into an order-parameters object. ShowParameters
 * walks the same cascade from the top to restore the picks from one.
 */
using XRemoting.Data;
using System;
using System.Windows.Forms;
using DataFeed;

namespace DataImport
{
    internal sealed partial class StrategyOrderEditor : StrategyOrderParameters
    {
        private OblaRel.OblaRel _subscriptionManager;

        public StrategyOrderEditor(OblaRel.OblaRel subscriptionManager)
        {
            // The combos and their SelectedIndexChanged wiring must exist before Init runs, and
            // _subscriptionManager must be set before it, because Init reads the accounts from it.
            InitializeComponent();
            _subscriptionManager = subscriptionManager;
            Init();
        }

        /// <summary>
        /// Selecting index 0 at the end raises cmbBAccounts_SelectedIndexChanged, so a new editor
        /// opens with every dependent list filled and its first item chosen. When there are no bond
        /// accounts, every list stays empty.
        /// </summary>
        private void Init()
        {
            cmbBAccounts.BeginUpdate();
            // With Sorted set, index 0 is the first item in sorted order, not the first account
            // returned by GetAccounts.
            cmbBAccounts.Sorted = true;
            cmbBAccounts.Items.Clear();

            foreach (BondAccount bondAccount in _subscriptionManager.GetAccounts().BondAccounts)
            {
                // Null entries are skipped, so the item count can be smaller than the source
                // collection.
                if (bondAccount != null)
                {
                    cmbBAccounts.Items.Add(new NameValuePair(bondAccount.Number, bondAccount.Name, bondAccount));
                }

            }

            cmbBAccounts.EndUpdate();

            if (cmbBAccounts.Items.Count > 0)
            {
                cmbBAccounts.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the three lists that depend on the bond account and selects the first entry of
        /// each. Selecting a dossier here in turn raises cmbDossiers_SelectedIndexChanged, which
        /// fills the cash accounts. The sender and e arguments are never read, which is why
        /// ShowParameters can call this handler with nulls.
        /// </summary>
        private void cmbBAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Get informations from the selected BondAccount
            BondAccount bondAccount = (cmbBAccounts.SelectedItem as NameValuePair)?.Payload as BondAccount;
            // A cleared combo or an item that is not a BondAccount gives null here, and the
            // dependent lists are then left unchanged.
            if (bondAccount == null)
            {
                return;
            }

            cmbDossiers.BeginUpdate();
            cmbDossiers.Sorted = true;
            cmbDossiers.Items.Clear();

            foreach (Dossier zenvirelDossier in bondAccount.Dossiers)
            {
                if (zenvirelDossier != null)
                {
                    cmbDossiers.Items.Add(new NameValuePair(zenvirelDossier.Number, zenvirelDossier.Name, zenvirelDossier));
                }

            }

            cmbDossiers.EndUpdate();

            if (cmbDossiers.Items.Count > 0)
            {
                cmbDossiers.SelectedIndex = 0;
            }

            //Fill cboDerAccounts
            cmbDerivativeAccounts.BeginUpdate();
            cmbDerivativeAccounts.Sorted = true;
            cmbDerivativeAccounts.Items.Clear();

            foreach (DerivateAccount derivativeAccount in bondAccount.DerivateAccounts)
            {
                if (derivativeAccount == null)
                {
                    continue;
                }

                // The label falls back to Name when Text is empty. For example, Text "" with Name
                // "D1" shows "D1". The key is always Name, and ShowParameters matches against that
                // key.
                string derivativeLabel = string.IsNullOrEmpty(derivativeAccount.Text) ? derivativeAccount.Name : derivativeAccount.Text;

                cmbDerivativeAccounts.Items.Add(new NameValuePair(derivativeAccount.Name, derivativeLabel, derivativeAccount));
            }

            cmbDerivativeAccounts.EndUpdate();

            if (cmbDerivativeAccounts.Items.Count > 0)
            {
                cmbDerivativeAccounts.SelectedIndex = 0;
            }

            cmbAccountTraders.BeginUpdate();
            cmbAccountTraders.Sorted = true;
            cmbAccountTraders.Items.Clear();

            foreach (MifidService mifidService in bondAccount.Mifids)
            {
                if (mifidService == null)
                {
                    continue;
                }

                cmbAccountTraders.Items.Add(new NameValuePair(mifidService.ServiceId, mifidService.Description, mifidService));
            }

            cmbAccountTraders.EndUpdate();

            if (cmbAccountTraders.Items.Count > 0)
            {
                cmbAccountTraders.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Refills the cash accounts from the chosen dossier, since cash accounts hang off the
        /// dossier, not the bond account.
        /// </summary>
        private void cmbDossiers_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Get Dossier for current FISCode/InvPremium account selected
            Dossier dossier = (cmbDossiers.SelectedItem as NameValuePair)?.Payload as Dossier;
            if (dossier == null)
            {
                return;
            }

            //Fill cboCashAccounts
            cmbCashAccounts.BeginUpdate();
            cmbCashAccounts.Sorted = true;
            cmbCashAccounts.Items.Clear();

            foreach (CashAccount cashAccount in dossier.CashAccounts)
            {
                if (cashAccount == null)
                {
                    continue;
                }

                cmbCashAccounts.Items.Add(new NameValuePair(cashAccount.Number, cashAccount.Text, cashAccount));
            }

            cmbCashAccounts.EndUpdate();

            if (cmbCashAccounts.Items.Count > 0)
            {
                cmbCashAccounts.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The bond account, dossier and cash account are required, and a missing one makes this
        /// return null. The derivative account and MIFID service are optional and go to
        /// CreateOrderParameters as null when nothing is selected.
        /// </summary>
        public override BrokerOrderParameters GetParameters()
        {
            DerivateAccount showParametersDerAccount = null;
            MifidService mifidService = null;

            BondAccount showParametersBAccount = (cmbBAccounts.SelectedItem as NameValuePair)?.Payload as BondAccount;
            if (showParametersBAccount == null)
            {
                return null;
            }

            Dossier zenvirelDossier = (cmbDossiers.SelectedItem as NameValuePair)?.Payload as Dossier;
            if (zenvirelDossier == null)
            {
                return null;
            }

            CashAccount showParametersCashAccount = (cmbCashAccounts.SelectedItem as NameValuePair)?.Payload as CashAccount;
            if (showParametersCashAccount == null)
            {
                return null;
            }

            NameValuePair derivativeItem = cmbDerivativeAccounts.SelectedItem as NameValuePair;
            if (derivativeItem != null)
            {
                showParametersDerAccount = derivativeItem.Payload as DerivateAccount;
            }

            NameValuePair traderItem = cmbAccountTraders.SelectedItem as NameValuePair;
            if (traderItem != null)
            {
                mifidService = traderItem.Payload as MifidService;
            }

            return OblaRel.OblaRel.CreateOrderParameters(showParametersBAccount, showParametersCashAccount, showParametersDerAccount, zenvirelDossier, mifidService);
        }

        /// <summary>
        /// The order of the loops matters. Each loop searches a list that the step before it
        /// refilled: bond, then dossier, then cash. When a key finds no match, the list keeps
        /// whatever selection the cascade left, usually its first item.
        /// </summary>
        public override void ShowParameters(BrokerOrderParameters brokerOrderParameters)
        {
            if (brokerOrderParameters == null)
            {
                return;
            }

            //Select the related items in Account selector
            for (int index = 0;
                 index < cmbBAccounts.Items.Count;
                 index++)
            {
                // The direct cast relies on every item being a NameValuePair, which holds because
                // only NameValuePair items are added to these combos.
                NameValuePair item = (NameValuePair)cmbBAccounts.Items[index];
                if (item != null && item.Key ==
                    brokerOrderParameters.ZenvirelBondAccountID)
                {
                    cmbBAccounts.SelectedItem = item;
                    // The handler is called explicitly so the dossier, derivative and trader lists
                    // are rebuilt for this account before the next loops search them. Assigning
                    // SelectedItem alone is not relied on to do that.
                    cmbBAccounts_SelectedIndexChanged(null, null);
                    break;
                }
            }

            //CboDossiers
            for (int index = 0;
                 index < cmbDossiers.Items.Count;
                 index++)
            {
                NameValuePair item = (NameValuePair)cmbDossiers.Items[index];
                if (item != null && item.Key ==
                    brokerOrderParameters.ZenvirelDossierID)
                {
                    cmbDossiers.SelectedItem = item;
                    // Called explicitly for the same reason: the cash list must belong to this
                    // dossier before the cash account is looked up.
                    cmbDossiers_SelectedIndexChanged(null, null);
                    break;
                }
            }

            //cboCashAccounts
            for (int index = 0;
                 index < cmbCashAccounts.Items.Count;
                 index++)
            {
                NameValuePair item = (NameValuePair)cmbCashAccounts.Items[index];
                if (item != null && item.Key ==
                    brokerOrderParameters.ZenvirelCashAccountID)
                {
                    // Nothing depends on the cash account, so no handler is called here.
                    cmbCashAccounts.SelectedItem = item;
                    break;
                }
            }

            //DerAccounts
            if (string.IsNullOrEmpty(brokerOrderParameters.ZenvirelDerivateAccountID) == false)
            {
                for (int index = 0;
                     index < cmbDerivativeAccounts.Items.Count;
                     index++)
                {
                    NameValuePair item = (NameValuePair)cmbDerivativeAccounts.Items[index];
                    if (item != null && item.Key == brokerOrderParameters.ZenvirelDerivateAccountID)
                    {
                        cmbDerivativeAccounts.SelectedItem = item;
                        break;
                    }
                }
            }

            //cmbAccountTraders
            if (string.IsNullOrEmpty(brokerOrderParameters.ZenvirelMifidServiceID) == false)
            {
                foreach (var x in cmbAccountTraders.Items)
                {
                    NameValuePair item = (NameValuePair)x;
                    if (item != null && item.Key == brokerOrderParameters.ZenvirelMifidServiceID)
                    {
                        cmbAccountTraders.SelectedItem = item;
                        break;
                    }
                }

            }

        }

        /// <summary>
        /// Disposes the designer's component container when one was created, then lets the base
        /// class release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
