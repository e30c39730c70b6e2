/*
 * Shows a ticket that places market orders for one chart symbol, or for a pair of symbols when a
 * second one is given. The constructor fills the account list and wires the input handlers.
 * Initialize must run before a submit: it stores the symbols in recordControls and the
 * sellSelection field, shows or hides the second-symbol rows, and colours the action button by
 * side. CmdSubmit_Click turns the side into a signed quantity and sends one order through the
 * broker, then a second one for a paired symbol. When the pair is set and cmdSell is checked, the
 * two quantity inputs copy each other.
 */
using SaxoBank.Resources.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;
using beeUI;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SaxoBank.Resources;

namespace App.Streaming
{
    using SymbolSelection = DataFeed.SymbolSelection;
	/// <summary>   A trading ticket form. </summary>
	internal sealed class ChartOrderTicket : ChartMarketOrderParameters
	{
		/// <summary>   The broker connection. </summary>
		SaxoBank.SaxoBank broker;
		/// <summary>   The sell symbol selection. </summary>
		SymbolSelection sellSelection;
		/// <summary>   The controls and state shared with the ticket. </summary>
		DocumentRecord.RecordControls recordControls;

		/// <summary>   Gets or sets the quantity. </summary>
		/// <value> The quantity. </value>
		public override double Quantity
		{
			// Reads back the integer input, so a fractional value that was set returns rounded.
			get { return numQuantity.Value; }
			set
			{
				// Negative values become zero, which matches MinValue 0 on the input. For example,
				// 2.6 is kept as 2.6 in the base but shown as 3.
				if (value < 0)
					value = 0;
				base.Quantity = value;
				// Math.Round uses banker's rounding by default, so 2.5 shows as 2 and 3.5 shows as
				// 4.
				numQuantity.Value = (int)Math.Round(value);
			}
		}

		/// <summary>   Initializes a new instance of the ChartOrderTicket class. </summary>
		/// <param name="webTrader">    The broker connection. </param>
		public ChartOrderTicket(SaxoBank.SaxoBank webTrader)
		{
			// recordControls must exist before InitializeComponent, because that method stores its
			// LayoutPanel and ActionButton into it.
			recordControls = new DocumentRecord.RecordControls();
			InitializeComponent();

			sellSelection = null;
			recordControls.Symbol = null;
			broker = webTrader;
			// Each entry is added through 'as', so an entry of another type is added as a null
			// item.
			foreach (object c in broker.accounts)
				cmbAccounts.Items.Add(c as SaxoBank.AccountDetails);

			// Picks the first account so a submit needs no extra choice. With an empty list, a
			// submit shows an error instead.
			if (cmbAccounts.Items.Count > 0)
				cmbAccounts.SelectedIndex = 0;

			// Immediate triggers raise ValueChanged while the user types, so the copying between
			// inputs and the input reset run on each keystroke.
			numQuantity.ValueChangedTrigger = eTriggerType.Immediate;
			numShortQuantity.ValueChangedTrigger = eTriggerType.Immediate;
			// These add a second ValueChanged handler to each input; the copying handlers were
			// already attached in InitializeComponent.
			numQuantity.ValueChanged += numQuantity_InputChanged;
			numShortQuantity.ValueChanged += numShortQuantity_InputChanged;
			MarginOverviewPanel.SetupDragControls(this, new Control[4] { accountLabel, priceLabel, sideLabel, recordControls.LayoutPanel }, 'ã', 234);

			numQuantity.InputHorizontalAlignment = eHorizontalAlignment.Right;
			numShortQuantity.InputHorizontalAlignment = eHorizontalAlignment.Right;
			SetQuantityShortcutsToControls(new IntegerInput[] { numQuantity, numShortQuantity });
		}

