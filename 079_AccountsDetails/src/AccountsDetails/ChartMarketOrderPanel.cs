/*
 * A chart-side panel for placing a market order on one instrument for the logged-in user. The
 * constructor builds the controls and loads the user's bond accounts. Choosing a bond account
 * refills the dossier, derivative and MiFID lists, and choosing a dossier refills the cash
 * accounts. Initialize stores the instrument and side, then colours and labels the trade button. A
 * trade click reads the quantity, builds broker parameters from the selected accounts, gets a
 * default market order from the factory and submits it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace AccountsDetails {
	/// <summary>
	/// (Zenvirel) A GUI control to trade a single instrument.
	/// </summary>
	internal sealed partial class ChartMarketOrderPanel : ChartMarketOrderParameters {
		#region EVENTs
		#endregion

		#region SIGNALS
		#endregion

		#region FIELDs
		/// <summary>
		/// Instrument set by Initialize and passed to the factory when the order is built; it is
		/// null until Initialize runs.
		/// </summary>
		private SymbolSelection Symbol;
		/// <summary>
		/// Set by Initialize; it picks the button styling and the sign of the quantity sent with
		/// the order.
		/// </summary>
		private Side Side;
		/// <summary>
		/// Factory from the constructor, used to produce the default market order on each trade
		/// click.
		/// </summary>
		private OblaRel.OblaRel m_DataFeedFactory;

		private IContainer components = null;
		private beeTableLayoutPanel tlpMain;
		private Label lblBondAccount;
		private Label lblDossier;
		private Label lblCashAccount;
		private Label lblQuantity;
		private ButtonX cmdTrade;
		private ButtonX cmdClosePosition;
		private Label lblDerivateAccount;
		private Label lblMifid;
		private PanelEx pnlMain;
		private ComboBoxEx cmbBondAccount;
		private ComboBoxEx cmbDossier;
		private ComboBoxEx cmbCashAccount;
		private ComboBoxEx cmbDerivateAccount;
		private ComboBoxEx cmbMifid;
		private DevComponents.Editors.IntegerInput ntxQuantity;
		#endregion

		#region PROPERTIEs
		/// <summary>
		/// The setter clamps to the quantity editor's bounds before storing, so base and editor
		/// stay consistent. With the designer MinValue of 1, a value of 0.4 becomes 1. A value of
		/// 2.5 is kept as 2.5 in the base but shown as 2, because Math.Round defaults to
		/// round-half-to-even.
		/// </summary>
		public override double Quantity {
			get { return base.Quantity; }
			set {
				if (value < ntxQuantity.MinValue)
					value = ntxQuantity.MinValue;
				else if (value > ntxQuantity.MaxValue)
					value = ntxQuantity.MaxValue;

				base.Quantity = value;
				ntxQuantity.Value = (int)Math.Round(value);
			}
		}
		#endregion

		#region CTORs & DTORs
		/// <summary>
		/// InitializeComponent must run first because every control used below is created there.
		/// </summary>
		public ChartMarketOrderPanel(OblaRel.OblaRel dataFeedFactory) {
			InitializeComponent();

			this.Symbol = null;

			// Initialize the instance.
			m_DataFeedFactory = dataFeedFactory;
			// Selecting the first bond account here fires cmbBondAccount_SelectedIndexChanged, so
			// the dependent lists are filled before the panel is shown.
			this.PopulateBondAccounts();
			this.ntxQuantity.ValueChanged += new EventHandler(ntxQuantity_ValueChanged);
			// These labels are passed to SetupDrag so that dragging them is handled for the
			// chart.
			this.SetupDrag(new Control[] { this.lblBondAccount, this.lblDossier, this.lblCashAccount, this.lblQuantity, this.lblDerivateAccount, this.lblMifid });
			this.ntxQuantity.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
			// The quantity editor gets the shared quantity shortcuts from the base class.
			this.SetQuantityShortcutsToControls(new DevComponents.Editors.IntegerInput[] { this.ntxQuantity });
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region METHODs
		#region Settings Functions
		/// <summary>
		/// Call after construction and before trading. The symbol is needed by cmdTrade_Click, and
		/// the side decides the button look.
		/// </summary>
		public override void Initialize(SymbolSelection symbol, SymbolSelection noDefaultSymbol, DataFeed.Side side) {
			// Execute.
			#region Instrument on trade
			this.Symbol = symbol;
			#endregion
			// The side is stored before branching, so it is kept even when the default case
			// returns without styling the button.
			switch (this.Side = side) {
				case DataFeed.Side.Buy:
				case DataFeed.Side.BuyPayUp:
				case DataFeed.Side.CheckAccData:
					#region Button
					// Initialize trading (buy) button.
					{
						this.cmdTrade.ColorTable = eButtonColor.Flat;

						// A canvas luminance above 127 takes the first branch, which pairs a dark
						// button with white text. Otherwise a light button with black text is
						// used.
						var backgroundColorInDouble = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance();
						if (backgroundColorInDouble > 127) {
							this.cmdTrade.BackColor = Color.BlueViolet;
							this.cmdTrade.TextColor = Color.White;
							this.cmdTrade.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
							// These hover handlers swap the button to the other colour pair of its
							// branch and back again on leave.
							this.cmdTrade.MouseEnter += new EventHandler(cmdBuy_MouseEnter);
							this.cmdTrade.MouseLeave += new EventHandler(cmdBuy_MouseLeave);
						}
						else {
							this.cmdTrade.BackColor = Color.CornflowerBlue;
							this.cmdTrade.TextColor = Color.Black;
							this.cmdTrade.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
							this.cmdTrade.MouseEnter += new EventHandler(cmdBuyDark_MouseEnter);
							this.cmdTrade.MouseLeave += new EventHandler(cmdBuyDark_MouseLeave);
						}

						this.cmdTrade.Text = OblaRel.Resources.Zenvirel.ButtonTradingMarketBuy;
					}
					#endregion
					break;
				case DataFeed.Side.Sell:
				case DataFeed.Side.SellPayUp:
				case DataFeed.Side.Close:
				case DataFeed.Side.SellShort:
					#region Button
					// Initialize trading (sell) button.
					{
						this.cmdTrade.ColorTable = eButtonColor.Flat;

						var backgroundColorInDouble = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance();
						if (backgroundColorInDouble > 127) {
							this.cmdTrade.BackColor = Color.Maroon;
							this.cmdTrade.TextColor = Color.White;
							this.cmdTrade.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
							this.cmdTrade.MouseEnter += new EventHandler(cmdSell_MouseEnter);
							this.cmdTrade.MouseLeave += new EventHandler(cmdSell_MouseLeave);
						}
						else {
							this.cmdTrade.BackColor = Color.Coral;
							this.cmdTrade.TextColor = Color.Black;
							this.cmdTrade.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
							this.cmdTrade.MouseEnter += new EventHandler(cmdSellDark_MouseEnter);
							this.cmdTrade.MouseLeave += new EventHandler(cmdSellDark_MouseLeave);
						}

						// Close and SellShort share the sell styling and text with Sell.
						this.cmdTrade.Text = OblaRel.Resources.Zenvirel.ButtonTradingMarketSell;
					}
					#endregion
					break;
				default:
					return;
			}
		}

		// Fill the bond accounts of the logged user.
		private void PopulateBondAccounts() {
			// The list is cleared first, so calling this again does not duplicate entries. Null
			// accounts are skipped.
			this.cmbBondAccount.Items.Clear();
			foreach (XRemoting.Data.BondAccount bondAccount in XRemoting.Session.UserStateManager.BondAccounts) {
				if (bondAccount != null)
					this.cmbBondAccount.Items.Add(new NamedEntry(bondAccount.Id, bondAccount.Alias, bondAccount));
			}

			// If the user has no bond accounts nothing is selected, the dependent lists stay
			// empty, and trading stops in QueryBrokerOrderParameters.
			if (this.cmbBondAccount.Items.Count > 0)
				this.cmbBondAccount.SelectedIndex = 0;
		}

		// Build the broker parameters from the selected accounts.
		private BrokerOrderParameters QueryBrokerOrderParameters() {
			// The derivative account and the MiFID service are optional and stay null when nothing
			// is selected.
			XRemoting.Data.DerivateAccount derivateAccount = null;
			XRemoting.Data.MifidService mifidService = null;

			// Bond account, dossier and cash account are required. A missing selection, or a
			// payload of the wrong type, returns null, and the trade click then sends nothing.
			var entry = this.cmbBondAccount.SelectedItem as NamedEntry;
			if (entry == null)
				return null;
			var bondAccount = entry.Payload as XRemoting.Data.BondAccount;
			if (bondAccount == null)
				return null;

			entry = this.cmbDossier.SelectedItem as NamedEntry;
			if (entry == null)
				return null;
			var dossier = entry.Payload as XRemoting.Data.Dossier;
			if (dossier == null)
				return null;

			entry = this.cmbCashAccount.SelectedItem as NamedEntry;
			if (entry == null)
				return null;
			var cashAccount = entry.Payload as XRemoting.Data.CashAccount;
			if (cashAccount == null)
				return null;

			entry = this.cmbDerivateAccount.SelectedItem as NamedEntry;
			if (entry != null)
				derivateAccount = entry.Payload as XRemoting.Data.DerivateAccount;

			entry = this.cmbMifid.SelectedItem as NamedEntry;
			if (entry != null)
				mifidService = entry.Payload as XRemoting.Data.MifidService;

			// All five selections, including any null optional ones, go to the static builder on
			// OblaRel.
			return OblaRel.OblaRel.BuildAccountParameters(bondAccount, cashAccount, derivateAccount, dossier, mifidService);
		}
		#endregion

		#region Events
		// Send order.
		private void cmdTrade_Click(object sender, EventArgs e) {
			// Get qty.
			m_Quantity = ntxQuantity.Value;

			// The editor value is an integer, so the traded quantity is always a whole number.
			BrokerOrderParameters brokerOrderParameters;

			brokerOrderParameters = QueryBrokerOrderParameters();
			if (brokerOrderParameters == null)
				return;

			// Get default order.
			var order = (this.Side != Side.Buy && this.Side != Side.BuyPayUp && this.Side != Side.CheckAccData) ? m_DataFeedFactory.GetDefaultMarketOrder(Symbol, -m_Quantity) :
				m_DataFeedFactory.GetDefaultMarketOrder(Symbol, m_Quantity);
			// If the factory returns no order, nothing is submitted.
			if (order == null)
				return;

			// The account selection is attached to the order just before it is handed to the base
			// class for submission.
			order.BrokerParameters = brokerOrderParameters;

			SubmitOrder(order);
		}
		#region Buy Button
		private void cmdBuy_MouseEnter(object sender, EventArgs e) {
			this.cmdTrade.BackColor = Color.CornflowerBlue;
			this.cmdTrade.TextColor = Color.Black;
		}
		private void cmdBuy_MouseLeave(object sender, EventArgs e) {
			this.cmdTrade.BackColor = Color.BlueViolet;
			this.cmdTrade.TextColor = Color.White;
		}
		private void cmdBuyDark_MouseEnter(object sender, EventArgs e) {
			this.cmdTrade.BackColor = Color.BlueViolet;
			this.cmdTrade.TextColor = Color.White;
		}
		private void cmdBuyDark_MouseLeave(object sender, EventArgs e) {
			this.cmdTrade.BackColor = Color.CornflowerBlue;
			this.cmdTrade.TextColor = Color.Black;
		}
		#endregion
		#region Sell Button
		private void cmdSell_MouseEnter(object sender, EventArgs e) {
			this.cmdTrade.BackColor = Color.Coral;
			this.cmdTrade.TextColor = Color.Black;
		}
		private void cmdSell_MouseLeave(object sender, EventArgs e) {
			this.cmdTrade.BackColor = Color.Maroon;
			this.cmdTrade.TextColor = Color.White;
		}
		private void cmdSellDark_MouseEnter(object sender, EventArgs e) {
			this.cmdTrade.BackColor = Color.Maroon;
			this.cmdTrade.TextColor = Color.White;
		}
		private void cmdSellDark_MouseLeave(object sender, EventArgs e) {
			this.cmdTrade.BackColor = Color.Coral;
			this.cmdTrade.TextColor = Color.Black;
		}
		#endregion
		#region Cancel Button
		private void cmdClosePosition_Click(object sender, EventArgs e) {
			// The cancel button only delegates to CancelOrder in the base class. No order is
			// built.
			this.CancelOrder();
		}
		#endregion
		#region Accounts
		/// <summary>
		/// Changing the bond account rebuilds its three dependent lists and preselects the first
		/// entry of each. Selecting a dossier then cascades into the cash accounts.
		/// </summary>
		private void cmbBondAccount_SelectedIndexChanged(object sender, EventArgs e) {
			var entry = this.cmbBondAccount.SelectedItem as NamedEntry;
			if (entry == null)
				return;
			var bondAccount = entry.Payload as XRemoting.Data.BondAccount;
			if (bondAccount == null)
				return;

			this.cmbDossier.Items.Clear();
			foreach (XRemoting.Data.Dossier dossier in bondAccount.Dossiers) {
				if (dossier != null)
					this.cmbDossier.Items.Add(new NamedEntry(dossier.Id, dossier.Alias, dossier));
			}
			if (this.cmbDossier.Items.Count > 0)
				this.cmbDossier.SelectedIndex = 0;

			this.cmbDerivateAccount.Items.Clear();
			foreach (XRemoting.Data.DerivateAccount derivateAccount in bondAccount.DerivateAccounts) {
				if (derivateAccount == null)
					continue;
				// A derivative account with an empty alias is listed under its Id.
				string label = !string.IsNullOrEmpty(derivateAccount.Alias) ? derivateAccount.Alias : derivateAccount.Id;
				this.cmbDerivateAccount.Items.Add(new NamedEntry(derivateAccount.Id, label, derivateAccount));
			}
			if (this.cmbDerivateAccount.Items.Count > 0)
				this.cmbDerivateAccount.SelectedIndex = 0;

			this.cmbMifid.Items.Clear();
			// MiFID entries are labelled with their description and keyed by service id.
			foreach (XRemoting.Data.MifidService mifidService in bondAccount.Mifids) {
				if (mifidService != null)
					this.cmbMifid.Items.Add(new NamedEntry(mifidService.ServiceId, mifidService.Description, mifidService));
			}
			if (this.cmbMifid.Items.Count > 0)
				this.cmbMifid.SelectedIndex = 0;
		}

		/// <summary>
		/// Cash accounts belong to the selected dossier, so they are rebuilt whenever the dossier
		/// changes.
		/// </summary>
		private void cmbDossier_SelectedIndexChanged(object sender, EventArgs e) {
			var entry = this.cmbDossier.SelectedItem as NamedEntry;
			if (entry == null)
				return;
			var dossier = entry.Payload as XRemoting.Data.Dossier;
			if (dossier == null)
				return;

			this.cmbCashAccount.Items.Clear();
			foreach (XRemoting.Data.CashAccount cashAccount in dossier.CashAccounts) {
				if (cashAccount != null)
					this.cmbCashAccount.Items.Add(new NamedEntry(cashAccount.Id, cashAccount.Alias, cashAccount));
			}
			if (this.cmbCashAccount.Items.Count > 0)
				this.cmbCashAccount.SelectedIndex = 0;
		}
		#endregion
		#region Input Quantity Control
		/// <summary>
		/// The editor's input stack is reset after every value change, including programmatic
		/// changes from the Quantity setter.
		/// </summary>
		private void ntxQuantity_ValueChanged(object sender, EventArgs e) {
			this.ntxQuantity.ResetInputStack();
		}
		#endregion
		#endregion
		#endregion

		#region Designer
		/// <summary>
		/// Layout puts labels in column 0 and inputs in column 1 on rows 1 to 6, with the trade and
		/// cancel buttons on row 8. Only the bond-account and dossier combos get selection
		/// handlers, which drive the cascade. The quantity editor starts at 1 with a minimum of 1,
		/// and F2 is bound to its free-text button.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartMarketOrderPanel));
			this.tlpMain = new beeTableLayoutPanel();
			this.lblBondAccount = new Label();
			this.lblDossier = new Label();
			this.lblCashAccount = new Label();
			this.lblQuantity = new Label();
			this.cmdTrade = new ButtonX();
			this.cmdClosePosition = new ButtonX();
			this.lblDerivateAccount = new Label();
			this.lblMifid = new Label();
			this.cmbBondAccount = new ComboBoxEx();
			this.cmbDossier = new ComboBoxEx();
			this.cmbCashAccount = new ComboBoxEx();
			this.cmbDerivateAccount = new ComboBoxEx();
			this.cmbMifid = new ComboBoxEx();
			this.ntxQuantity = new DevComponents.Editors.IntegerInput();
			this.pnlMain = new PanelEx();
			this.tlpMain.SuspendLayout();
			((ISupportInitialize)this.ntxQuantity).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpMain
			// 
			this.tlpMain.BackColor = Color.Transparent;
			resources.ApplyResources(this.tlpMain, "tlpMain");
			this.tlpMain.Controls.Add(this.lblBondAccount, 0, 1);
			this.tlpMain.Controls.Add(this.lblDossier, 0, 2);
			this.tlpMain.Controls.Add(this.lblCashAccount, 0, 3);
			this.tlpMain.Controls.Add(this.lblQuantity, 0, 6);
			this.tlpMain.Controls.Add(this.cmdTrade, 0, 8);
			this.tlpMain.Controls.Add(this.cmdClosePosition, 1, 8);
			this.tlpMain.Controls.Add(this.lblDerivateAccount, 0, 4);
			this.tlpMain.Controls.Add(this.lblMifid, 0, 5);
			this.tlpMain.Controls.Add(this.cmbBondAccount, 1, 1);
			this.tlpMain.Controls.Add(this.cmbDossier, 1, 2);
			this.tlpMain.Controls.Add(this.cmbCashAccount, 1, 3);
			this.tlpMain.Controls.Add(this.cmbDerivateAccount, 1, 4);
			this.tlpMain.Controls.Add(this.cmbMifid, 1, 5);
			this.tlpMain.Controls.Add(this.ntxQuantity, 1, 6);
			this.tlpMain.Name = "tlpMain";
			// 
			// lblBondAccount
			// 
			resources.ApplyResources(this.lblBondAccount, "lblBondAccount");
			this.lblBondAccount.Name = "lblBondAccount";
			// 
			// lblDossier
			// 
			resources.ApplyResources(this.lblDossier, "lblDossier");
			this.lblDossier.Name = "lblDossier";
			// 
			// lblCashAccount
			// 
			resources.ApplyResources(this.lblCashAccount, "lblCashAccount");
			this.lblCashAccount.Name = "lblCashAccount";
			// 
			// lblQuantity
			// 
			resources.ApplyResources(this.lblQuantity, "lblQuantity");
			this.lblQuantity.Name = "lblQuantity";
			// 
			// cmdTrade
			// 
			this.cmdTrade.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.cmdTrade, "cmdTrade");
			this.cmdTrade.Name = "cmdTrade";
			this.cmdTrade.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cmdTrade.Click += new EventHandler(this.cmdTrade_Click);
			// 
			// cmdClosePosition
			// 
			this.cmdClosePosition.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.cmdClosePosition, "cmdClosePosition");
			this.cmdClosePosition.Name = "cmdClosePosition";
			this.cmdClosePosition.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cmdClosePosition.Click += new EventHandler(this.cmdClosePosition_Click);
			// 
			// lblDerivateAccount
			// 
			resources.ApplyResources(this.lblDerivateAccount, "lblDerivateAccount");
			this.lblDerivateAccount.Name = "lblDerivateAccount";
			// 
			// lblMifid
			// 
			resources.ApplyResources(this.lblMifid, "lblMifid");
			this.lblMifid.Name = "lblMifid";
			// 
			// cmbBondAccount
			// 
			this.cmbBondAccount.DisplayMember = "Label";
			resources.ApplyResources(this.cmbBondAccount, "cmbBondAccount");
			this.cmbBondAccount.DrawMode = DrawMode.OwnerDrawFixed;
			this.cmbBondAccount.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbBondAccount.FormattingEnabled = true;
			this.cmbBondAccount.Name = "cmbBondAccount";
			this.cmbBondAccount.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cmbBondAccount.SelectedIndexChanged += new EventHandler(this.cmbBondAccount_SelectedIndexChanged);
			// 
			// cmbDossier
			// 
			this.cmbDossier.DisplayMember = "Label";
			resources.ApplyResources(this.cmbDossier, "cmbDossier");
			this.cmbDossier.DrawMode = DrawMode.OwnerDrawFixed;
			this.cmbDossier.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbDossier.FormattingEnabled = true;
			this.cmbDossier.Name = "cmbDossier";
			this.cmbDossier.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cmbDossier.SelectedIndexChanged += new EventHandler(this.cmbDossier_SelectedIndexChanged);
			// 
			// cmbCashAccount
			// 
			this.cmbCashAccount.DisplayMember = "Label";
			resources.ApplyResources(this.cmbCashAccount, "cmbCashAccount");
			this.cmbCashAccount.DrawMode = DrawMode.OwnerDrawFixed;
			this.cmbCashAccount.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbCashAccount.FormattingEnabled = true;
			this.cmbCashAccount.Name = "cmbCashAccount";
			this.cmbCashAccount.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// cmbDerivateAccount
			// 
			this.cmbDerivateAccount.DisplayMember = "Label";
			resources.ApplyResources(this.cmbDerivateAccount, "cmbDerivateAccount");
			this.cmbDerivateAccount.DrawMode = DrawMode.OwnerDrawFixed;
			this.cmbDerivateAccount.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbDerivateAccount.FormattingEnabled = true;
			this.cmbDerivateAccount.Name = "cmbDerivateAccount";
			this.cmbDerivateAccount.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// cmbMifid
			// 
			this.cmbMifid.DisplayMember = "Label";
			resources.ApplyResources(this.cmbMifid, "cmbMifid");
			this.cmbMifid.DrawMode = DrawMode.OwnerDrawFixed;
			this.cmbMifid.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbMifid.FormattingEnabled = true;
			this.cmbMifid.Name = "cmbMifid";
			this.cmbMifid.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// ntxQuantity
			// 
			this.ntxQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
			this.ntxQuantity.BackgroundStyle.CornerType = eCornerType.Square;
			this.ntxQuantity.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(this.ntxQuantity, "ntxQuantity");
			this.ntxQuantity.MinValue = 1;
			this.ntxQuantity.Name = "ntxQuantity";
			this.ntxQuantity.ShowUpDown = true;
			this.ntxQuantity.Value = 1;
			// 
			// pnlMain
			// 
			this.pnlMain.CanvasColor = SystemColors.Control;
			this.pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.pnlMain.Controls.Add(this.tlpMain);
			this.pnlMain.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.pnlMain, "pnlMain");
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Style.Alignment = StringAlignment.Center;
			this.pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlMain.Style.Border = eBorderType.SingleLine;
			this.pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlMain.Style.GradientAngle = 90;
			// 
			// ChartMarketOrderPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pnlMain);
			this.DoubleBuffered = true;
			this.Name = "ChartMarketOrderPanel";
			this.tlpMain.ResumeLayout(false);
			this.tlpMain.PerformLayout();
			((ISupportInitialize)this.ntxQuantity).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
