namespace AccountsDetails
{
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Drawing;
    using DevComponents.DotNetBar.Rendering;
    using calneVo;

    internal sealed partial class BrokerOrderForm : SymbolSelectionWindow
    {
        private OblaRel.OblaRel dataFeed;
        private SymbolGridPanel selectionGrid;

        #region Window Dispose & Designer
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private GroupPanel detailsGroup;
        private Label accountLabel;
        private Label dossierLabel;
        private Label categoryLabel;
        private Label statusLabel;
        private ComboBoxEx bondAccountCombo;
        private ComboBoxEx dossierCombo;
        private ComboBoxEx cashAccountCombo;
        private ComboBoxEx mifidCombo;
        private SuperTabControlPanel firstTabPanel;
        private SuperTabItem customTab;
        private SuperTabControlPanel secondTabPanel;
        private OblaRel.Properties.Resources.FeedResourceTable resourceHolder;

  #endregion

        /// <summary>
        /// </summary>
        /// <param name="parent">Parent form</param>
        public BrokerOrderForm(OblaRel.OblaRel parent)
        {
            InitializeComponent();

            this.DoubleBuffered = true;

			this.Size = new System.Drawing.Size(578, 330);

            if (!this.IsHandleCreated) { CreateHandle(); }

            // application icon
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "clean_trading.ico");
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }

            // take over symbol manager control

