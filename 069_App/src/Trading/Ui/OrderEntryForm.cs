using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using beeUI;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using LannoVia;
using BankResources = LannoVia.Resources.LannoVia;

namespace Trading.Ui
{
	/// <summary>
	/// This order panel sends a market order for one symbol, plus an optional paired leg, to a
	/// LannoVia account chosen by the user.
	/// </summary>
	internal sealed partial class OrderEntryForm : ChartMarketOrderParameters
	{
		private SymbolSelection m_CurrentSecondarySymbol;

		private Side m_Side;

		private IContainer components;

		internal Label AccountLabel;

		internal ButtonX SubmitButton;

		internal Label PriceLabel;

		private beeTableLayoutPanel tblParamatersBody;

		internal Label QuantityLabel;

		private PanelEx panelMain;

		private IntegerInput numQuantityCash;

		private AccountSelectorPanel.ControlBundle m_Controls;

		public override double Quantity
		{
			get
			{
				// The getter reads the input control, not base.Quantity, so it returns what the
				// user typed.
				double quantity = (this.m_Controls.QuantityInput.Value);
				return quantity;
			}
			set
			{
				// Negative quantities are clamped to 0, matching MinValue 0 on the input.
				if (value < 0)
				{
					value = 0;
				}
				base.Quantity = value;
				// The input holds integers, so the value is rounded. Math.Round rounds halves to
				// even: 2.5 becomes 2 and 3.5 becomes 4. base.Quantity still keeps the unrounded
				// value.
				this.m_Controls.QuantityInput.Value = (int)Math.Round(value);
			}
		}

		/// <summary>
		/// OrderEntryForm constructor
		/// </summary>
		/// <param name="F">data feed of the broker</param>
		public OrderEntryForm(LannoVia.LannoVia F)
		{
			this.InitializeComponent();
			this.m_CurrentSecondarySymbol = null;
			this.m_Controls.Selection = null;
			IDataFeed dataFeed1 = F;
			this.m_Controls.Bank = dataFeed1 as LannoVia.LannoVia;
			// Accounts are listed with an empty filter. The first one is preselected only when the
			// list is not empty. Otherwise SelectedIndex stays -1, and sending is refused.
			foreach (string AccountName in this.m_Controls.Bank.GetAccounts(string.Empty))
			{
				this.m_Controls.AccountBox.Items.Add(AccountName);
			}
			if (this.m_Controls.AccountBox.Items.Count > 0)
			{
				this.m_Controls.AccountBox.SelectedIndex = 0;
			}
			PropertyGridControl.SetValueChangedTrigger<NumericInputBase>(this.m_Controls.QuantityInput, DevComponents.Editors.eTriggerType.ValueChanged, 558, 541);
			PropertyGridControl.SetValueChangedTrigger<NumericInputBase>(this.numQuantityCash, DevComponents.Editors.eTriggerType.ValueChanged, 481, 466);
			ctlLogin.AttachInputHandler<EventHandler, NumericInputBase>(this.m_Controls.QuantityInput, new EventHandler(this.numQuantity_InputActivated), 710, '˗');
			ctlLogin.AttachInputHandler<EventHandler, NumericInputBase>(this.numQuantityCash, new EventHandler(this.numQuantityCash_InputActivated), 447, 'Ʈ');
			PropertyGridControl.SetupDragDrop<ChartMarketOrderParameters>(this, new Control[] { this.AccountLabel, this.PriceLabel, this.QuantityLabel, this.tblParamatersBody }, 178, 158);
			this.m_Controls.QuantityInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
			this.numQuantityCash.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
			base.SetQuantityShortcutsToControls(new IntegerInput[] { this.m_Controls.QuantityInput, this.numQuantityCash });
		}

