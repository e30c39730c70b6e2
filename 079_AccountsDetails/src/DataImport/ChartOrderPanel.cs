/*
 * A chart-side order ticket that collects account selections, price, quantity, order type and
 * optional brackets, checks them, and passes a built OrderRequest to SubmitOrder. The constructor
 * builds the controls, forces a window handle, loads bond accounts, order types and the two
 * bracket modes, then collapses both expandable panels and sizes the panel. Choosing a bond
 * account refills the dossier, derivate-account and MiFID combos, and choosing a dossier refills
 * the cash-account combo; GetBrokerOrderParameters later reads all these selections back.
 * Initialize supplies the symbol and side that the submit handler reads from _frmBookAdd, and
 * expanding or collapsing a panel resizes the control.
 */
using XRemoting.Data;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using OblaRel;
using OblaRel.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AccountsDetails;
using NameValuePair = AccountsDetails.NamedEntry;
using OcoOrderGroup = AccountsDetails.OcoOrderPair;

namespace DataImport
{
  /// <summary>
  /// The overridden ChartOrderParameters members report the live input values, falling back to the
  /// base values where an input holds nothing usable.
  /// </summary>
  sealed class ChartOrderPanel : ChartOrderParameters
  {
		private IContainer components;
		private Label lblPrice;
		private Label lblQuantity;
		private Label lblSide;
		private Label lblSymbol;
		private ButtonX btnButtonX1;
		private Label lblDossier;
		private beeTableLayoutPanel tableLayoutPanel3;
		private Label label13;
		private ComboBoxEx cmbBondAccounts;
		private beeDoubleInput dltipPrice;
		private beeDoubleInput dltipBracketSL;
		private beeDoubleInput dltipBracketTP;
		private IntegerInput dltipQty;
		private PanelEx panel2;
		private Label lblOrderType;
		/// <summary>
		/// Holds most of the panel's controls together with the symbol, side and feed. It is
		/// created before InitializeComponent runs, because that method stores the new controls in
		/// its fields.
		/// </summary>
		private ProgressForm.OrderFormControls _frmBookAdd;

		public override double Price
		{
			get
			{
				double price = dltipPrice.Value;
				// Only a positive price is taken from the input; 0 or a negative value falls back
				// to base.Price.
				if (price > double.Epsilon)
				{
					return price;
				}
				return base.Price;
			}
		}

		public override double Quantity
		{
			get
			{
				int quantity = dltipQty.Value;
				// dltipQty is set up with MinValue 1, so base.Quantity is used only when the input
				// reports 0 or less.
				if (quantity > 0)
				{
					return quantity;
				}
				return base.Quantity;
			}
		}

		public override double BracketStopLossPriceAmount
		{
			get
			{
				// The raw value is returned with no fallback; it is an amount or a price depending
				// on the mode picked in strikeComboBox.
				return dltipBracketSL.Value;
			}
		}

		public override double BracketTakeProfitPriceAmount
		{
			get
			{
				return dltipBracketTP.Value;
			}
		}

		public override BracketMode BracketMode
		{
			get
			{
				// A collapsed settings panel means no brackets. Index 0 maps to Amount because the
				// constructor adds the Amount item first; any other index counts as OCO.
				if (_frmBookAdd.settingsPanel.Expanded)
				{
					if (_frmBookAdd.strikeComboBox.SelectedIndex == 0)
					{
						return BracketMode.Amount;
					}
					else
					{
						return BracketMode.OCO;
					}
				}
				else
				{
					return BracketMode.None;
				}
			}
		}

		public ChartOrderPanel(OblaRel.OblaRel zenvirel)
		{
			// Must come before InitializeComponent, which assigns controls into this object.
			_frmBookAdd = new ProgressForm.OrderFormControls();
			InitializeComponent();
			AccountTabsControl.PrepareControl(this, 'ϼ', 905);
			// The handle is created up front so that the BeginInvoke calls in
			// expandablePanel_ExpandedChanged, reached a few lines below, have a window to post
			// to.
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			_ = Handle;
			// The feed must be set before Initialize, which asks it for the minimum tick.
			this._frmBookAdd.feed = zenvirel;
			// Selecting the first account inside InitAccounts raises SelectedIndexChanged, which
			// runs GetAccounts and fills the dependent combos in turn.
			InitAccounts();
			this._frmBookAdd.currencyComboBox.Items.Clear();
			// Every OrderType except Close is offered. The items are the enum values themselves,
			// which is what stxV_Click tests with "is OrderType".
			foreach (OrderType orderType in Enum.GetValues(typeof(OrderType)))
			{
				if (orderType != OrderType.Close)
				{
					this._frmBookAdd.currencyComboBox.Items.Add(orderType);
				}
			}
			if (this._frmBookAdd.currencyComboBox.Items.Count > 0)
			{
				this._frmBookAdd.currencyComboBox.SelectedIndex = 0;
			}
			this._frmBookAdd.strikeComboBox.Items.Clear();
			// Item order matters, because BracketMode and stxV_Click check SelectedIndex rather
			// than the item value. Setting index 1 raises cmbBracketMode_SelectedIndexChanged,
			// which sets the OCO price labels and zeroes both bracket inputs.
			this._frmBookAdd.strikeComboBox.Items.Add(new beeUI.ComboItem(Zenvirel.BracketModeTraditional(), BracketMode.Amount));
			this._frmBookAdd.strikeComboBox.Items.Add(new beeUI.ComboItem(Zenvirel.BracketModeOco(), BracketMode.OCO));
			this._frmBookAdd.strikeComboBox.SelectedIndex = 1;
			this._frmBookAdd.advancedPanel.Expanded = false;
			this._frmBookAdd.settingsPanel.Expanded = false;
			// The direct call sizes the panel whether or not the Expanded assignments raised the
			// event. With both panels collapsed the client height is 176 and no refresh is queued.
			expandablePanel_ExpandedChanged(null, null);
			dltipQty.ValueChangedTrigger = eTriggerType.ValueChanged;
			dltipQty.ValueChanged += dltipQty_ValueChanged;
			SetupDrag(new Control[]
			{
				_frmBookAdd.priceLabel,
                lblPrice,
                lblQuantity,
                lblDossier,
                _frmBookAdd.quantityLabel,
                lblSymbol,
                lblSide,
                lblOrderType,
                label13,
                _frmBookAdd.subtitleLabel,
                _frmBookAdd.titleLabel
			});
			dltipPrice.InputHorizontalAlignment = eHorizontalAlignment.Right;
			dltipQty.InputHorizontalAlignment = eHorizontalAlignment.Right;
			dltipBracketSL.InputHorizontalAlignment = eHorizontalAlignment.Right;
			dltipBracketTP.InputHorizontalAlignment = eHorizontalAlignment.Right;
			SetQuantityShortcutsToControls(new IntegerInput[]
			{
				dltipQty,
			});
		}

