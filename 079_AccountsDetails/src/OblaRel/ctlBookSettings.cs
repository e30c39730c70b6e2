/*
 * Lets the user choose, for one symbol, a bond account, one of its dossiers, a cash account of
 * that dossier, and optionally a derivative account and a MiFID service, and writes the choice
 * into the symbol's broker order parameters. The lists cascade: choosing a bond account refills
 * the dossier, derivative and MiFID lists, and choosing a dossier refills the cash list. Each
 * refill selects the first entry, which raises the next handler. OnSettingChanged reads all five
 * lists through GetBrokerOrderParameter and stores the result, while m_restoring holds back
 * storing during construction.
 */
using XRemoting.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AccountsDetails;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Controls;

namespace OblaRel
{
  public partial class ctlBookSettings : BookSettingsControl
  {
    private IContainer components;
    private DevComponents.DotNetBar.PanelEx pnlMain;
    private beeTableLayoutPanel tlpMain;
    private System.Windows.Forms.Label lblBondAccount;
    private System.Windows.Forms.Label lblDossier;
    private System.Windows.Forms.Label lblCashAccount;
    private System.Windows.Forms.Label lblDerivateAccount;
    private System.Windows.Forms.Label lblMifidService;
    private ComboBoxEx cbPotziehungskonto;
    private ComboBoxEx cbDossier;
    private ComboBoxEx cbCashAccount;
    private ComboBoxEx cbDerivateAccount;
    private ComboBoxEx cbMifidService;
    /// <summary>
    /// While true, OnSettingChanged returns without storing anything; only the constructor sets it,
    /// around the initial fill and restore.
    /// </summary>
    private bool m_restoring;

