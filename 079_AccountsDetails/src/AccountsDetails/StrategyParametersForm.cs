/*
 * Builds a WinForms panel of cascading combo boxes for choosing a BondAccount and its related
 * Dossier, CashAccount, DerivateAccount and MifidService, and turns the selection into
 * BrokerOrderParameters. The constructor fills the first box, and selecting its first item starts
 * a chain through the SelectedIndexChanged handlers. OnBondAccountChanged refills the dossier,
 * derivate-account and service boxes, and its dossier selection makes OnDossierChanged refill the
 * cash-account box. GetParameters reads the current selections back through BuildParameters.
 * ShowParameters walks the same chain in the same order to restore a saved selection, because each
 * refill resets the boxes below it.
 */
using XRemoting.Data;
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using DataFeed;

namespace AccountsDetails
{
    internal sealed partial class StrategyParametersForm : StrategyOrderParameters
    {
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tblLayout;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.Label labelX2;
        private System.Windows.Forms.Label labelX4;
        private System.Windows.Forms.Label labelX5;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbDossier;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbService;
        /// <summary>
        /// Created by a field initializer, so it already exists when InitializeComponent assigns
        /// its Caption, ExchangeBox, SymbolBox and PeriodBox members; without it those assignments
        /// would throw.
        /// </summary>
        private FeedHelpers.ControlGroup controls = new FeedHelpers.ControlGroup();

        /// <summary>
        /// InitializeComponent must run first because it creates the boxes and wires the change
        /// handlers that LoadBondAccounts relies on.
        /// </summary>
        public StrategyParametersForm(OblaRel.OblaRel objContext)
        {
            this.InitializeComponent();
            this.controls.Feed = objContext;
            this.LoadBondAccounts();
        }