        /// <summary>
        /// Each entry carries the id, the alias and the account itself as payload. Null accounts
        /// are skipped, and an empty list leaves no selection, so the dependent combos stay empty.
        /// </summary>
        void InitAccounts()
        {
            this._frmBookAdd.venueComboBox.Items.Clear();
            foreach (BondAccount bondAccount in SymbolDetailsPanel.GetUserStateManager(434, 509).BondAccounts)
            {
                if (bondAccount != null)
                {
                    this._frmBookAdd.venueComboBox.Items.Add(new NameValuePair(SymbolDetailsPanel.GetBondAccountId(bondAccount, 10, 13), ProgressForm.GetAccountAlias(bondAccount, 218, 219), bondAccount));
                }
            }
            if (this._frmBookAdd.venueComboBox.Items.Count > 0)
            {
                this._frmBookAdd.venueComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Handler for the bond-account combo that rebuilds the dossier, derivate-account and MiFID
        /// lists from the chosen account. Each list selects its first item; for the dossier list
        /// this raises cmbDossier_SelectedIndexChanged and refills the cash accounts.
        /// </summary>
        void GetAccounts(object sender, EventArgs e)
        {
            NameValuePair selected = this._frmBookAdd.venueComboBox.SelectedItem as NameValuePair;
            if (selected == null)
            {
                return;
            }
            BondAccount bondAccount = selected.Payload as BondAccount;
            if (bondAccount == null)
            {
                return;
            }
            this._frmBookAdd.sideComboBox.Items.Clear();
            foreach (Dossier dossier in bondAccount.Dossiers)
            {
                if (dossier != null)
                {
                    this._frmBookAdd.sideComboBox.Items.Add(new NameValuePair(Zenvirel.GetDossierId(dossier, 46, 93), NameValuePair.GetCustomizedAlias(dossier, 962, 'ϯ'), dossier));
                }
            }
            if (this._frmBookAdd.sideComboBox.Items.Count > 0)
            {
                this._frmBookAdd.sideComboBox.SelectedIndex = 0;
            }
            this._frmBookAdd.expiryComboBox.Items.Clear();
            foreach (DerivateAccount derivateAccount in bondAccount.DerivateAccounts)
            {
                if (derivateAccount != null)
                {
                    string text;
                    // The shown text is the customer code when one exists, otherwise the derivate
                    // account id; the entry's value is the id in both cases.
                    if (string.IsNullOrEmpty(AccountTabsControl.GetCustomerCode(derivateAccount, 85, '.')))
                    {
                        text = AccountTabsControl.GetDerivateAccountId(derivateAccount, 'Δ', 904);
                    }
                    else
                    {
                        text = AccountTabsControl.GetCustomerCode(derivateAccount, 400, 'ǫ');
                    }
                    this._frmBookAdd.expiryComboBox.Items.Add(new NameValuePair(AccountTabsControl.GetDerivateAccountId(derivateAccount, '|', 96), text, derivateAccount));
                }
            }
            if (this._frmBookAdd.expiryComboBox.Items.Count > 0)
            {
                this._frmBookAdd.expiryComboBox.SelectedIndex = 0;
            }
            this._frmBookAdd.typeComboBox.Items.Clear();
            foreach (MifidService mifidService in bondAccount.Mifids)
            {
                if (mifidService != null)
                {
                    this._frmBookAdd.typeComboBox.Items.Add(new NameValuePair(mifidService.ServiceId, mifidService.Description, mifidService));
                }
            }
            if (this._frmBookAdd.typeComboBox.Items.Count > 0)
            {
                this._frmBookAdd.typeComboBox.SelectedIndex = 0;
            }
        }

		/// <summary>
		/// Rebuilds the cash-account list from the chosen dossier and selects its first entry. A
		/// null selection or a non-Dossier payload leaves the list as it was.
		/// </summary>
		void cmbDossier_SelectedIndexChanged(object sender, EventArgs e)
		{
			NameValuePair selected = this._frmBookAdd.sideComboBox.SelectedItem as NameValuePair;
			if (selected == null)
			{
				return;
			}
			Dossier dossier = selected.Payload as Dossier;
			if (dossier == null)
			{
				return;
			}
			cmbBondAccounts.Items.Clear();
			foreach (CashAccount cashAccount in dossier.CashAccounts)
			{
				if (cashAccount != null)
				{
					cmbBondAccounts.Items.Add(new NameValuePair(SymbolSelectionForm.GetCashAccountId(cashAccount, 299, 359), AccountTabsControl.GetCashAccountAlias(cashAccount, 114, '\u0011'), cashAccount));
				}
			}
			if (cmbBondAccounts.Items.Count > 0)
			{
				cmbBondAccounts.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Bond account, dossier and cash account are all required; a missing selection or a
		/// payload of the wrong type returns null, and stxV_Click then does nothing. Derivate
		/// account and MiFID service are optional and are passed as null when not chosen.
		/// </summary>
		BrokerOrderParameters GetBrokerOrderParameters()
		{
			DerivateAccount derivateAccount = null;
			MifidService mifidService = null;
			NameValuePair selected = this._frmBookAdd.venueComboBox.SelectedItem as NameValuePair;
			if (selected == null)
			{
				return null;
			}
			BondAccount bondAccount = selected.Payload as BondAccount;
			if (bondAccount == null)
			{
				return null;
			}
			selected = this._frmBookAdd.sideComboBox.SelectedItem as NameValuePair;
			if (selected == null)
			{
				return null;
			}
			Dossier dossier = selected.Payload as Dossier;
			if (dossier == null)
			{
				return null;
			}
			selected = cmbBondAccounts.SelectedItem as NameValuePair;
			if (selected == null)
			{
				return null;
			}
			CashAccount cashAccount = selected.Payload as CashAccount;
			if (cashAccount == null)
			{
				return null;
			}
			selected = this._frmBookAdd.expiryComboBox.SelectedItem as NameValuePair;
			if (selected != null)
			{
				derivateAccount = selected.Payload as DerivateAccount;
			}
			selected = this._frmBookAdd.typeComboBox.SelectedItem as NameValuePair;
			if (selected != null)
			{
				mifidService = selected.Payload as MifidService;
			}
			return OblaRel.OblaRel.BuildAccountParameters(bondAccount, cashAccount, derivateAccount, dossier, mifidService);
		}

		/// <summary>
		/// Prepares the ticket for one symbol and side. The price increments switch to the feed's
		/// minimum tick only when that tick is positive; otherwise they keep the step of 1 set in
		/// InitializeComponent.
		/// </summary>
		public override void Initialize(SymbolSelection symbol, Side side, double price, double quantity, bool bracketsExpanded, double lastPrice)
		{
			this._frmBookAdd.symbolSelection = symbol;
			this._frmBookAdd.side = side;
			dltipPrice.Value = price;
			if (this._frmBookAdd.feed != null)
			{
				double minTick = this._frmBookAdd.feed.GetMinTick(symbol, price);
				if (minTick > double.Epsilon)
				{
					dltipPrice.Increment = minTick;
					dltipBracketSL.Increment = minTick;
					dltipBracketTP.Increment = minTick;
				}
			}
			// Math.Round rounds halves to even by default, so a quantity of 2.5 becomes 2 and 3.5
			// becomes 4.
			dltipQty.Value = (int)Math.Round(quantity);
			MetroColorGeneratorParameters colors;
			// Any side not listed here leaves the submit button's look and the order-type choice
			// unchanged.
			switch (this._frmBookAdd.side)
			{
				case Side.Buy:
				case Side.BuyToCover:
					this._frmBookAdd.submitButton.ColorTable = eButtonColor.Flat;
					colors = StrategyOrderEditor.GetMetroColorParameters(25, 65);
					// Canvas luminance above 127 picks the light-theme colours, otherwise the dark
					// ones, and attaches the matching hover handlers.
					if (AccountTabsControl.ColorLuminance(colors.CanvasColor, 348, 335) > 127)
					{
						this._frmBookAdd.submitButton.BackColor = Zenvirel.GetThemeColor(398, 503);
						this._frmBookAdd.submitButton.TextColor = Zenvirel.GetThemeColor(985, 943);
						this._frmBookAdd.submitButton.HotTrackingStyle = eHotTrackingStyle.Color;
						this._frmBookAdd.submitButton.MouseEnter += btnBuyLight_MouseEnter;
						this._frmBookAdd.submitButton.MouseLeave += btnBuyLight_MouseLeave;
					}
					else
					{
						this._frmBookAdd.submitButton.BackColor = Zenvirel.GetThemeColor(540, 614);
						this._frmBookAdd.submitButton.TextColor = ControlFinder.GetTextColor(466, 450);
						this._frmBookAdd.submitButton.HotTrackingStyle = eHotTrackingStyle.Color;
						this._frmBookAdd.submitButton.MouseEnter += btnBuyDark_MouseEnter;
						this._frmBookAdd.submitButton.MouseLeave += btnBuyDark_MouseLeave;
					}
					this._frmBookAdd.submitButton.Text = Zenvirel.BuyButtonText();
					// For a buy, a price above the last price defaults to STOP, otherwise LIMIT;
					// for example, buying at 101 with last 100 gives STOP, and buying at 99 gives
					// LIMIT.
					SetOrderTypeCombo(this._frmBookAdd.currencyComboBox, price > lastPrice ? OrderType.STOP : OrderType.LIMIT);
					break;
				case Side.Sell:
				case Side.SellShort:
				case Side.SellToClose:
					this._frmBookAdd.submitButton.ColorTable = eButtonColor.Flat;
					colors = StrategyOrderEditor.GetMetroColorParameters(822, 878);
					if (AccountTabsControl.ColorLuminance(colors.CanvasColor, 586, 601) > 127)
					{
						this._frmBookAdd.submitButton.BackColor = OrderEntryPanel.GetDefaultColor('ͪ', 890);
						this._frmBookAdd.submitButton.TextColor = Color.White;
						this._frmBookAdd.submitButton.HotTrackingStyle = eHotTrackingStyle.Color;
						this._frmBookAdd.submitButton.MouseEnter += btnSellLight_MouseEnter;
						this._frmBookAdd.submitButton.MouseLeave += btnSellLight_MouseLeave;
					}
					else
					{
						this._frmBookAdd.submitButton.BackColor = Color.Coral;
						this._frmBookAdd.submitButton.TextColor = Color.Black;
						this._frmBookAdd.submitButton.HotTrackingStyle = eHotTrackingStyle.Color;
						this._frmBookAdd.submitButton.MouseEnter += btnSellDark_MouseEnter;
						this._frmBookAdd.submitButton.MouseLeave += btnSellDark_MouseLeave;
					}
					this._frmBookAdd.submitButton.Text = Zenvirel.SellButtonText();
					// The sell test is mirrored: selling at 99 with last 100 gives STOP, and
					// selling at 101 gives LIMIT.
					SetOrderTypeCombo(this._frmBookAdd.currencyComboBox, price < lastPrice ? OrderType.STOP : OrderType.LIMIT);
					break;
			}
			// Restores the caller's bracket-panel state and resizes the panel to match.
			this._frmBookAdd.settingsPanel.Expanded = bracketsExpanded;
			expandablePanel_ExpandedChanged(null, null);
		}

		/// <summary>
		/// Submit handler. It stops if no order type is chosen or the account selections are
		/// incomplete, records the raw price and quantity into m_Price and m_Quantity, checks any
		/// brackets, builds the request from the feed and submits it.
		/// </summary>
		void stxV_Click(object sender, EventArgs e)
		{
			if (!(this._frmBookAdd.currencyComboBox.SelectedItem is OrderType))
			{
				this._frmBookAdd.currencyComboBox.Focus();
				return;
			}
			BrokerOrderParameters brokerParameters = GetBrokerOrderParameters();
			if (brokerParameters == null)
			{
				return;
			}
			m_Price = dltipPrice.Value;
			m_Quantity = dltipQty.Value;
			OrderType orderType = (OrderType)this._frmBookAdd.currencyComboBox.SelectedItem;
			BracketMode bracketMode = BracketMode.None;
			double num = 0.0;
			double num2 = 0.0;
			if (this._frmBookAdd.settingsPanel.Expanded)
			{
				// Unless the warning is hidden, the user must confirm it, and the order goes ahead
				// only when the dialog returns 100. After a confirmation, the don't-show-again
				// choice is saved.
				if (!ctlBookSettings.IsBracketWarningHidden(233, 211))
				{
					if (SettingsHelper.ShowTaskDialogResult(Zenvirel.BracketWarningTitle(), Zenvirel.BracketWarningText(), new string[] { Zenvirel.BracketWarningConfirm(), Zenvirel.BracketWarningCancel() }, (IWin32Window)null, string.Empty, string.Empty, true, frmMIFID2.DecodeString(16, 7, 375725057), 900, 940) != 100)
					{
						return;
					}
					SettingsHelper.SetBracketWarningSuppressed(StrategyOrderEditor.GetDontShowAgain(673, 'ʐ'), 'Ƕ', 481);
				}
				if (this._frmBookAdd.strikeComboBox.SelectedIndex == 0)
				{
					bracketMode = BracketMode.Amount;
				}
				else
				{
					bracketMode = BracketMode.OCO;
				}
				num = BracketStopLossPriceAmount;
				num2 = BracketTakeProfitPriceAmount;
				// OCO brackets must differ. For buys, stop-loss must be below the price and
				// take-profit above it; for sells, the reverse. For example, buying at 100 passes
				// with SL 98 and TP 103 but fails with SL 100. Amount mode is not checked here.
				if (bracketMode == BracketMode.OCO)
				{
					if (Math.Abs(num - num2) < double.Epsilon)
					{
						this.dltipBracketSL.Focus();
						beeDialogs.ShowTaskError(Zenvirel.BracketErrorTitle(), Zenvirel.BracketErrorText(), false, null);
						return;
					}
					if (this._frmBookAdd.side == Side.Buy || this._frmBookAdd.side == Side.BuyToCover)
					{
						if (num >= m_Price)
						{
							this.dltipBracketSL.Focus();
							beeDialogs.ShowTaskError(Zenvirel.BracketErrorTitle(), Zenvirel.BracketErrorText(), false, null);
							return;
						}
						if (num2 <= m_Price)
						{
							this.dltipBracketTP.Focus();
							beeDialogs.ShowTaskError(Zenvirel.BracketErrorTitle(), Zenvirel.BracketErrorText(), false, null);
							return;
						}
					}
					else
					{
						if (num <= m_Price)
						{
							this.dltipBracketSL.Focus();
							beeDialogs.ShowTaskError(Zenvirel.BracketErrorTitle(), Zenvirel.BracketErrorText(), false, null);
							return;
						}
						if (num2 >= m_Price)
						{
							this.dltipBracketTP.Focus();
							beeDialogs.ShowTaskError(Zenvirel.BracketErrorTitle(), Zenvirel.BracketErrorText(), false, null);
							return;
						}
					}
				}
			}
			// Quantity goes through the property with its fallback, while the price is the raw
			// input value. The last price comes from TickCache, and a null request ends the submit
			// silently.
			OrderRequest orderRequest = this._frmBookAdd.feed.GetDefaultOrder(this._frmBookAdd.symbolSelection, Quantity, dltipPrice.Value, TickCache.TryGetLast(this._frmBookAdd.symbolSelection), orderType);
			if (orderRequest == null)
			{
				return;
			}
			orderRequest.BrokerParameters = brokerParameters;
			// Brackets are always attached; when the settings panel is collapsed they carry Mode
			// None with both values 0.
			orderRequest.Brackets = new OrderBracketsInfo
			{
				Mode = bracketMode,
				StopLoss = num,
				TakeProfit = num2
			};
			SubmitOrder(orderRequest);
		}

        /// <summary>
        /// Delegates to the base CancelOrder.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            this.CancelOrder();
        }

        /// <summary>
        /// Amount mode labels the inputs with the symbol's currency, using fixed fallback strings
        /// when there is no symbol or its currency is empty; OCO mode uses price labels. Both
        /// inputs are reset to 0 because a value entered in one unit is meaningless in the other.
        /// </summary>
        void cmbBracketMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._frmBookAdd.strikeComboBox.SelectedIndex == 0)
            {
                string currency = AccountTabsControl.DecodeString(29, null, 1774447529, 3);
                if (this._frmBookAdd.symbolSelection != null)
                {
                    currency = this._frmBookAdd.symbolSelection.Currency;
                }
                if (string.IsNullOrEmpty(currency))
                {
                    currency = AccountTabsControl.DecodeString(5, null, 1774447528, 2);
                }
                label13.Text = string.Format(Zenvirel.StopLossAmountLabel(), currency);
                this._frmBookAdd.subtitleLabel.Text = string.Format(Zenvirel.TakeProfitAmountLabel(), currency);
            }
            else
            {
                label13.Text = Zenvirel.StopLossPriceLabel();
                this._frmBookAdd.subtitleLabel.Text = Zenvirel.TakeProfitPriceLabel();
            }
            dltipBracketSL.Value = 0.0;
            dltipBracketTP.Value = 0.0;
        }

        void expandablePanel_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            // Client height starts at 176, adds 132 for the advanced panel and 84 for the settings
            // panel, so both expanded gives 392. The width stays at 240.
            int height = 176;
            bool advancedExpanded = false;
            bool settingsExpanded = false;
            if (this._frmBookAdd.advancedPanel.Expanded)
            {
                this._frmBookAdd.orderLayout.RowStyles[1].Height = 164f;
                height += 132;
                advancedExpanded = true;
            }
            else
            {
                this._frmBookAdd.orderLayout.RowStyles[1].Height = 32f;
            }
            if (this._frmBookAdd.settingsPanel.Expanded)
            {
                height += 84;
                settingsExpanded = true;
            }
            ClientSize = new Size(240, height);
            if (Parent != null)
            {
                // Keeps an 8-pixel margin above the parent's bottom edge by moving the panel up
                // only, never down. For example, parent height 600, Top 400 and Height 392 give an
                // offset of -200, so Top becomes 200.
                int offset = Parent.Height - Top - Height - 8;
                if (offset < 0)
                {
                    Location = new Point(Left, Top + offset);
                }
            }
            if (advancedExpanded)
            {
                // The refresh is queued rather than called directly, so it runs after this handler
                // returns.
                BeginInvoke(new MethodInvoker(RefreshLeftPanel));
            }
            if (settingsExpanded)
            {
                BeginInvoke(new MethodInvoker(RefreshRightPanel));
            }
        }