		/// <summary>
		/// Initialize the OrderEntryForm object
		/// </summary>
		/// <param name="currentSymbol">current symbol</param>
		/// <param name="currentSecondarySymbol">current secondary symbol</param>
		/// <param name="side">order side</param>
		public override void Initialize(SymbolSelection currentSymbol, SymbolSelection currentSecondarySymbol, Side side)
		{
			// Initialize must run before sending: it supplies the symbol used by
			// GetDefaultMarketOrder and the side used for signing.
			this.m_Controls.Selection = currentSymbol;
			this.m_CurrentSecondarySymbol = currentSecondarySymbol;
			// With a paired symbol, rows 2 and 3 hold the link toggle and the second quantity.
			// Both labels then name their symbol.
			if (this.m_CurrentSecondarySymbol != null)
			{
				this.tblParamatersBody.RowStyles[2].Height = 28;
				this.tblParamatersBody.RowStyles[3].Height = 26;
				SymbolAccountForm.SetControlVisible<Control>(this.numQuantityCash, true, 25, 77);
				this.m_Controls.SearchButton.Checked = true;
				ctlLogin.SetControlText<Control, string>(this.PriceLabel, FeedHelpers.FormatMessage<object, string>(BankResources.ResourceText19(), SymbolSelectionForm.GetSymbolName<SymbolSelection>(this.m_Controls.Selection, 614, 578), 250, 224), 'f', '\\');
				ctlLogin.SetControlText<Control, string>(this.QuantityLabel, FeedHelpers.FormatMessage<object, string>(BankResources.ResourceText19(), SymbolSelectionForm.GetSymbolName<SymbolSelection>(this.m_CurrentSecondarySymbol, 10, 46), 1006, 1012), 'X', 'b');
			}
			else
			{
				// Without a paired symbol, rows 2 and 3 collapse to zero height and the panel
				// shrinks by 54 pixels to drop the empty space.
				this.tblParamatersBody.RowStyles[2].Height = 0;
				this.tblParamatersBody.RowStyles[3].Height = 0;
				SymbolAccountForm.SetControlVisible<Control>(this.numQuantityCash, false, 860, 776);
				this.m_Controls.SearchButton.Checked = false;
				ctlLogin.SetControlText<Control, string>(this.PriceLabel, BankResources.ResourceText18(), 'Ŀ', 'ą');
				this.Height = this.Height - 54;
			}
			this.m_Side = side;
			// Sides outside both groups leave the send button's colours and text untouched.
			switch (this.m_Side)
			{
				case Side.Buy:
				case Side.BuyToCover:
				case Side.BuyToOpen:
				{
					// A flat colour table is needed so the explicit BackColor and TextColor take
					// effect. The hover handlers then swap colours on enter and restore them on
					// leave.
					this.m_Controls.ClearButton.ColorTable = eButtonColor.Flat;
					// A canvas luminance of 127 or less is treated as a dark theme. Anything
					// brighter counts as light.
					if (StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() <= 127)
					{
						this.m_Controls.ClearButton.BackColor = SocketExtensions.GetStatusColor(258, 343);
						this.m_Controls.ClearButton.TextColor = AccountSelectorPanel.GetDefaultColor(131, 224);
						this.m_Controls.ClearButton.HotTrackingStyle = eHotTrackingStyle.Color;
						this.m_Controls.ClearButton.MouseEnter += new EventHandler(this.btnSendOrder_BuyDarkMouseEnter);
						this.m_Controls.ClearButton.MouseLeave += new EventHandler(this.btnSendOrder_BuyDarkMouseLeave);
					}
					else
					{
						this.m_Controls.ClearButton.BackColor = SymbolSelectionForm.GetColor('č', 337);
						this.m_Controls.ClearButton.TextColor = SymbolSelectionForm.GetHighlightColor('ʄ', 644);
						this.m_Controls.ClearButton.HotTrackingStyle = eHotTrackingStyle.Color;
						this.m_Controls.ClearButton.MouseEnter += new EventHandler(this.btnSendOrder_BuyLightMouseEnter);
						this.m_Controls.ClearButton.MouseLeave += new EventHandler(this.btnSendOrder_BuyLightMouseLeave);
					}
					this.m_Controls.ClearButton.Text = BankResources.ResourceText07();
					break;
				}
				case Side.Sell:
				case Side.SellShort:
				case Side.SellToClose:
				case Side.SellToOpen:
				{
					this.m_Controls.ClearButton.ColorTable = eButtonColor.Flat;
					if (StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() <= 127)
					{
						this.m_Controls.ClearButton.BackColor = Color.Coral;
						this.m_Controls.ClearButton.TextColor = Color.Black;
						this.m_Controls.ClearButton.HotTrackingStyle = eHotTrackingStyle.Color;
						this.m_Controls.ClearButton.MouseEnter += new EventHandler(this.btnSendOrder_SellDarkMouseEnter);
						this.m_Controls.ClearButton.MouseLeave += new EventHandler(this.btnSendOrder_SellDarkMouseLeave);
					}
					else
					{
						this.m_Controls.ClearButton.BackColor = Color.Maroon;
						this.m_Controls.ClearButton.TextColor = Color.White;
						this.m_Controls.ClearButton.HotTrackingStyle = eHotTrackingStyle.Color;
						this.m_Controls.ClearButton.MouseEnter += new EventHandler(this.btnSendOrder_SellLightMouseEnter);
						this.m_Controls.ClearButton.MouseLeave += new EventHandler(this.btnSendOrder_SellLightMouseLeave);
					}
					this.m_Controls.ClearButton.Text = BankResources.ResourceText22();
					break;
				}
			}
		}