    /// <summary>
    /// Lays out five label and list rows of 26 px each (5 × 26 = 130, the control's height) in a
    /// 120 px label column and a filling list column. The bond account list is wired to
    /// OnBondAccountChanged, the dossier list to OnDossierChanged, and the other three lists to
    /// OnSettingChanged.
    /// </summary>
    private void InitializeComponent()
    {
      this.tlpMain = new beeTableLayoutPanel();
      this.lblBondAccount = new System.Windows.Forms.Label();
      this.lblDossier = new System.Windows.Forms.Label();
      this.lblCashAccount = new System.Windows.Forms.Label();
      this.lblDerivateAccount = new System.Windows.Forms.Label();
      this.lblMifidService = new System.Windows.Forms.Label();
      this.pnlMain = new DevComponents.DotNetBar.PanelEx();
      this.cbPotziehungskonto = new ComboBoxEx();
      this.cbDossier = new ComboBoxEx();
      this.cbCashAccount = new ComboBoxEx();
      this.cbDerivateAccount = new ComboBoxEx();
      this.cbMifidService = new ComboBoxEx();
      this.tlpMain.SuspendLayout();
      this.pnlMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // tlpMain
      // 
      this.tlpMain.ColumnCount = 2;
      this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120f));
      this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tlpMain.Controls.Add(this.lblBondAccount, 0, 0);
      this.tlpMain.Controls.Add(this.lblDossier, 0, 1);
      this.tlpMain.Controls.Add(this.lblCashAccount, 0, 2);
      this.tlpMain.Controls.Add(this.lblDerivateAccount, 0, 3);
      this.tlpMain.Controls.Add(this.lblMifidService, 0, 4);
      this.tlpMain.Controls.Add(this.cbPotziehungskonto, 1, 0);
      this.tlpMain.Controls.Add(this.cbDossier, 1, 1);
      this.tlpMain.Controls.Add(this.cbCashAccount, 1, 2);
      this.tlpMain.Controls.Add(this.cbDerivateAccount, 1, 3);
      this.tlpMain.Controls.Add(this.cbMifidService, 1, 4);
      this.tlpMain.Dock = DockStyle.Fill;
      this.tlpMain.Location = new Point(0, 0);
      this.tlpMain.Name = NamedEntry.DecodeString(1292040320, null, 2, 3);
      this.tlpMain.RowCount = 6;
      this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
      this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
      this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
      this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
      this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
      this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tlpMain.Size = new Size(340, 130);
      this.tlpMain.TabIndex = 0;
      // 
      // lblBondAccount
      // 
      this.lblBondAccount.AutoSize = true;
      this.lblBondAccount.Dock = DockStyle.Fill;
      this.lblBondAccount.Location = new Point(3, 0);
      this.lblBondAccount.Name = ComponentHelpers.ResolveCachedString(1714043873, 4, null);
      this.lblBondAccount.Size = new Size(114, 26);
      this.lblBondAccount.TabIndex = 0;
      this.lblBondAccount.Text = AccountTabsControl.LookupString(null, 2, 1658869106, null);
      this.lblBondAccount.TextAlign = ContentAlignment.MiddleRight;
      // 
      // lblDossier
      // 
      this.lblDossier.AutoSize = true;
      this.lblDossier.Dock = DockStyle.Fill;
      this.lblDossier.Location = new Point(3, 26);
      this.lblDossier.Name = AccountTabsControl.LookupString(null, 2, 1658871041, null);
      this.lblDossier.Size = new Size(114, 26);
      this.lblDossier.TabIndex = 1;
      this.lblDossier.Text = NamedEntry.DecodeString(1292041412, null, 8, 0);
      this.lblDossier.TextAlign = ContentAlignment.MiddleRight;
      // 
      // lblCashAccount
      // 
      this.lblCashAccount.AutoSize = true;
      this.lblCashAccount.Dock = DockStyle.Fill;
      this.lblCashAccount.Location = new Point(3, 52);
      this.lblCashAccount.Name = ComponentHelpers.ResolveCachedString(1714041532, 1, null);
      this.lblCashAccount.Size = new Size(114, 26);
      this.lblCashAccount.TabIndex = 2;
      this.lblCashAccount.Text = NamedEntry.DecodeString(1292041426, null, 4, 14);
      this.lblCashAccount.TextAlign = ContentAlignment.MiddleRight;
      // 
      // lblDerivateAccount
      // 
      this.lblDerivateAccount.AutoSize = true;
      this.lblDerivateAccount.Dock = DockStyle.Fill;
      this.lblDerivateAccount.Location = new Point(3, 78);
      this.lblDerivateAccount.Name = BrokerOrderForm.DecodeString(5, typeof(OblaRel.OpenPositionsClosure), 1185399908, 1);
      this.lblDerivateAccount.Size = new Size(114, 26);
      this.lblDerivateAccount.TabIndex = 3;
      this.lblDerivateAccount.Text = NamedEntry.DecodeString(1292041252, null, 3, 4);
      this.lblDerivateAccount.TextAlign = ContentAlignment.MiddleRight;
      // 
      // lblMifidService
      // 
      this.lblMifidService.AutoSize = true;
      this.lblMifidService.Dock = DockStyle.Fill;
      this.lblMifidService.Location = new Point(3, 104);
      this.lblMifidService.Name = BrokerOrderForm.DecodeString(0, typeof(ChartOrderPanel), 1185398909, 19);
      this.lblMifidService.Size = new Size(114, 26);
      this.lblMifidService.TabIndex = 4;
      this.lblMifidService.Text = NamedEntry.DecodeString(1292041272, null, 2, 9);
      this.lblMifidService.TextAlign = ContentAlignment.MiddleRight;
      // 
      // pnlMain
      // 
      this.pnlMain.CanvasColor = SystemColors.Control;
      this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pnlMain.Controls.Add(this.tlpMain);
      this.pnlMain.DisabledBackColor = Color.Empty;
      this.pnlMain.Dock = DockStyle.Fill;
      this.pnlMain.Location = new Point(0, 0);
      this.pnlMain.Name = BrokerOrderForm.DecodeString(7, typeof(SymbolSelectionForm.MultiSelectClosure), 1185398910, 27);
      this.pnlMain.Size = new Size(340, 130);
      this.pnlMain.Style.Alignment = StringAlignment.Center;
      this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlMain.Style.GradientAngle = 90;
      this.pnlMain.TabIndex = 1;
      // 
      // cbPotziehungskonto
      // 
      this.cbPotziehungskonto.DisplayMember = BrokerOrderForm.DecodeString(3, typeof(OblaRel.MinTickCalculator), 1185398856, 30);
      this.cbPotziehungskonto.Dock = DockStyle.Fill;
      this.cbPotziehungskonto.DrawMode = DrawMode.OwnerDrawFixed;
      this.cbPotziehungskonto.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cbPotziehungskonto.FormattingEnabled = true;
      this.cbPotziehungskonto.ItemHeight = 17;
      this.cbPotziehungskonto.Location = new Point(123, 3);
      this.cbPotziehungskonto.Name = ComponentHelpers.ResolveCachedString(1714041999, 2, null);
      this.cbPotziehungskonto.Size = new Size(214, 23);
      this.cbPotziehungskonto.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.cbPotziehungskonto.TabIndex = 5;
      this.cbPotziehungskonto.SelectedIndexChanged += new EventHandler(this.OnBondAccountChanged);
      // 
      // cbDossier
      // 
      this.cbDossier.DisplayMember = BrokerOrderForm.DecodeString(3, typeof(FileImporter), 1185398856, 4);
      this.cbDossier.Dock = DockStyle.Fill;
      this.cbDossier.DrawMode = DrawMode.OwnerDrawFixed;
      this.cbDossier.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cbDossier.FormattingEnabled = true;
      this.cbDossier.ItemHeight = 17;
      this.cbDossier.Location = new Point(123, 29);
      this.cbDossier.Name = BrokerOrderForm.DecodeString(2, typeof(FileImporter.ElementPrice), 1185400547, 25);
      this.cbDossier.Size = new Size(214, 23);
      this.cbDossier.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.cbDossier.TabIndex = 6;
      this.cbDossier.SelectedIndexChanged += new EventHandler(this.OnDossierChanged);
      // 
      // cbCashAccount
      // 
      this.cbCashAccount.DisplayMember = BrokerOrderForm.DecodeString(0, typeof(OblaRel.EditOrderClosure), 1185398859, 3);
      this.cbCashAccount.Dock = DockStyle.Fill;
      this.cbCashAccount.DrawMode = DrawMode.OwnerDrawFixed;
      this.cbCashAccount.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cbCashAccount.FormattingEnabled = true;
      this.cbCashAccount.ItemHeight = 17;
      this.cbCashAccount.Location = new Point(123, 55);
      this.cbCashAccount.Name = ComponentHelpers.ResolveCachedString(1714041990, 6, null);
      this.cbCashAccount.Size = new Size(214, 23);
      this.cbCashAccount.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.cbCashAccount.TabIndex = 7;
      this.cbCashAccount.SelectedIndexChanged += new EventHandler(this.OnSettingChanged);
      // 
      // cbDerivateAccount
      // 
      this.cbDerivateAccount.DisplayMember = BrokerOrderForm.DecodeString(1, typeof(ProgressForm), 1185398858, 3);
      this.cbDerivateAccount.Dock = DockStyle.Fill;
      this.cbDerivateAccount.DrawMode = DrawMode.OwnerDrawFixed;
      this.cbDerivateAccount.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cbDerivateAccount.FormattingEnabled = true;
      this.cbDerivateAccount.ItemHeight = 17;
      this.cbDerivateAccount.Location = new Point(123, 81);
      this.cbDerivateAccount.Name = BrokerOrderForm.DecodeString(0, typeof(SymbolSelectionForm.ShowOnlyCustomClosure), 1185400570, 20);
      this.cbDerivateAccount.Size = new Size(214, 23);
      this.cbDerivateAccount.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.cbDerivateAccount.TabIndex = 8;
      this.cbDerivateAccount.SelectedIndexChanged += new EventHandler(this.OnSettingChanged);
      // 
      // cbMifidService
      // 
      this.cbMifidService.DisplayMember = BrokerOrderForm.DecodeString(6, typeof(NamedEntry), 1185398861, 10);
      this.cbMifidService.Dock = DockStyle.Fill;
      this.cbMifidService.DrawMode = DrawMode.OwnerDrawFixed;
      this.cbMifidService.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cbMifidService.FormattingEnabled = true;
      this.cbMifidService.ItemHeight = 17;
      this.cbMifidService.Location = new Point(123, 107);
      this.cbMifidService.Name = ComponentHelpers.ResolveCachedString(1714041986, 5, null);
      this.cbMifidService.Size = new Size(214, 23);
      this.cbMifidService.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.cbMifidService.TabIndex = 9;
      this.cbMifidService.SelectedIndexChanged += new EventHandler(this.OnSettingChanged);
      // 
      // ctlBookSettings
      // 
      this.AutoScaleDimensions = new SizeF(7f, 14f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.pnlMain);
      this.DoubleBuffered = true;
      this.Name = NamedEntry.DecodeString(1292041229, null, 7, 2);
      this.Size = new Size(340, 130);
      this.tlpMain.ResumeLayout(false);
      this.tlpMain.PerformLayout();
      this.pnlMain.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    public ctlBookSettings(SymbolSelection symbol)
        : base(symbol)
    {
      InitializeComponent();
      // The lists must be filled before the saved parameters are restored, because restoring only
      // selects among items already present. Setting index 0 fires OnBondAccountChanged, which
      // fills the dependent lists. While the lists are filled and restored, OnSettingChanged
      // stores nothing, so the first entries do not overwrite the saved IDs; the restored
      // selection is stored once at the end.
      this.cbPotziehungskonto.Items.Clear();
      // The first bond account in this collection becomes the default when no saved ID matches.
      foreach (BondAccount bondAccount in Context.GetInstance().BondAccounts)
      {
        // Null accounts are skipped, so list positions need not match positions in the source
        // collection.
        if (bondAccount != null)
        {
          this.cbPotziehungskonto.Items.Add(new NamedEntry(bondAccount.Id, bondAccount.Alias, bondAccount));
        }
      }
      this.m_restoring = true;
      if (this.cbPotziehungskonto.Items.Count > 0)
        this.cbPotziehungskonto.SelectedIndex = 0;
      if (symbol != null)
        this.SetBrokerOrderParameter(symbol.BrokerOrderParameters);
      this.m_restoring = false;
      this.OnSettingChanged(null, EventArgs.Empty);
    }

