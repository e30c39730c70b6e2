/*
 * Runs a symbol selection dialog with two tabs, a predefined list panel and a custom panel, plus
 * combo boxes for bond account, dossier, cash account, order route and Mifid service. Picking a
 * bond account refills the dossier, route and service lists, and picking a dossier refills the
 * cash accounts. Both panels pull the current combo choices as broker order parameters through one
 * shared delegate. Either panel's confirm action fills multipleSelection and Selection and closes
 * with OK, while cancel clears them. The overridden option setters show or hide tabs and pass
 * filter settings on to the predefined panel.
 */
using XRemoting.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Resources = OblaRel.Resources.Zenvirel;

namespace App.Selection
{
    internal sealed partial class BrokerSelectionForm : DataFeed.SymbolSelectionWindow
    {
        /// <summary>
        /// Handed to the predefined panel when its selection is read in btnOk_Click.
        /// </summary>
        private OblaRel.OblaRel Context;
        private ConverterHelper customPanel;
        private DataReaderHelper predefinedPanel;

        public BrokerSelectionForm(OblaRel.OblaRel context)
        {
            InitializeComponent();
            
            this.DoubleBuffered = true;

            StyleManager.UpdateAmbientColors(this);
            // Forces creation of the window handle if it does not exist yet, before the panels and
            // lists below are filled.
            if (!IsHandleCreated)
                this.CreateHandle();

            var iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "BondMaster.ico");
            if (File.Exists(iconPath))
                Icon = new Icon(iconPath);

            // The predefined panel fills sctPredefined and the custom panel fills sctMenu, each
            // docked to take the whole area.
            var predefined = new DataReaderHelper();
            predefined.Dock = DockStyle.Fill;
            predefinedPanel = predefined;
            sctPredefined.Controls.Add(predefinedPanel);

            var custom = new ConverterHelper();
            custom.Dock = DockStyle.Fill;
            customPanel = custom;
            sctMenu.Controls.Add(customPanel);

            Context = context;
            
            // Subscribed before any items are added so that setting SelectedIndex to 0 below
            // cascades. The bond handler fills the dossier list, and its own first-item selection
            // then fires the dossier handler to fill the cash accounts. Subscribing later would
            // leave those lists empty until the user changes the bond.
            cbBond.SelectedIndexChanged += cbBond_SelectedIndexChanged;
            cbDossier.SelectedIndexChanged += cbDossier_SelectedIndexChanged;

            cbBond.Items.Clear();
            // Only entries that are BondAccount are listed. Each item shows DisplayName and uses
            // Blz as its Id, which SetOrderAccount later matches against ZenvirelBondAccountID.
            foreach (var bond in MainForm.Instance(760).BondAccounts)
            {
                var account = bond as BondAccount;
                if (account != null)
                    cbBond.Items.Add(new SelectionItem(account.DisplayName, account.Blz, account));

            }

            if (cbBond.Items.Count > 0)
                cbBond.SelectedIndex = 0;

            Text = Resources.ResourceManager.GetString("[UUID]IDS-1117");
            this.gbTransactionMemo.BackColor = Color.Transparent;
            this.gbTransactionMemo.CanvasColor = Color.Transparent;

            var background = this.sctc.TabStripColor.Background;
            background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            var controlBox = this.sctc.TabStripColor.ControlBoxDefault;
            // Picks a contrasting glyph colour for the control box from the canvas luminance.
            // Above 127 gives black and 127 or below gives white, so a luminance of 200 gives
            // black.
            controlBox.Image = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;
            this.sctc.SelectedTabIndex = 0;

            // The delegate is evaluated each time a panel calls it, so the panels see the combo
            // choices current at that moment, not those at construction.
            Func<DataFeed.BrokerOrderParameters> getOrderAccount = () => GetOrderAccount();
            if (predefinedPanel != null)
            {
                predefinedPanel.AddSelectHandler(new EventHandler(btnOk_Click));
                predefinedPanel.GetOrderParameters = getOrderAccount;
            }

            if (customPanel != null)
            {
                customPanel.AddCancelHandler(new EventHandler(btnCancel_Click));
                customPanel.AddApplyHandler(new EventHandler(btnFind_Click));
                customPanel.GetOrderParameters = getOrderAccount;
            }