		/// <summary>
		/// Function what create an order to submit
		/// </summary>
		/// <param name="sender">The object that send this event</param>
		/// <param name="e">Event data representing the arguments of this event</param>
		private void btnSendOrder_Click(object sender, EventArgs e)
		{
			Side Side;
			OrderRequest defaultMarketOrder;
			OrderRequest securitiesOrderRequest;
			// With no account chosen, an error is shown and no order is built. This also covers an
			// empty account list.
			if (this.m_Controls.AccountBox.SelectedIndex == -1)
			{
				beeDialogs.ShowTaskError(BankResources.ResourceText15(), BankResources.ResourceText11(), true);
				return;
			}
			// m_Quantity keeps the unsigned value from the input. The signed value is only used
			// for the request.
			this.m_Quantity = this.m_Controls.QuantityInput.Value;
			// The sign carries the side: buy-type sides send a positive quantity and every other
			// side a negative one, so 5 on SELL goes out as -5.
			double quantity = (this.m_Side == Side.Buy || this.m_Side == Side.BuyToCover || this.m_Side == Side.BuyToOpen) ? this.m_Controls.QuantityInput.Value : -this.m_Controls.QuantityInput.Value;
			defaultMarketOrder = this.m_Controls.Bank.GetDefaultMarketOrder(this.m_Controls.Selection, quantity);
			defaultMarketOrder.BrokerParameters.Account = this.m_Controls.AccountBox.Text;
			base.SubmitOrder(defaultMarketOrder);
			// The primary order is always submitted before the secondary one. Without a paired
			// symbol, only one order is sent.
			if (this.m_CurrentSecondarySymbol == null)
			{
				return;
			}
			// Opposite weights mean one leg's exposure offsets the other's, so the secondary leg
			// is sent on the other side. Equal signs or a zero weight on either symbol keep the
			// primary side.
			bool oppositeWeights = (this.m_Controls.Selection.Weight > 0 && this.m_CurrentSecondarySymbol.Weight < 0) || (this.m_Controls.Selection.Weight < 0 && this.m_CurrentSecondarySymbol.Weight > 0);
			Side = this.m_Side;
			if (oppositeWeights)
			{
				// BUY, BUY_TO_COVER and BUY_TO_OPEN map to SELL here. Every other side, including
				// SHORT and SELL_TO_CLOSE, becomes BUY. For example, SELL with weights +1 and -1
				// sends the secondary as BUY with a positive quantity.
				Side = (this.m_Side == Side.Buy || this.m_Side == Side.BuyToCover || this.m_Side == Side.BuyToOpen) ? Side.Sell : Side.Buy;
			}
			// This uses the already-flipped Side, not m_Side, so the secondary sign follows the
			// leg's own direction.
			double secondaryQuantity = (Side == Side.Buy || Side == Side.BuyToCover || Side == Side.BuyToOpen) ? this.numQuantityCash.Value : -this.numQuantityCash.Value;
			securitiesOrderRequest = this.m_Controls.Bank.GetDefaultMarketOrder(this.m_CurrentSecondarySymbol, secondaryQuantity);
			securitiesOrderRequest.BrokerParameters.Account = this.m_Controls.AccountBox.Text;
			base.SubmitOrder(securitiesOrderRequest);
		}