    /// <summary>
    /// If nothing usable is selected, it returns early and the dependent lists keep their previous
    /// contents.
    /// </summary>
    private void OnBondAccountChanged(object sender, EventArgs e)
    {
      NamedEntry selected = this.cbPotziehungskonto.SelectedItem as NamedEntry;
      if (selected == null)
        return;
      BondAccount bondAccount = selected.Payload as BondAccount;
      if (bondAccount == null)
        return;

      this.cbDossier.Items.Clear();
      foreach (Dossier dossier in bondAccount.Dossiers)
      {
        if (dossier != null)
        {
          this.cbDossier.Items.Add(new NamedEntry(dossier.Id, dossier.Alias, dossier));
        }
      }
      // Selecting the first dossier raises OnDossierChanged, which refills the cash account list
      // before the derivative list is rebuilt.
      if (this.cbDossier.Items.Count > 0)
        this.cbDossier.SelectedIndex = 0;

      this.cbDerivateAccount.Items.Clear();
      foreach (DerivateAccount derivateAccount in bondAccount.DerivateAccounts)
      {
        if (derivateAccount != null)
        {
          // A derivative account with an empty alias is shown by its Id instead.
          string text = string.IsNullOrEmpty(derivateAccount.Alias) ? derivateAccount.Id : derivateAccount.Alias;
          this.cbDerivateAccount.Items.Add(new NamedEntry(derivateAccount.Id, text, derivateAccount));
        }
      }
      if (this.cbDerivateAccount.Items.Count > 0)
        this.cbDerivateAccount.SelectedIndex = 0;

      this.cbMifidService.Items.Clear();
      foreach (MifidService mifidService in bondAccount.Mifids)
      {
        if (mifidService != null)
        {
          this.cbMifidService.Items.Add(new NamedEntry(mifidService.ServiceId, mifidService.Description, mifidService));
        }
      }
      if (this.cbMifidService.Items.Count > 0)
        this.cbMifidService.SelectedIndex = 0;

      // Handlers raised by the steps above may read lists that are not yet refilled; this last
      // call stores the finished combination.
      this.OnSettingChanged(null, EventArgs.Empty);
    }

