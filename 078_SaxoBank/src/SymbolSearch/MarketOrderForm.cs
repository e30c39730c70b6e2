/*
 * Shows a market-order dialog for one symbol or a two-symbol pair, and sends one market order per
 * leg through the SaxoBank object passed to the constructor. The constructor builds the controls,
 * fills the combo with the broker's account details and hooks the quantity handlers. Initialize
 * must be called before submitting, because it stores the legs and side, shows or hides the second
 * quantity row and colours the submit button. On submit, the selected account's broker parameters
 * are attached to each order and the base class submits them, the second leg after the first.
 * While the toggle button is checked, editing either quantity copies the value into the other.
 */
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using SaxoBank;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace SymbolSearch
{
    using SymbolSelection = DataFeed.SymbolSelection;
	/// <summary>
	/// Relies on the base class for SubmitOrder, CancelOrder, m_Quantity and the drag and
	/// quantity-shortcut helpers.
	/// </summary>
	internal sealed class MarketOrderForm : ChartMarketOrderParameters
	{
		#region /// INTERNAL CLASSES ///

		/// <summary>
		/// Plain holder of a socket, subscription requests and concurrent queues and dictionaries,
		/// with no logic of its own; the concurrent collections allow access from several threads
		/// without extra locking.
		/// </summary>
		internal sealed class SessionState
		{
			internal WebSocketSharp.WebSocket Socket;

			internal string InfopriceSubscriptionReference;

			internal ConcurrentQueue<SaxoBank.WebSocketMessage> QueuedMessages;

			internal ConcurrentQueue<SymbolSelection> WatchLevel1InstrumentsQueue;
			internal ConcurrentQueue<SymbolSelection> UnWatchLevel1InstrumentsQueue;
			internal ConcurrentQueue<MultiLegSymbol> WatchMultiLegInstrumentsQueue;

			internal ConcurrentDictionary<string, SaxoBank.ActivityOrderResponse> WaitingOrderInformation;

			internal ThreadSafeBool Closing;

			internal ConcurrentDictionary<string, SymbolSelection> SymbolSelectionsWatchingLevel1;

			internal SaxoBank.PositionsSubscriptionRequest PositionsSubscriptionRequest;

			internal SaxoBank.ActivitiesSubscriptionRequest ActivitySubscriptionRequest;

			internal SaxoBank.TradeMessagesSubscriptionRequest TradeMessagesSubscriptionRequest;

			internal EventHandler<Guid> OnInfopriceTimeout;

			internal bool UsingInfoprice;

			internal SessionState()
			{
			}
		} // SessionState

		/// <summary>
		/// Plain holder of four string fields with no logic.
		/// </summary>
		internal sealed class ApiCredentials
		{
			internal string ExternalOrderID;

			internal string Ticket;

			internal string AccountKey;

			internal string ClientKey;

			internal ApiCredentials()
			{
			}
		} // ApiCredentials

		#endregion


		#region /// PRIVATE FIELDS ///

		/// <summary>
		/// Source of account details and of the default market orders built on submit.
		/// </summary>
		private SaxoBank.SaxoBank m_SaxoBank;
		/// <summary>
		/// Set by Initialize; the form dereferences it on submit, so Initialize must run first.
		/// </summary>
		private SymbolSelection   m_PrimarySymbol;
		/// <summary>
		/// Null means single-leg mode: the second row is hidden, linking is skipped and only one
		/// order is sent.
		/// </summary>
		private SymbolSelection   m_SecondarySymbol;

		internal System.Windows.Forms.Label primaryLabel;
		internal ButtonX                    cancelButton;
		internal System.Windows.Forms.Label accountLabel;
		internal System.Windows.Forms.Label secondaryLabel;

		private ButtonX             submitButton;
		private IntegerInput        primaryQuantityInput;
		/// <summary>
		/// Holds AccountDetails items, not symbols; its selection supplies the broker parameters
		/// for every order.
		/// </summary>
		private ComboBoxEx          SymbolCombo;
		/// <summary>
		/// Quantity for the second leg; its value is ignored when there is no second symbol.
		/// </summary>
		private IntegerInput        QuantityInput;
		private PanelEx             ContentPanel;
		private beeTableLayoutPanel TableLayout;
		/// <summary>
		/// Decides the submit button's colour and text and the sign of each leg's quantity.
		/// </summary>
		private Side                TradeSide;
		/// <summary>
		/// Its checked state links the two quantity inputs; Initialize checks it for pairs and
		/// unchecks it for a single symbol.
		/// </summary>
		private ButtonX             ConfirmButton;
		private IContainer          Components;

		#endregion


		#region /// PUBLIC PROPERTIES ///

		/// <summary>
		/// Reads straight from the primary input, so it reflects user edits; the setter also keeps
		/// base.Quantity in step.
		/// </summary>
		public override double Quantity
		{
			get
			{
				return primaryQuantityInput.Value;
			}
			set
			{
				// The inputs have MinValue 0, so negatives are clamped before they reach the
				// control.
				if (value < 0d) value = 0d;

				base.Quantity = value;
				// Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes
				// 4.
				primaryQuantityInput.Value = (int)Math.Round(value);
			}
		} // Quantity

		#endregion


		#region /// CONSTRUCTORS ///

		public MarketOrderForm(SaxoBank.SaxoBank saxoBank)
		{
			// Must run first, because every control used below is created there.
			InitializeComponent();

			m_SaxoBank = saxoBank;

			foreach (object item in m_SaxoBank.AccountsDetails)
			{
				SymbolCombo.Items.Add(item as AccountDetails);
			}
			// With no accounts nothing is selected, and submit then shows the account error.
			if (SymbolCombo.Items.Count > 0) SymbolCombo.SelectedIndex = 0;

			primaryQuantityInput.ValueChangedTrigger = eTriggerType.Immediate;
			QuantityInput.ValueChangedTrigger        = eTriggerType.Immediate;

			// These run alongside the linking handlers wired in InitializeComponent, so an edit
			// both selects the text and, when linked, updates the other input.
			primaryQuantityInput.ValueChanged += new EventHandler(OnPrimaryQuantityValueChanged);
			QuantityInput.ValueChanged        += new EventHandler(OnSecondaryQuantityValueChanged);

			SetDraggableControls(new Control[] { primaryLabel, accountLabel, secondaryLabel, TableLayout });

			primaryQuantityInput.InputHorizontalAlignment = eHorizontalAlignment.Right;
			QuantityInput.InputHorizontalAlignment        = eHorizontalAlignment.Right;

			SetQuantityShortcutsToControls(new IntegerInput[] { primaryQuantityInput, QuantityInput });
		} // MarketOrderForm

		#endregion


		#region /// PUBLIC METHODS ///

		public override void Initialize(SymbolSelection primarySymbol, SymbolSelection secondarySymbol, Side side)
		{
			m_PrimarySymbol   = primarySymbol;
			m_SecondarySymbol = secondarySymbol;

			if (m_SecondarySymbol != null)
			{
				// Row 2 holds the link toggle and row 3 the second label and input; giving them
				// height makes them visible.
				TableLayout.RowStyles[2].Height = 28f;
				TableLayout.RowStyles[3].Height = 26f;

				QuantityInput.Enabled = true;
				ConfirmButton.Checked = true;

				accountLabel.Text   = string.Format(SaxoBank.Resources.SaxoBank.QuantityLabelFormat, m_PrimarySymbol.Symbol);
				secondaryLabel.Text = string.Format(SaxoBank.Resources.SaxoBank.QuantityLabelFormat, m_SecondarySymbol.Symbol);
			}
			else
			{
				TableLayout.RowStyles[2].Height = 0f;
				TableLayout.RowStyles[3].Height = 0f;

				QuantityInput.Enabled = false;
				ConfirmButton.Checked = false;

				accountLabel.Text = SaxoBank.Resources.SaxoBank.QuantityLabel;
				// 54 is the 28 plus 26 that the two hidden rows would have used.
				Height = Height - 54;
			}

			TradeSide = side;

			DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters;

			// Sides not listed here leave the submit button with its default style and text.
			switch (TradeSide)
			{
				case Side.Buy:
				case Side.BuyToCover:
				case Side.BuyToOpen:
					submitButton.ColorTable = eButtonColor.Flat;
					parameters = StyleManager.MetroColorGeneratorParameters;

					// Above 127 the canvas counts as light: a dark fill with white text is used
					// and hovering swaps to the pale colour; on a dark canvas the pairs are
					// reversed.
					if (calneVo.Extensions.Luminance(parameters.CanvasColor) > 127)
					{
						submitButton.BackColor        = Color.Green;
						submitButton.TextColor        = Color.White;
						submitButton.HotTrackingStyle = eHotTrackingStyle.Color;
						submitButton.MouseEnter      += new EventHandler(OnLightBuyMouseEnter);
						submitButton.MouseLeave      += new EventHandler(OnLightBuyMouseLeave);
					}
					else
					{
						submitButton.BackColor        = Color.PaleGreen;
						submitButton.TextColor        = Color.Black;
						submitButton.HotTrackingStyle = eHotTrackingStyle.Color;
						submitButton.MouseEnter      += new EventHandler(OnDarkBuyMouseEnter);
						submitButton.MouseLeave      += new EventHandler(OnDarkBuyMouseLeave);
					}
					submitButton.Text = SaxoBank.Resources.SaxoBank.Buy;
					break;

				case Side.Sell:
				case Side.SellShort:
				case Side.SellToOpen:
				case Side.SellToClose:
					submitButton.ColorTable = eButtonColor.Flat;
					parameters = StyleManager.MetroColorGeneratorParameters;

					if (calneVo.Extensions.Luminance(parameters.CanvasColor) > 127)
					{
						submitButton.BackColor        = Color.Maroon;
						submitButton.TextColor        = Color.White;
						submitButton.HotTrackingStyle = eHotTrackingStyle.Color;
						submitButton.MouseEnter      += new EventHandler(OnLightSellMouseEnter);
						submitButton.MouseLeave      += new EventHandler(OnLightSellMouseLeave);
					}
					else
					{
						submitButton.BackColor        = Color.Coral;
						submitButton.TextColor        = Color.Black;
						submitButton.HotTrackingStyle = eHotTrackingStyle.Color;
						submitButton.MouseEnter      += new EventHandler(OnDarkSellMouseEnter);
						submitButton.MouseLeave      += new EventHandler(OnDarkSellMouseLeave);
					}
					submitButton.Text = SaxoBank.Resources.SaxoBank.Sell;
					break;
			}
		} // Initialize

		#endregion


		#region /// PROTECTED METHODS ///

		protected override void Dispose(bool disposing)
		{
			if (disposing && (Components != null)) Components.Dispose();

			base.Dispose(disposing);
		} // Dispose

		#endregion


		#region /// PRIVATE METHODS ///

		/// <summary>
		/// Builds and submits the primary order, then, for pairs, a second order whose direction
		/// follows the sign rule below.
		/// </summary>
		private void OnSubmitButtonClick(object sender, EventArgs e)
		{
			AccountDetails account = SymbolCombo.SelectedItem as AccountDetails;

			// Without an account no order is built or sent.
			if (account == null)
			{
				beeDialogs.ShowTaskError(SaxoBank.Resources.SaxoBank.AccountSelectionTitle, SaxoBank.Resources.SaxoBank.AccountSelectionMessage, true, (IWin32Window)null);
				return;
			}

			// Kept in the base field so the entered quantity stays available after submit.
			m_Quantity = primaryQuantityInput.Value;

			double primaryQuantity;
			// Buys are sent as positive quantities and sells as negative, so a Sell of 100 becomes
			// -100.
			if (TradeSide == Side.Buy || TradeSide == Side.BuyToCover || TradeSide == Side.BuyToOpen) primaryQuantity = primaryQuantityInput.Value;
			else                                                                                       primaryQuantity = -primaryQuantityInput.Value;

			OrderRequest order = m_SaxoBank.GetDefaultMarketOrder(m_PrimarySymbol, primaryQuantity);
			order.BrokerParameters = account.GetBrokerOrderParameters();

			base.SubmitOrder(order);

			if (m_SecondarySymbol == null) return;

			// A pair is traded as a spread. When the two weights have opposite signs, the second
			// leg takes the opposite direction: Sell when the primary side is Buy, BuyToCover or
			// BuyToOpen, otherwise Buy. Equal signs, or a zero weight on either leg, keep the
			// primary side.
			bool oppositeWeights = (m_PrimarySymbol.Weight > 0d && m_SecondarySymbol.Weight < 0d) ||
			                       (m_PrimarySymbol.Weight < 0d && m_SecondarySymbol.Weight > 0d);

			Side secondarySide = TradeSide;
			if (oppositeWeights) secondarySide = (TradeSide == Side.Buy || TradeSide == Side.BuyToCover || TradeSide == Side.BuyToOpen) ? Side.Sell : Side.Buy;

			double secondaryQuantity;
			// Example: primary weight 1, secondary weight -0.5 and side Sell give a secondary side
			// of Buy, so the second order carries +QuantityInput.Value.
			if (secondarySide == Side.Buy || secondarySide == Side.BuyToCover || secondarySide == Side.BuyToOpen) secondaryQuantity = QuantityInput.Value;
			else                                                                                                  secondaryQuantity = -QuantityInput.Value;

			order = m_SaxoBank.GetDefaultMarketOrder(m_SecondarySymbol, secondaryQuantity);
			// Both legs use the same account selection.
			order.BrokerParameters = account.GetBrokerOrderParameters();

			// Runs only after the first SubmitOrder returns; if that call throws, this leg is
			// never sent.
			base.SubmitOrder(order);
		} // OnSubmitButtonClick

		/// <summary>
		/// Leaves order handling to the base class; nothing is reset here.
		/// </summary>
		private void OnCancelButtonClick(object sender, EventArgs e)
		{
			base.CancelOrder();
		} // OnCancelButtonClick

		/// <summary>
		/// Copies the primary quantity into the second input only for a linked pair.
		/// </summary>
		private void OnPrimaryQuantityChanged(object sender, EventArgs e)
		{
			if (m_SecondarySymbol == null) return;
			if (!ConfirmButton.Checked)    return;

			// Detaching first stops the copy from firing the reverse handler, which would write
			// back and loop; delegate equality lets a new instance remove the existing one.
			QuantityInput.ValueChanged -= new EventHandler(OnSecondaryQuantityChanged);
			QuantityInput.Value = primaryQuantityInput.Value;
			QuantityInput.ValueChanged += new EventHandler(OnSecondaryQuantityChanged);
		} // OnPrimaryQuantityChanged

		/// <summary>
		/// Mirror of the primary handler, copying in the other direction under the same pair and
		/// link checks.
		/// </summary>
		private void OnSecondaryQuantityChanged(object sender, EventArgs e)
		{
			if (m_SecondarySymbol == null) return;
			if (!ConfirmButton.Checked)    return;

			primaryQuantityInput.ValueChanged -= new EventHandler(OnPrimaryQuantityChanged);
			primaryQuantityInput.Value = QuantityInput.Value;
			primaryQuantityInput.ValueChanged += new EventHandler(OnPrimaryQuantityChanged);
		} // OnSecondaryQuantityChanged

		/// <summary>
		/// Selecting the text after each change lets the next keystroke replace the value.
		/// </summary>
		private void OnPrimaryQuantityValueChanged(object sender, EventArgs e)
		{
			primaryQuantityInput.SelectAll();
		} // OnPrimaryQuantityValueChanged

		private void OnSecondaryQuantityValueChanged(object sender, EventArgs e)
		{
			QuantityInput.SelectAll();
		} // OnSecondaryQuantityValueChanged

		/// <summary>
		/// Each hover pair swaps the submit button between the two colour pairs set in Initialize,
		/// and the leave handler restores the original.
		/// </summary>
		private void OnLightBuyMouseEnter(object sender, EventArgs e)
		{
			submitButton.BackColor = Color.PaleGreen;
			submitButton.TextColor = Color.Black;
		} // OnLightBuyMouseEnter

		private void OnLightBuyMouseLeave(object sender, EventArgs e)
		{
			submitButton.BackColor = Color.Green;
			submitButton.TextColor = Color.White;
		} // OnLightBuyMouseLeave

		private void OnDarkBuyMouseEnter(object sender, EventArgs e)
		{
			submitButton.BackColor = Color.Green;
			submitButton.TextColor = Color.White;
		} // OnDarkBuyMouseEnter

		private void OnDarkBuyMouseLeave(object sender, EventArgs e)
		{
			submitButton.BackColor = Color.PaleGreen;
			submitButton.TextColor = Color.Black;
		} // OnDarkBuyMouseLeave

		private void OnLightSellMouseEnter(object sender, EventArgs e)
		{
			submitButton.BackColor = Color.Coral;
			submitButton.TextColor = Color.Black;
		} // OnLightSellMouseEnter

		private void OnLightSellMouseLeave(object sender, EventArgs e)
		{
			submitButton.BackColor = Color.Maroon;
			submitButton.TextColor = Color.White;
		} // OnLightSellMouseLeave

		private void OnDarkSellMouseEnter(object sender, EventArgs e)
		{
			submitButton.BackColor = Color.Maroon;
			submitButton.TextColor = Color.White;
		} // OnDarkSellMouseEnter

		private void OnDarkSellMouseLeave(object sender, EventArgs e)
		{
			submitButton.BackColor = Color.Coral;
			submitButton.TextColor = Color.Black;
		} // OnDarkSellMouseLeave

		/// <summary>
		/// Creates the controls and places them in the table: labels in column 0, inputs and the
		/// combo from column 2, the toggle at row 2 column 3, and submit and cancel side by side in
		/// row 5. The primary quantity starts at 1, both inputs have a minimum of 0, and the link
		/// toggle starts checked. Layout and initialisation are suspended until every property is
		/// set.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MarketOrderForm));
			this.primaryLabel         = new System.Windows.Forms.Label();
			this.cancelButton         = new ButtonX();
			this.accountLabel         = new System.Windows.Forms.Label();
			this.TableLayout          = new beeTableLayoutPanel();
			this.secondaryLabel       = new System.Windows.Forms.Label();
			this.ConfirmButton        = new ButtonX();
			this.submitButton         = new ButtonX();
			this.SymbolCombo          = new ComboBoxEx();
			this.primaryQuantityInput = new IntegerInput();
			this.QuantityInput        = new IntegerInput();
			this.ContentPanel         = new PanelEx();
			this.TableLayout.SuspendLayout();
			((ISupportInitialize)(this.primaryQuantityInput)).BeginInit();
			((ISupportInitialize)(this.QuantityInput)).BeginInit();
			this.ContentPanel.SuspendLayout();
			this.SuspendLayout();

			this.primaryLabel.AutoEllipsis = true;
			resources.ApplyResources(this.primaryLabel, "");
			this.TableLayout.SetColumnSpan(this.primaryLabel, 2);
			this.primaryLabel.Name = "";

			this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
			this.TableLayout.SetColumnSpan(this.cancelButton, 2);
			resources.ApplyResources(this.cancelButton, "");
			this.cancelButton.Name = "";
			this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.cancelButton.Click += new EventHandler(this.OnCancelButtonClick);

			this.accountLabel.AutoEllipsis = true;
			resources.ApplyResources(this.accountLabel, "");
			this.TableLayout.SetColumnSpan(this.accountLabel, 2);
			this.accountLabel.Name = "";

			this.TableLayout.BackColor = Color.Transparent;
			resources.ApplyResources(this.TableLayout, "");
			this.TableLayout.Controls.Add(this.secondaryLabel, 0, 3);
			this.TableLayout.Controls.Add(this.primaryLabel, 0, 0);
			this.TableLayout.Controls.Add(this.accountLabel, 0, 1);
			this.TableLayout.Controls.Add(this.cancelButton, 2, 5);
			this.TableLayout.Controls.Add(this.ConfirmButton, 3, 2);
			this.TableLayout.Controls.Add(this.submitButton, 0, 5);
			this.TableLayout.Controls.Add(this.SymbolCombo, 2, 0);
			this.TableLayout.Controls.Add(this.primaryQuantityInput, 2, 1);
			this.TableLayout.Controls.Add(this.QuantityInput, 2, 3);
			this.TableLayout.Name = "";

			this.secondaryLabel.AutoEllipsis = true;
			resources.ApplyResources(this.secondaryLabel, "");
			this.TableLayout.SetColumnSpan(this.secondaryLabel, 2);
			this.secondaryLabel.Name = "";

			this.ConfirmButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.ConfirmButton, "");
			this.ConfirmButton.Checked = true;
			this.ConfirmButton.Image = (Image)(resources.GetObject(""));
			this.ConfirmButton.Name = "";
			this.ConfirmButton.Style = eDotNetBarStyle.StyleManagerControlled;

			this.submitButton.AccessibleRole = AccessibleRole.PushButton;
			this.TableLayout.SetColumnSpan(this.submitButton, 2);
			resources.ApplyResources(this.submitButton, "");
			this.submitButton.Name = "";
			this.submitButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.submitButton.Click += new EventHandler(this.OnSubmitButtonClick);

			this.TableLayout.SetColumnSpan(this.SymbolCombo, 2);
			this.SymbolCombo.DisplayMember = "";
			resources.ApplyResources(this.SymbolCombo, "");
			this.SymbolCombo.DrawMode = DrawMode.OwnerDrawFixed;
			this.SymbolCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.SymbolCombo.FormattingEnabled = true;
			this.SymbolCombo.Name = "";
			this.SymbolCombo.Style = eDotNetBarStyle.StyleManagerControlled;

			this.primaryQuantityInput.BackgroundStyle.Class = "";
			this.primaryQuantityInput.BackgroundStyle.CornerType = eCornerType.Square;
			this.primaryQuantityInput.ButtonFreeText.Shortcut = eShortcut.F2;
			this.TableLayout.SetColumnSpan(this.primaryQuantityInput, 2);
			resources.ApplyResources(this.primaryQuantityInput, "");
			this.primaryQuantityInput.MinValue = 0;
			this.primaryQuantityInput.Name = "";
			this.primaryQuantityInput.ShowUpDown = true;
			this.primaryQuantityInput.Value = 1;
			this.primaryQuantityInput.ValueChanged += new EventHandler(this.OnPrimaryQuantityChanged);

			this.QuantityInput.BackgroundStyle.Class = "";
			this.QuantityInput.BackgroundStyle.CornerType = eCornerType.Square;
			this.QuantityInput.ButtonFreeText.Shortcut = eShortcut.F2;
			this.TableLayout.SetColumnSpan(this.QuantityInput, 2);
			resources.ApplyResources(this.QuantityInput, "");
			this.QuantityInput.MinValue = 0;
			this.QuantityInput.Name = "";
			this.QuantityInput.ShowUpDown = true;
			this.QuantityInput.ValueChanged += new EventHandler(this.OnSecondaryQuantityChanged);

			this.ContentPanel.CanvasColor = SystemColors.Control;
			this.ContentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.ContentPanel.Controls.Add(this.TableLayout);
			this.ContentPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.ContentPanel, "");
			this.ContentPanel.Name = "";
			this.ContentPanel.Style.Alignment = StringAlignment.Center;
			this.ContentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.ContentPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.ContentPanel.Style.Border = eBorderType.SingleLine;
			this.ContentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.ContentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.ContentPanel.Style.GradientAngle = 90;

			resources.ApplyResources(this, "");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.ContentPanel);
			this.Name = "";
			this.TableLayout.ResumeLayout(false);
			this.TableLayout.PerformLayout();
			((ISupportInitialize)(this.primaryQuantityInput)).EndInit();
			((ISupportInitialize)(this.QuantityInput)).EndInit();
			this.ContentPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		} // InitializeComponent

		#endregion
	} // MarketOrderForm
} // SymbolSearch