            this.selectionGrid = new SymbolGridPanel()
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };
            this.firstTabPanel.Controls.Add(this.selectionGrid);

            this.resourceHolder.OrdersControl = new DataImport.OrderEntryPanel()
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };            
            this.secondTabPanel.Controls.Add(this.resourceHolder.OrdersControl);

            this.dataFeed = parent;

            this.bondAccountCombo.SelectedIndexChanged += new EventHandler(this.OnBondAccountChanged);
            this.dossierCombo.SelectedIndexChanged += new EventHandler(this.OnDossierChanged);

            // populate the combo with the bond accounts
            this.bondAccountCombo.Items.Clear();
            foreach (XRemoting.Data.BondAccount ba in SymbolSelectionControl.GetUserStateManager('\u029c', 668).BondAccounts)
            {
                if (ba != null) this.bondAccountCombo.Items.Add(new NamedEntry(ba.Id, ba.Description, ba));

            }
            if (this.bondAccountCombo.Items.Count > 0)      { this.bondAccountCombo.SelectedIndex = 0; }

            this.Text = ("Loading " + OblaRel.Resources.Zenvirel.ProductName());

            this.detailsGroup.BackColor = BalanceGridControl.PickStateColor(53, 'h');
            this.detailsGroup.CanvasColor = BalanceGridControl.PickStateColor(585, '\u0214');

            // order panel style
            SuperTabLinearGradientColorTable sct = this.resourceHolder.BottomLayout.TabStripColor.Background;
            sct.Colors = new Color[]
            {            
            StyleManager.MetroColorGeneratorParameters.CanvasColor
            };

            var cb = this.resourceHolder.BottomLayout.TabStripColor.ControlBoxDefault;
            cb.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > (byte.MaxValue / 2) ? Color.Black : Color.White;


            this.resourceHolder.BottomLayout.SelectedTabIndex = 0;

            Func<BrokerOrderParameters> getBrokerOrderParameters = new Func<BrokerOrderParameters>( GetOrderParameters );

            // orders
            if (this.selectionGrid != null)
            {
                this.selectionGrid.RowsRefreshed += new EventHandler(this.OnOkClicked);
                this.selectionGrid.OrderParametersProvider = getBrokerOrderParameters;                        
            }
            if (this.resourceHolder.OrdersControl != null)
            {
                this.resourceHolder.OrdersControl.Changed += new EventHandler(this.OnCancelClicked);
                this.resourceHolder.OrdersControl.EditorChanged += new EventHandler(this.OnItemAccepted);
                this.resourceHolder.OrdersControl.BrokerOrderParametersProvider = getBrokerOrderParameters;
            }                

            // repeat sleep/check cycle
            while (SymbolCache.IsLoading.Value)
            {
                System.Threading.Thread.Sleep(10);
            }

            this.resourceHolder.OrdersControl?.RefreshComboItems();
            this.Shown += new EventHandler(this.OnHelpRequested);
        }

        #region Bond Account Selection
        /// <summary>
        /// Populate dossiers, derivative accounts and MiFID services
        /// </summary>
        private void OnBondAccountChanged(object sender, EventArgs e)
        {
            var si = bondAccountCombo.SelectedItem as NamedEntry;
            if (si == null)
            {
                return;
            }

            var f = si.Payload as XRemoting.Data.BondAccount;
            if (f == null)
            {
                return;
            }

            dossierCombo.Items.Clear();

            foreach (XRemoting.Data.Dossier dossier in f.Dossiers)
            {
                if (dossier != null)
                {
                    dossierCombo.Items.Add(new NamedEntry(dossier.Number, dossier.Alias, dossier));
                }
            }
            if (this.dossierCombo.Items.Count > 0)      { this.dossierCombo.SelectedIndex = 0; }

            this.resourceHolder.TopLayout.Items.Clear();
            foreach (XRemoting.Data.DerivateAccount derivateAccount in f.DerivateAccounts)
            {
                if (!(derivateAccount is XRemoting.Data.DerivateAccount)) 
                { continue; }            
                string accountKey = GetAccountKey(derivateAccount, '\u0092', 218);
                this.resourceHolder.TopLayout.Items.Add(new NamedEntry(accountKey, accountKey, derivateAccount));
            }
            if (this.resourceHolder.TopLayout.Items.Count > 0)    { this.resourceHolder.TopLayout.SelectedIndex = 0;  }
            
            this.mifidCombo.Items.Clear();
            foreach (XRemoting.Data.MifidService mifidService in f.Mifids)
            {
                if (mifidService != null)
                {
                    this.mifidCombo.Items.Add(new NamedEntry(mifidService.ServiceId, mifidService.Description, mifidService));
                }
            }
            if (this.mifidCombo.Items.Count > 0)    { this.mifidCombo.SelectedIndex = 0; }
        }
        #endregion

        #region Dossier Selection
        /// <summary>
        /// Populate cash accounts
        /// </summary>
        private void OnDossierChanged(object sender, EventArgs e)
        {
            var si = dossierCombo.SelectedItem as NamedEntry;
            if (si == null)
            {
                return;
            }

            var dossier = si.Payload as XRemoting.Data.Dossier;
            if (dossier == null)
            {
                return;
            }

            this.cashAccountCombo.Items.Clear();

            foreach (XRemoting.Data.CashAccount cashAccount in dossier.CashAccounts)
            {
                if (cashAccount is XRemoting.Data.CashAccount)
                {
                    this.cashAccountCombo.Items.Add(new NamedEntry(cashAccount.Id, cashAccount.Alias, cashAccount));
                }
            }
            if (this.cashAccountCombo.Items.Count > 0)      { cashAccountCombo.SelectedIndex = 0; }
           
        }
        #endregion

        private BrokerOrderParameters BuildOrderParameters()
        {
            XRemoting.Data.DerivateAccount derivateAccount = null;
            XRemoting.Data.MifidService data = null;

            // Bond Account selection
            var si = bondAccountCombo.SelectedItem as NamedEntry;
            if (si == null) { return null; }

            var bondAccount = si.Payload as XRemoting.Data.BondAccount;
            if (bondAccount == null)
            {
                return null;
            }

            // Dossier selection
            si = dossierCombo.SelectedItem as NamedEntry;
            if (si == null)
            {
                return null;
            }

            var dossier = si.Payload as XRemoting.Data.Dossier;
            if (dossier == null)
            {
                return null;
            }

            // Cash Account selection
            si = cashAccountCombo.SelectedItem as NamedEntry;
            if (si == null ) { return null; }

            var cashAccount = si.Payload as XRemoting.Data.CashAccount;
            if (cashAccount == null)
            {
                return null;
            }

            // Derivate Account selection            
            var o = this.resourceHolder.TopLayout.SelectedItem as NamedEntry;
            if (o != null) { derivateAccount = o.Payload as XRemoting.Data.DerivateAccount; }

            // MiFID Id
            o = this.mifidCombo.SelectedItem as NamedEntry;
            if (o != null) { data = o.Payload as XRemoting.Data.MifidService; }

            return OblaRel.OblaRel.BuildAccountParameters(bondAccount, cashAccount, derivateAccount, dossier, data);
        }
    }
}