    /// <summary>
    /// Cash accounts depend only on the selected dossier, so this refills just that list.
    /// </summary>
    private void OnDossierChanged(object sender, EventArgs e)
    {
      NamedEntry selected = this.cbDossier.SelectedItem as NamedEntry;
      if (selected == null)
        return;
      Dossier dossier = selected.Payload as Dossier;
      if (dossier == null)
        return;

      this.cbCashAccount.Items.Clear();
      foreach (CashAccount cashAccount in dossier.CashAccounts)
      {
        if (cashAccount != null)
        {
          this.cbCashAccount.Items.Add(new NamedEntry(cashAccount.Id, cashAccount.Alias, cashAccount));
        }
      }
      if (this.cbCashAccount.Items.Count > 0)
        this.cbCashAccount.SelectedIndex = 0;

      this.OnSettingChanged(null, EventArgs.Empty);
    }

    /// <summary>
    /// Bond account, dossier and cash account are required, and a missing one gives null. For
    /// example, a dossier with no cash accounts leaves the cash list empty, so nothing is stored.
    /// The derivative account and MiFID service are optional and are passed as null when not
    /// selected.
    /// </summary>
    private BrokerOrderParameters GetBrokerOrderParameter()
    {
      DerivateAccount derivateAccount = null;
      MifidService mifidService = null;

      NamedEntry selected = this.cbPotziehungskonto.SelectedItem as NamedEntry;
      if (selected == null)
        return null;
      BondAccount bondAccount = selected.Payload as BondAccount;
      if (bondAccount == null)
        return null;

      selected = this.cbDossier.SelectedItem as NamedEntry;
      if (selected == null)
        return null;
      Dossier dossier = selected.Payload as Dossier;
      if (dossier == null)
        return null;

      selected = this.cbCashAccount.SelectedItem as NamedEntry;
      if (selected == null)
        return null;
      CashAccount cashAccount = selected.Payload as CashAccount;
      if (cashAccount == null)
        return null;

      selected = this.cbDerivateAccount.SelectedItem as NamedEntry;
      if (selected != null)
        derivateAccount = selected.Payload as DerivateAccount;

      selected = this.cbMifidService.SelectedItem as NamedEntry;
      if (selected != null)
        mifidService = selected.Payload as MifidService;

      return OblaRel.BuildAccountParameters(bondAccount, cashAccount, derivateAccount, dossier, mifidService);
    }