            // Blocks the constructing thread, polling every 10 ms, until SymbolCache reports that
            // loading is done, so LoadItems below runs only after that.
            while (SymbolCache.IsLoading.Value)
                Thread.Sleep(10);

            if (customPanel != null)
                customPanel.LoadItems();

            // The list refresh and focusing are deferred until the form is actually shown.
            Shown += BrokerSelectionForm_Shown;
        }

        private void cbBond_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection that is not a SelectionItem carrying a BondAccount leaves all dependent
            // lists untouched.
            var bondFilter = cbBond.SelectedItem as SelectionItem;
            if (bondFilter == null)
                return;

            var bond = bondFilter.Data as BondAccount;
            if (bond == null)
                return;

            // Each dependent list is cleared and refilled from the chosen bond account, then its
            // first item is selected. Selecting the first dossier fires
            // cbDossier_SelectedIndexChanged in turn.
            cbDossier.Items.Clear();
            foreach (var dossier in bond.Dossiers)
            {
                if (dossier is Dossier)
                    cbDossier.Items.Add(new SelectionItem(dossier.DisplayName, dossier.Id, dossier));
            }

            if (cbDossier.Items.Count > 0)
                cbDossier.SelectedIndex = 0;

            cbOrderRoute.Items.Clear();
            foreach (var derivate in bond.DerivateAccounts)
            {
                if (derivate is DerivateAccount)
                {
                    // The shown text falls back to Number when Description is null or empty, while
                    // Id is always Number. For example, Description "" and Number "123" shows
                    // "123".
                    var text = string.IsNullOrEmpty(derivate.Description) ? derivate.Number : derivate.Description;
                    cbOrderRoute.Items.Add(new SelectionItem(text, derivate.Number, derivate));
                }
            }

            if (cbOrderRoute.Items.Count > 0)
                cbOrderRoute.SelectedIndex = 0;

            cbMifidService.Items.Clear();
            foreach (var mifid in bond.Mifids)
            {
                if (mifid is MifidService)
                    cbMifidService.Items.Add(new SelectionItem((mifid as MifidService).Description, (mifid as MifidService).ServiceId, mifid as MifidService));
            }

