/*
 * Runs a symbol picker dialog with two tabs and a row of linked broker combo boxes. One tab holds
 * a grid of predefined symbols and the other a custom symbol entry control. The constructor fills
 * the broker combo from the data feed's bond accounts, and the selection-changed handlers cascade
 * down to dossier, cash account, derivative account and MIFID choices. Both child controls get a
 * delegate that turns the current combo choices into broker order parameters on demand. The grid
 * and entry callbacks store the chosen symbols in the base class's Selection and
 * multipleSelection, set DialogResult and close the form, while Initialize pushes an existing
 * selection back into the controls and combos.
 */
using XRemoting.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;


using OblaRel;

namespace UnderlyingSymbols.Ui
{
	/// <summary>
	/// Reads and writes the base window's state (multipleSelection, Selection, supportMultiple,
	/// showOnly flags, filter categories), so the overrides below keep that state and the tabs in
	/// step.
	/// </summary>
	internal sealed class SymbolSelectionForm2 : DataFeed.SymbolSelectionWindow
	{
        #region Private Fields

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components = null;

        private SymbolEntryControl symbolEntry;

        /// <summary>
        /// Holds the SymbolGridControl created in the constructor and docked into the predefined
        /// tab panel.
        /// </summary>
        private SymbolGridControl md;

        /// <summary>
        /// Supplies the bond accounts for the broker combo and is passed to the grid whenever it
        /// reloads symbols.
        /// </summary>
        private OblaRel.OblaRel _dataFeed;

        private beeUI.beeTableLayoutPanel tableLayoutMain;
        private GroupPanel groupBroker;
        private PanelEx panelBroker;
        private beeUI.beeTableLayoutPanel tableLayoutBroker;
        private Label labelBroker;
        private Label labelDossier;
        private Label labelCashAccount;
        private Label labelDerivateAccount;
        private Label labelMifid;
        /// <summary>
        /// The five combos form a cascade: broker fills dossier, derivative and MIFID, and dossier
        /// fills cash account; every item is a GridEventAccess whose Property holds the domain
        /// object.
        /// </summary>
        private ComboBoxEx cmbBroker;
        private ComboBoxEx cmbDossierName;
        private ComboBoxEx cmbCashAccount;
        private ComboBoxEx cmbDerivateAccount;
        private ComboBoxEx cmbMifid;
        private SuperTabControl tabQuotes;
        private SuperTabControlPanel panelPredefined;
        private SuperTabItem tabPredefined;
        private SuperTabControlPanel panelCustom;
        private SuperTabItem tabCustom;
        private PanelEx panelMain;

        #endregion

        #region Constructor

        public SymbolSelectionForm2(OblaRel.OblaRel dataFeed)
        {
            // Must run first, because every designer field used below is created inside
            // InitializeComponent.
            InitializeComponent();

            DoubleBuffered = true;

            ctlBookSettings.SwitchControlboxItemsToMouseUpTrigger(this);

            // Forces the window handle to exist during construction, before the child controls are
            // added and the combos are filled.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }

            // Window icon
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");
            // A missing icon file is not an error; the form keeps its default icon.
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }

            // The grid and entry controls are built in code and docked to fill their tab panels,
            // not placed by the designer.
            SymbolGridControl grid = new SymbolGridControl();
            grid.Dock = DockStyle.Fill;
            md = grid;
            panelPredefined.Controls.Add(md);

            SymbolEntryControl entry = new SymbolEntryControl();
            entry.Dock = DockStyle.Fill;
            symbolEntry = entry;
            panelCustom.Controls.Add(symbolEntry);

            _dataFeed = dataFeed;

            // Handlers are attached before the broker combo is filled, so setting SelectedIndex to
            // 0 below runs OnBrokerChanged and then OnDossierChanged, leaving every dependent
            // combo filled with its first entry.
            cmbBroker.SelectedIndexChanged += OnBrokerChanged;
            cmbDossierName.SelectedIndexChanged += OnDossierChanged;

            cmbBroker.Items.Clear();

            foreach (BondAccount account in _dataFeed.BondAccounts)
            {
                if (account == null)
                {
                    continue;
                }

                // The account name becomes the item Value, which ApplyBrokerOrderParameters later
                // matches against ZenvirelBondAccountName.
                cmbBroker.Items.Add(new GridEventAccess(account.Name, account.Description, account));
            }