    /// <summary>
    /// Saved IDs are matched against each entry's Key in dependency order. Selecting the saved bond
    /// account refills the dossier list before the dossier ID is searched, and selecting the
    /// dossier refills the cash list before the cash ID is searched. An ID with no match leaves the
    /// first-entry default that the cascade chose.
    /// </summary>
    private void SetBrokerOrderParameter(BrokerOrderParameters parameters)
    {
      if (parameters == null)
        return;

      foreach (object item in this.cbPotziehungskonto.Items)
      {
        NamedEntry entry = item as NamedEntry;
        if (entry != null && entry.Key == parameters.ZenvirelBondAccountID)
        {
          this.cbPotziehungskonto.SelectedItem = item;
          break;
        }
      }

      foreach (object item in this.cbDossier.Items)
      {
        NamedEntry entry = item as NamedEntry;
        if (entry != null && entry.Key == parameters.ZenvirelDossierID)
        {
          this.cbDossier.SelectedItem = item;
          break;
        }
      }

      foreach (object item in this.cbCashAccount.Items)
      {
        NamedEntry entry = item as NamedEntry;
        if (entry != null && entry.Key == parameters.ZenvirelCashAccountID)
        {
          this.cbCashAccount.SelectedItem = item;
          break;
        }
      }

      // An empty saved derivative ID skips the search, so the first derivative entry stays
      // selected.
      if (!string.IsNullOrEmpty(parameters.ZenvirelDerivateAccountID))
      {
        foreach (object item in this.cbDerivateAccount.Items)
        {
          NamedEntry entry = item as NamedEntry;
          if (entry != null && entry.Key == parameters.ZenvirelDerivateAccountID)
          {
            this.cbDerivateAccount.SelectedItem = item;
            break;
          }
        }
      }

      if (string.IsNullOrEmpty(parameters.ZenvirelMifidServiceID))
        return;

      foreach (object item in this.cbMifidService.Items)
      {
        NamedEntry entry = item as NamedEntry;
        if (entry != null && entry.Key == parameters.ZenvirelMifidServiceID)
        {
          this.cbMifidService.SelectedItem = item;
          // This is the last list, so return ends the method just as break would.
          return;
        }
      }
    }

    /// <summary>
    /// Runs after every list change outside restoring and stores the current combination on the
    /// symbol.
    /// </summary>
    private void OnSettingChanged(object sender, EventArgs e)
    {
      if (m_symbol == null)
        return;
      if (this.m_restoring)
        return;

      BrokerOrderParameters parameters = this.GetBrokerOrderParameter();
      if (parameters == null)
        return;

      // When the symbol has no parameters yet, the newly built object is assigned. Otherwise the
      // existing object is updated through its setters, so the same instance stays on the symbol.
      if (m_symbol.BrokerOrderParameters == null)
      {
        m_symbol.BrokerOrderParameters = parameters;
        FireSettingsChanged();
        return;
      }

      m_symbol.BrokerOrderParameters.SetZenvirelBondAccount(parameters.ZenvirelBondAccountID, parameters.ZenvirelBondAccountName);
      m_symbol.BrokerOrderParameters.SetZenvirelDossier(parameters.ZenvirelDossierID, parameters.ZenvirelDossierName);
      m_symbol.BrokerOrderParameters.SetZenvirelCashAccount(parameters.ZenvirelCashAccountID, parameters.ZenvirelCashAccountName);
      m_symbol.BrokerOrderParameters.SetZenvirelDerivateAccount(parameters.ZenvirelDerivateAccountID, parameters.ZenvirelDerivateAccountName);
      m_symbol.BrokerOrderParameters.SetZenvirelMifidService(parameters.ZenvirelMifidServiceID, parameters.ZenvirelMifidServiceName);
      // Listeners are notified once per stored change, after all five fields are set.
      FireSettingsChanged();
    }

    /// <summary>
    /// Disposes the designer container before the base class disposes itself.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
  }
}