        /// <summary>
        /// Refills ExchangeBox from the user state's BondAccounts and skips null entries. Each
        /// NamedEntry keeps the account object, which the handlers cast back from Payload.
        /// BeginUpdate and EndUpdate bracket the refill so the box is not redrawn per item.
        /// </summary>
        private void LoadBondAccounts()
        {
            controls.ExchangeBox.BeginUpdate();
            controls.ExchangeBox.Sorted = true;
            controls.ExchangeBox.Items.Clear();

            foreach (BondAccount account in SymbolSelectionControl.GetUserStateManager('\u0318', 792).BondAccounts)
            {
                if (account != null)
                {
                    controls.ExchangeBox.Items.Add(new NamedEntry(SymbolSelectionForm.GetBondAccountId(account, 887, 817), OblaRel.Properties.Resources.GetAccountAlias(account, '\u00A6', 197), account));
                }
            }

            controls.ExchangeBox.EndUpdate();
            // Selecting index 0 raises SelectedIndexChanged, which runs OnBondAccountChanged and
            // fills every dependent box. An empty account list leaves nothing selected and the
            // other boxes untouched.
            if (controls.ExchangeBox.Items.Count > 0)
            {
                ((ListControl)controls.ExchangeBox).SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Runs on ExchangeBox selection changes and is also called directly from ApplyParameters
        /// with null arguments, which it ignores. It quits silently when nothing is selected or the
        /// payload is not a BondAccount. Otherwise it rebuilds the three dependent boxes and
        /// selects the first item of each, so any earlier choice in them is lost.
        /// </summary>
        private void OnBondAccountChanged(object sender, EventArgs e)
        {
            NamedEntry selected = controls.ExchangeBox.SelectedItem as NamedEntry;
            if (selected == null)
            {
                return;
            }

            BondAccount bondAccount = selected.Payload as BondAccount;
            if (bondAccount == null)
            {
                return;
            }

            #region dossier
            cmbDossier.BeginUpdate();
            cmbDossier.Sorted = true;
            cmbDossier.Items.Clear();

            foreach (Dossier IDox in bondAccount.Dossiers)
            {
                if (IDox != null)
                {
                    cmbDossier.Items.Add(new NamedEntry(OblaRel.frmMIFID2.GetDossierKey(IDox, '\u0282', 652), FeedHelpers.ReadDossierAlias(IDox, 720, 718), IDox));
                }
            }

            cmbDossier.EndUpdate();
            // Setting this index raises OnDossierChanged, so the cash-account box is refilled as
            // part of the same change.
            if (cmbDossier.Items.Count > 0)
            {
                ((ListControl)cmbDossier).SelectedIndex = 0;
            }
            #endregion dossier

            #region derivateaccount
            controls.PeriodBox.BeginUpdate();
            controls.PeriodBox.Sorted = true;
            controls.PeriodBox.Items.Clear();

            foreach (DerivateAccount DAcc in bondAccount.DerivateAccounts)
            {
                if (DAcc != null)
                {
                    string What;
                    // Each derivate account uses one of two GetAccountKey results as its display
                    // text, depending on what HasValueOrFile reports for a third GetAccountKey
                    // result. The entry key always comes from the call with the 'y' argument.
                    if (LoginPanel.HasValueOrFile(BrokerOrderForm.GetAccountKey(DAcc, '\u03A6', 993), '\u0085', '\u00B4'))
                    {
                        What = BrokerOrderForm.GetAccountKey(DAcc, '\u0121', 361);
                    }
                    else
                    {
                        What = BrokerOrderForm.GetAccountKey(DAcc, '\u0323', 868);
                    }
                    controls.PeriodBox.Items.Add(new NamedEntry(BrokerOrderForm.GetAccountKey(DAcc, 'y', 49), What, DAcc));
                }
            }

            controls.PeriodBox.EndUpdate();
            if (controls.PeriodBox.Items.Count > 0)
            {
                ((ListControl)controls.PeriodBox).SelectedIndex = 0;
            }
            #endregion derivateaccount

            #region mifidservice
            cmbService.BeginUpdate();
            cmbService.Sorted = true;
            cmbService.Items.Clear();

            foreach (MifidService Srvc in bondAccount.Mifids)
            {
                if (Srvc != null)
                {
                    cmbService.Items.Add(new NamedEntry(Srvc.ServiceId, Srvc.Description, Srvc));
                }
            }

            cmbService.EndUpdate();
            if (cmbService.Items.Count > 0)
            {
                ((ListControl)cmbService).SelectedIndex = 0;
            }
            #endregion mifidservice
        }

        /// <summary>
        /// Refills SymbolBox with the selected dossier's non-null cash accounts and selects the
        /// first one. It leaves the box unchanged when the dossier selection is missing or of the
        /// wrong type.
        /// </summary>
        private void OnDossierChanged(object sender, EventArgs e)
        {
            NamedEntry selected = cmbDossier.SelectedItem as NamedEntry;
            if (selected == null)
            {
                return;
            }

            Dossier MyDox = selected.Payload as Dossier;
            if (MyDox == null)
            {
                return;
            }

            controls.SymbolBox.BeginUpdate();
            controls.SymbolBox.Sorted = true;
            controls.SymbolBox.Items.Clear();

            foreach (CashAccount CAcc in MyDox.CashAccounts)
            {
                if (CAcc != null)
                {
                    controls.SymbolBox.Items.Add(new NamedEntry(FeedHelpers.ReadCashAccountId(CAcc, 559, 543), SymbolSelectionControl.GetCashAccountAlias(CAcc, 220, 218), CAcc));
                }
            }

            controls.SymbolBox.EndUpdate();
            if (controls.SymbolBox.Items.Count > 0)
            {
                ((ListControl)controls.SymbolBox).SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns null unless a bond account, a dossier and a cash account are all selected with
        /// payloads of the expected types. The derivate account and MIFID service are optional and
        /// are passed as null when not selected. For example, a selected bond account and dossier
        /// with an empty cash-account box produce null rather than partial parameters.
        /// </summary>
        private BrokerOrderParameters BuildParameters()
        {
            BondAccount _BondAccount = null;
            Dossier _Dossier = null;
            CashAccount _CashAccount = null;
            DerivateAccount _DerivateAccount = null;
            MifidService _MifidService = null;

            NamedEntry _Account = controls.ExchangeBox.SelectedItem as NamedEntry;
            if (_Account == null)
            {
                return null;
            }
            _BondAccount = _Account.Payload as BondAccount;
            if (_BondAccount == null)
            {
                return null;
            }

            _Account = cmbDossier.SelectedItem as NamedEntry;
            if (_Account == null)
            {
                return null;
            }
            _Dossier = _Account.Payload as Dossier;
            if (_Dossier == null)
            {
                return null;
            }

            #region CashAccount
            _Account = controls.SymbolBox.SelectedItem as NamedEntry;
            if (_Account == null)
            {
                return null;
            }
            _CashAccount = _Account.Payload as CashAccount;
            if (_CashAccount == null)
            {
                return null;
            }
            #endregion CashAccount

            #region DerivateAccount
            _Account = controls.PeriodBox.SelectedItem as NamedEntry;
            if (_Account != null)
            {
                _DerivateAccount = _Account.Payload as DerivateAccount;
            }
            #endregion DerivateAccount

            _Account = cmbService.SelectedItem as NamedEntry;
            if (_Account != null)
            {
                _MifidService = _Account.Payload as MifidService;
            }

            return OblaRel.OblaRel.BuildAccountParameters
            (
                _BondAccount,
                _CashAccount,
                _DerivateAccount,
                _Dossier, _MifidService
            );
        }

        /// <summary>
        /// The restore order matters because each refill resets the boxes below it to their first
        /// item. The method selects the bond account and refills its dependents, then the dossier
        /// and its cash accounts, then the cash account, derivate account and service. A value with
        /// no matching key leaves the current or default selection in place.
        /// </summary>
        private void ApplyParameters(BrokerOrderParameters Paramaters)
        {
            if (Paramaters == null)
            {
                return;
            }

            foreach (object cmbItem in controls.ExchangeBox.Items)
            {
                NamedEntry item = cmbItem as NamedEntry;
                if (item != null)
                {
                    if (item.Key == OblaRel.frmMIFID2.GetParameterReference(Paramaters, '\u03AC', 902))
                    {
                        controls.ExchangeBox.SelectedItem = item;
                        // Called explicitly because setting SelectedItem to the item that is
                        // already selected raises no change event, and the dependent boxes still
                        // need rebuilding. When the index does change, the handler runs twice.
                        OnBondAccountChanged(null, null);
                        break;
                    }
                }
            }

            #region filtro dossier
            foreach (object cmbItem in cmbDossier.Items)
            {
                NamedEntry item = cmbItem as NamedEntry;
                if (item != null)
                {
                    if (item.Key == OblaRel.frmMIFID2.GetParameterReference(Paramaters, '\u0159', 370))
                    {
                        cmbDossier.SelectedItem = item;
                        OnDossierChanged(null, null);
                        break;
                    }
                }
            }
            #endregion filtro dossier

            foreach (object cmbItem in controls.SymbolBox.Items)
            {
                NamedEntry item = cmbItem as NamedEntry;
                if (item != null)
                {
                    if (item.Key == ComponentHelpers.ResolveAccountReference(Paramaters, 459, '\u01A9'))
                    {
                        controls.SymbolBox.SelectedItem = item;
                        break;
                    }
                }
            }

            // The derivate-account selection is restored only when HasValueOrFile returns false
            // for this parameter reference. Otherwise the first derivate account chosen during the
            // refill stays selected.
            if (!LoginPanel.HasValueOrFile(OblaRel.frmMIFID2.GetParameterReference(Paramaters, '\u02B9', 661), '\u008C', '\u00BD'))
            {
                foreach (object cmbItem in controls.PeriodBox.Items)
                {
                    NamedEntry item = cmbItem as NamedEntry;
                    if (item != null)
                    {
                        if (item.Key == OblaRel.frmMIFID2.GetParameterReference(Paramaters, 'S', 127))
                        {
                            controls.PeriodBox.SelectedItem = item;
                            break;
                        }
                    }
                }
            }

            #region servizi
            // A null or empty service ID skips the search and keeps the first service selected by
            // OnBondAccountChanged.
            if (!string.IsNullOrEmpty(Paramaters.ZenvirelMifidServiceID))
            {
                foreach (object cmbItem in cmbService.Items)
                {
                    NamedEntry item = cmbItem as NamedEntry;
                    if (item != null)
                    {
                        if (item.Key == Paramaters.ZenvirelMifidServiceID)
                        {
                            cmbService.SelectedItem = item;
                            break;
                        }
                    }
                }
            }
            #endregion servizi
        }

        /// <summary>
        /// Each call rebuilds new parameters from the live selections, so the result reflects the
        /// boxes at that moment.
        /// </summary>
        public override BrokerOrderParameters GetParameters()
        {
            return this.BuildParameters();
        }

        /// <summary>
        /// A null argument is ignored and the current selections stay as they are.
        /// </summary>
        public override void ShowParameters(BrokerOrderParameters bop)
        {
            this.ApplyParameters(bop);
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from a finalizer,
        /// and then lets the base class dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Metodo richiesto per il supporto della finestra di progettazione - non modificare
        /// il contenuto di questo metodo nell'editor di codice 
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyParametersForm));
            this.tblLayout = new beeUI.beeTableLayoutPanel();
            this.labelX1 = new System.Windows.Forms.Label();
            this.labelX2 = new System.Windows.Forms.Label();
            this.labelX4 = new System.Windows.Forms.Label();
            this.labelX5 = new System.Windows.Forms.Label();
            this.controls.Caption = new System.Windows.Forms.Label();
            this.controls.ExchangeBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbDossier = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.controls.SymbolBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.controls.PeriodBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbService = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tblLayout.SuspendLayout();
            base.SuspendLayout();
            // 
            // tblLayout
            // 
            resources.ApplyResources(this.tblLayout, "tblLayout");
            this.tblLayout.Controls.Add(this.labelX1, 0, 1);
            this.tblLayout.Controls.Add(this.labelX2, 0, 2);
            this.tblLayout.Controls.Add(this.labelX4, 0, 3);
            this.tblLayout.Controls.Add(this.labelX5, 0, 4);
            this.tblLayout.Controls.Add(this.controls.Caption, 0, 5);
            this.tblLayout.Controls.Add(this.controls.ExchangeBox, 1, 1);
            this.tblLayout.Controls.Add(this.cmbDossier, 1, 2);
            this.tblLayout.Controls.Add(this.controls.SymbolBox, 1, 3);
            this.tblLayout.Controls.Add(this.controls.PeriodBox, 1, 4);
            this.tblLayout.Controls.Add(this.cmbService, 1, 5);
            this.tblLayout.Name = "tblLayout";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // lblDossier
            // 
            resources.ApplyResources(this.controls.Caption, "lblDossier");
            this.controls.Caption.Name = "lblDossier";
            // 
            // cmbBondAccount
            // 
            this.controls.ExchangeBox.DisplayMember = "";
            resources.ApplyResources(this.controls.ExchangeBox, "cmbBondAccount");
            this.controls.ExchangeBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.controls.ExchangeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controls.ExchangeBox.FormattingEnabled = true;
            this.controls.ExchangeBox.Name = "cmbBondAccount";
            this.controls.ExchangeBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.controls.ExchangeBox.SelectedIndexChanged += new System.EventHandler(this.OnBondAccountChanged);
            // 
            // cmbDossier
            // 
            this.cmbDossier.DisplayMember = "";
            resources.ApplyResources(this.cmbDossier, "cmbDossier");
            this.cmbDossier.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDossier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDossier.FormattingEnabled = true;
            this.cmbDossier.Name = "cmbDossier";
            this.cmbDossier.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbDossier.SelectedIndexChanged += new System.EventHandler(this.OnDossierChanged);
            // 
            // cmbCashAccount
            // 
            this.controls.SymbolBox.DisplayMember = "";
            resources.ApplyResources(this.controls.SymbolBox, "cmbCashAccount");
            this.controls.SymbolBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.controls.SymbolBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controls.SymbolBox.FormattingEnabled = true;
            this.controls.SymbolBox.Name = "cmbCashAccount";
            this.controls.SymbolBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbDerivateAccount
            // 
            this.controls.PeriodBox.DisplayMember = "";
            resources.ApplyResources(this.controls.PeriodBox, "cmbDerivateAccount");
            this.controls.PeriodBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.controls.PeriodBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controls.PeriodBox.FormattingEnabled = true;
            this.controls.PeriodBox.Name = "cmbDerivateAccount";
            this.controls.PeriodBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cmbService
            // 
            this.cmbService.DisplayMember = "";
            resources.ApplyResources(this.cmbService, "cmbService");
            this.cmbService.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbService.FormattingEnabled = true;
            this.cmbService.Name = "cmbService";
            this.cmbService.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlBookSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tblLayout);
            this.DoubleBuffered = true;
            this.Name = "ctlBookSettings";
            this.tblLayout.ResumeLayout(false);
            this.tblLayout.PerformLayout();
            base.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Pairs a concurrent string-to-double map with a loaded flag. Neither is initialised here,
        /// so Values stays null and IsLoaded stays false until a caller assigns them.
        /// </summary>
        internal sealed class ValueCache
        {
            internal ConcurrentDictionary<string, double> Values;
            internal bool IsLoaded;

            internal ValueCache()
            {
            }
        }
    }
}
