/*
 * Builds one or two market orders from a WinForms order-entry panel: an account, a quantity, and
 * an optional second quantity for a hedge symbol. Initialize must run before a submit click,
 * because it stores the symbols and side, shows or hides the hedge row, and styles the submit
 * button for buy or sell. On submit, the quantity is signed by side, turned into an order by the
 * bank, tagged with the chosen account and passed to base.SubmitOrder. A hedge leg follows, with
 * its side flipped when the two weights have opposite signs. While okButton is checked, the two
 * quantity inputs copy each other.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;

namespace App.OrderEntry
{
	internal sealed class MarketOrderForm : ChartMarketOrderParameters
	{
		public MarketOrderForm(global::LannoVia.LannoVia bank)
		{
			// detailControls has to exist before InitializeComponent runs, because
			// InitializeComponent stores the new controls in its fields.
			this.detailControls = new AccountTabsControl.AccountDetailControls();
			InitializeComponent();
			this.hedgeSymbol = null;
			this.baseSymbol = null;
			this.detailControls.bank = bank;
			// Each account is cast to string for the combo. The first one is selected, so a submit
			// passes the account check whenever any accounts exist.
			foreach (var account in this.detailControls.bank.GetAccounts(string.Empty))
			{
				this.detailControls.accountCombo.Items.Add((string)account);
			}
			if (this.detailControls.accountCombo.Items.Count > 0)
			{
				this.detailControls.accountCombo.SelectedIndex = 0;
			}
			this.detailControls.amountInput.InputHorizontalAlignment = eHorizontalAlignment.Right;
			this.secondQuantityInput.InputHorizontalAlignment = eHorizontalAlignment.Right;
			this.SetQuantityShortcutsToControls(new IntegerInput[]
			{
				this.detailControls.amountInput,
				this.secondQuantityInput
			});
		}

		/// <summary>
		/// The getter reads the input box, not base. The setter clamps negatives to 0 and rounds to
		/// an integer with Math.Round's default rounding: 3.5 becomes 4, 2.5 becomes 2, and -3
		/// becomes 0.
		/// </summary>
		public override double Quantity
		{
			get
			{
				return this.detailControls.amountInput.Value;
			}
			set
			{
				if (value < 0.0)
				{
					value = 0.0;
				}
				base.Quantity = value;
				this.detailControls.amountInput.Value = (int)Math.Round(value);
			}
		}

		/// <summary>
		/// baseSymbol is read in the hedge branch, so it must be non-null whenever PriceSymbol is
		/// given. The 54 taken off Height in single-leg mode equals the 28 and 26 the hedge rows
		/// get in two-leg mode.
		/// </summary>
		public override void Initialize(SymbolSelection BaseSymbol, SymbolSelection PriceSymbol, Side side)
		{
			this.baseSymbol = BaseSymbol;
			this.hedgeSymbol = PriceSymbol;
			if (this.hedgeSymbol != null)
			{
				this.detailControls.tableLayout.RowStyles[2].Height = 28f;
				this.detailControls.tableLayout.RowStyles[3].Height = 26f;
				this.secondQuantityInput.Visible = true;
				this.detailControls.okButton.Checked = true;
				this.symbolLabel.Text = string.Format(global::LannoVia.Resources.LannoVia.QuantityOfFormat(), this.baseSymbol.Symbol);
				this.sideLabel.Text = string.Format(global::LannoVia.Resources.LannoVia.QuantityOfFormat(), this.hedgeSymbol.Symbol);
			}
			else
			{
				this.detailControls.tableLayout.RowStyles[2].Height = 0f;
				this.detailControls.tableLayout.RowStyles[3].Height = 0f;
				this.secondQuantityInput.Visible = false;
				this.detailControls.okButton.Checked = false;
				this.symbolLabel.Text = global::LannoVia.Resources.LannoVia.QuantityText();
				this.Height = this.Height - 54;
			}
			this.side = side;
			// Buy, BuyToCover and BuyToOpen get buy styling, and every other side gets sell
			// styling. The same grouping sets the quantity sign in OnSubmitClick.
			switch (this.side)
			{
				case Side.Buy:
				case Side.BuyToCover:
				case Side.BuyToOpen:
				{
					this.detailControls.cancelButton.ColorTable = eButtonColor.Flat;
					MetroColorGeneratorParameters metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
					// A canvas luminance above 127 is treated as light, which picks both the
					// resting colors and the hover handler pair for the submit button.
					if (calneVo.Extensions.Luminance(metroColorGeneratorParameters.CanvasColor) > 127)
					{
						this.detailControls.cancelButton.BackColor = Color.Transparent;
						this.detailControls.cancelButton.TextColor = Color.White;
						this.detailControls.cancelButton.HotTrackingStyle = eHotTrackingStyle.Color;
						this.detailControls.cancelButton.MouseEnter += this.BuyLightMouseEnter;
						this.detailControls.cancelButton.MouseLeave += this.BuyLightMouseLeave;
					}
					else
					{
						this.detailControls.cancelButton.BackColor = Color.White;
						this.detailControls.cancelButton.TextColor = Color.Black;
						this.detailControls.cancelButton.HotTrackingStyle = eHotTrackingStyle.Color;
						this.detailControls.cancelButton.MouseEnter += this.BuyDarkMouseEnter;
						this.detailControls.cancelButton.MouseLeave += this.BuyDarkMouseLeave;
					}
					this.detailControls.cancelButton.Text = global::LannoVia.Resources.LannoVia.BuyText();
					return;
				}
				default:
				{
					this.detailControls.cancelButton.ColorTable = eButtonColor.Flat;
					MetroColorGeneratorParameters metroColorGeneratorParameters2 = StyleManager.MetroColorGeneratorParameters;
					if (calneVo.Extensions.Luminance(metroColorGeneratorParameters2.CanvasColor) > 127)
					{
						this.detailControls.cancelButton.BackColor = Color.Maroon;
						this.detailControls.cancelButton.TextColor = Color.White;
						this.detailControls.cancelButton.HotTrackingStyle = eHotTrackingStyle.Color;
						this.detailControls.cancelButton.MouseEnter += this.SellLightMouseEnter;
						this.detailControls.cancelButton.MouseLeave += this.SellLightMouseLeave;
					}
					else
					{
						this.detailControls.cancelButton.BackColor = Color.Coral;
						this.detailControls.cancelButton.TextColor = Color.Black;
						this.detailControls.cancelButton.HotTrackingStyle = eHotTrackingStyle.Color;
						this.detailControls.cancelButton.MouseEnter += this.SellDarkMouseEnter;
						this.detailControls.cancelButton.MouseLeave += this.SellDarkMouseLeave;
					}
					this.detailControls.cancelButton.Text = global::LannoVia.Resources.LannoVia.SellText();
					return;
				}
			}
		}

		/// <summary>
		/// The click handler wired to detailControls.cancelButton. It sends the base leg first and
		/// then, only when hedgeSymbol is set, the hedge leg.
		/// </summary>
		private void OnSubmitClick(object sender, EventArgs e)
		{
			object marketOrder = null;
			// If no account is selected, an error is shown and no order is built.
			if (this.detailControls.accountCombo.SelectedIndex == -1)
			{
				beeDialogs.ShowTaskError(global::LannoVia.Resources.LannoVia.AccountNotSelected(), global::LannoVia.Resources.LannoVia.OrderError(), true, null);
				return;
			}
			// m_Quantity keeps the unsigned amount, while the order gets the signed value.
			m_Quantity = this.detailControls.amountInput.Value;
			int quantity;
			// Buy sides keep a positive quantity and the rest are negated: a Sell of 5 becomes -5.
			if (this.side == Side.Buy || this.side == Side.BuyToCover || this.side == Side.BuyToOpen)
			{
				quantity = this.detailControls.amountInput.Value;
			}
			else
			{
				quantity = -this.detailControls.amountInput.Value;
			}
			marketOrder = this.detailControls.bank.GetDefaultMarketOrder(this.baseSymbol, (double)quantity);
			((OrderRequest)marketOrder).BrokerParameters.Account = this.detailControls.accountCombo.Text;
			base.SubmitOrder((OrderRequest)marketOrder);
			if (this.hedgeSymbol == null)
			{
				return;
			}
			// If either weight is zero, this is false and the hedge keeps the same side. With base
			// weight 1, hedge weight -1 and side Buy, the hedge becomes Sell, and a second
			// quantity of 3 is sent as -3.
			bool oppositeWeights = (this.baseSymbol.Weight > 0.0 && this.hedgeSymbol.Weight < 0.0)
				|| (this.baseSymbol.Weight < 0.0 && this.hedgeSymbol.Weight > 0.0);
			Side hedgeSide = this.side;
			if (oppositeWeights)
			{
				// Buy, BuyToCover and BuyToOpen become Sell, and every other side becomes Buy.
				hedgeSide = (this.side == Side.Buy || this.side == Side.BuyToCover || this.side == Side.BuyToOpen) ? Side.Sell : Side.Buy;
			}
			int hedgeQuantity;
			// The same sign rule as the base leg, applied to hedgeSide and the second input.
			if (hedgeSide == Side.Buy || hedgeSide == Side.BuyToCover || hedgeSide == Side.BuyToOpen)
			{
				hedgeQuantity = this.secondQuantityInput.Value;
			}
			else
			{
				hedgeQuantity = -this.secondQuantityInput.Value;
			}
			marketOrder = this.detailControls.bank.GetDefaultMarketOrder(this.hedgeSymbol, (double)hedgeQuantity);
			((OrderRequest)marketOrder).BrokerParameters.Account = this.detailControls.accountCombo.Text;
			base.SubmitOrder(marketOrder as OrderRequest);
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			base.CancelOrder();
		}

		/// <summary>
		/// The other input's handler is detached while writing to it, so the copy does not fire
		/// OnSecondAmountChanged and bounce back. Nothing is copied when there is no hedge or
		/// okButton is unchecked.
		/// </summary>
		private void OnAmountChanged(object sender, EventArgs e)
		{
			if (this.hedgeSymbol != null && this.detailControls.okButton.Checked)
			{
				this.secondQuantityInput.ValueChanged -= this.OnSecondAmountChanged;
				this.secondQuantityInput.Value = this.detailControls.amountInput.Value;
				this.secondQuantityInput.ValueChanged += this.OnSecondAmountChanged;
			}
		}

		private void OnSecondAmountChanged(object sender, EventArgs e)
		{
			if (this.hedgeSymbol != null && this.detailControls.okButton.Checked)
			{
				this.detailControls.amountInput.ValueChanged -= this.OnAmountChanged;
				this.detailControls.amountInput.Value = this.secondQuantityInput.Value;
				this.detailControls.amountInput.ValueChanged += this.OnAmountChanged;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// detailControls.cancelButton is wired to OnSubmitClick, and the cancelButton field is
		/// wired to OnCancelClick. amountInput starts at 1, both inputs have a minimum of 0, and
		/// okButton starts checked, so mirroring is on by default.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MarketOrderForm));
			this.accountLabel = new Label();
			this.cancelButton = new ButtonX();
			this.symbolLabel = new Label();
			this.detailControls.tableLayout = new beeTableLayoutPanel();
			this.sideLabel = new Label();
			this.detailControls.okButton = new ButtonX();
			this.detailControls.cancelButton = new ButtonX();
			this.detailControls.accountCombo = new ComboBoxEx();
			this.detailControls.amountInput = new IntegerInput();
			this.secondQuantityInput = new IntegerInput();
			this.mainPanel = new PanelEx();
			this.detailControls.tableLayout.SuspendLayout();
			((ISupportInitialize)this.detailControls.amountInput).BeginInit();
			((ISupportInitialize)this.secondQuantityInput).BeginInit();
			this.mainPanel.SuspendLayout();
			base.SuspendLayout();
			this.accountLabel.AutoEllipsis = true;
			componentResourceManager.ApplyResources(this.accountLabel, "Label1");
			this.detailControls.tableLayout.SetColumnSpan(this.accountLabel, 2);
			this.accountLabel.Name = "Label1";
			this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
			this.detailControls.tableLayout.SetColumnSpan(this.cancelButton, 2);
			componentResourceManager.ApplyResources(this.cancelButton, "ႳႭ");
			this.cancelButton.Name = "ႳႭ";
			this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cancelButton.Click += this.OnCancelClick;
			this.symbolLabel.AutoEllipsis = true;
			componentResourceManager.ApplyResources(this.symbolLabel, "ႼႨ");
			this.detailControls.tableLayout.SetColumnSpan(this.symbolLabel, 2);
			this.symbolLabel.Name = "ႼႨ";
			this.detailControls.tableLayout.BackColor = Color.Transparent;
			componentResourceManager.ApplyResources(this.detailControls.tableLayout, "ႼႣ");
			this.detailControls.tableLayout.Controls.Add(this.sideLabel, 0, 3);
			this.detailControls.tableLayout.Controls.Add(this.accountLabel, 0, 0);
			this.detailControls.tableLayout.Controls.Add(this.symbolLabel, 0, 1);
			this.detailControls.tableLayout.Controls.Add(this.cancelButton, 2, 5);
			this.detailControls.tableLayout.Controls.Add(this.detailControls.okButton, 3, 2);
			this.detailControls.tableLayout.Controls.Add(this.detailControls.cancelButton, 0, 5);
			this.detailControls.tableLayout.Controls.Add(this.detailControls.accountCombo, 2, 0);
			this.detailControls.tableLayout.Controls.Add(this.detailControls.amountInput, 2, 1);
			this.detailControls.tableLayout.Controls.Add(this.secondQuantityInput, 2, 3);
			this.detailControls.tableLayout.Name = "ႼႣ";
			this.sideLabel.AutoEllipsis = true;
			componentResourceManager.ApplyResources(this.sideLabel, "ႳႧ");
			this.detailControls.tableLayout.SetColumnSpan(this.sideLabel, 2);
			this.sideLabel.Name = "ႳႧ";
			this.detailControls.okButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.detailControls.okButton, "ႳႠ");
			this.detailControls.okButton.Checked = true;
			this.detailControls.okButton.Image = (Image)componentResourceManager.GetObject("ႳႠ.Image");
			this.detailControls.okButton.Name = "ႳႠ";
			this.detailControls.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.detailControls.cancelButton.AccessibleRole = AccessibleRole.PushButton;
			this.detailControls.tableLayout.SetColumnSpan(this.detailControls.cancelButton, 2);
			componentResourceManager.ApplyResources(this.detailControls.cancelButton, "ႳႨ");
			this.detailControls.cancelButton.Name = "ႳႨ";
			this.detailControls.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.detailControls.cancelButton.Click += this.OnSubmitClick;
			this.detailControls.tableLayout.SetColumnSpan(this.detailControls.accountCombo, 2);
			this.detailControls.accountCombo.DisplayMember = "Text";
			componentResourceManager.ApplyResources(this.detailControls.accountCombo, "ႼႷ");
			this.detailControls.accountCombo.DrawMode = DrawMode.OwnerDrawFixed;
			this.detailControls.accountCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.detailControls.accountCombo.FormattingEnabled = true;
			this.detailControls.accountCombo.Name = "ႼႷ";
			this.detailControls.accountCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			this.detailControls.amountInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.detailControls.amountInput.BackgroundStyle.CornerType = eCornerType.Square;
			this.detailControls.amountInput.ButtonFreeText.Shortcut = eShortcut.F2;
			this.detailControls.tableLayout.SetColumnSpan(this.detailControls.amountInput, 2);
			componentResourceManager.ApplyResources(this.detailControls.amountInput, "Ⴗ");
			this.detailControls.amountInput.MinValue = 0;
			this.detailControls.amountInput.Name = "Ⴗ";
			this.detailControls.amountInput.ShowUpDown = true;
			this.detailControls.amountInput.Value = 1;
			this.detailControls.amountInput.ValueChanged += this.OnAmountChanged;
			this.secondQuantityInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.secondQuantityInput.BackgroundStyle.CornerType = eCornerType.Square;
			this.secondQuantityInput.ButtonFreeText.Shortcut = eShortcut.F2;
			this.detailControls.tableLayout.SetColumnSpan(this.secondQuantityInput, 2);
			componentResourceManager.ApplyResources(this.secondQuantityInput, "Ⴉ");
			this.secondQuantityInput.MinValue = 0;
			this.secondQuantityInput.Name = "Ⴉ";
			this.secondQuantityInput.ShowUpDown = true;
			this.secondQuantityInput.ValueChanged += this.OnSecondAmountChanged;
			this.mainPanel.CanvasColor = SystemColors.Control;
			this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.mainPanel.Controls.Add(this.detailControls.tableLayout);
			this.mainPanel.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(this.mainPanel, "ᦊ");
			this.mainPanel.Name = "ᦊ";
			this.mainPanel.Style.Alignment = StringAlignment.Center;
			this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.mainPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.mainPanel.Style.Border = eBorderType.SingleLine;
			this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.mainPanel.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.mainPanel);
			this.Name = "ႨႭ";
			this.detailControls.tableLayout.ResumeLayout(false);
			this.detailControls.tableLayout.PerformLayout();
			((ISupportInitialize)this.detailControls.amountInput).EndInit();
			((ISupportInitialize)this.secondQuantityInput).EndInit();
			this.mainPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// On a light canvas, the buy button shows white with black text under the mouse and goes
		/// back to the transparent and white look that Initialize set.
		/// </summary>
		private void BuyLightMouseEnter(object sender, EventArgs e)
		{
			this.detailControls.cancelButton.BackColor = Color.White;
			this.detailControls.cancelButton.TextColor = Color.Black;
		}

		private void BuyLightMouseLeave(object sender, EventArgs e)
		{
			this.detailControls.cancelButton.BackColor = Color.Transparent;
			this.detailControls.cancelButton.TextColor = Color.White;
		}

		/// <summary>
		/// On a dark canvas, the buy colors invert: transparent with white text on hover, and white
		/// with black text on leave, matching Initialize.
		/// </summary>
		private void BuyDarkMouseEnter(object sender, EventArgs e)
		{
			this.detailControls.cancelButton.BackColor = Color.Transparent;
			this.detailControls.cancelButton.TextColor = Color.White;
		}

		private void BuyDarkMouseLeave(object sender, EventArgs e)
		{
			this.detailControls.cancelButton.BackColor = Color.White;
			this.detailControls.cancelButton.TextColor = Color.Black;
		}

		/// <summary>
		/// The sell handlers set fixed color pairs on enter and leave, and Initialize attaches them
		/// according to the canvas luminance.
		/// </summary>
		private void SellLightMouseEnter(object sender, EventArgs e)
		{
			this.detailControls.cancelButton.BackColor = Color.Coral;
			this.detailControls.cancelButton.TextColor = Color.Black;
		}

		private void SellLightMouseLeave(object sender, EventArgs e)
		{
			this.detailControls.cancelButton.BackColor = Color.Transparent;
			this.detailControls.cancelButton.TextColor = Color.White;
		}

		/// <summary>
		/// On a dark canvas, sell leave restores the coral background with black text that
		/// Initialize set.
		/// </summary>
		private void SellDarkMouseEnter(object sender, EventArgs e)
		{
			this.detailControls.cancelButton.BackColor = Color.Transparent;
			this.detailControls.cancelButton.TextColor = Color.White;
		}

		private void SellDarkMouseLeave(object sender, EventArgs e)
		{
			this.detailControls.cancelButton.BackColor = Color.Coral;
			this.detailControls.cancelButton.TextColor = Color.Black;
		}

		private SymbolSelection baseSymbol;
		/// <summary>
		/// A null hedgeSymbol means single-leg mode, and OnSubmitClick and both mirroring handlers
		/// check it.
		/// </summary>
		private SymbolSelection hedgeSymbol;
		private Side side;
		private IContainer components;
		internal Label accountLabel;
		internal ButtonX cancelButton;
		internal Label symbolLabel;
		internal Label sideLabel;
		private PanelEx mainPanel;
		private IntegerInput secondQuantityInput;
		/// <summary>
		/// detailControls holds the bank and most of the input controls that the handlers read.
		/// </summary>
		private AccountTabsControl.AccountDetailControls detailControls;
	}
}