            // With no bond accounts nothing is selected, the dependent combos stay empty, and
            // GetBrokerOrderParameters returns null.
            if (cmbBroker.Items.Count > 0)
            {
                cmbBroker.SelectedIndex = 0;
            }

            Text = string.Format(OblaRel.Resources.Zenvirel.TextAll, "");

            groupBroker.BackColor = Color.Transparent;
            groupBroker.CanvasColor = Color.Transparent;

            SuperTabLinearGradientColorTable background = tabQuotes.TabStripColor.Background;
            background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };

            SuperTabControlBoxStateColorTable controlBoxColors = tabQuotes.TabStripColor.ControlBoxDefault;
            // Chooses a control box glyph that contrasts with the tab strip: a canvas luminance of
            // 200 gives black, and 100 gives white.
            controlBoxColors.Image = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;

            tabQuotes.SelectedTabIndex = 0;

            // The lambda is evaluated each time a child control calls it, so it always reflects
            // the combo selections at that moment, not at construction.
            Func<DataFeed.BrokerOrderParameters> retriever = () => GetBrokerOrderParameters();

            if (md != null)
            {
                md.AddSymbolsChangedHandler(OnGridSymbolsChanged);
                md.OrderParametersProvider = retriever;
            }

            if (symbolEntry != null)
            {
                symbolEntry.AddSymbolSaved(OnSymbolEntryCancel);
                symbolEntry.AddSymbolSelected(OnSymbolSelected);
                symbolEntry.OrderParametersProvider = retriever;
            }

            // Wait until the symbol data has been loaded
            while (SymbolCache.LoadingFlag.Value)
            {
                // Blocks the constructing thread in 10 ms steps until SymbolCache finishes
                // loading, so RefreshComboBoxes below works on loaded data.
                Thread.Sleep(10);
            }

            symbolEntry?.RefreshComboBoxes();