		/// <summary>
		/// Function what cancel the internal order
		/// </summary>
		/// <param name="sender">The object what send the event</param>
		/// <param name="e">Event data representing the arguments of this event</param>
		private void btnCancelOrder_Click(object sender, EventArgs e)
		{
			base.CancelOrder();
		}

		/// <summary>
		/// Copies the quantity to the secondary quantity when both are linked
		/// </summary>
		/// <param name="sender">The object that send this event</param>
		/// <param name="e">Event data representing the arguments of this event</param>
		private void numQuantity_ValueChanged(object sender, EventArgs e)
		{
			// The two quantities stay linked only while a secondary symbol exists and SearchButton
			// is checked. Unchecking it lets the legs differ.
			if (this.m_CurrentSecondarySymbol != null && this.m_Controls.SearchButton.Checked)
			{
				// The other box's handler is detached while its value is copied. Otherwise each
				// box would write back to the first one in a loop of ValueChanged events.
				this.numQuantityCash.ValueChanged -= new EventHandler(this.numQuantityCash_ValueChanged);
				this.numQuantityCash.Value = this.m_Controls.QuantityInput.Value;
				this.numQuantityCash.ValueChanged += new EventHandler(this.numQuantityCash_ValueChanged);
			}
		}

		/// <summary>
		/// Copies the secondary quantity to the quantity when both are linked
		/// </summary>
		/// <param name="sender">The object that send this event</param>
		/// <param name="e">Event data representing the arguments of this event</param>
		private void numQuantityCash_ValueChanged(object sender, EventArgs e)
		{
			if (this.m_CurrentSecondarySymbol != null && this.m_Controls.SearchButton.Checked)
			{
				// This mirrors numQuantity_ValueChanged. Detaching the handler stops the copy from
				// echoing back.
				this.m_Controls.QuantityInput.ValueChanged -= new EventHandler(this.numQuantity_ValueChanged);
				this.m_Controls.QuantityInput.Value = this.numQuantityCash.Value;
				this.m_Controls.QuantityInput.ValueChanged += new EventHandler(this.numQuantity_ValueChanged);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here. The controls added to the form are
			// disposed by the base class.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ClearButton's Click sends the order and SubmitButton's Click cancels it. Both quantity
		/// inputs start with a minimum of 0, and the primary quantity starts at 1.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OrderEntryForm));
			this.AccountLabel = new Label();
			this.SubmitButton = new ButtonX();
			this.PriceLabel = new Label();
			this.tblParamatersBody = new beeTableLayoutPanel();
			this.QuantityLabel = new Label();
			this.m_Controls.SearchButton = new ButtonX();
			this.m_Controls.ClearButton = new ButtonX();
			this.m_Controls.AccountBox = new ComboBoxEx();
			this.m_Controls.QuantityInput = new IntegerInput();
			this.numQuantityCash = new IntegerInput();
			this.panelMain = new PanelEx();
			this.tblParamatersBody.SuspendLayout();
			((ISupportInitialize)this.m_Controls.QuantityInput).BeginInit();
			((ISupportInitialize)this.numQuantityCash).BeginInit();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// AccountLabel
			// 
			this.AccountLabel.AutoEllipsis = true;
			resources.ApplyResources(this.AccountLabel, LannoVia.Properties.Resources.DecryptString(864819554, 15L, null, 3));
			this.tblParamatersBody.SetColumnSpan(this.AccountLabel, 2);
			ctlLogin.SetControlText<Control, string>(this.AccountLabel, LannoVia.Properties.Resources.DecryptString(864819556, 12L, null, 5), 'Ǌ', 'Ǳ');
			// 
			// SubmitButton
			// 
			this.SubmitButton.AccessibleRole = AccessibleRole.PushButton;
			this.tblParamatersBody.SetColumnSpan(this.SubmitButton, 2);
			resources.ApplyResources(this.SubmitButton, OrderEntryPanel.DecodeText('¬', 2, 1955416459));
			ctlLogin.SetControlText<Control, string>(this.SubmitButton, OrderEntryPanel.DecodeText('Û', 6, 1955416463), 'ŧ', 'Ŝ');
			this.SubmitButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.SubmitButton.Click += new EventHandler(this.btnCancelOrder_Click);
			// 
			// PriceLabel
			// 
			this.PriceLabel.AutoEllipsis = true;
			resources.ApplyResources(this.PriceLabel, LannoVia.Resources.ErrCodes.DecodeString(268000425, 9, 1, 8));
			this.tblParamatersBody.SetColumnSpan(this.PriceLabel, 2);
			ctlLogin.SetControlText<Control, string>(this.PriceLabel, LannoVia.Resources.ErrCodes.DecodeString(268000429, 22, 5, 11), 'ŉ', 'Ų');
			// 
			// tblParamatersBody
			// 
			this.tblParamatersBody.BackColor = SymbolSelectionForm.GetColor('̴', 877);
			resources.ApplyResources(this.tblParamatersBody, LannoVia.Properties.Resources.DecryptString(864817607, 14L, null, 7));
			this.tblParamatersBody.Controls.Add(this.QuantityLabel, 0, 3);
			this.tblParamatersBody.Controls.Add(this.AccountLabel, 0, 0);
			this.tblParamatersBody.Controls.Add(this.PriceLabel, 0, 1);
			this.tblParamatersBody.Controls.Add(this.SubmitButton, 2, 5);
			this.tblParamatersBody.Controls.Add(this.m_Controls.SearchButton, 3, 2);
			this.tblParamatersBody.Controls.Add(this.m_Controls.ClearButton, 0, 5);
			this.tblParamatersBody.Controls.Add(this.m_Controls.AccountBox, 2, 0);
			this.tblParamatersBody.Controls.Add(this.m_Controls.QuantityInput, 2, 1);
			this.tblParamatersBody.Controls.Add(this.numQuantityCash, 2, 3);
			ctlLogin.SetControlText<Control, string>(this.tblParamatersBody, LannoVia.Properties.Resources.DecryptString(864817604, 3L, null, 4), '\u0343', '\u0378'); // key U+0343 (text tools fold it into U+0313): SetControlText acts only on its pair
			// 
			// QuantityLabel
			// 
			this.QuantityLabel.AutoEllipsis = true;
			resources.ApplyResources(this.QuantityLabel, OrderEntryPanel.DecodeText('+', 3, 1955416499));
			this.tblParamatersBody.SetColumnSpan(this.QuantityLabel, 2);
			ctlLogin.SetControlText<Control, string>(this.QuantityLabel, OrderEntryPanel.DecodeText('[', 1, 1955416497), 'Ǝ', 'Ƶ');
			// 
			// SearchButton
			// 
			this.m_Controls.SearchButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.m_Controls.SearchButton, SymbolDetailsPanel.DecodeString(1063059228, 5, 8));
			this.m_Controls.SearchButton.Checked = true;
			this.m_Controls.SearchButton.Image = (Image)resources.GetObject(OrderEntryPanel.DecodeText('m', 7, 1955417844));
			ctlLogin.SetControlText<Control, string>(this.m_Controls.SearchButton, SymbolDetailsPanel.DecodeString(1063059227, 2, 31), '˕', 'ˮ');
			this.m_Controls.SearchButton.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// ClearButton
			// 
			this.m_Controls.ClearButton.AccessibleRole = AccessibleRole.PushButton;
			this.tblParamatersBody.SetColumnSpan(this.m_Controls.ClearButton, 2);
			resources.ApplyResources(this.m_Controls.ClearButton, LannoVia.Resources.ErrCodes.DecodeString(268000419, 9, 2, 0));
			ctlLogin.SetControlText<Control, string>(this.m_Controls.ClearButton, LannoVia.Resources.ErrCodes.DecodeString(268000425, 5, 8, 0), 'õ', 'Î');
			this.m_Controls.ClearButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.m_Controls.ClearButton.Click += new EventHandler(this.btnSendOrder_Click);
			// 
			// AccountBox
			// 
			this.tblParamatersBody.SetColumnSpan(this.m_Controls.AccountBox, 2);
			this.m_Controls.AccountBox.DisplayMember = QuoteRecord.DecodeString(2, 1849356928, '\u0081');
			resources.ApplyResources(this.m_Controls.AccountBox, SymbolDetailsPanel.DecodeString(1063059219, 7, 6));
			this.m_Controls.AccountBox.DrawMode = DrawMode.OwnerDrawFixed;
			this.m_Controls.AccountBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_Controls.AccountBox.FormattingEnabled = true;
			ctlLogin.SetControlText<Control, string>(this.m_Controls.AccountBox, SymbolDetailsPanel.DecodeString(1063059217, 5, 28), 'Ψ', 'Γ');
			this.m_Controls.AccountBox.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// QuantityInput
			// 
			this.m_Controls.QuantityInput.BackgroundStyle.Class = LannoVia.Properties.Resources.DecryptString(864817516, 9L, null, 3);
			this.m_Controls.QuantityInput.BackgroundStyle.CornerType = eCornerType.Square;
			this.m_Controls.QuantityInput.ButtonFreeText.Shortcut = eShortcut.F2;
			this.tblParamatersBody.SetColumnSpan(this.m_Controls.QuantityInput, 2);
			resources.ApplyResources(this.m_Controls.QuantityInput, QuoteRecord.DecodeString(7, 1849357726, 'x'));
			this.m_Controls.QuantityInput.MinValue = 0;
			this.m_Controls.QuantityInput.Name = QuoteRecord.DecodeString(1, 1849357720, '.');
			this.m_Controls.QuantityInput.ShowUpDown = true;
			this.m_Controls.QuantityInput.Value = 1;
			this.m_Controls.QuantityInput.ValueChanged += new EventHandler(this.numQuantity_ValueChanged);
			// 
			// numQuantityCash
			// 
			this.numQuantityCash.BackgroundStyle.Class = LannoVia.Properties.Resources.DecryptString(864817512, 6L, null, 7);
			this.numQuantityCash.BackgroundStyle.CornerType = eCornerType.Square;
			this.numQuantityCash.ButtonFreeText.Shortcut = eShortcut.F2;
			this.tblParamatersBody.SetColumnSpan(this.numQuantityCash, 2);
			resources.ApplyResources(this.numQuantityCash, LannoVia.Properties.Resources.DecryptString(864819519, 14L, null, 3));
			this.numQuantityCash.MinValue = 0;
			this.numQuantityCash.Name = LannoVia.Properties.Resources.DecryptString(864819512, 13L, null, 4);
			this.numQuantityCash.ShowUpDown = true;
			this.numQuantityCash.ValueChanged += new EventHandler(this.numQuantityCash_ValueChanged);
			// 
			// panelMain
			// 
			this.panelMain.CanvasColor = SystemColors.Control;
			this.panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelMain.Controls.Add(this.tblParamatersBody);
			this.panelMain.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.panelMain, SymbolDetailsPanel.DecodeString(1063059223, 4, 5));
			this.panelMain.Name = SymbolDetailsPanel.DecodeString(1063059227, 8, 31);
			this.panelMain.Style.Alignment = StringAlignment.Center;
			this.panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelMain.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panelMain.Style.Border = eBorderType.SingleLine;
			this.panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelMain.Style.GradientAngle = 90;
			// 
			// OrderEntryForm
			// 
			resources.ApplyResources(this, LannoVia.Properties.Resources.DecryptString(864817583, 5L, null, 3));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panelMain);
			this.Name = LannoVia.Properties.Resources.DecryptString(864819519, 12L, null, 8);
			this.tblParamatersBody.ResumeLayout(false);
			this.tblParamatersBody.PerformLayout();
			((ISupportInitialize)this.m_Controls.QuantityInput).EndInit();
			((ISupportInitialize)this.numQuantityCash).EndInit();
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void numQuantity_InputActivated(object sender, EventArgs e)
		{
			SymbolAccountForm.ActivateInput<VisualControlBase>(this.m_Controls.QuantityInput, '˵', 689);
		}