		/// <summary>
		/// Initializes the given selection
		/// </summary>
		/// <param name="symbol">       The selection. </param>
		/// <param name="sellSymbol">   (Optional) The sell selection buy. </param>
		/// <param name="side">         (Optional) The side. </param>
		public override void Initialize(SymbolSelection symbol, SymbolSelection sellSymbol = null, Side side = Side.Buy)
		{
			// CmdSubmit_Click reads both symbols set here, so Initialize must run before the
			// action button is used.
			recordControls.Symbol = symbol;
			sellSelection = sellSymbol;

			if (sellSelection != null)
			{
				// Rows 2 and 3 hold cmdSell and the second quantity input; heights 28 and 26 make
				// them visible.
				recordControls.LayoutPanel.RowStyles[2].Height = 28f;
				recordControls.LayoutPanel.RowStyles[3].Height = 26f;
				numShortQuantity.Visible = true;
				cmdSell.Checked = true;
				priceLabel.Text = string.Format(SaxoBank.Resources.SaxoBank.LocalizedText51(), BracketOrderPanel.GetSymbolName(recordControls.Symbol, 128, 240));
				sideLabel.Text = string.Format(SaxoBank.Resources.SaxoBank.LocalizedText51(), BracketOrderPanel.GetSymbolName(sellSelection, 265, 377));
			}
			else
			{
				// Zero-height rows hide the second-symbol controls. The form then shrinks by 54,
				// the sum of the 28 and 26 row heights.
				recordControls.LayoutPanel.RowStyles[2].Height = 0f;
				recordControls.LayoutPanel.RowStyles[3].Height = 0f;
				numShortQuantity.Visible = false;
				cmdSell.Checked = false;
				priceLabel.Text = SaxoBank.Resources.SaxoBank.LocalizedText50();
				Height = Height - 54;
			}

			// The side picks the button colours, hover handlers and text. A Side value outside
			// both case groups leaves the button as designed.
			recordControls.TradeSide = side;
			switch (recordControls.TradeSide)
			{
				case Side.Buy:
				case Side.BuyToOpen:
				case Side.BuyToClose:
					recordControls.ActionButton.ColorTable = eButtonColor.Flat;
					// A canvas luminance above 127 counts as light and picks the light palette
					// with its matching hover handlers.
					if (calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127)
					{
						recordControls.ActionButton.BackColor = AccountSelector.GetStatusColor(584, 'ȡ');
						recordControls.ActionButton.TextColor = AuthFlow.PickColor('χ', 'β');
						recordControls.ActionButton.HotTrackingStyle = eHotTrackingStyle.Color;
						recordControls.ActionButton.MouseEnter += buyLight_MouseEnter;
						recordControls.ActionButton.MouseLeave += buyLight_MouseLeave;
					}
					else
					{
						recordControls.ActionButton.BackColor = SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.GetHighlightColor(768, 797);
						recordControls.ActionButton.TextColor = SaxoBank.Resources.SaxoBank.GetDefaultColor(101, 106);
						recordControls.ActionButton.HotTrackingStyle = eHotTrackingStyle.Color;
						recordControls.ActionButton.MouseEnter += buyDark_MouseEnter;
						recordControls.ActionButton.MouseLeave += buyDark_MouseLeave;
					}
					recordControls.ActionButton.Text = SaxoBank.Resources.SaxoBank.LocalizedText07();
					break;

				case Side.Sell:
				case Side.SellToOpen:
				case Side.SellToClose:
				case Side.SellShort:
					recordControls.ActionButton.ColorTable = eButtonColor.Flat;
					// On a light canvas a sell shows maroon with white text, and on a dark canvas
					// coral with black; the hover handlers swap these pairs.
					if (calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127)
					{
						recordControls.ActionButton.BackColor = Color.Maroon;
						recordControls.ActionButton.TextColor = Color.White;
						recordControls.ActionButton.HotTrackingStyle = eHotTrackingStyle.Color;
						recordControls.ActionButton.MouseEnter += sellLight_MouseEnter;
						recordControls.ActionButton.MouseLeave += sellLight_MouseLeave;
					}
					else
					{
						recordControls.ActionButton.BackColor = Color.Coral;
						recordControls.ActionButton.TextColor = Color.Black;
						recordControls.ActionButton.HotTrackingStyle = eHotTrackingStyle.Color;
						recordControls.ActionButton.MouseEnter += sellDark_MouseEnter;
						recordControls.ActionButton.MouseLeave += sellDark_MouseLeave;
					}
					recordControls.ActionButton.Text = SaxoBank.Resources.SaxoBank.LocalizedText52();
					break;
			}
		}