            // Refreshing and focusing the grid waits until the form is actually visible.
            Shown += OnFormShown;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Rebuilds the dossier, derivative and MIFID combos for the chosen bond account. If the
        /// selected item is not a GridEventAccess holding a BondAccount, it returns and leaves the
        /// old lists untouched. Selecting the first dossier in turn runs OnDossierChanged to refill
        /// the cash accounts.
        /// </summary>
        private void OnBrokerChanged(object sender, EventArgs e)
        {
            var item = cmbBroker.SelectedItem as GridEventAccess;
            if (item == null)
            {
                return;
            }

            var bondAccount = item.Property as BondAccount;
            if (bondAccount == null)
            {
                return;
            }

            cmbDossierName.Items.Clear();

            foreach (Dossier dossier in bondAccount.Dossiers)
            {
                if (dossier == null)
                {
                    continue;
                }

                cmbDossierName.Items.Add(new GridEventAccess(dossier.Code, dossier.Description, dossier));
            }

            if (cmbDossierName.Items.Count > 0)
            {
                cmbDossierName.SelectedIndex = 0;
            }

            cmbDerivateAccount.Items.Clear();

            foreach (DerivateAccount derivateAccount in bondAccount.DerivateAccounts)
            {
                if (derivateAccount == null)
                {
                    continue;
                }

                // Display text falls back to Id when VendorAccountID is null or empty. For
                // example, Id "D1" with an empty vendor ID shows "D1". The item Value is always
                // Id, which is what ApplyBrokerOrderParameters matches.
                string text = String.IsNullOrEmpty(derivateAccount.VendorAccountID)
                    ? derivateAccount.Id
                    : derivateAccount.VendorAccountID;

                cmbDerivateAccount.Items.Add(new GridEventAccess(derivateAccount.Id, text, derivateAccount));
            }

            if (cmbDerivateAccount.Items.Count > 0)
            {
                cmbDerivateAccount.SelectedIndex = 0;
            }

            cmbMifid.Items.Clear();

            foreach (MifidService mifid in bondAccount.Mifids)
            {
                if (mifid == null)
                {
                    continue;
                }

                cmbMifid.Items.Add(new GridEventAccess(mifid.ServiceId, mifid.Description, mifid));
            }

            if (cmbMifid.Items.Count > 0)
            {
                cmbMifid.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Refills only the cash account combo. When no Dossier is selected it returns early, so
        /// the cash list keeps whatever items it held before.
        /// </summary>
        private void OnDossierChanged(object sender, EventArgs e)
        {
            var item = cmbDossierName.SelectedItem as GridEventAccess;
            if (item == null)
            {
                return;
            }

            var dossier = item.Property as Dossier;
            if (dossier == null)
            {
                return;
            }

            cmbCashAccount.Items.Clear();

            // Cash accounts
            foreach (CashAccount cashAccount in dossier.CashAccounts)
            {
                if (cashAccount == null)
                {
                    continue;
                }

                // For cash accounts the display name is the item value, and the running number is
                // the description. ApplyBrokerOrderParameters compares ZenvirelCashAccountID
                // against this value.
                cmbCashAccount.Items.Add(new GridEventAccess(cashAccount.DisplayableCashAccountName, cashAccount.RunningNumber, cashAccount));
            }

            if (cmbCashAccount.Items.Count > 0)
            {
                cmbCashAccount.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Broker, dossier and cash account are required, and null is returned as soon as any of
        /// them is missing or of the wrong type. The derivative account and MIFID service may stay
        /// null and are passed to CreateBrokerOrderParameters as such.
        /// </summary>
        private DataFeed.BrokerOrderParameters GetBrokerOrderParameters()
        {
            DerivateAccount derivateAccount = null;
            MifidService mifid = null;

            var item = cmbBroker.SelectedItem as GridEventAccess;
            if (item == null)
            {
                return null;
            }

            var bondAccount = item.Property as BondAccount;
            if (bondAccount == null)
            {
                return null;
            }

            // ------------------ dossier -----------------
            item = cmbDossierName.SelectedItem as GridEventAccess;
            if (item == null)
            {
                return null;
            }

            var dossier = item.Property as Dossier;
            if (dossier == null)
            {
                return null;
            }

            // ------------------ cash account name -----------------
            item = cmbCashAccount.SelectedItem as GridEventAccess;
            if (item == null)
            {
                return null;
            }

            var cashAccount = item.Property as CashAccount;
            if (cashAccount == null)
            {
                return null;
            }

            // ------------------ derivate account name -----------------
            // we may not have a derivate account, so we allow creating the object without this attribute
            item = cmbDerivateAccount.SelectedItem as GridEventAccess;
            // The cast is not checked, so a non-DerivateAccount Property also results in a null
            // derivative account.
            if (item != null)
            {
                derivateAccount = item.Property as DerivateAccount;
            }

            // MIFID -------------------------------
            item = cmbMifid.SelectedItem as GridEventAccess;
            if (item != null)
            {
                mifid = item.Property as MifidService;
            }

            return OblaRel.OblaRel.CreateBrokerOrderParameters(bondAccount, cashAccount, derivateAccount, dossier, mifid);
        }

        /// <summary>
        /// Restores saved combo choices by comparing each item's Value with the stored identifiers.
        /// The order matters: selecting the broker refills the dossier list through OnBrokerChanged
        /// before the dossiers are searched, and selecting a dossier refills the cash accounts
        /// before those are searched. If nothing matches, the combo keeps the first-entry default
        /// set by the cascade.
        /// </summary>
        private void ApplyBrokerOrderParameters(DataFeed.BrokerOrderParameters parameters)
        {
            if (parameters == null)
            {
                return;
            }

            // Broker accounts
            foreach (object entry in cmbBroker.Items)
            {
                var item = entry as GridEventAccess;
                if (item != null && item.Value == parameters.ZenvirelBondAccountName)
                {
                    cmbBroker.SelectedItem = entry;
                    break;
                }
            }

            // Dossiers
            foreach (object entry in cmbDossierName.Items)
            {
                var item = entry as GridEventAccess;
                if (item != null && item.Value == parameters.ZenvirelDossierName)
                {
                    cmbDossierName.SelectedItem = entry;
                    break;
                }
            }

            // Cash accounts
            foreach (object entry in cmbCashAccount.Items)
            {
                var item = entry as GridEventAccess;
                if (item != null && item.Value == parameters.ZenvirelCashAccountID)
                {
                    cmbCashAccount.SelectedItem = entry;
                    break;
                }
            }

            // Derivate accounts
            if (!String.IsNullOrEmpty(parameters.ZenvirelDerivateAccountID))
            {
                foreach (object entry in cmbDerivateAccount.Items)
                {
                    var item = entry as GridEventAccess;
                    if (item != null && item.Value == parameters.ZenvirelDerivateAccountID)
                    {
                        cmbDerivateAccount.SelectedItem = entry;
                        break;
                    }
                }
            }

            // MIFID
            if (!String.IsNullOrEmpty(parameters.ZenvirelMifidServiceID))
            {
                foreach (object entry in cmbMifid.Items)
                {
                    var item = entry as GridEventAccess;
                    if (item == null)
                    {
                        continue;
                    }

                    if (item.Value == parameters.ZenvirelMifidServiceID)
                    {
                        cmbMifid.SelectedItem = entry;
                        // Returning here has the same effect as breaking, since this is the
                        // method's last step.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Hands multipleSelection to the grid to reload. If the list is still empty afterwards the
        /// dialog stays open. Otherwise single-select mode copies the first entry into Selection;
        /// in multi-select mode Selection is left as it was and callers read the list.
        /// </summary>
        private void OnGridSymbolsChanged(object sender, EventArgs e)
        {
            md.ReloadSymbols(_dataFeed, multipleSelection);

            if (multipleSelection.Count <= 0)
            {
                return;
            }

            if (!supportMultiple)
            {
                Selection = multipleSelection[0];
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Registered through AddSymbolSaved. It empties both selection outputs and closes the form
        /// with DialogResult.Cancel.
        /// </summary>
        private void OnSymbolEntryCancel(object sender, EventArgs e)
        {
            multipleSelection.Clear();
            Selection = null;

            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Replaces any earlier choices with the entry control's single symbol. A null symbol still
        /// closes with OK, but with an empty list and a null Selection.
        /// </summary>
        private void OnSymbolSelected(object sender, EventArgs e)
        {
            multipleSelection.Clear();

            DataFeed.SymbolSelection selection = symbolEntry.SelectedSymbol;
            if (selection != null)
            {
                multipleSelection.Add(selection);
            }

            Selection = selection;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Runs only after the form is visible: it refreshes the grid without its false-flagged
        /// option, focuses it, opens its column filter and then shows the fast-selection help.
        /// </summary>
        private void OnFormShown(object sender, EventArgs e)
        {
            if (md != null)
            {
                md.RefreshGrid(false);
                md.Focus();
                md.ActivateColumnFilter();
            }

            ShowFastSelectionHelp();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The flag is stored even when the grid is missing, so base-class logic still sees the
        /// requested mode.
        /// </summary>
        protected override void SetSupportMultiple(bool support)
        {
            supportMultiple = support;
            if (md == null)
            {
                return;
            }

            md.SetMultiSelect(support);
        }

        /// <summary>
        /// The early return keeps repeated calls from reshuffling the tabs. Showing options locks
        /// the grid selection, makes sure the predefined tab sits at index 0 and is selected, and
        /// removes the custom tab. Turning it off appends the custom tab again.
        /// </summary>
        protected override void SetShowOnlyOptions(bool show)
        {
            if (show == showOnlyOptions)
            {
                return;
            }

            showOnlyOptions = show;

            if (md != null)
            {
                md.SetSelectionLocked(show);
            }

            if (show)
            {
                if (!tabQuotes.Tabs.Contains(tabPredefined))
                {
                    tabQuotes.Tabs.Insert(0, tabPredefined);
                }

                tabQuotes.SelectedTab = tabPredefined;

                if (tabQuotes.Tabs.Contains(tabCustom))
                {
                    tabQuotes.Tabs.Remove(tabCustom);
                }
            }
            else if (!tabQuotes.Tabs.Contains(tabCustom))
            {
                tabQuotes.Tabs.Add(tabCustom);
            }
        }

        /// <summary>
        /// Mirrors SetShowOnlyOptions for the custom tab: showing it selects the custom tab and
        /// drops the predefined tab, while hiding puts the predefined tab back at index 0.
        /// </summary>
        protected override void SetShowOnlyCustom(bool show)
        {
            if (show == showOnlyCustom)
            {
                return;
            }

            showOnlyCustom = show;

            if (show)
            {
                if (!tabQuotes.Tabs.Contains(tabCustom))
                {
                    tabQuotes.Tabs.Add(tabCustom);
                }

                tabQuotes.SelectedTab = tabCustom;

                if (tabQuotes.Tabs.Contains(tabPredefined))
                {
                    tabQuotes.Tabs.Remove(tabPredefined);
                }
            }
            else if (!tabQuotes.Tabs.Contains(tabPredefined))
            {
                tabQuotes.Tabs.Insert(0, tabPredefined);
            }
        }

        /// <summary>
        /// The base call stores showOnlyPredefined, which the guard above reads on the next call.
        /// When the mode is turned off, the custom tab is reinserted at index 1, after the
        /// predefined tab.
        /// </summary>
        protected override void SetShowOnlyPredefined(bool show)
        {
            if (show == showOnlyPredefined)
            {
                return;
            }

            base.SetShowOnlyPredefined(show);

            if (show)
            {
                tabQuotes.SelectedTab = tabPredefined;

                if (tabQuotes.Tabs.Contains(tabCustom))
                {
                    tabQuotes.Tabs.Remove(tabCustom);
                }
            }
            else if (!tabQuotes.Tabs.Contains(tabCustom))
            {
                tabQuotes.Tabs.Insert(1, tabCustom);
            }
        }

        /// <summary>
        /// Stores the category through the base class and then selects the matching index in the
        /// grid.
        /// </summary>
        protected override void SetFilterCategory(int cat)
        {
            if (cat == filterCategory)
            {
                return;
            }

            base.SetFilterCategory(cat);

            md?.SetSelectedIndex(cat);
        }

        /// <summary>
        /// Skips redundant updates by comparing the lists as sets. A stored {1,2} and an incoming
        /// {2,1,1} count as equal and return early, and a null input returns early when nothing is
        /// stored. Otherwise the base class stores the list and the grid reapplies its row filter.
        /// </summary>
        protected override void SetFilterCategories(IList<int> cats)
        {
            if (cats == null)
            {
                if (filterCategories == null || filterCategories.Count < 1)
                {
                    return;
                }
            }
            else if (filterCategories != null
                && cats.All(x => filterCategories.Contains(x))
                && filterCategories.All(x => cats.Contains(x)))
            {
                return;
            }

            base.SetFilterCategories(cats);

            md?.ApplyRowFilter(cats);
        }

        /// <summary>
        /// Loads the selection into both child controls first, then restores the broker combos only
        /// when the selection carries broker order parameters.
        /// </summary>
        public override void Initialize(DataFeed.SymbolSelection selection)
        {
            symbolEntry?.LoadSymbol(selection);

            md?.SelectSymbol(selection);

            if (selection != null && selection.BrokerOrderParameters != null)
            {
                ApplyBrokerOrderParameters(selection.BrokerOrderParameters);
            }
        }

        /// <summary>
        /// Releases the components container when disposing, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Builds and lays out all controls with layout suspended and takes the sizes and texts
        /// from the form's resources. Each tab item is paired with its panel through TabItem and
        /// AttachedControl, and the tabs are added with predefined first and custom second, the
        /// order the show-only overrides rely on when they insert at index 0 or 1.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolSelectionForm2));
            this.tableLayoutMain = new beeUI.beeTableLayoutPanel();
            this.groupBroker = new GroupPanel();
            this.panelBroker = new PanelEx();
            this.tableLayoutBroker = new beeUI.beeTableLayoutPanel();
            this.labelBroker = new Label();
            this.labelDossier = new Label();
            this.labelCashAccount = new Label();
            this.labelDerivateAccount = new Label();
            this.labelMifid = new Label();
            this.cmbBroker = new ComboBoxEx();
            this.cmbDossierName = new ComboBoxEx();
            this.cmbCashAccount = new ComboBoxEx();
            this.cmbDerivateAccount = new ComboBoxEx();
            this.cmbMifid = new ComboBoxEx();
            this.tabQuotes = new SuperTabControl();
            this.panelPredefined = new SuperTabControlPanel();
            this.tabPredefined = new SuperTabItem();
            this.panelCustom = new SuperTabControlPanel();
            this.tabCustom = new SuperTabItem();
            this.panelMain = new PanelEx();
            this.tableLayoutMain.SuspendLayout();
            this.groupBroker.SuspendLayout();
            this.panelBroker.SuspendLayout();
            this.tableLayoutBroker.SuspendLayout();
            ((ISupportInitialize)this.tabQuotes).BeginInit();
            this.tabQuotes.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutMain
            // 
            resources.ApplyResources(this.tableLayoutMain, "");
            this.tableLayoutMain.Controls.Add(this.groupBroker, 0, 0);
            this.tableLayoutMain.Controls.Add(this.tabQuotes, 0, 1);
            this.tableLayoutMain.Name = "";
            // 
            // groupBroker
            // 
            this.groupBroker.CanvasColor = SystemColors.Control;
            this.groupBroker.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.groupBroker.Controls.Add(this.panelBroker);
            this.groupBroker.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.groupBroker, "");
            this.groupBroker.Name = "";
            this.groupBroker.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupBroker.Style.BackColorGradientAngle = 90;
            this.groupBroker.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupBroker.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupBroker.Style.BorderBottomWidth = 1;
            this.groupBroker.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupBroker.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupBroker.Style.BorderLeftWidth = 1;
            this.groupBroker.Style.BorderRight = eStyleBorderType.Solid;
            this.groupBroker.Style.BorderRightWidth = 1;
            this.groupBroker.Style.BorderTop = eStyleBorderType.Solid;
            this.groupBroker.Style.BorderTopWidth = 1;
            this.groupBroker.Style.CornerDiameter = 4;
            this.groupBroker.Style.CornerType = eCornerType.Rounded;
            this.groupBroker.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupBroker.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupBroker.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupBroker.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupBroker.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // panelBroker
            // 
            this.panelBroker.CanvasColor = SystemColors.Control;
            this.panelBroker.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelBroker.Controls.Add(this.tableLayoutBroker);
            this.panelBroker.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelBroker, "");
            this.panelBroker.Name = "";
            // 
            // tableLayoutBroker
            // 
            this.tableLayoutBroker.BackColor = Color.Transparent;
            resources.ApplyResources(this.tableLayoutBroker, "");
            this.tableLayoutBroker.Controls.Add(this.labelBroker, 0, 1);
            this.tableLayoutBroker.Controls.Add(this.labelDossier, 2, 1);
            this.tableLayoutBroker.Controls.Add(this.labelCashAccount, 4, 1);
            this.tableLayoutBroker.Controls.Add(this.labelDerivateAccount, 0, 2);
            this.tableLayoutBroker.Controls.Add(this.labelMifid, 2, 2);
            this.tableLayoutBroker.Controls.Add(this.cmbBroker, 1, 1);
            this.tableLayoutBroker.Controls.Add(this.cmbDossierName, 3, 1);
            this.tableLayoutBroker.Controls.Add(this.cmbCashAccount, 5, 1);
            this.tableLayoutBroker.Controls.Add(this.cmbDerivateAccount, 1, 2);
            this.tableLayoutBroker.Controls.Add(this.cmbMifid, 3, 2);
            this.tableLayoutBroker.Name = "";
            // 
            // labelBroker
            // 
            resources.ApplyResources(this.labelBroker, "");
            this.labelBroker.Name = "";
            // 
            // labelDossier
            // 
            resources.ApplyResources(this.labelDossier, "");
            this.labelDossier.Name = "";
            // 
            // labelCashAccount
            // 
            resources.ApplyResources(this.labelCashAccount, "");
            this.labelCashAccount.Name = "";
            // 
            // labelDerivateAccount
            // 
            resources.ApplyResources(this.labelDerivateAccount, "");
            this.labelDerivateAccount.Name = "";
            // 
            // labelMifid
            // 
            resources.ApplyResources(this.labelMifid, "");
            this.labelMifid.Name = "";
            // 
            // cmbBroker
            // 
            this.cmbBroker.DisplayMember = "";
            resources.ApplyResources(this.cmbBroker, "");
            this.cmbBroker.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbBroker.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBroker.FormattingEnabled = true;
            this.cmbBroker.Name = "";
            this.cmbBroker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbDossierName
            // 
            this.cmbDossierName.DisplayMember = "";
            resources.ApplyResources(this.cmbDossierName, "");
            this.cmbDossierName.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbDossierName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDossierName.FormattingEnabled = true;
            this.cmbDossierName.Name = "";
            this.cmbDossierName.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbCashAccount
            // 
            this.cmbCashAccount.DisplayMember = "";
            resources.ApplyResources(this.cmbCashAccount, "");
            this.cmbCashAccount.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbCashAccount.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCashAccount.FormattingEnabled = true;
            this.cmbCashAccount.Name = "";
            this.cmbCashAccount.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbDerivateAccount
            // 
            this.cmbDerivateAccount.DisplayMember = "";
            resources.ApplyResources(this.cmbDerivateAccount, "");
            this.cmbDerivateAccount.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbDerivateAccount.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDerivateAccount.FormattingEnabled = true;
            this.cmbDerivateAccount.Name = "";
            this.cmbDerivateAccount.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbMifid
            // 
            this.cmbMifid.DisplayMember = "";
            resources.ApplyResources(this.cmbMifid, "");
            this.cmbMifid.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbMifid.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMifid.FormattingEnabled = true;
            this.cmbMifid.Name = "";
            this.cmbMifid.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // tabQuotes
            // 
            this.tabQuotes.ControlBox.CloseBox.Name = "";
            this.tabQuotes.ControlBox.MenuBox.Name = "";
            this.tabQuotes.ControlBox.Name = "";
            this.tabQuotes.ControlBox.SubItems.AddRange(new BaseItem[] {
                this.tabQuotes.ControlBox.MenuBox,
                this.tabQuotes.ControlBox.CloseBox});
            this.tabQuotes.Controls.Add(this.panelPredefined);
            this.tabQuotes.Controls.Add(this.panelCustom);
            resources.ApplyResources(this.tabQuotes, "");
            this.tabQuotes.Name = "";
            this.tabQuotes.ReorderTabsEnabled = true;
            this.tabQuotes.SelectedTabIndex = 0;
            this.tabQuotes.Tabs.AddRange(new BaseItem[] {
                this.tabPredefined,
                this.tabCustom});
            this.tabQuotes.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
            // 
            // panelPredefined
            // 
            resources.ApplyResources(this.panelPredefined, "");
            this.panelPredefined.Name = "";
            this.panelPredefined.TabItem = this.tabPredefined;
            // 
            // tabPredefined
            // 
            this.tabPredefined.AttachedControl = this.panelPredefined;
            this.tabPredefined.GlobalItem = false;
            this.tabPredefined.Name = "";
            this.tabPredefined.PredefinedColor = eTabItemColor.Apple;
            resources.ApplyResources(this.tabPredefined, "");
            // 
            // panelCustom
            // 
            resources.ApplyResources(this.panelCustom, "");
            this.panelCustom.Name = "";
            this.panelCustom.TabItem = this.tabCustom;
            // 
            // tabCustom
            // 
            this.tabCustom.AttachedControl = this.panelCustom;
            this.tabCustom.GlobalItem = false;
            this.tabCustom.Name = "";
            this.tabCustom.PredefinedColor = eTabItemColor.Teal;
            resources.ApplyResources(this.tabCustom, "");
            // 
            // panelMain
            // 
            this.panelMain.CanvasColor = Color.Empty;
            this.panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelMain.Controls.Add(this.tableLayoutMain);
            this.panelMain.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelMain, "");
            this.panelMain.Name = "";
            this.panelMain.Style.Alignment = StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelMain.Style.Border = eBorderType.SingleLine;
            this.panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            // 
            // SymbolSelectionForm2
            // 
            resources.ApplyResources(this, "");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.MinimizeBox = false;
            this.Name = "";
            this.tableLayoutMain.ResumeLayout(false);
            this.groupBroker.ResumeLayout(false);
            this.panelBroker.ResumeLayout(false);
            this.tableLayoutBroker.ResumeLayout(false);
            this.tableLayoutBroker.PerformLayout();
            ((ISupportInitialize)this.tabQuotes).EndInit();
            this.tabQuotes.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