		private void numQuantityCash_InputActivated(object sender, EventArgs e)
		{
			SymbolAccountForm.ActivateInput<VisualControlBase>(this.numQuantityCash, 'ɍ', 521);
		}

		/// <summary>
		/// Sets color of back and fore for the send button of a buy order on a light theme
		/// </summary>
		/// <param name="sender">The object that send the event</param>
		/// <param name="e">Event data representing the arguments of this event</param>
		private void btnSendOrder_BuyLightMouseEnter(object sender, EventArgs e)
		{
			this.m_Controls.ClearButton.BackColor = SocketExtensions.GetStatusColor(877, 824);
			this.m_Controls.ClearButton.TextColor = Color.Black;
		}

		/// <summary>
		/// Sets color of back and fore for the send button of a buy order on a light theme
		/// </summary>
		/// <param name="sender">The object that send the event</param>
		/// <param name="e">Event data representing the arguments of this event</param>
		private void btnSendOrder_BuyLightMouseLeave(object sender, EventArgs e)
		{
			this.m_Controls.ClearButton.BackColor = SymbolSelectionForm.GetColor('̗', 843);
			this.m_Controls.ClearButton.TextColor = Color.White;
		}

		/// <summary>
		/// Sets color of back and fore for the send button of a buy order on a dark theme
		/// </summary>
		/// <param name="sender">The object that send the event</param>
		/// <param name="e">Event data representing the arguments of this event</param>
		private void btnSendOrder_BuyDarkMouseEnter(object sender, EventArgs e)
		{
			this.m_Controls.ClearButton.BackColor = SymbolSelectionForm.GetColor('n', 50);
			this.m_Controls.ClearButton.TextColor = Color.White;
		}

