/*
 * A trading order ticket sends one market order, or two when a paired second symbol is given,
 * through a broker session object. The constructor builds the controls, picks a border and text
 * colour from the canvas brightness, and fills the deposit, account and order-type lists.
 * Initialize must run next: it stores the legs, shows or collapses the second-leg row, and colours
 * the submit button by side. Clicking submit builds each order from the shared controls and hands
 * it to SubmitOrder. While the link button is checked, the two quantity boxes mirror each other.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OrderFeed
{
	internal sealed class MarketOrderForm : ChartMarketOrderParameters
	{
		/// <summary>
		/// Filled once by the static constructor with three display names. The selected position in
		/// this list is sent as OrderTypeIndex on every submitted order.
		/// </summary>
		private static string[] orderTypeNames;

		/// <summary>
		/// Stays null for a single-leg ticket. Every paired-leg branch (second row, quantity
		/// mirroring, second order) checks it first.
		/// </summary>
		private SymbolSelection secondSymbol;

		internal Label symbolLabel;

		internal Label depositLabel;

		internal Label accountLabel;

		internal Label sideLabel;

		private ComboBoxEx orderTypeCombo;

		private IntegerInput firstQuantityInput;

		private ButtonX linkQuantitiesButton;

		/// <summary>
		/// Holds the shared controls and the broker session; InitializeComponent creates most of
		/// the controls inside it.
		/// </summary>
		private ControlBinder.FormControls controls;

		/// <summary>
		/// Order Quantity.
		/// </summary>
		public override double Quantity
		{
			get
			{
				return base.Quantity;
			}
			set
			{
				base.Quantity = value;
				// Math.Round rounds halves to even, so 2.5 shows as 2 and 3.7 as 4. Setting the
				// box also runs its ValueChanged handlers, which can copy the value into the
				// second box.
				firstQuantityInput.Value = (int)Math.Round(value);
			}
		}

		static MarketOrderForm()
		{
			orderTypeNames = new string[]
			{
				Obbeno.Resources.Obbeno.OrderTypeName0,
				Obbeno.Resources.Obbeno.OrderTypeName1,
				Obbeno.Resources.Obbeno.OrderTypeName2
			};
		}

		/// <summary>
		/// Creates a <see cref="T:OrderFeed.MarketOrderForm" />.
		/// </summary>
		/// <param name="broker">Broker that creates the control.</param>
		public MarketOrderForm(Obbeno.Obbeno broker)
		{
			// Must be created before InitializeComponent, because that method stores its new
			// controls in this object's fields.
			controls = new ControlBinder.FormControls();
			controls.BorderColor = Color.White;
			controls.TextColor = Color.White;
			InitializeComponent();
			MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
			// A canvas luminance above 127 counts as bright, so borders and text switch from white
			// to black.
			if (calneVo.Extensions.Luminance(parameters.CanvasColor) > 127)
			{
				controls.BorderColor = Color.Black;
				controls.TextColor = Color.Black;
			}
			secondSymbol = null;
			controls.SymbolPicker = null;
			controls.Session = broker;
			foreach (string deposit in controls.Session.GetDeposits())
			{
				controls.SymbolCombo.Items.Add(deposit);
			}
			if (controls.SymbolCombo.Items.Count > 0)
			{
				controls.SymbolCombo.SelectedIndex = 0;
			}
			// Selecting index 0 may already have raised SelectedIndexChanged. This direct call
			// also rebuilds the account list when the deposit list is empty.
			OnDepositChanged(null, null);
			orderTypeCombo.Items.Clear();
			foreach (string text in orderTypeNames)
			{
				orderTypeCombo.Items.Add(text);
			}
			firstQuantityInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
			firstQuantityInput.ValueChanged += ResetFirstQuantityInput;
			controls.QuantityInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
			controls.QuantityInput.ValueChanged += ResetSecondQuantityInput;
			// Lets the form be dragged by its labels and layout table, not only by its frame.
			SetupDrag(new Control[] { depositLabel, symbolLabel, controls.StatusLabel, accountLabel, sideLabel, controls.LayoutTable });
			firstQuantityInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
			controls.QuantityInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
			SetQuantityShortcutsToControls(new IntegerInput[] { firstQuantityInput, controls.QuantityInput });
		}

		/// <summary>
		/// Initializes the form for the given symbols and order side.
		/// </summary>
		/// <param name="symbol">Symbol of the first leg.</param>
		/// <param name="pairedSymbol">Symbol of the second leg, or null.</param>
		/// <param name="side">Order side.</param>
		public override void Initialize(SymbolSelection symbol, SymbolSelection pairedSymbol, Side side)
		{
			controls.SymbolPicker = symbol;
			secondSymbol = pairedSymbol;
			if (secondSymbol != null)
			{
				// Paired ticket: the second quantity row is shown and linked, and each quantity
				// label names its leg.
				controls.LayoutTable.RowStyles[3].Height = 28f;
				controls.LayoutTable.RowStyles[4].Height = 26f;
				controls.QuantityInput.Visible = true;
				linkQuantitiesButton.Checked = true;
				linkQuantitiesButton.Visible = true;
				accountLabel.Text = string.Format(Obbeno.Resources.Obbeno.LegQuantityFormat, controls.SymbolPicker.Name);
				sideLabel.Text = string.Format(Obbeno.Resources.Obbeno.LegQuantityFormat, secondSymbol.Name);
			}
			else
			{
				controls.LayoutTable.RowStyles[5].Height = 0f;
				controls.LayoutTable.RowStyles[4].Height = 0f;
				controls.QuantityInput.Visible = false;
				linkQuantitiesButton.Checked = false;
				linkQuantitiesButton.Visible = false;
				accountLabel.Text = Obbeno.Resources.Obbeno.QuantityLabel;
				// A single-leg ticket collapses rows 4 and 5, so the form shrinks by 54 pixels to
				// match.
				Height = Height - 54;
			}
			controls.SideSelector = side;
			// symbol.OrderType must be a valid index into the three order-type entries.
			orderTypeCombo.SelectedIndex = symbol.OrderType;
			controls.SubmitButton.ColorTable = eButtonColor.Flat;
			MetroColorGeneratorParameters parameters;
			// Buy-type sides get green and sell-type sides get red shades. Each shade pair is
			// swapped on hover by the handlers added here. Any other Side value keeps the button's
			// design-time text and colours.
			switch (controls.SideSelector)
			{
			case Side.Buy:
			case Side.BuyToCover:
			case Side.BuyToOpen:
				parameters = StyleManager.MetroColorGeneratorParameters;
				if (calneVo.Extensions.Luminance(parameters.CanvasColor) > 127)
				{
					controls.SubmitButton.BackColor = Color.DarkGreen;
					controls.SubmitButton.TextColor = Color.White;
					controls.SubmitButton.HotTrackingStyle = eHotTrackingStyle.Color;
					controls.SubmitButton.MouseEnter += OnBrightBuyMouseEnter;
					controls.SubmitButton.MouseLeave += OnBrightBuyMouseLeave;
				}
				else
				{
					controls.SubmitButton.BackColor = Color.PaleGreen;
					controls.SubmitButton.TextColor = Color.Black;
					controls.SubmitButton.HotTrackingStyle = eHotTrackingStyle.Color;
					controls.SubmitButton.MouseEnter += OnDarkBuyMouseEnter;
					controls.SubmitButton.MouseLeave += OnDarkBuyMouseLeave;
				}
				controls.SubmitButton.Text = Obbeno.Resources.Obbeno.BuyText;
				break;
			case Side.Sell:
			case Side.SellShort:
			case Side.SellToOpen:
			case Side.SellToClose:
				parameters = StyleManager.MetroColorGeneratorParameters;
				if (calneVo.Extensions.Luminance(parameters.CanvasColor) > 127)
				{
					controls.SubmitButton.BackColor = Color.Maroon;
					controls.SubmitButton.TextColor = Color.White;
					controls.SubmitButton.HotTrackingStyle = eHotTrackingStyle.Color;
					controls.SubmitButton.MouseEnter += OnBrightSellMouseEnter;
					controls.SubmitButton.MouseLeave += OnBrightSellMouseLeave;
				}
				else
				{
					controls.SubmitButton.BackColor = Color.Coral;
					controls.SubmitButton.TextColor = Color.Black;
					controls.SubmitButton.HotTrackingStyle = eHotTrackingStyle.Color;
					controls.SubmitButton.MouseEnter += OnDarkSellMouseEnter;
					controls.SubmitButton.MouseLeave += OnDarkSellMouseLeave;
				}
				controls.SubmitButton.Text = Obbeno.Resources.Obbeno.SellText;
				break;
			}
		}

		private void OnSubmitClick(object sender, EventArgs e)
		{
			m_Quantity = firstQuantityInput.Value;
			// Buy, BuyToCover and BuyToOpen send a positive quantity; every other side sends it
			// negated. For example, Sell with 100 becomes -100.
			double quantity = (controls.SideSelector == Side.Buy || controls.SideSelector == Side.BuyToCover || controls.SideSelector == Side.BuyToOpen) ? firstQuantityInput.Value : -firstQuantityInput.Value;
			OrderRequest order = (OrderRequest)controls.Session.GetDefaultMarketOrder(controls.SymbolPicker, quantity);
			order.BrokerParameters.Account = controls.SideCombo.Text;
			order.BrokerParameters.Deposit = controls.SymbolCombo.Text;
			order.BrokerParameters.OrderTypeIndex = orderTypeCombo.SelectedIndex;
			SubmitOrder(order);
			if (secondSymbol == null)
			{
				return;
			}
			// A zero weight on either leg never counts as opposite, so the second leg keeps the
			// first leg's side.
			bool oppositeWeights = (controls.SymbolPicker.Weight > 0d && secondSymbol.Weight < 0d) || (controls.SymbolPicker.Weight < 0d && secondSymbol.Weight > 0d);
			Side secondSide = controls.SideSelector;
			if (oppositeWeights)
			{
				// Buy, BuyToCover and BuyToOpen map to Sell here; every other side becomes Buy
				// when the weights are opposite.
				secondSide = (controls.SideSelector == Side.Buy || controls.SideSelector == Side.BuyToCover || controls.SideSelector == Side.BuyToOpen) ? Side.Sell : Side.Buy;
			}
			// Example: the first leg sells with weight 1 and the second leg has weight -0.5. The
			// weights are opposite, so the second side is Buy and its quantity box value is sent
			// positive.
			double secondQuantity = (secondSide == Side.Buy || secondSide == Side.BuyToCover || secondSide == Side.BuyToOpen) ? controls.QuantityInput.Value : -controls.QuantityInput.Value;
			OrderRequest secondOrder = (OrderRequest)controls.Session.GetDefaultMarketOrder(secondSymbol, secondQuantity);
			secondOrder.BrokerParameters.Account = controls.SideCombo.Text;
			secondOrder.BrokerParameters.Deposit = controls.SymbolCombo.Text;
			secondOrder.BrokerParameters.OrderTypeIndex = orderTypeCombo.SelectedIndex;
			SubmitOrder(secondOrder);
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			CancelOrder();
		}

		/// <summary>
		/// Replaces the account list with the session's accounts for the deposit currently shown,
		/// then selects the first account if there is one.
		/// </summary>
		private void OnDepositChanged(object sender, EventArgs e)
		{
			string text = controls.SymbolCombo.Text;
			controls.SideCombo.Items.Clear();
			foreach (string account in controls.Session.GetAccounts(text))
			{
				controls.SideCombo.Items.Add(account);
			}
			if (controls.SideCombo.Items.Count > 0)
			{
				controls.SideCombo.SelectedIndex = 0;
			}
		}

		private void OnFirstQuantityChanged(object sender, EventArgs e)
		{
			// Mirrors the first quantity into the second box. It does so only for a paired ticket
			// with the link button checked, so typing 300 here also sets the second leg to 300.
			if (secondSymbol != null && linkQuantitiesButton.Checked)
			{
				int num = firstQuantityInput.Value;
				// The opposite handler is detached during the copy. Otherwise setting the second
				// box would fire it and write back into this box.
				controls.QuantityInput.ValueChanged -= OnSecondQuantityChanged;
				controls.QuantityInput.Value = num;
				controls.QuantityInput.ValueChanged += OnSecondQuantityChanged;
			}
		}

		private void OnSecondQuantityChanged(object sender, EventArgs e)
		{
			if (secondSymbol != null && linkQuantitiesButton.Checked)
			{
				int num = controls.QuantityInput.Value;
				// Same detach-and-reattach as the first-quantity handler, in the other direction,
				// to avoid a ping-pong of ValueChanged events.
				firstQuantityInput.ValueChanged -= OnFirstQuantityChanged;
				firstQuantityInput.Value = num;
				firstQuantityInput.ValueChanged += OnFirstQuantityChanged;
			}
		}

		private void ResetFirstQuantityInput(object sender, EventArgs e)
		{
			firstQuantityInput.ResetInputStack();
		}

		private void ResetSecondQuantityInput(object sender, EventArgs e)
		{
			controls.QuantityInput.ResetInputStack();
		}

		/// <summary>
		/// On a bright canvas, hovering over the buy button swaps to the pale resting colours of
		/// the dark-canvas style. The other hover handlers pair up the same way.
		/// </summary>
		private void OnBrightBuyMouseEnter(object sender, EventArgs e)
		{
			controls.SubmitButton.BackColor = Color.PaleGreen;
			controls.SubmitButton.TextColor = Color.Black;
		}

		private void OnBrightBuyMouseLeave(object sender, EventArgs e)
		{
			controls.SubmitButton.BackColor = Color.DarkGreen;
			controls.SubmitButton.TextColor = Color.White;
		}

		private void OnDarkBuyMouseEnter(object sender, EventArgs e)
		{
			controls.SubmitButton.BackColor = Color.DarkGreen;
			controls.SubmitButton.TextColor = Color.White;
		}

		private void OnDarkBuyMouseLeave(object sender, EventArgs e)
		{
			controls.SubmitButton.BackColor = Color.PaleGreen;
			controls.SubmitButton.TextColor = Color.Black;
		}

		private void OnBrightSellMouseEnter(object sender, EventArgs e)
		{
			controls.SubmitButton.BackColor = Color.Coral;
			controls.SubmitButton.TextColor = Color.Black;
		}

		private void OnBrightSellMouseLeave(object sender, EventArgs e)
		{
			controls.SubmitButton.BackColor = Color.Maroon;
			controls.SubmitButton.TextColor = Color.White;
		}

		private void OnDarkSellMouseEnter(object sender, EventArgs e)
		{
			controls.SubmitButton.BackColor = Color.Maroon;
			controls.SubmitButton.TextColor = Color.White;
		}

		private void OnDarkSellMouseLeave(object sender, EventArgs e)
		{
			controls.SubmitButton.BackColor = Color.Coral;
			controls.SubmitButton.TextColor = Color.Black;
		}

		protected override void Dispose(bool disposing)
		{
			// controls.Components is disposed only on an explicit dispose, and only when it
			// exists.
			if (disposing && controls.Components != null)
			{
				controls.Components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls into a grid. Labels sit in column 0 and inputs in column 2. Rows run
		/// deposit, account, order type, first quantity, then the link button in row 4 (column 3),
		/// then the second quantity, with submit and cancel in row 7. This is also where the
		/// deposit-change, quantity-mirroring and button click handlers are wired. Layout and
		/// initialisation stay suspended until every control is configured.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MarketOrderForm));
			symbolLabel = new Label();
			depositLabel = new Label();
			accountLabel = new Label();
			controls.LayoutTable = new beeUI.beeTableLayoutPanel();
			sideLabel = new Label();
			controls.StatusLabel = new Label();
			controls.SymbolCombo = new ComboBoxEx();
			controls.SideCombo = new ComboBoxEx();
			orderTypeCombo = new ComboBoxEx();
			firstQuantityInput = new IntegerInput();
			linkQuantitiesButton = new ButtonX();
			controls.QuantityInput = new IntegerInput();
			controls.SubmitButton = new ButtonX();
			controls.CancelButton = new ButtonX();
			controls.ContentPanel = new PanelEx();
			controls.LayoutTable.SuspendLayout();
			((ISupportInitialize)firstQuantityInput).BeginInit();
			((ISupportInitialize)controls.QuantityInput).BeginInit();
			controls.ContentPanel.SuspendLayout();
			SuspendLayout();
			symbolLabel.AutoEllipsis = true;
			resources.ApplyResources(symbolLabel, "");
			controls.LayoutTable.SetColumnSpan(symbolLabel, 2);
			symbolLabel.Name = "";
			depositLabel.AutoEllipsis = true;
			resources.ApplyResources(depositLabel, "");
			controls.LayoutTable.SetColumnSpan(depositLabel, 2);
			depositLabel.Name = "";
			accountLabel.AutoEllipsis = true;
			resources.ApplyResources(accountLabel, "");
			controls.LayoutTable.SetColumnSpan(accountLabel, 2);
			accountLabel.Name = "";
			controls.LayoutTable.BackColor = Color.Transparent;
			resources.ApplyResources(controls.LayoutTable, "");
			controls.LayoutTable.Controls.Add(sideLabel, 0, 5);
			controls.LayoutTable.Controls.Add(depositLabel, 0, 0);
			controls.LayoutTable.Controls.Add(symbolLabel, 0, 1);
			controls.LayoutTable.Controls.Add(accountLabel, 0, 3);
			controls.LayoutTable.Controls.Add(controls.StatusLabel, 0, 2);
			controls.LayoutTable.Controls.Add(controls.SymbolCombo, 2, 0);
			controls.LayoutTable.Controls.Add(controls.SideCombo, 2, 1);
			controls.LayoutTable.Controls.Add(orderTypeCombo, 2, 2);
			controls.LayoutTable.Controls.Add(firstQuantityInput, 2, 3);
			controls.LayoutTable.Controls.Add(linkQuantitiesButton, 3, 4);
			controls.LayoutTable.Controls.Add(controls.QuantityInput, 2, 5);
			controls.LayoutTable.Controls.Add(controls.SubmitButton, 0, 7);
			controls.LayoutTable.Controls.Add(controls.CancelButton, 2, 7);
			controls.LayoutTable.Name = "";
			sideLabel.AutoEllipsis = true;
			resources.ApplyResources(sideLabel, "");
			controls.LayoutTable.SetColumnSpan(sideLabel, 2);
			sideLabel.Name = "";
			resources.ApplyResources(controls.StatusLabel, "");
			controls.LayoutTable.SetColumnSpan(controls.StatusLabel, 2);
			controls.StatusLabel.Name = "";
			controls.LayoutTable.SetColumnSpan(controls.SymbolCombo, 2);
			controls.SymbolCombo.DisplayMember = "";
			resources.ApplyResources(controls.SymbolCombo, "");
			controls.SymbolCombo.DrawMode = DrawMode.OwnerDrawFixed;
			controls.SymbolCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			controls.SymbolCombo.FormattingEnabled = true;
			controls.SymbolCombo.Name = "";
			controls.SymbolCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			controls.SymbolCombo.SelectedIndexChanged += OnDepositChanged;
			controls.LayoutTable.SetColumnSpan(controls.SideCombo, 2);
			controls.SideCombo.DisplayMember = "";
			resources.ApplyResources(controls.SideCombo, "");
			controls.SideCombo.DrawMode = DrawMode.OwnerDrawFixed;
			controls.SideCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			controls.SideCombo.FormattingEnabled = true;
			controls.SideCombo.Name = "";
			controls.SideCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			controls.LayoutTable.SetColumnSpan(orderTypeCombo, 2);
			orderTypeCombo.DisplayMember = "";
			resources.ApplyResources(orderTypeCombo, "");
			orderTypeCombo.DrawMode = DrawMode.OwnerDrawFixed;
			orderTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			orderTypeCombo.FormattingEnabled = true;
			orderTypeCombo.Name = "";
			orderTypeCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			firstQuantityInput.BackgroundStyle.Class = "";
			firstQuantityInput.BackgroundStyle.CornerType = eCornerType.Square;
			firstQuantityInput.ButtonFreeText.Shortcut = eShortcut.F2;
			controls.LayoutTable.SetColumnSpan(firstQuantityInput, 2);
			resources.ApplyResources(firstQuantityInput, "");
			firstQuantityInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			firstQuantityInput.MinValue = 1;
			firstQuantityInput.Name = "";
			firstQuantityInput.ShowUpDown = true;
			firstQuantityInput.Value = 1;
			firstQuantityInput.ValueChanged += OnFirstQuantityChanged;
			linkQuantitiesButton.AccessibleRole = AccessibleRole.PushButton;
			linkQuantitiesButton.AutoCheckOnClick = true;
			linkQuantitiesButton.Checked = true;
			linkQuantitiesButton.Image = (Image)resources.GetObject("");
			resources.ApplyResources(linkQuantitiesButton, "");
			linkQuantitiesButton.Name = "";
			linkQuantitiesButton.Style = eDotNetBarStyle.StyleManagerControlled;
			controls.QuantityInput.BackgroundStyle.Class = "";
			controls.QuantityInput.BackgroundStyle.CornerType = eCornerType.Square;
			controls.QuantityInput.ButtonFreeText.Shortcut = eShortcut.F2;
			controls.LayoutTable.SetColumnSpan(controls.QuantityInput, 2);
			resources.ApplyResources(controls.QuantityInput, "");
			controls.QuantityInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			controls.QuantityInput.MinValue = 1;
			controls.QuantityInput.Name = "";
			controls.QuantityInput.ShowUpDown = true;
			controls.QuantityInput.Value = 1;
			controls.QuantityInput.ValueChanged += OnSecondQuantityChanged;
			controls.SubmitButton.AccessibleRole = AccessibleRole.PushButton;
			controls.LayoutTable.SetColumnSpan(controls.SubmitButton, 2);
			resources.ApplyResources(controls.SubmitButton, "");
			controls.SubmitButton.Name = "";
			controls.SubmitButton.Style = eDotNetBarStyle.StyleManagerControlled;
			controls.SubmitButton.Click += OnSubmitClick;
			controls.CancelButton.AccessibleRole = AccessibleRole.PushButton;
			controls.LayoutTable.SetColumnSpan(controls.CancelButton, 2);
			resources.ApplyResources(controls.CancelButton, "");
			controls.CancelButton.Name = "";
			controls.CancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			controls.CancelButton.Click += OnCancelClick;
			controls.ContentPanel.CanvasColor = SystemColors.Control;
			controls.ContentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			controls.ContentPanel.Controls.Add(controls.LayoutTable);
			controls.ContentPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(controls.ContentPanel, "");
			controls.ContentPanel.Name = "";
			controls.ContentPanel.Style.Alignment = StringAlignment.Center;
			controls.ContentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			controls.ContentPanel.Style.Border = eBorderType.SingleLine;
			controls.ContentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			controls.ContentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			controls.ContentPanel.Style.GradientAngle = 90;
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(controls.ContentPanel);
			resources.ApplyResources(this, "");
			Name = "";
			controls.LayoutTable.ResumeLayout(false);
			controls.LayoutTable.PerformLayout();
			((ISupportInitialize)firstQuantityInput).EndInit();
			((ISupportInitialize)controls.QuantityInput).EndInit();
			controls.ContentPanel.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