		private void CmdSubmit_Click(object c, EventArgs e)
		{
			SaxoBank.AccountDetails account = cmbAccounts.SelectedItem as SaxoBank.AccountDetails;
			// Without an account no order is sent; the error dialog is shown and the method
			// returns.
			if (account == null)
			{
				beeDialogs.ShowTaskError(SaxoBank.Resources.SaxoBank.LocalizedText43(), SaxoBank.Resources.SaxoBank.LocalizedText23(), true, null);
				return;
			}

			m_Quantity = numQuantity.Value;
			Side side = recordControls.TradeSide;
			double num;
			// Buy sides send a positive quantity and all other sides a negative one, so 5 on Sell
			// becomes -5.
			if (side == Side.Buy || side == Side.BuyToOpen || side == Side.BuyToClose)
				num = numQuantity.Value;
			else
				num = -numQuantity.Value;

			// Starts from the broker's default market order, then attaches the selected account's
			// parameters.
			OrderRequest defaultMarketOrder = broker.GetDefaultMarketOrder(recordControls.Symbol, num);
			defaultMarketOrder.BrokerParameters = account.GetBrokerOrderParameters();
			SubmitOrder(defaultMarketOrder);

			// A single-symbol ticket ends after the first order.
			if (sellSelection == null)
				return;

			bool oppositeWeights;
			// The flag is true only when the two weights have strictly opposite signs. A zero
			// weight on the first symbol gives false.
			if (recordControls.Symbol.Weight > 0.0)
				oppositeWeights = sellSelection.Weight < 0.0;
			else if (recordControls.Symbol.Weight < 0.0)
				oppositeWeights = sellSelection.Weight > 0.0;
			else
				oppositeWeights = false;

			// The second order keeps the first side unless the weights are opposite, and then
			// flips to a plain Sell or Buy. For example, a Buy with weights 1 and -1 sends the
			// second symbol as a Sell with the negated second quantity.
			Side sellSide = recordControls.TradeSide;
			if (oppositeWeights)
				sellSide = (side == Side.Buy || side == Side.BuyToOpen || side == Side.BuyToClose) ? Side.Sell : Side.Buy;

			double num2;
			if (sellSide == Side.Buy || sellSide == Side.BuyToOpen || sellSide == Side.BuyToClose)
				num2 = numShortQuantity.Value;
			else
				num2 = -numShortQuantity.Value;

			OrderRequest sellOrder = broker.GetDefaultMarketOrder(sellSelection, num2);
			sellOrder.BrokerParameters = account.GetBrokerOrderParameters();
			SubmitOrder(sellOrder);
		}

		private void cmdCancel_Click(object c, EventArgs e)
		{
			CancelOrder();
		}

		/// <summary>
		/// Copies the value only for a pair with cmdSell checked. Detaching the other handler
		/// during the assignment stops it from copying the value back again.
		/// </summary>
		private void numQuantity_ValueChanged(object c, EventArgs e)
		{
			if (sellSelection != null && cmdSell.Checked)
			{
				numShortQuantity.ValueChanged -= numShortQuantity_ValueChanged;
				numShortQuantity.Value = numQuantity.Value;
				numShortQuantity.ValueChanged += numShortQuantity_ValueChanged;
			}
		}

		private void numShortQuantity_ValueChanged(object c, EventArgs e)
		{
			if (sellSelection != null && cmdSell.Checked)
			{
				numQuantity.ValueChanged -= numQuantity_ValueChanged;
				numQuantity.Value = numShortQuantity.Value;
				numQuantity.ValueChanged += numQuantity_ValueChanged;
			}
		}