		/// <summary>
		/// Sets color of back and fore for the send button of a buy order on a dark theme
		/// </summary>
		/// <param name="sender">The object that send the event</param>
		/// <param name="e">Event data representing the arguments of this event</param>
		private void btnSendOrder_BuyDarkMouseLeave(object sender, EventArgs e)
		{
			this.m_Controls.ClearButton.BackColor = SocketExtensions.GetStatusColor(505, 428);
			this.m_Controls.ClearButton.TextColor = Color.Black;
		}

		/// <summary>
		/// Sets color of back and fore for the send button of a sell order on a light theme
		/// </summary>
		/// <param name="sender">The object that send the event</param>
		/// <param name="e">Event data representing the arguments of this event</param>
		private void btnSendOrder_SellLightMouseEnter(object sender, EventArgs e)
		{
			this.m_Controls.ClearButton.BackColor = SocketExtensions.GetStatusColor(581, 531);
			this.m_Controls.ClearButton.TextColor = Color.Black;
		}

		/// <summary>
		/// Sets color of back and fore for the send button of a sell order on a light theme
		/// </summary>
		/// <param name="sender">The object that send the event</param>
		/// <param name="e">Event data representing the arguments of this event</param>
		private void btnSendOrder_SellLightMouseLeave(object sender, EventArgs e)
		{
			this.m_Controls.ClearButton.BackColor = LannoVia.Resources.ErrCodes.GetHighlightColor(634, 'Ɍ');
			this.m_Controls.ClearButton.TextColor = Color.White;
		}