            if (cbMifidService.Items.Count > 0)
                cbMifidService.SelectedIndex = 0;
        }

        private void cbDossier_SelectedIndexChanged(object sender, EventArgs e)
        {
            var dossierFilter = cbDossier.SelectedItem as SelectionItem;
            if (dossierFilter == null)
                return;

            var dossier = dossierFilter.Data as Dossier;
            if (dossier == null)
                return;

            // Cash items use Iban as Id, which SetOrderAccount matches against
            // ZenvirelVeEsTransactIban.
            cbCashAccount.Items.Clear();
            foreach (var cash in dossier.CashAccounts)
            {
                if (cash is CashAccount)
                    cbCashAccount.Items.Add(new SelectionItem((cash as CashAccount).DisplayName, (cash as CashAccount).Iban, cash as CashAccount));
            }

            if (cbCashAccount.Items.Count > 0)
                cbCashAccount.SelectedIndex = 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // After the panel is handed multipleSelection, an empty list keeps the dialog open and
            // returns without setting a result.
            predefinedPanel.GetSelection(Context, multipleSelection);
            if (multipleSelection.Count <= 0)
                return;

            // In single mode Selection becomes the first entry, while in multiple mode Selection
            // is left as it was and the list carries the result.
            if (!supportMultiple)
                Selection = multipleSelection[0];

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel clears both the list and Selection so callers see no stale result.
            multipleSelection.Clear();
            Selection = null;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // The custom panel yields at most one selection. When it is null the list stays empty
            // and Selection is null, yet the dialog still closes with OK.
            multipleSelection.Clear();
            var dos = customPanel.Selection;
            if (dos != null)
                multipleSelection.Add(dos);

            Selection = dos;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BrokerSelectionForm_Shown(object sender, EventArgs e)
        {
            if (predefinedPanel != null)
            {
                predefinedPanel.UpdateList(false);
                predefinedPanel.Focus();
                predefinedPanel.SelectSearchBox();
            }

            ShowFastSelectionHelp();
        }

        private DataFeed.BrokerOrderParameters GetOrderAccount()
        {
            // Bond account, dossier and cash account are required, and any missing one yields
            // null. Order route and Mifid service are optional and are passed as null when nothing
            // is selected.
            var account = cbBond.SelectedItem as SelectionItem;
            if (account == null)
                return null;

            var bondAccount = account.Data as BondAccount;
            if (bondAccount == null)
                return null;

            var dossier = cbDossier.SelectedItem as SelectionItem;
            if (!(dossier is SelectionItem))
                return null;

            var dossierAccount = dossier.Data as Dossier;
            if (!(dossierAccount is Dossier))
                return null;

            var cash = cbCashAccount.SelectedItem as SelectionItem;
            if (!(cash is SelectionItem))
                return null;

            var cashAccount = cash.Data as CashAccount;
            if (!(cashAccount is CashAccount))
                return null;

            var derivate = cbOrderRoute.SelectedItem as SelectionItem;
            var derivateAccount = derivate == null ? null : derivate.Data as DerivateAccount;

            var mifid = cbMifidService.SelectedItem as SelectionItem;
            var mifidService = mifid == null ? null : mifid.Data as MifidService;

            return OblaRel.OblaRel.CreateAccount(bondAccount, cashAccount, derivateAccount, dossierAccount, mifidService);
        }

        /// <summary>
        /// Order matters here. Setting the bond fires its handler, which refills the dossier, route
        /// and service lists, and setting the dossier refills the cash accounts, so each search
        /// runs only after the list it depends on has been rebuilt. An id with no match leaves that
        /// list's current selection, normally the first item.
        /// </summary>
        private void SetOrderAccount(DataFeed.BrokerOrderParameters param)
        {
            if (param == null)
                return;

            foreach (var account in cbBond.Items)
            {
                var acc = account as SelectionItem;
                if (acc is SelectionItem)
                {
                    if (acc.Id == param.ZenvirelBondAccountID)
                    {
                        cbBond.SelectedItem = account;
                        break;
                    }
                }
            }

            foreach (var dossier in cbDossier.Items)
            {
                var dos = dossier as SelectionItem;
                if (dos is SelectionItem)
                {
                    if (dos.Id == param.ZenvirelDossierId)
                    {
                        cbDossier.SelectedItem = dossier;
                        break;
                    }
                }
            }

            foreach (var cash in cbCashAccount.Items)
            {
                var acc = cash as SelectionItem;
                if (acc is SelectionItem)
                {
                    if (acc.Id == param.ZenvirelVeEsTransactIban)
                    {
                        cbCashAccount.SelectedItem = cash;
                        break;
                    }
                }
            }

            // Route and Mifid service are only searched when the parameter is non-empty, otherwise
            // the first item selected by the refill stays.
            if (!string.IsNullOrEmpty(param.ZenvirelVeEsOrderRouteDerivateAccount))
            {
                foreach (var derivate in cbOrderRoute.Items)
                {
                    var acc = derivate as SelectionItem;
                    if (acc is SelectionItem)
                    {
                        if (acc.Id == param.ZenvirelVeEsOrderRouteDerivateAccount)
                        {
                            cbOrderRoute.SelectedItem = derivate;
                            break;
                        }
                    }
                }
            }

            // An empty service id ends the method here, keeping the default service selection.
            if (string.IsNullOrEmpty(param.ZenvirelMifidServiceID))
                return;

            foreach (var mifid in cbMifidService.Items)
            {
                var acc = mifid as SelectionItem;
                if (acc is SelectionItem)
                {
                    if (acc.Id == param.ZenvirelMifidServiceID)
                    {
                        cbMifidService.SelectedItem = mifid;
                        break;
                    }
                }
            }
        }

        protected override void SetSupportMultiple(bool multiple)
        {
            // Stored for btnOk_Click and forwarded so the panel allows one or many picks.
            supportMultiple = multiple;
            if (predefinedPanel != null)
                predefinedPanel.SetMultiple(multiple);
        }

        protected override void SetShowOnlyOptions(bool aValue)
        {
            // An unchanged value returns early so the tabs are not reshuffled.
            if (aValue == showOnlyOptions)
                return;

            showOnlyOptions = aValue;
            if (predefinedPanel != null)
                predefinedPanel.SetMoveOnly(aValue);

            // In options-only mode the predefined tab is placed first and selected, and the custom
            // tab is removed. Turning it off appends the custom tab at the end.
            if (aValue)
            {
                if (!this.sctc.Tabs.Contains(this.tbPredefined))
                    this.sctc.Tabs.Insert(0, this.tbPredefined);

                this.sctc.SelectedTab = this.tbPredefined;

                if (this.sctc.Tabs.Contains(this.tbMenu))
                    this.sctc.Tabs.Remove(this.tbMenu);
            }
            else if (!this.sctc.Tabs.Contains(this.tbMenu))
                this.sctc.Tabs.Add(this.tbMenu);
        }

        protected override void SetShowOnlyCustom(bool aValue)
        {
            if (aValue == showOnlyCustom)
                return;

            showOnlyCustom = aValue;
            // Mirror of options-only mode: the custom tab is ensured and selected, and the
            // predefined tab removed. Turning it off puts the predefined tab back at index 0.
            if (aValue)
            {
                if (!this.sctc.Tabs.Contains(this.tbMenu))
                    this.sctc.Tabs.Add(this.tbMenu);

                this.sctc.SelectedTab = this.tbMenu;

                if (this.sctc.Tabs.Contains(this.tbPredefined))
                    this.sctc.Tabs.Remove(this.tbPredefined);
            }
            else if (!this.sctc.Tabs.Contains(this.tbPredefined))
                this.sctc.Tabs.Insert(0, this.tbPredefined);
        }

        protected override void SetShowOnlyPredefined(bool aValue)
        {
            if (aValue == showOnlyPredefined)
                return;

            // The base setter records the value. Turning it off reinserts the custom tab at index
            // 1, after the predefined tab.
            base.SetShowOnlyPredefined(aValue);
            if (aValue)
            {
                this.sctc.SelectedTab = this.tbPredefined;

                if (this.sctc.Tabs.Contains(this.tbMenu))
                    this.sctc.Tabs.Remove(this.tbMenu);
            }
            else if (!this.sctc.Tabs.Contains(this.tbMenu))
                this.sctc.Tabs.Insert(1, this.tbMenu);
        }

        protected override void SetFilterCategory(int aValue)
        {
            if (aValue == filterCategory)
                return;

            // The base setter records the new category before the predefined panel is told to
            // filter by it.
            base.SetFilterCategory(aValue);
            var form = predefinedPanel;
            if (form != null)
                form.SetCategory(aValue);
        }

        protected override void SetFilterCategories(IList<int> categories)
        {
            // A null list returns early when no categories are currently set.
            if (categories == null && (filterCategories == null || filterCategories.Count < 1))
                return;

            // The lists are compared as sets, so {2,1} against a stored {1,2} returns early, and
            // duplicates do not count, so {1,1,2} equals {1,2}. Only a real difference reaches the
            // base setter and the panel.
            if (categories != null && filterCategories != null
                && categories.All(category => filterCategories.Contains(category))
                && filterCategories.All(category => categories.Contains(category)))
                return;

            base.SetFilterCategories(categories);
            var form = predefinedPanel;
            if (form != null)
                form.SetCategory(categories);
        }

        /// <summary>
        /// Both panels receive the selection first, then any stored order parameters restore the
        /// combo choices, replacing the first-item defaults chosen in the constructor.
        /// </summary>
        public override void Initialize(DataFeed.SymbolSelection symbolSelection)
        {
            if (customPanel != null)
                customPanel.SetSymbolSelection(symbolSelection);

            if (predefinedPanel != null)
                predefinedPanel.SetSymbolSelection(symbolSelection);

            if (symbolSelection != null && symbolSelection.BrokerOrderParameters != null)
                SetOrderAccount(symbolSelection.BrokerOrderParameters);
        }

        protected override void Dispose(bool disposing)
        {
            // components is the designer's container, disposed only on explicit disposal and not
            // from the finalizer path.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