		/// <inheritdoc />
		protected override void Dispose(bool disposing)
		{
			// Components held in recordControls are released along with the form.
			if (disposing && recordControls.Components != null)
				recordControls.Components.Dispose();
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the table inside panelEx1: accounts in row 0, quantity in row 1, cmdSell in row
		/// 2, the second quantity in row 3, and the action and close buttons in row 5. Text and
		/// sizes come from resources under the given keys.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ChartOrderTicket));
			accountLabel = new Label();
			buyButton = new ButtonX();
			priceLabel = new Label();
			recordControls.LayoutPanel = new beeTableLayoutPanel();
			sideLabel = new Label();
			cmdSell = new ButtonX();
			recordControls.ActionButton = new ButtonX();
			cmbAccounts = new ComboBoxEx();
			numQuantity = new IntegerInput();
			numShortQuantity = new IntegerInput();
			panelEx1 = new PanelEx();
			recordControls.LayoutPanel.SuspendLayout();
			((ISupportInitialize)numQuantity).BeginInit();
			((ISupportInitialize)numShortQuantity).BeginInit();
			panelEx1.SuspendLayout();
			SuspendLayout();
			accountLabel.AutoEllipsis = true;
			componentResourceManager.ApplyResources(accountLabel, "lbBuyAt");
			recordControls.LayoutPanel.SetColumnSpan(accountLabel, 2);
			accountLabel.Name = "lbBuyAt";
			buyButton.AccessibleRole = AccessibleRole.PushButton;
			recordControls.LayoutPanel.SetColumnSpan(buyButton, 2);
			componentResourceManager.ApplyResources(buyButton, "cmdClose");
			buyButton.Name = "cmdClose";
			buyButton.Style = eDotNetBarStyle.StyleManagerControlled;
			buyButton.Click += cmdCancel_Click;
			priceLabel.AutoEllipsis = true;
			componentResourceManager.ApplyResources(priceLabel, "lbSymbol");
			recordControls.LayoutPanel.SetColumnSpan(priceLabel, 2);
			priceLabel.Name = "lbSymbol";
			recordControls.LayoutPanel.BackColor = GridPanelConfigurator.GetDefaultColor(145, 224);
			componentResourceManager.ApplyResources(recordControls.LayoutPanel, "tlBuySell");
			recordControls.LayoutPanel.Controls.Add(sideLabel, 0, 3);
			recordControls.LayoutPanel.Controls.Add(accountLabel, 0, 0);
			recordControls.LayoutPanel.Controls.Add(priceLabel, 0, 1);
			recordControls.LayoutPanel.Controls.Add(buyButton, 2, 5);
			recordControls.LayoutPanel.Controls.Add(cmdSell, 3, 2);
			recordControls.LayoutPanel.Controls.Add(recordControls.ActionButton, 0, 5);
			recordControls.LayoutPanel.Controls.Add(cmbAccounts, 2, 0);
			recordControls.LayoutPanel.Controls.Add(numQuantity, 2, 1);
			recordControls.LayoutPanel.Controls.Add(numShortQuantity, 2, 3);
			recordControls.LayoutPanel.Name = "tlBuySell";
			sideLabel.AutoEllipsis = true;
			componentResourceManager.ApplyResources(sideLabel, "lbSellSymbol");
			recordControls.LayoutPanel.SetColumnSpan(sideLabel, 2);
			sideLabel.Name = "lbSellSymbol";
			cmdSell.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(cmdSell, "cmdSell");
			cmdSell.Checked = true;
			cmdSell.Image = (Image)componentResourceManager.GetObject("cmdSell.Image");
			cmdSell.Name = "cmdSell";
			cmdSell.Style = eDotNetBarStyle.StyleManagerControlled;
			recordControls.ActionButton.AccessibleRole = AccessibleRole.PushButton;
			recordControls.LayoutPanel.SetColumnSpan(recordControls.ActionButton, 2);
			componentResourceManager.ApplyResources(recordControls.ActionButton, "cmdBuy");
			recordControls.ActionButton.Name = "cmdBuy";
			recordControls.ActionButton.Style = eDotNetBarStyle.StyleManagerControlled;
			recordControls.ActionButton.Click += CmdSubmit_Click;
			recordControls.LayoutPanel.SetColumnSpan(cmbAccounts, 2);
			cmbAccounts.DisplayMember = "DisplayName";
			componentResourceManager.ApplyResources(cmbAccounts, "cmbAccounts");
			cmbAccounts.DrawMode = DrawMode.OwnerDrawFixed;
			cmbAccounts.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbAccounts.FormattingEnabled = true;
			cmbAccounts.Name = "cmbAccounts";
			cmbAccounts.Style = eDotNetBarStyle.StyleManagerControlled;
			numQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
			numQuantity.BackgroundStyle.CornerType = eCornerType.Square;
			numQuantity.ButtonFreeText.Shortcut = eShortcut.F2;
			recordControls.LayoutPanel.SetColumnSpan(numQuantity, 2);
			componentResourceManager.ApplyResources(numQuantity, "numQuantity");
			numQuantity.MinValue = 0;
			numQuantity.Name = "numQuantity";
			numQuantity.ShowUpDown = true;
			numQuantity.Value = 1;
			numQuantity.ValueChanged += numQuantity_ValueChanged;
			numShortQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
			numShortQuantity.BackgroundStyle.CornerType = eCornerType.Square;
			numShortQuantity.ButtonFreeText.Shortcut = eShortcut.F2;
			recordControls.LayoutPanel.SetColumnSpan(numShortQuantity, 2);
			componentResourceManager.ApplyResources(numShortQuantity, "numShortQuantity");
			numShortQuantity.MinValue = 0;
			numShortQuantity.Name = "numShortQuantity";
			numShortQuantity.ShowUpDown = true;
			numShortQuantity.ValueChanged += numShortQuantity_ValueChanged;
			panelEx1.CanvasColor = SystemColors.Control;
			panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelEx1.Controls.Add(recordControls.LayoutPanel);
			panelEx1.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(panelEx1, "panelEx1");
			panelEx1.Name = "panelEx1";
			panelEx1.Style.Alignment = StringAlignment.Center;
			panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panelEx1.Style.Border = eBorderType.SingleLine;
			panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx1.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelEx1);
			Name = "WebTradeForm";
			recordControls.LayoutPanel.ResumeLayout(false);
			recordControls.LayoutPanel.PerformLayout();
			((ISupportInitialize)numQuantity).EndInit();
			((ISupportInitialize)numShortQuantity).EndInit();
			panelEx1.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Runs on each value change, because of the immediate trigger set in the constructor.
		/// </summary>
		private void numQuantity_InputChanged(object c, EventArgs e)
		{
			CodeMarkerAttribute.ResetVisualInput(numQuantity, 863, 772);
		}