		/// <summary>
		/// Sets color of back and fore for the send button of a sell order on a dark theme
		/// </summary>
		/// <param name="sender">The object that send the event</param>
		/// <param name="e">Event data representing the arguments of this event</param>
		private void btnSendOrder_SellDarkMouseEnter(object sender, EventArgs e)
		{
			this.m_Controls.ClearButton.BackColor = LannoVia.Resources.ErrCodes.GetHighlightColor(520, 'Ⱦ');
			this.m_Controls.ClearButton.TextColor = Color.White;
		}

		/// <summary>
		/// Sets color of back and fore for the send button of a sell order on a dark theme
		/// </summary>
		/// <param name="sender">The object that send the event</param>
		/// <param name="e">Event data representing the arguments of this event</param>
		private void btnSendOrder_SellDarkMouseLeave(object sender, EventArgs e)
		{
			this.m_Controls.ClearButton.BackColor = SocketExtensions.GetStatusColor(605, 523);
			this.m_Controls.ClearButton.TextColor = Color.Black;
		}

		/// <summary>
		/// This class only holds grid references. It has no behaviour of its own.
		/// </summary>
		internal sealed class GridControls
		{
			internal beeSuperGrid Grid;

			internal GridColumn PriceColumn;

			internal GridColumn ActionColumn;

			internal GridControls()
			{
			}
		}
	}
}