		/// <summary>
		/// Disposes the component container only on an explicit dispose, then the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the control tree with layout suspended and wires the events: submit to
		/// stxV_Click, cancel to btnCancel_Click, the bond-account combo to GetAccounts, the
		/// dossier combo to cmbDossier_SelectedIndexChanged, the bracket-mode combo to
		/// cmbBracketMode_SelectedIndexChanged, and both expandable panels to
		/// expandablePanel_ExpandedChanged. Quantity starts at 1 with a minimum of 1.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartOrderPanel));
			this._frmBookAdd.orderLayout = new beeTableLayoutPanel();
			this.lblSide = new Label();
			this.lblSymbol = new Label();
			this._frmBookAdd.submitButton = new ButtonX();
			this.btnButtonX1 = new ButtonX();
			this._frmBookAdd.advancedPanel = new ExpandablePanel();
			this._frmBookAdd.leftPanel = new PanelEx();
			this.tableLayoutPanel3 = new beeTableLayoutPanel();
			this._frmBookAdd.quantityLabel = new Label();
			this.lblDossier = new Label();
			this.lblQuantity = new Label();
			this.lblPrice = new Label();
			this._frmBookAdd.priceLabel = new Label();
			this._frmBookAdd.venueComboBox = new ComboBoxEx();
			this._frmBookAdd.sideComboBox = new ComboBoxEx();
			this.cmbBondAccounts = new ComboBoxEx();
			this._frmBookAdd.expiryComboBox = new ComboBoxEx();
			this._frmBookAdd.typeComboBox = new ComboBoxEx();
			this._frmBookAdd.settingsPanel = new ExpandablePanel();
			this._frmBookAdd.rightPanel = new PanelEx();
			this._frmBookAdd.detailsLayout = new beeTableLayoutPanel();
			this._frmBookAdd.titleLabel = new Label();
			this.label13 = new Label();
			this._frmBookAdd.subtitleLabel = new Label();
			this._frmBookAdd.strikeComboBox = new ComboBoxEx();
			this.dltipBracketSL = new beeDoubleInput();
			this.dltipBracketTP = new beeDoubleInput();
			this.dltipPrice = new beeDoubleInput();
			this.dltipQty = new IntegerInput();
			this.lblOrderType = new Label();
			this._frmBookAdd.currencyComboBox = new ComboBoxEx();
			this.panel2 = new PanelEx();
			this._frmBookAdd.orderLayout.SuspendLayout();
			this._frmBookAdd.advancedPanel.SuspendLayout();
			this._frmBookAdd.leftPanel.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this._frmBookAdd.settingsPanel.SuspendLayout();
			this._frmBookAdd.rightPanel.SuspendLayout();
			this._frmBookAdd.detailsLayout.SuspendLayout();
			((ISupportInitialize)this.dltipBracketSL).BeginInit();
			((ISupportInitialize)this.dltipBracketTP).BeginInit();
			((ISupportInitialize)this.dltipPrice).BeginInit();
			((ISupportInitialize)this.dltipQty).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// orderLayout
			// 
			this._frmBookAdd.orderLayout.BackColor = SymbolSelectionForm.GetColor(789, 839);
			resources.ApplyResources(this._frmBookAdd.orderLayout, AccountTabsControl.DecodeString(16, null, 1774448286, 5));
			this._frmBookAdd.orderLayout.Controls.Add(this.lblSide, 0, 2);
			this._frmBookAdd.orderLayout.Controls.Add(this.lblSymbol, 0, 3);
			this._frmBookAdd.orderLayout.Controls.Add(this._frmBookAdd.submitButton, 0, 6);
			this._frmBookAdd.orderLayout.Controls.Add(this.btnButtonX1, 1, 6);
			this._frmBookAdd.orderLayout.Controls.Add(this._frmBookAdd.advancedPanel, 0, 1);
			this._frmBookAdd.orderLayout.Controls.Add(this._frmBookAdd.settingsPanel, 0, 5);
			this._frmBookAdd.orderLayout.Controls.Add(this.dltipPrice, 1, 2);
			this._frmBookAdd.orderLayout.Controls.Add(this.dltipQty, 1, 3);
			this._frmBookAdd.orderLayout.Controls.Add(this.lblOrderType, 0, 4);
			this._frmBookAdd.orderLayout.Controls.Add(this._frmBookAdd.currencyComboBox, 1, 4);
			this._frmBookAdd.orderLayout.Name = AccountTabsControl.DecodeString(6, null, 1774448275, 8);
			// 
			// lblSide
			// 
			resources.ApplyResources(this.lblSide, frmMIFID2.DecodeString(19, 6, 375725163));
			this.lblSide.Name = frmMIFID2.DecodeString(27, 5, 375725160);
			// 
			// lblSymbol
			// 
			resources.ApplyResources(this.lblSymbol, OrderEntryPanel.DecodeString(679495946, 6, typeof(FileImporter.ActionBatch)));
			this.lblSymbol.Name = OrderEntryPanel.DecodeString(679495944, 4, typeof(FileImporter.CallbackHolder));
			// 
			// submitButton
			// 
			this._frmBookAdd.submitButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this._frmBookAdd.submitButton, OrderEntryPanel.DecodeString(679495942, 5, typeof(OcoOrderGroup)));
			this._frmBookAdd.submitButton.Name = OrderEntryPanel.DecodeString(679495938, 1, typeof(SymbolCache.SymbolRecord));
			this._frmBookAdd.submitButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this._frmBookAdd.submitButton.Click += new EventHandler(this.stxV_Click);
			// 
			// btnButtonX1
			// 
			this.btnButtonX1.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnButtonX1, OrderEntryPanel.DecodeString(679495939, 5, typeof(SettingsHelper.MultiSelectSetter)));
			this.btnButtonX1.Name = OrderEntryPanel.DecodeString(679495942, 0, typeof(OblaRel.OblaRel.CurrencyLabelKey));
			this.btnButtonX1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnButtonX1.Click += new EventHandler(this.btnCancel_Click);
			// 
			// advancedPanel
			// 
			this._frmBookAdd.advancedPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this._frmBookAdd.orderLayout.SetColumnSpan(this._frmBookAdd.advancedPanel, 2);
			this._frmBookAdd.advancedPanel.Controls.Add(this._frmBookAdd.leftPanel);
			this._frmBookAdd.advancedPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this._frmBookAdd.advancedPanel, frmMIFID2.DecodeString(8, 5, 375724256));
			this._frmBookAdd.advancedPanel.Expanded = false;
			this._frmBookAdd.advancedPanel.ExpandedBounds = new Rectangle(3, 245, 314, 150);
			this._frmBookAdd.advancedPanel.ExpandOnTitleClick = true;
			this._frmBookAdd.advancedPanel.HideControlsWhenCollapsed = true;
			this._frmBookAdd.advancedPanel.Name = frmMIFID2.DecodeString(3, 8, 375724269);
			this._frmBookAdd.advancedPanel.Style.Alignment = StringAlignment.Center;
			this._frmBookAdd.advancedPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this._frmBookAdd.advancedPanel.Style.Border = eBorderType.SingleLine;
			this._frmBookAdd.advancedPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
			this._frmBookAdd.advancedPanel.Style.GradientAngle = 90;
			this._frmBookAdd.advancedPanel.TitleStyle.Alignment = StringAlignment.Center;
			this._frmBookAdd.advancedPanel.TitleStyle.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this._frmBookAdd.advancedPanel.TitleStyle.Border = eBorderType.RaisedInner;
			this._frmBookAdd.advancedPanel.TitleStyle.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this._frmBookAdd.advancedPanel.TitleStyle.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this._frmBookAdd.advancedPanel.TitleStyle.GradientAngle = 90;
			this._frmBookAdd.advancedPanel.ExpandedChanged += new ExpandChangeEventHandler(this.expandablePanel_ExpandedChanged);
			// 
			// leftPanel
			// 
			this._frmBookAdd.leftPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this._frmBookAdd.leftPanel.Controls.Add(this.tableLayoutPanel3);
			this._frmBookAdd.leftPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this._frmBookAdd.leftPanel, AccountTabsControl.DecodeString(3, null, 1774447892, 2));
			this._frmBookAdd.leftPanel.Name = AccountTabsControl.DecodeString(20, null, 1774447894, 0);
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.BackColor = SymbolSelectionForm.GetColor(398, 476);
			resources.ApplyResources(this.tableLayoutPanel3, frmMIFID2.DecodeString(28, 5, 375725154));
			this.tableLayoutPanel3.Controls.Add(this._frmBookAdd.quantityLabel, 0, 4);
			this.tableLayoutPanel3.Controls.Add(this.lblDossier, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.lblQuantity, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.lblPrice, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this._frmBookAdd.priceLabel, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this._frmBookAdd.venueComboBox, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this._frmBookAdd.sideComboBox, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.cmbBondAccounts, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this._frmBookAdd.expiryComboBox, 1, 3);
			this.tableLayoutPanel3.Controls.Add(this._frmBookAdd.typeComboBox, 1, 4);
			this.tableLayoutPanel3.Name = frmMIFID2.DecodeString(17, 1, 375725158);
			// 
			// quantityLabel
			// 
			resources.ApplyResources(this._frmBookAdd.quantityLabel, OrderEntryPanel.DecodeString(679496189, 0, typeof(frmMIFID2)));
			this._frmBookAdd.quantityLabel.Name = OrderEntryPanel.DecodeString(679496187, 6, typeof(MarketOrderForm));
			// 
			// lblDossier
			// 
			resources.ApplyResources(this.lblDossier, frmMIFID2.DecodeString(8, 2, 375725139));
			this.lblDossier.Name = frmMIFID2.DecodeString(8, 4, 375725141);
			// 
			// lblQuantity
			// 
			resources.ApplyResources(this.lblQuantity, OblaRel.Properties.Resources.DecodeString(null, '\u001B', 4, 211911644));
			this.lblQuantity.Name = OblaRel.Properties.Resources.DecodeString(null, '\u00C8', 1, 211911641);
			// 
			// lblPrice
			// 
			resources.ApplyResources(this.lblPrice, AccountTabsControl.DecodeString(23, null, 1774447900, 0));
			this.lblPrice.Name = AccountTabsControl.DecodeString(23, null, 1774447896, 4);
			// 
			// priceLabel
			// 
			resources.ApplyResources(this._frmBookAdd.priceLabel, frmMIFID2.DecodeString(31, 3, 375725056));
			this._frmBookAdd.priceLabel.Name = frmMIFID2.DecodeString(31, 8, 375725067);
			// 
			// venueComboBox
			// 
			this._frmBookAdd.venueComboBox.DisplayMember = OrderEntryPanel.DecodeString(679496335, 8, typeof(OblaRel.OblaRel.DisplayTextKey));
			resources.ApplyResources(this._frmBookAdd.venueComboBox, AccountTabsControl.DecodeString(13, null, 1774447531, 5));
			this._frmBookAdd.venueComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this._frmBookAdd.venueComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this._frmBookAdd.venueComboBox.FormattingEnabled = true;
			this._frmBookAdd.venueComboBox.Name = AccountTabsControl.DecodeString(25, null, 1774447531, 5);
			this._frmBookAdd.venueComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this._frmBookAdd.venueComboBox.SelectedIndexChanged += new EventHandler(this.GetAccounts);
			// 
			// sideComboBox
			// 
			this._frmBookAdd.sideComboBox.DisplayMember = OrderEntryPanel.DecodeString(679496335, 8, typeof(OblaRel.OblaRel.DossierTextKey));
			resources.ApplyResources(this._frmBookAdd.sideComboBox, OblaRel.Properties.Resources.DecodeString(null, '\u0002', 4, 211911662));
			this._frmBookAdd.sideComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this._frmBookAdd.sideComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this._frmBookAdd.sideComboBox.FormattingEnabled = true;
			this._frmBookAdd.sideComboBox.Name = OblaRel.Properties.Resources.DecodeString(null, '\u00CA', 2, 211911656);
			this._frmBookAdd.sideComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this._frmBookAdd.sideComboBox.SelectedIndexChanged += new EventHandler(this.cmbDossier_SelectedIndexChanged);
			// 
			// cmbBondAccounts
			// 
			this.cmbBondAccounts.DisplayMember = OrderEntryPanel.DecodeString(679496335, 8, typeof(OblaRel.Properties.Resources));
			resources.ApplyResources(this.cmbBondAccounts, AccountTabsControl.DecodeString(8, null, 1774447925, 8));
			this.cmbBondAccounts.DrawMode = DrawMode.OwnerDrawFixed;
			this.cmbBondAccounts.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbBondAccounts.FormattingEnabled = true;
			this.cmbBondAccounts.Name = AccountTabsControl.DecodeString(31, null, 1774447925, 8);
			this.cmbBondAccounts.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// expiryComboBox
			// 
			this._frmBookAdd.expiryComboBox.DisplayMember = OrderEntryPanel.DecodeString(679496323, 4, typeof(ProgressForm.UpdateInvoker));
			resources.ApplyResources(this._frmBookAdd.expiryComboBox, AccountTabsControl.DecodeString(23, null, 1774447508, 7));
			this._frmBookAdd.expiryComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this._frmBookAdd.expiryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this._frmBookAdd.expiryComboBox.FormattingEnabled = true;
			this._frmBookAdd.expiryComboBox.Name = AccountTabsControl.DecodeString(14, null, 1774447506, 1);
			this._frmBookAdd.expiryComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// typeComboBox
			// 
			this._frmBookAdd.typeComboBox.DisplayMember = OrderEntryPanel.DecodeString(679496326, 1, typeof(AccountTabsControl.FormLaunchContext));
			resources.ApplyResources(this._frmBookAdd.typeComboBox, OblaRel.Properties.Resources.DecodeString(null, '\u0081', 0, 211911663));
			this._frmBookAdd.typeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this._frmBookAdd.typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this._frmBookAdd.typeComboBox.FormattingEnabled = true;
			this._frmBookAdd.typeComboBox.Name = OblaRel.Properties.Resources.DecodeString(null, 'Z', 5, 211911658);
			this._frmBookAdd.typeComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// settingsPanel
			// 
			this._frmBookAdd.settingsPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this._frmBookAdd.orderLayout.SetColumnSpan(this._frmBookAdd.settingsPanel, 2);
			this._frmBookAdd.settingsPanel.Controls.Add(this._frmBookAdd.rightPanel);
			this._frmBookAdd.settingsPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this._frmBookAdd.settingsPanel, OblaRel.Properties.Resources.DecodeString(null, '\u009D', 2, 211913277));
			this._frmBookAdd.settingsPanel.Expanded = false;
			this._frmBookAdd.settingsPanel.ExpandedBounds = new Rectangle(3, 89, 314, 307);
			this._frmBookAdd.settingsPanel.ExpandOnTitleClick = true;
			this._frmBookAdd.settingsPanel.HideControlsWhenCollapsed = true;
			this._frmBookAdd.settingsPanel.Name = OblaRel.Properties.Resources.DecodeString(null, '5', 8, 211913271);
			this._frmBookAdd.settingsPanel.Style.Alignment = StringAlignment.Center;
			this._frmBookAdd.settingsPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this._frmBookAdd.settingsPanel.Style.Border = eBorderType.SingleLine;
			this._frmBookAdd.settingsPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
			this._frmBookAdd.settingsPanel.Style.GradientAngle = 90;
			this._frmBookAdd.settingsPanel.TitleStyle.Alignment = StringAlignment.Center;
			this._frmBookAdd.settingsPanel.TitleStyle.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this._frmBookAdd.settingsPanel.TitleStyle.Border = eBorderType.RaisedInner;
			this._frmBookAdd.settingsPanel.TitleStyle.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this._frmBookAdd.settingsPanel.TitleStyle.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this._frmBookAdd.settingsPanel.TitleStyle.GradientAngle = 90;
			this._frmBookAdd.settingsPanel.ExpandedChanged += new ExpandChangeEventHandler(this.expandablePanel_ExpandedChanged);
			// 
			// rightPanel
			// 
			this._frmBookAdd.rightPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this._frmBookAdd.rightPanel.Controls.Add(this._frmBookAdd.detailsLayout);
			this._frmBookAdd.rightPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this._frmBookAdd.rightPanel, frmMIFID2.DecodeString(12, 5, 375725159));
			this._frmBookAdd.rightPanel.Name = frmMIFID2.DecodeString(9, 6, 375725156);
			// 
			// detailsLayout
			// 
			this._frmBookAdd.detailsLayout.BackColor = SymbolSelectionForm.GetColor(597, 519);
			resources.ApplyResources(this._frmBookAdd.detailsLayout, AccountTabsControl.DecodeString(17, null, 1774447902, 5));
			this._frmBookAdd.detailsLayout.Controls.Add(this._frmBookAdd.titleLabel, 0, 0);
			this._frmBookAdd.detailsLayout.Controls.Add(this.label13, 0, 1);
			this._frmBookAdd.detailsLayout.Controls.Add(this._frmBookAdd.subtitleLabel, 0, 2);
			this._frmBookAdd.detailsLayout.Controls.Add(this._frmBookAdd.strikeComboBox, 1, 0);
			this._frmBookAdd.detailsLayout.Controls.Add(this.dltipBracketSL, 1, 1);
			this._frmBookAdd.detailsLayout.Controls.Add(this.dltipBracketTP, 1, 2);
			this._frmBookAdd.detailsLayout.Name = AccountTabsControl.DecodeString(27, null, 1774447897, 2);
			// 
			// titleLabel
			// 
			resources.ApplyResources(this._frmBookAdd.titleLabel, OblaRel.Properties.Resources.DecodeString(null, '}', 6, 211913276));
			this._frmBookAdd.titleLabel.Name = OblaRel.Properties.Resources.DecodeString(null, 'X', 7, 211913277);
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, frmMIFID2.DecodeString(3, 7, 375724263));
			this.label13.Name = frmMIFID2.DecodeString(8, 6, 375724262);
			// 
			// subtitleLabel
			// 
			resources.ApplyResources(this._frmBookAdd.subtitleLabel, frmMIFID2.DecodeString(12, 6, 375725078));
			this._frmBookAdd.subtitleLabel.Name = frmMIFID2.DecodeString(20, 4, 375725076);
			// 
			// strikeComboBox
			// 
			this._frmBookAdd.strikeComboBox.DisplayMember = OrderEntryPanel.DecodeString(679496327, 0, typeof(CashBalanceView));
			resources.ApplyResources(this._frmBookAdd.strikeComboBox, OblaRel.Properties.Resources.DecodeString(null, '\u001E', 5, 211913260));
			this._frmBookAdd.strikeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this._frmBookAdd.strikeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this._frmBookAdd.strikeComboBox.FormattingEnabled = true;
			this._frmBookAdd.strikeComboBox.Name = OblaRel.Properties.Resources.DecodeString(null, 'c', 2, 211913259);
			this._frmBookAdd.strikeComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this._frmBookAdd.strikeComboBox.SelectedIndexChanged += new EventHandler(this.cmbBracketMode_SelectedIndexChanged);
			// 
			// dltipBracketSL
			// 
			this.dltipBracketSL.AutoSetDisplayFormat = true;
			this.dltipBracketSL.AutoSetIncrement = false;
			this.dltipBracketSL.BackgroundStyle.Class = OblaRel.Properties.Resources.DecodeString(null, 'y', 6, 211911576);
			this.dltipBracketSL.BackgroundStyle.CornerType = eCornerType.Square;
			this.dltipBracketSL.ButtonFreeText.Shortcut = eShortcut.F2;
			this.dltipBracketSL.DisplayFormat = OrderEntryPanel.DecodeString(679495979, 0, typeof(AccountTabsControl.FormLaunchContext));
			resources.ApplyResources(this.dltipBracketSL, AccountTabsControl.DecodeString(20, null, 1774447546, 6));
			this.dltipBracketSL.Increment = 1d;
			this.dltipBracketSL.Name = AccountTabsControl.DecodeString(21, null, 1774447547, 7);
			this.dltipBracketSL.ShowUpDown = true;
			this.dltipBracketSL.ValueChangedTrigger = eTriggerType.ValueChanged;
			// 
			// dltipBracketTP
			// 
			this.dltipBracketTP.AutoSetDisplayFormat = true;
			this.dltipBracketTP.AutoSetIncrement = false;
			this.dltipBracketTP.BackgroundStyle.Class = OblaRel.Properties.Resources.DecodeString(null, '\u0098', 2, 211911580);
			this.dltipBracketTP.BackgroundStyle.CornerType = eCornerType.Square;
			this.dltipBracketTP.ButtonFreeText.Shortcut = eShortcut.F2;
			this.dltipBracketTP.DisplayFormat = OrderEntryPanel.DecodeString(679495983, 4, typeof(OblaRel.OblaRel.DisplayTextKey));
			resources.ApplyResources(this.dltipBracketTP, OblaRel.Properties.Resources.DecodeString(null, '\u00F8', 2, 211913233));
			this.dltipBracketTP.Increment = 1d;
			this.dltipBracketTP.Name = OblaRel.Properties.Resources.DecodeString(null, '\u0003', 8, 211913243);
			this.dltipBracketTP.ShowUpDown = true;
			this.dltipBracketTP.ValueChangedTrigger = eTriggerType.ValueChanged;
			// 
			// dltipPrice
			// 
			this.dltipPrice.AutoSetDisplayFormat = true;
			this.dltipPrice.AutoSetIncrement = false;
			this.dltipPrice.BackgroundStyle.Class = OblaRel.Properties.Resources.DecodeString(null, '\u00A0', 0, 211911582);
			this.dltipPrice.BackgroundStyle.CornerType = eCornerType.Square;
			this.dltipPrice.ButtonFreeText.Shortcut = eShortcut.F2;
			this.dltipPrice.DisplayFormat = OrderEntryPanel.DecodeString(679495982, 5, typeof(SymbolGridControl.FilterContext));
			resources.ApplyResources(this.dltipPrice, OblaRel.Properties.Resources.DecodeString(null, '\u00F2', 2, 211913260));
			this.dltipPrice.Increment = 1d;
			this.dltipPrice.Name = OblaRel.Properties.Resources.DecodeString(null, 'W', 6, 211913256);
			this.dltipPrice.ShowUpDown = true;
			this.dltipPrice.ValueChangedTrigger = eTriggerType.ValueChanged;
			// 
			// dltipQty
			// 
			this.dltipQty.BackgroundStyle.Class = OblaRel.Properties.Resources.DecodeString(null, '\u00E4', 5, 211911579);
			this.dltipQty.BackgroundStyle.CornerType = eCornerType.Square;
			this.dltipQty.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(this.dltipQty, frmMIFID2.DecodeString(9, 1, 375724187));
			this.dltipQty.MinValue = 1;
			this.dltipQty.Name = frmMIFID2.DecodeString(13, 0, 375724186);
			this.dltipQty.ShowUpDown = true;
			this.dltipQty.Value = 1;
			this.dltipQty.ValueChangedTrigger = eTriggerType.ValueChanged;
			// 
			// lblOrderType
			// 
			resources.ApplyResources(this.lblOrderType, AccountTabsControl.DecodeString(18, null, 1774447526, 7));
			this.lblOrderType.Name = AccountTabsControl.DecodeString(8, null, 1774447521, 0);
			// 
			// currencyComboBox
			// 
			this._frmBookAdd.currencyComboBox.DisplayMember = OrderEntryPanel.DecodeString(679496320, 7, typeof(SymbolSelectionForm.CategoryFilterContext));
			resources.ApplyResources(this._frmBookAdd.currencyComboBox, AccountTabsControl.DecodeString(18, null, 1774447548, 7));
			this._frmBookAdd.currencyComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this._frmBookAdd.currencyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this._frmBookAdd.currencyComboBox.FormattingEnabled = true;
			this._frmBookAdd.currencyComboBox.Name = AccountTabsControl.DecodeString(6, null, 1774447549, 6);
			this._frmBookAdd.currencyComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// panel2
			// 
			this.panel2.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panel2.Controls.Add(this._frmBookAdd.orderLayout);
			this.panel2.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.panel2, OrderEntryPanel.DecodeString(679495618, 4, typeof(ctlBookSettings)));
			this.panel2.Name = OrderEntryPanel.DecodeString(679495617, 7, typeof(FileImporter.PriceRecord));
			this.panel2.Style.Alignment = StringAlignment.Center;
			this.panel2.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panel2.Style.Border = eBorderType.SingleLine;
			this.panel2.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panel2.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panel2.Style.GradientAngle = 90;
			// 
			// ChartOrderPanel
			// 
			resources.ApplyResources(this, OblaRel.Properties.Resources.DecodeString(null, '\u0011', 6, 211911651));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.DoubleBuffered = true;
			this.Name = OblaRel.Properties.Resources.DecodeString(null, '\u0083', 0, 211913269);
			this._frmBookAdd.orderLayout.ResumeLayout(false);
			this._frmBookAdd.orderLayout.PerformLayout();
			this._frmBookAdd.advancedPanel.ResumeLayout(false);
			this._frmBookAdd.leftPanel.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this._frmBookAdd.settingsPanel.ResumeLayout(false);
			this._frmBookAdd.rightPanel.ResumeLayout(false);
			this._frmBookAdd.detailsLayout.ResumeLayout(false);
			this._frmBookAdd.detailsLayout.PerformLayout();
			((ISupportInitialize)this.dltipBracketSL).EndInit();
			((ISupportInitialize)this.dltipBracketTP).EndInit();
			((ISupportInitialize)this.dltipPrice).EndInit();
			((ISupportInitialize)this.dltipQty).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

        /// <summary>
        /// Subscribed in the constructor, which also sets the trigger to fire on every value
        /// change.
        /// </summary>
        private void dltipQty_ValueChanged(object sender, EventArgs e)
        {
            ControlFinder.RefreshInput(dltipQty, 'ś', 'Ċ');
        }

        /// <summary>
        /// The hover handlers come in enter/leave pairs per side and theme. Initialize attaches
        /// only the pair matching the side and canvas luminance, and leave restores the colours set
        /// there.
        /// </summary>
        void btnBuyLight_MouseEnter(object sender, EventArgs e)
        {
            this._frmBookAdd.submitButton.BackColor = Zenvirel.GetThemeColor(872, 786);
            this._frmBookAdd.submitButton.TextColor = Color.Black;
        }

        void btnBuyLight_MouseLeave(object sender, EventArgs e)
        {
            this._frmBookAdd.submitButton.BackColor = Zenvirel.GetThemeColor(517, 636);
            this._frmBookAdd.submitButton.TextColor = Color.White;
        }

        void btnBuyDark_MouseEnter(object sender, EventArgs e)
        {
            this._frmBookAdd.submitButton.BackColor = Zenvirel.GetThemeColor(640, 761);
            this._frmBookAdd.submitButton.TextColor = Color.White;
        }

        void btnBuyDark_MouseLeave(object sender, EventArgs e)
        {
            this._frmBookAdd.submitButton.BackColor = Zenvirel.GetThemeColor(806, 860);
            this._frmBookAdd.submitButton.TextColor = Color.Black;
        }

        void btnSellLight_MouseEnter(object sender, EventArgs e)
        {
            this._frmBookAdd.submitButton.BackColor = SymbolSelectionForm.GetColor(447, 492);
            this._frmBookAdd.submitButton.TextColor = Color.Black;
        }

        void btnSellLight_MouseLeave(object sender, EventArgs e)
        {
            this._frmBookAdd.submitButton.BackColor = OrderEntryPanel.GetDefaultColor('\u009F', 143);
            this._frmBookAdd.submitButton.TextColor = Color.White;
        }

        void btnSellDark_MouseEnter(object sender, EventArgs e)
        {
            this._frmBookAdd.submitButton.BackColor = OrderEntryPanel.GetDefaultColor('ɺ', 618);
            this._frmBookAdd.submitButton.TextColor = Color.White;
        }

        void btnSellDark_MouseLeave(object sender, EventArgs e)
        {
            this._frmBookAdd.submitButton.BackColor = SymbolSelectionForm.GetColor(836, 791);
            this._frmBookAdd.submitButton.TextColor = Color.Black;
        }

        /// <summary>
        /// Queued after the advanced panel expands; applies flags and visibility to its contents,
        /// then repaints the panel and its table.
        /// </summary>
        void RefreshLeftPanel()
        {
            SymbolSelectionForm.ApplyControlFlags(this._frmBookAdd.leftPanel, true, 313, 258);
            AccountTabsControl.ToggleControlVisibility(this._frmBookAdd.leftPanel, '˵', 643);
            this._frmBookAdd.leftPanel.Refresh();
            this.tableLayoutPanel3.Refresh();
        }

        /// <summary>
        /// Same as RefreshLeftPanel but for the bracket settings panel and its layout.
        /// </summary>
        void RefreshRightPanel()
        {
            SymbolSelectionForm.ApplyControlFlags(this._frmBookAdd.rightPanel, true, 129, 186);
            AccountTabsControl.ToggleControlVisibility(this._frmBookAdd.rightPanel, 'ʟ', 745);
            this._frmBookAdd.rightPanel.Refresh();
            this._frmBookAdd.detailsLayout.Refresh();
        }
    }
}