		private void numShortQuantity_InputChanged(object c, EventArgs e)
		{
			CodeMarkerAttribute.ResetVisualInput(numShortQuantity, 479, 388);
		}

		/// <summary>
		/// On a light canvas, hovering a buy button shows black text; leaving restores white text.
		/// </summary>
		private void buyLight_MouseEnter(object c, EventArgs e)
		{
			recordControls.ActionButton.BackColor = SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.GetHighlightColor(342, 331);
			recordControls.ActionButton.TextColor = Color.Black;
		}

		private void buyLight_MouseLeave(object c, EventArgs e)
		{
			recordControls.ActionButton.BackColor = AccountSelector.GetStatusColor(85, '<');
			recordControls.ActionButton.TextColor = Color.White;
		}

		private void buyDark_MouseEnter(object c, EventArgs e)
		{
			recordControls.ActionButton.BackColor = AccountSelector.GetStatusColor(906, 'ϣ');
			recordControls.ActionButton.TextColor = Color.White;
		}

		private void buyDark_MouseLeave(object c, EventArgs e)
		{
			recordControls.ActionButton.BackColor = SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.GetHighlightColor(741, 760);
			recordControls.ActionButton.TextColor = Color.Black;
		}

		/// <summary>
		/// Hovering shows the dark palette's resting colours, and leaving restores maroon.
		/// </summary>
		private void sellLight_MouseEnter(object c, EventArgs e)
		{
			recordControls.ActionButton.BackColor = Color.Coral;
			recordControls.ActionButton.TextColor = Color.Black;
		}

		private void sellLight_MouseLeave(object c, EventArgs e)
		{
			recordControls.ActionButton.BackColor = Color.Maroon;
			recordControls.ActionButton.TextColor = Color.White;
		}

		/// <summary>
		/// On a dark canvas the hover colours are the light palette's resting ones, the reverse of
		/// the light handlers.
		/// </summary>
		private void sellDark_MouseEnter(object c, EventArgs e)
		{
			recordControls.ActionButton.BackColor = Color.Maroon;
			recordControls.ActionButton.TextColor = Color.White;
		}

		private void sellDark_MouseLeave(object c, EventArgs e)
		{
			recordControls.ActionButton.BackColor = Color.Coral;
			recordControls.ActionButton.TextColor = Color.Black;
		}

		/// <summary>
		/// Row 0 label beside the account list, loaded from the "lbBuyAt" resources.
		/// </summary>
		internal Label accountLabel;
		/// <summary>   The command close. </summary>
		internal ButtonX buyButton;
		/// <summary>
		/// Row 1 label; Initialize sets it to the first symbol's name or to a fixed text.
		/// </summary>
		internal Label priceLabel;
		/// <summary>
		/// Row 3 label; Initialize sets it to the second symbol's name when there is one.
		/// </summary>
		internal Label sideLabel;
		/// <summary>   The button sell. </summary>
		private ButtonX cmdSell;
		private PanelEx panelEx1;
		private ComboBoxEx cmbAccounts;
		/// <summary>
		/// Quantity for the first order; the Quantity property reads it.
		/// </summary>
		private IntegerInput numQuantity;
		/// <summary>
		/// Quantity for the second order; it is shown only when a second symbol is set.
		/// </summary>
		private IntegerInput numShortQuantity;
	}
}
