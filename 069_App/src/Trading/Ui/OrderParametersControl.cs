/*
 * Provides an order-entry panel for a chart. The constructor builds the child controls, fills the
 * account list and the order-type list, and sets the bracket units. Initialize then loads a
 * symbol, side, price and quantity, and styles the submit button for that side. Submitting checks
 * the selection and any stop-loss and take-profit values against the tick-rounded price, asks
 * management for a default order, attaches the brackets and account, and passes the order to the
 * base class. Many child controls live in formControls, which must exist before
 * InitializeComponent fills it.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using beeUI;
using DataFeed;
using System.Drawing;
using LannoVia;

namespace Trading.Ui
{
	
    internal sealed partial class OrderParametersControl : DataFeed.ChartOrderParameters
	{
        private LannoVia.LannoVia management;
        /// <summary>
        /// Groups the child controls that InitializeComponent creates and the handlers read. It is
        /// created in the constructor before InitializeComponent runs.
        /// </summary>
        private QuoteRecord.FormControls formControls;

        /// <summary>
        /// Cancel button; its Click is wired to BtCancelOrd_Click.
        /// </summary>
        internal ButtonX ActionButton;
        internal System.Windows.Forms.Label SymbolLabel;
        internal System.Windows.Forms.Label PriceLabel;
        internal System.Windows.Forms.Label QuantityLabel;
        private PanelEx m_MainPanel;
        private beeDoubleInput m_PriceInput;
        private ExpandablePanel m_BracketsGroup;
        private PanelEx m_BracketsPanel;
        private beeTableLayoutPanel m_BracketsTable;
        private System.Windows.Forms.Label m_StopLossLabel;
        private beeDoubleInput m_TakeProfitInput;

        #region Properties

        /// <summary>
        /// Falls back to base.Price when the input is zero or negative, so an unset field reports
        /// the base value instead of 0.
        /// </summary>
        public override double Price
        {
            get
            {
                double value = m_PriceInput.Value;
                return value > double.Epsilon ? value : base.Price;
            }
        }
        /// <summary>
        /// Same fallback as Price: a quantity of 0 or less reports base.Quantity.
        /// </summary>
        public override double Quantity
        {
            get
            {
                int value = formControls.QuantityInput.Value;
                return value > 0 ? value : base.Quantity;
            }

		}
		
		/// <summary>
		/// Reads formControls.PriceInput, which the designer places in the bracket table beside
		/// m_StopLossLabel. So it holds the stop-loss figure in whichever unit TypeCombo selects.
		/// </summary>
		public override double BracketStopLossPriceAmount
		{
			get
			{
				return formControls.PriceInput.Value;
			}
		}
		
		public override double BracketTakeProfitPriceAmount
		{
			get
			{
				return m_TakeProfitInput.Value;
			}
		}
		
		/// <summary>
		/// A collapsed group means no brackets, whatever the combo shows. Otherwise index 0 means
		/// Amount and any other index means Price, matching the item order the constructor adds.
		/// </summary>
		public override BracketMode BracketMode
		{
			get
			{
				if (!m_BracketsGroup.Expanded)
				{
					return BracketMode.None;
				}
				else if (formControls.TypeCombo.SelectedIndex != 0)
				{
					return BracketMode.Price;
				}
				
				return BracketMode.Amount;
			}
		}

		#endregion				

		#region Constructor
		
		public OrderParametersControl(LannoVia.LannoVia management)
		{
		    // Must come before InitializeComponent, which assigns new controls into formControls'
		    // fields and would hit a null reference otherwise.
		    formControls = new QuoteRecord.FormControls();
		    InitializeComponent();
		    PropertyGridControl.RefreshControl(this, 1021, 'ι');

		    // Forces the window handle so that the BeginInvoke in Action_ExpandChanged, which
		    // needs a handle, works even when Initialize runs before the control is shown.
		    if (IsHandleCreated == false) { CreateHandle(); }
		    IntPtr handle = this.Handle;
		  
		    this.management = management;

			// Each account is added through an as-cast, so a non-string entry is added as null.
			foreach (object account in management.GetAccounts(string.Empty))
			{
				formControls.SideCombo.Items.Add(account as string);
			}

			// With no accounts, SelectedIndex stays -1 and BtOrderLmt_Click refuses to submit.
			if (formControls.SideCombo.Items.Count > 0)
			{
				formControls.SideCombo.SelectedIndex = 0;
			}

			formControls.ExpiryCombo.Items.Clear();

			// Lists the OrderType values in enum order, leaving out MARKET, so MARKET cannot be
			// chosen here.
			foreach (OrderType orderType in Enum.GetValues(typeof(OrderType)))
			{
				if (orderType != OrderType.MARKET)
				{
					formControls.ExpiryCombo.Items.Add(orderType);
				}
			}

			if (formControls.ExpiryCombo.Items.Count > 0)
			{
				formControls.ExpiryCombo.SelectedIndex = 0;
			}

            // The item order fixes the index meaning used elsewhere: 0 is Amount and 1 is Price.
            // Setting index 1 raises SelectedIndexChanged, which InitializeComponent wired
            // earlier, so Units_SelectedIndexChanged sets the price-mode labels at once.
            formControls.TypeCombo.Items.Clear();
            formControls.TypeCombo.Items.Add(new beeUI.ComboItem(LannoVia.Resources.LannoVia.ResourceText01(), BracketMode.Amount));
            formControls.TypeCombo.Items.Add(new beeUI.ComboItem(LannoVia.Resources.LannoVia.ResourceText02(), BracketMode.Price));
            formControls.TypeCombo.SelectedIndex = 1;

            // Makes ValueChanged fire as the value changes, so m_Quantity_ValueChanged reacts to
            // up-down and shortcut changes straight away.
            formControls.QuantityInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            formControls.QuantityInput.ValueChanged += new EventHandler(m_Quantity_ValueChanged);

			SetupDrag(new Control[] { PriceLabel, SymbolLabel, QuantityLabel, formControls.PriceLabel, formControls.QuantityLabel, m_StopLossLabel, formControls.SideLabel });

			m_PriceInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
		    formControls.QuantityInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
		    formControls.PriceInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
		    m_TakeProfitInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;

		    SetQuantityShortcutsToControls(new DevComponents.Editors.IntegerInput[] { formControls.QuantityInput });
        }
		
		#endregion
		
		#region Public functions
		
		public override void Initialize(SymbolSelection sym, Side side, double price, double quantity, bool expaned, double last)
		{
			formControls.Selection = sym;
			formControls.SideSelector = side;
			
			m_PriceInput.Value = price;
			// The decimal count of the incoming price is appended to the display format, so the
			// price input shows the same precision as the price passed in.
			int decimals = QuoteRecord.CountDecimalDigits(price, 749, 763);

			m_PriceInput.DisplayFormat = LannoVia.Properties.Resources.DecryptString(864819530, 9L, null, 0) + decimals.ToString();

			// A min tick that is zero or negative leaves the designer increment of 1 on all three
			// price inputs.
			if (management != null)
			{
				double minTick = management.GetMinTick(sym, price);
				if (minTick > double.Epsilon)
				{
					m_PriceInput.Increment = minTick;
					formControls.PriceInput.Increment = minTick;
					m_TakeProfitInput.Increment = minTick;
				}
			}

			// The rounded quantity is truncated to int because QuantityInput holds integers.
			formControls.QuantityInput.Value = (int)SymbolEditForm.RoundValue(quantity, 'ƾ', 318);

			DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters;

			// The three buy sides share one styling and order-type rule. Every other side falls to
			// default and is treated as a sell.
			switch (side)
			{
				case Side.BuyToOpen:
				case Side.Buy:
				case Side.BuyToCover:
					formControls.SubmitButton.ColorTable = eButtonColor.Flat;
					parameters = QuoteRecord.GetMetroColorParameters(969, 952);
					// A luminance above 127 picks one palette and subscribes its matching hover
					// pair; otherwise the other palette and pair are used.
					if (QuoteRecord.GetColorLuminance(LannoVia.ctlLogin.GetMetroColor(ref parameters, 'Ʃ', 'Ɗ'), 418, 'ƪ') > 127)
					{
						formControls.SubmitButton.BackColor = SymbolSelectionForm.GetColor('ı', 365);
						formControls.SubmitButton.TextColor = SymbolSelectionForm.GetHighlightColor('ʩ', 681);
						formControls.SubmitButton.HotTrackingStyle = eHotTrackingStyle.Color;
						formControls.SubmitButton.MouseEnter += new EventHandler(AccentButton_MouseEnter);
						formControls.SubmitButton.MouseLeave += new EventHandler(AccentButton_MouseLeave);
					}
					else
					{
						formControls.SubmitButton.BackColor = System.Net.Sockets.SocketExtensions.GetStatusColor(776, 861);
						formControls.SubmitButton.TextColor = AccountSelectorPanel.GetDefaultColor(853, 822);
						formControls.SubmitButton.HotTrackingStyle = eHotTrackingStyle.Color;
						formControls.SubmitButton.MouseEnter += new EventHandler(StatusButton_MouseEnter);
						formControls.SubmitButton.MouseLeave += new EventHandler(StatusButton_MouseLeave);
					}
					formControls.SubmitButton.Text = LannoVia.Resources.LannoVia.ResourceText07();
					// A buy above the last price becomes STOP, otherwise LIMIT. For example, with
					// last 100, a price of 101 gives STOP, while 99 or 100 gives LIMIT.
					SetOrderTypeCombo(formControls.ExpiryCombo, price > last ? OrderType.STOP : OrderType.LIMIT);
					break;
				default:
					formControls.SubmitButton.ColorTable = eButtonColor.Flat;
					parameters = QuoteRecord.GetMetroColorParameters(589, 572);
					if (QuoteRecord.GetColorLuminance(LannoVia.ctlLogin.GetMetroColor(ref parameters, 'ȕ', 'ȶ'), 822, '̾') > 127)
					{
						formControls.SubmitButton.BackColor = Color.Maroon;
						formControls.SubmitButton.TextColor = Color.White;
						formControls.SubmitButton.HotTrackingStyle = eHotTrackingStyle.Color;
						formControls.SubmitButton.MouseEnter += new EventHandler(MaroonButton_MouseEnter);
						formControls.SubmitButton.MouseLeave += new EventHandler(MaroonButton_MouseLeave);
					}
					else
					{
						formControls.SubmitButton.BackColor = Color.Coral;
						formControls.SubmitButton.TextColor = Color.Black;
						formControls.SubmitButton.HotTrackingStyle = eHotTrackingStyle.Color;
						formControls.SubmitButton.MouseEnter += new EventHandler(Button_MouseEnter);
						formControls.SubmitButton.MouseLeave += new EventHandler(Button_MouseLeave);
					}
					formControls.SubmitButton.Text = LannoVia.Resources.LannoVia.ResourceText22();
					// Mirror of the buy rule: a sell below last is STOP, and at or above last it
					// is LIMIT.
					SetOrderTypeCombo(formControls.ExpiryCombo, price < last ? OrderType.STOP : OrderType.LIMIT);
					break;
			}

			m_BracketsGroup.Expanded = expaned;
			
			// Called directly so that size and panel visibility match expaned whether or not
			// setting Expanded raised ExpandedChanged. The handler never reads its null arguments.
			Action_ExpandChanged(null, null);
		}
		
		#endregion
		
		#region Event's

		/// <summary>
		/// Same three sides as the buy branch of Initialize; every other side counts as a sell.
		/// </summary>
		private static bool IsBuySide(Side side)
		{
			return side == Side.BuyToOpen || side == Side.Buy || side == Side.BuyToCover;
		}
		
		void BtOrderLmt_Click(object sender, EventArgs e)
		{
			BracketMode mode;
			double stopPrice;
			double limitPrice;

            // An empty or non-OrderType selection only moves focus to the combo, with no message.
            if ((formControls.ExpiryCombo.SelectedItem is OrderType) == false)
			{
				formControls.ExpiryCombo.Focus();
				return;
			}

			if (formControls.SideCombo.SelectedIndex == -1)
			{
				beeUI.beeDialogs.ShowTaskError(LannoVia.Resources.LannoVia.ResourceText15(), LannoVia.Resources.LannoVia.ResourceText11(), true, null);
				return;
			}

			// m_Price is rounded to the symbol's tick and is the reference for the bracket checks
			// below. The order itself is built from the unrounded m_PriceInput.Value.
			m_Price = LannoVia.LannoVia.instance.RoundTick(formControls.Selection, m_PriceInput.Value);
			m_Quantity = formControls.QuantityInput.Value;

			// Collapsed groups keep mode None with both levels at 0, and skip every bracket check.
			mode = BracketMode.None;
			stopPrice = 0.0;
			limitPrice = 0.0;
			
			if (m_BracketsGroup.Expanded == true)
			{
				mode = formControls.TypeCombo.SelectedIndex == 0 ? BracketMode.Amount : BracketMode.Price;
				stopPrice = LannoVia.Properties.Resources.GetBracketStopLoss(this, '̶', 877);
				limitPrice = SymbolEditForm.GetBracketTakeProfit(this, 'ƚ', 'Ǣ');

				// In Price mode, equal stop-loss and take-profit levels are rejected.
				if (mode == BracketMode.Price && Math.Abs(stopPrice - limitPrice) < double.Epsilon)
				{
					formControls.PriceInput.Focus();
					beeUI.beeDialogs.ShowTaskError(LannoVia.Resources.LannoVia.ResourceText15(), LannoVia.Resources.LannoVia.ResourceText12(), false, null);
					return;
				}

				// For a buy at 100, the stop must be below 100 and the target above it: stop 99
				// with target 101 passes, and a stop of 100 fails. These comparisons run in both
				// modes on the values returned by GetBracketStopLoss and GetBracketTakeProfit.
				if (IsBuySide(formControls.SideSelector))
				{
					#region Error checking StopLoss and TakeProfit for Buy

					if (stopPrice >= m_Price)
					{
						formControls.PriceInput.Focus();
						beeUI.beeDialogs.ShowTaskError(LannoVia.Resources.LannoVia.ResourceText15(), LannoVia.Resources.LannoVia.ResourceText12(), false, null);
						return;
					}

					if (limitPrice <= m_Price)
					{
						m_TakeProfitInput.Focus();
						beeUI.beeDialogs.ShowTaskError(LannoVia.Resources.LannoVia.ResourceText15(), LannoVia.Resources.LannoVia.ResourceText12(), false, null);
						return;
					}

					#endregion
				}
				else
				{
					#region Error checking StopLoss and TakeProfit for Sell

					// The sell rule is the mirror: the stop must be above the price and the target
					// below it.
					if (stopPrice <= m_Price)
					{
						formControls.PriceInput.Focus();
						beeUI.beeDialogs.ShowTaskError(LannoVia.Resources.LannoVia.ResourceText15(), LannoVia.Resources.LannoVia.ResourceText12(), false, null);
						return;
					}

					if (limitPrice >= m_Price)
					{
						m_TakeProfitInput.Focus();
						beeUI.beeDialogs.ShowTaskError(LannoVia.Resources.LannoVia.ResourceText15(), LannoVia.Resources.LannoVia.ResourceText12(), false, null);
						return;
					}

					#endregion
				}
			}

			// Side is carried by sign, so 5 units on a sell side becomes -5.
			double quantity = IsBuySide(formControls.SideSelector) ? formControls.QuantityInput.Value : -formControls.QuantityInput.Value;

			OrderType orderType = (OrderType)formControls.ExpiryCombo.SelectedItem;
		    object newOrder = management.GetDefaultOrder(formControls.Selection,
                                                         quantity,
                                                         m_PriceInput.Value,
                                                         TickCache.TryGetLast(formControls.Selection),
                                                         orderType);
					
			// A null order from GetDefaultOrder ends the click without a message.
			if ((OrderRequest)newOrder == null)
			{
				return;
			}

			((OrderRequest)newOrder).Brackets = new OrderBracketsInfo { Mode = mode, StopLoss = stopPrice, TakeProfit = limitPrice };
			(newOrder as OrderRequest).BrokerParameters.Account = formControls.SideCombo.Text;
			
			base.SubmitOrder(newOrder as OrderRequest);
		}

		void BtCancelOrd_Click(object sender, EventArgs e)
		{
			base.CancelOrder();
		}
		
               /// <summary>
               /// This method handles all the effects of the expand state of the panelEx
               /// </summary>
               /// <param name="sender">triggering object, not needed</param>
               /// <param name="e">expanding or collasping</param>
		void Action_ExpandChanged(object sender, ExpandedChangeEventArgs e)
		{
			if (!m_BracketsGroup.Expanded)
			{
				// The collapsed height hides the bracket area; the width is the same in both
				// states.
				ClientSize = new Size(240, 172);
				return;
			}

			ClientSize = new Size(240, 256);

			if (Parent != null)
			{
				// offset is the room left below the control, keeping an 8-pixel margin. For
				// example, parent height 500, Top 300 and Height 256 give -64, so the control
				// moves up to Top 236. Zero or positive room leaves it in place.
				int offset = Parent.Height - Top - Height - 8;
				if (offset < 0)
				{
					Location = new Point(Left, Top + offset);
				}
			}

			// Queued through the message loop so the panel is shown after the current expand
			// handling finishes; this needs the handle created in the constructor.
			BeginInvoke(new MethodInvoker(ShowBracketsPanel));
		}

		private void ShowBracketsPanel()
		{
			// Bringing the panel to the front and refreshing both panel and table makes them paint
			// over siblings after the resize.
			m_BracketsPanel.Visible = true;
			m_BracketsPanel.BringToFront();
			m_BracketsPanel.Refresh();
			m_BracketsTable.Refresh();
		}
		
		protected override void Dispose(bool disposing)
		{
			// formControls.Components is disposed only on an explicit dispose and only when it is
			// set.
			if (disposing && formControls.Components != null)
			{
				formControls.Components.Dispose();
			}
			
			base.Dispose(disposing);
		}

		private void Units_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (formControls.TypeCombo.SelectedIndex == 0)
			{
				// Starts from a default text, which the selection's currency replaces when a
				// symbol is set. An empty currency falls back to a second default.
				string currency = SymbolDetailsPanel.DecodeString(1063059240, 8, 10);
				if (formControls.Selection != null)
				{
					currency = formControls.Selection.Currency;
				}

				if (string.IsNullOrEmpty(currency))
				{
					currency = SymbolDetailsPanel.DecodeString(1063059239, 7, 19);
				}

				// Amount mode shows the currency in the stop-loss and take-profit labels; Price
				// mode uses fixed texts.
				m_StopLossLabel.Text = string.Format(LannoVia.Resources.LannoVia.ResourceText03(), currency);
				formControls.SideLabel.Text = string.Format(LannoVia.Resources.LannoVia.ResourceText05(), currency);
			}
			else
			{
				m_StopLossLabel.Text = LannoVia.Resources.LannoVia.ResourceText04();
				formControls.SideLabel.Text = LannoVia.Resources.LannoVia.ResourceText06();
			}

			// Both bracket values reset to 0 on every unit switch, so a figure typed for one unit
			// is never read as the other.
			formControls.PriceInput.Value = 0.0;
			m_TakeProfitInput.Value = 0.0;
		}

		private void m_Quantity_ValueChanged(object sender, EventArgs e)
		{
			// Selecting all text when the value changes outside of typing lets the next typed
			// digits replace the quantity instead of appending to it.
			if (!formControls.QuantityInput.ContainsFocus)
			{
				formControls.QuantityInput.SelectAll();
			}
		}

		/// <summary>
		/// Hover handlers come in pairs subscribed by Initialize. MouseEnter sets that palette's
		/// hover colors and MouseLeave sets its resting colors.
		/// </summary>
		private void AccentButton_MouseEnter(object sender, EventArgs e)
		{
			formControls.SubmitButton.BackColor = System.Net.Sockets.SocketExtensions.GetStatusColor(465, 388);
			formControls.SubmitButton.TextColor = Color.Black;
		}

		private void AccentButton_MouseLeave(object sender, EventArgs e)
		{
			formControls.SubmitButton.BackColor = SymbolSelectionForm.GetColor('\u0005', 89);
			formControls.SubmitButton.TextColor = Color.White;
		}

		private void StatusButton_MouseEnter(object sender, EventArgs e)
		{
			formControls.SubmitButton.BackColor = SymbolSelectionForm.GetColor('Ȋ', 598);
			formControls.SubmitButton.TextColor = Color.White;
		}

		private void StatusButton_MouseLeave(object sender, EventArgs e)
		{
			formControls.SubmitButton.BackColor = System.Net.Sockets.SocketExtensions.GetStatusColor(215, 130);
			formControls.SubmitButton.TextColor = Color.Black;
		}

		private void MaroonButton_MouseEnter(object sender, EventArgs e)
		{
			formControls.SubmitButton.BackColor = System.Net.Sockets.SocketExtensions.GetStatusColor(547, 629);
			formControls.SubmitButton.TextColor = Color.Black;
		}

		private void MaroonButton_MouseLeave(object sender, EventArgs e)
		{
			formControls.SubmitButton.BackColor = LannoVia.Resources.ErrCodes.GetHighlightColor(108, 'Z');
			formControls.SubmitButton.TextColor = Color.White;
		}

		private void Button_MouseEnter(object sender, EventArgs e)
		{
			formControls.SubmitButton.BackColor = LannoVia.Resources.ErrCodes.GetHighlightColor(747, '˝');
			formControls.SubmitButton.TextColor = Color.White;
		}

		private void Button_MouseLeave(object sender, EventArgs e)
		{
			formControls.SubmitButton.BackColor = System.Net.Sockets.SocketExtensions.GetStatusColor(266, 348);
			formControls.SubmitButton.TextColor = Color.Black;
		}


		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Builds the control tree. m_MainPanel holds formControls.LayoutPanel, whose row 4 spans
		/// the brackets group. The brackets table holds TypeCombo, the stop-loss input
		/// formControls.PriceInput and m_TakeProfitInput. SubmitButton and ActionButton are wired
		/// to BtOrderLmt_Click and BtCancelOrd_Click.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderParametersControl));
			this.ActionButton = new ButtonX();
			this.SymbolLabel = new System.Windows.Forms.Label();
			this.PriceLabel = new System.Windows.Forms.Label();
			this.QuantityLabel = new System.Windows.Forms.Label();
			this.formControls.LayoutPanel = new beeTableLayoutPanel();
			this.formControls.SubmitButton = new ButtonX();
			this.formControls.SideCombo = new ComboBoxEx();
			this.m_PriceInput = new beeDoubleInput();
			this.formControls.QuantityInput = new DevComponents.Editors.IntegerInput();
			this.m_BracketsGroup = new ExpandablePanel();
			this.m_BracketsPanel = new PanelEx();
			this.m_BracketsTable = new beeTableLayoutPanel();
			this.formControls.QuantityLabel = new System.Windows.Forms.Label();
			this.m_StopLossLabel = new System.Windows.Forms.Label();
			this.formControls.SideLabel = new System.Windows.Forms.Label();
			this.formControls.TypeCombo = new ComboBoxEx();
			this.formControls.PriceInput = new beeDoubleInput();
			this.m_TakeProfitInput = new beeDoubleInput();
			this.formControls.PriceLabel = new System.Windows.Forms.Label();
			this.formControls.ExpiryCombo = new ComboBoxEx();
			this.m_MainPanel = new PanelEx();
			this.formControls.LayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_PriceInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.formControls.QuantityInput)).BeginInit();
			this.m_BracketsGroup.SuspendLayout();
			this.m_BracketsPanel.SuspendLayout();
			this.m_BracketsTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.formControls.PriceInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_TakeProfitInput)).BeginInit();
			this.m_MainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ActionButton
			// 
			this.ActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.ActionButton, QuoteRecord.DecodeString(0, 1849356934, '!'));
			this.ActionButton.Name = QuoteRecord.DecodeString(3, 1849356933, '\r');
			this.ActionButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ActionButton.Click += new EventHandler(this.BtCancelOrd_Click);
			// 
			// SymbolLabel
			// 
			resources.ApplyResources(this.SymbolLabel, SymbolDetailsPanel.DecodeString(1063057802, 7, 4));
			this.SymbolLabel.Name = SymbolDetailsPanel.DecodeString(1063057803, 6, 7);
			// 
			// PriceLabel
			// 
			resources.ApplyResources(this.PriceLabel, OrderEntryPanel.DecodeString('ô', 6, 1955416463));
			this.PriceLabel.Name = OrderEntryPanel.DecodeString('K', 4, 1955416461);
			// 
			// QuantityLabel
			// 
			resources.ApplyResources(this.QuantityLabel, LannoVia.Properties.Resources.DecryptString(864817607, 12L, null, 7));
			this.QuantityLabel.Name = LannoVia.Properties.Resources.DecryptString(864817605, 12L, null, 5);
			// 
			// LayoutPanel
			// 
			this.formControls.LayoutPanel.BackColor = SymbolSelectionForm.GetColor('\n', 83);
			resources.ApplyResources(this.formControls.LayoutPanel, SymbolDetailsPanel.DecodeString(1063057807, 6, 18));
			this.formControls.LayoutPanel.Controls.Add(this.PriceLabel, 0, 0);
			this.formControls.LayoutPanel.Controls.Add(this.QuantityLabel, 0, 1);
			this.formControls.LayoutPanel.Controls.Add(this.SymbolLabel, 0, 2);
			this.formControls.LayoutPanel.Controls.Add(this.ActionButton, 1, 5);
			this.formControls.LayoutPanel.Controls.Add(this.formControls.SubmitButton, 0, 5);
			this.formControls.LayoutPanel.Controls.Add(this.formControls.SideCombo, 1, 0);
			this.formControls.LayoutPanel.Controls.Add(this.m_PriceInput, 1, 1);
			this.formControls.LayoutPanel.Controls.Add(this.formControls.QuantityInput, 1, 2);
			this.formControls.LayoutPanel.Controls.Add(this.m_BracketsGroup, 0, 4);
			this.formControls.LayoutPanel.Controls.Add(this.formControls.PriceLabel, 0, 3);
			this.formControls.LayoutPanel.Controls.Add(this.formControls.ExpiryCombo, 1, 3);
			this.formControls.LayoutPanel.Name = SymbolDetailsPanel.DecodeString(1063057802, 3, 16);
			// 
			// SubmitButton
			// 
			this.formControls.SubmitButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.formControls.SubmitButton, OrderEntryPanel.DecodeString('{', 2, 1955416498));
			this.formControls.SubmitButton.Name = OrderEntryPanel.DecodeString('t', 5, 1955416501);
			this.formControls.SubmitButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.formControls.SubmitButton.Click += new EventHandler(this.BtOrderLmt_Click);
			// 
			// SideCombo
			// 
			this.formControls.SideCombo.DisplayMember = QuoteRecord.DecodeString(1, 1849356931, '\u0085');
			resources.ApplyResources(this.formControls.SideCombo, LannoVia.Properties.Resources.DecryptString(864817596, 14L, null, 0));
			this.formControls.SideCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.formControls.SideCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.formControls.SideCombo.FormattingEnabled = true;
			this.formControls.SideCombo.Name = LannoVia.Properties.Resources.DecryptString(864817596, 10L, null, 0);
			this.formControls.SideCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// m_PriceInput
			// 
			this.m_PriceInput.AutoSetDisplayFormat = true;
			this.m_PriceInput.AutoSetIncrement = false;
			this.m_PriceInput.BackgroundStyle.Class = LannoVia.Properties.Resources.DecryptString(864817518, 15L, null, 1);
			this.m_PriceInput.BackgroundStyle.CornerType = eCornerType.Square;
			this.m_PriceInput.ButtonFreeText.Shortcut = eShortcut.F2;
			this.m_PriceInput.DisplayFormat = LannoVia.Properties.Resources.DecryptString(864817560, 13L, null, 6);
			resources.ApplyResources(this.m_PriceInput, LannoVia.Resources.ErrCodes.DecodeString(268000090, 2, 4, 5));
			this.m_PriceInput.Increment = 1D;
			this.m_PriceInput.Name = LannoVia.Resources.ErrCodes.DecodeString(268000089, 0, 7, 5);
			this.m_PriceInput.ShowUpDown = true;
			this.m_PriceInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
			// 
			// QuantityInput
			// 
			this.formControls.QuantityInput.BackgroundStyle.Class = LannoVia.Properties.Resources.DecryptString(864817517, 3L, null, 2);
			this.formControls.QuantityInput.BackgroundStyle.CornerType = eCornerType.Square;
			this.formControls.QuantityInput.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(this.formControls.QuantityInput, SymbolDetailsPanel.DecodeString(1063059256, 4, 3));
			this.formControls.QuantityInput.Name = SymbolDetailsPanel.DecodeString(1063059261, 1, 5);
			this.formControls.QuantityInput.ShowUpDown = true;
			this.formControls.QuantityInput.Value = 1;
			// 
			// m_BracketsGroup
			// 
			this.m_BracketsGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.formControls.LayoutPanel.SetColumnSpan(this.m_BracketsGroup, 2);
			this.m_BracketsGroup.Controls.Add(this.m_BracketsPanel);
			this.m_BracketsGroup.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.m_BracketsGroup, SymbolDetailsPanel.DecodeString(1063059256, 3, 26));
			this.m_BracketsGroup.Expanded = false;
			this.m_BracketsGroup.ExpandedBounds = new Rectangle(7, 85, 226, 327);
			this.m_BracketsGroup.ExpandOnTitleClick = true;
			this.m_BracketsGroup.HideControlsWhenCollapsed = true;
			this.m_BracketsGroup.Name = SymbolDetailsPanel.DecodeString(1063059261, 6, 10);
			this.m_BracketsGroup.Style.Alignment = StringAlignment.Center;
			this.m_BracketsGroup.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.m_BracketsGroup.Style.Border = eBorderType.SingleLine;
			this.m_BracketsGroup.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
			this.m_BracketsGroup.Style.GradientAngle = 90;
			this.m_BracketsGroup.TitleStyle.Alignment = StringAlignment.Center;
			this.m_BracketsGroup.TitleStyle.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.m_BracketsGroup.TitleStyle.Border = eBorderType.RaisedInner;
			this.m_BracketsGroup.TitleStyle.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.m_BracketsGroup.TitleStyle.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.m_BracketsGroup.TitleStyle.GradientAngle = 90;
			this.m_BracketsGroup.ExpandedChanged += new ExpandChangeEventHandler(this.Action_ExpandChanged);
			// 
			// m_BracketsPanel
			// 
			this.m_BracketsPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.m_BracketsPanel.Controls.Add(this.m_BracketsTable);
			this.m_BracketsPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.m_BracketsPanel, QuoteRecord.DecodeString(8, 1849356931, 'Q'));
			this.m_BracketsPanel.Name = QuoteRecord.DecodeString(8, 1849356931, 'V');
			this.m_BracketsPanel.Style.Alignment = StringAlignment.Center;
			this.m_BracketsPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.m_BracketsPanel.Style.Border = eBorderType.SingleLine;
			this.m_BracketsPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.m_BracketsPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.m_BracketsPanel.Style.GradientAngle = 90;
			// 
			// m_BracketsTable
			// 
			this.m_BracketsTable.BackColor = SymbolSelectionForm.GetColor('υ', 924);
			resources.ApplyResources(this.m_BracketsTable, LannoVia.Properties.Resources.DecryptString(864819524, 8L, null, 2));
			this.m_BracketsTable.Controls.Add(this.formControls.QuantityLabel, 0, 0);
			this.m_BracketsTable.Controls.Add(this.m_StopLossLabel, 0, 1);
			this.m_BracketsTable.Controls.Add(this.formControls.SideLabel, 0, 2);
			this.m_BracketsTable.Controls.Add(this.formControls.TypeCombo, 1, 0);
			this.m_BracketsTable.Controls.Add(this.formControls.PriceInput, 1, 1);
			this.m_BracketsTable.Controls.Add(this.m_TakeProfitInput, 1, 2);
			this.m_BracketsTable.Name = LannoVia.Properties.Resources.DecryptString(864819522, 14L, null, 4);
			// 
			// QuantityLabel (brackets)
			// 
			resources.ApplyResources(this.formControls.QuantityLabel, SymbolDetailsPanel.DecodeString(1063057799, 7, 10));
			this.formControls.QuantityLabel.Name = SymbolDetailsPanel.DecodeString(1063057792, 0, 24);
			// 
			// m_StopLossLabel
			// 
			resources.ApplyResources(this.m_StopLossLabel, OrderEntryPanel.DecodeString('\r', 1, 1955416500));
			this.m_StopLossLabel.Name = OrderEntryPanel.DecodeString('\u008B', 7, 1955416498);
			// 
			// SideLabel
			// 
			resources.ApplyResources(this.formControls.SideLabel, QuoteRecord.DecodeString(5, 1849357707, 'í'));
			this.formControls.SideLabel.Name = QuoteRecord.DecodeString(2, 1849357708, '|');
			// 
			// TypeCombo
			// 
			this.formControls.TypeCombo.DisplayMember = QuoteRecord.DecodeString(4, 1849356934, 'ã');
			resources.ApplyResources(this.formControls.TypeCombo, OrderEntryPanel.DecodeString('\u0018', 4, 1955417805));
			this.formControls.TypeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.formControls.TypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.formControls.TypeCombo.FormattingEnabled = true;
			this.formControls.TypeCombo.Name = OrderEntryPanel.DecodeString('\u001E', 2, 1955417803);
			this.formControls.TypeCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			this.formControls.TypeCombo.SelectedIndexChanged += new EventHandler(this.Units_SelectedIndexChanged);
			// 
			// PriceInput (stop loss)
			// 
			this.formControls.PriceInput.AutoSetDisplayFormat = true;
			this.formControls.PriceInput.AutoSetIncrement = false;
			this.formControls.PriceInput.BackgroundStyle.Class = LannoVia.Properties.Resources.DecryptString(864817511, 8L, null, 8);
			this.formControls.PriceInput.BackgroundStyle.CornerType = eCornerType.Square;
			this.formControls.PriceInput.ButtonFreeText.Shortcut = eShortcut.F2;
			this.formControls.PriceInput.DisplayFormat = LannoVia.Properties.Resources.DecryptString(864817564, 0L, null, 2);
			resources.ApplyResources(this.formControls.PriceInput, LannoVia.Properties.Resources.DecryptString(864819535, 4L, null, 0));
			this.formControls.PriceInput.Increment = 1D;
			this.formControls.PriceInput.Name = LannoVia.Properties.Resources.DecryptString(864819534, 12L, null, 1);
			this.formControls.PriceInput.ShowUpDown = true;
			this.formControls.PriceInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
			// 
			// m_TakeProfitInput
			// 
			this.m_TakeProfitInput.AutoSetDisplayFormat = true;
			this.m_TakeProfitInput.AutoSetIncrement = false;
			this.m_TakeProfitInput.BackgroundStyle.Class = LannoVia.Properties.Resources.DecryptString(864817513, 12L, null, 6);
			this.m_TakeProfitInput.BackgroundStyle.CornerType = eCornerType.Square;
			this.m_TakeProfitInput.ButtonFreeText.Shortcut = eShortcut.F2;
			this.m_TakeProfitInput.DisplayFormat = LannoVia.Properties.Resources.DecryptString(864817566, 6L, null, 0);
			resources.ApplyResources(this.m_TakeProfitInput, LannoVia.Properties.Resources.DecryptString(864819537, 15L, null, 5));
			this.m_TakeProfitInput.Increment = 1D;
			this.m_TakeProfitInput.Name = LannoVia.Properties.Resources.DecryptString(864819537, 6L, null, 5);
			this.m_TakeProfitInput.ShowUpDown = true;
			this.m_TakeProfitInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
			// 
			// PriceLabel (order type)
			// 
			resources.ApplyResources(this.formControls.PriceLabel, LannoVia.Resources.ErrCodes.DecodeString(268000394, 22, 8, 4));
			this.formControls.PriceLabel.Name = LannoVia.Resources.ErrCodes.DecodeString(268000390, 1, 4, 7);
			// 
			// ExpiryCombo
			// 
			this.formControls.ExpiryCombo.DisplayMember = QuoteRecord.DecodeString(2, 1849356928, '§');
			this.formControls.ExpiryCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.formControls.ExpiryCombo.FormattingEnabled = true;
			resources.ApplyResources(this.formControls.ExpiryCombo, SymbolDetailsPanel.DecodeString(1063059232, 5, 15));
			this.formControls.ExpiryCombo.Name = SymbolDetailsPanel.DecodeString(1063059233, 4, 6);
			this.formControls.ExpiryCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// m_MainPanel
			// 
			this.m_MainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.m_MainPanel.Controls.Add(this.formControls.LayoutPanel);
			this.m_MainPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.m_MainPanel, SymbolDetailsPanel.DecodeString(1063057794, 7, 0));
			this.m_MainPanel.Name = SymbolDetailsPanel.DecodeString(1063057795, 6, 26);
			this.m_MainPanel.Style.Alignment = StringAlignment.Center;
			this.m_MainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.m_MainPanel.Style.Border = eBorderType.SingleLine;
			this.m_MainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.m_MainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.m_MainPanel.Style.GradientAngle = 90;
			// 
			// OrderParametersControl
			// 
			resources.ApplyResources(this, LannoVia.Properties.Resources.DecryptString(864817580, 2L, null, 0));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_MainPanel);
			this.Name = SymbolDetailsPanel.DecodeString(1063059251, 5, 29);
			this.formControls.LayoutPanel.ResumeLayout(false);
			this.formControls.LayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_PriceInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.formControls.QuantityInput)).EndInit();
			this.m_BracketsGroup.ResumeLayout(false);
			this.m_BracketsPanel.ResumeLayout(false);
			this.m_BracketsTable.ResumeLayout(false);
			this.m_BracketsTable.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.formControls.PriceInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_TakeProfitInput)).EndInit();
			this.m_MainPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Plain holder of a symbol, two handlers and several controls. The empty constructor
		/// leaves every field null until assigned.
		/// </summary>
		internal sealed class ControlBundle
		{
			internal SymbolSelection Symbol;
			internal EventHandler ChangeHandler;
			internal EventHandler ExpandHandler;
			internal System.ComponentModel.IContainer Components;
			internal PanelEx LowerPanel;
			internal beeTableLayoutPanel SummaryTable;
			internal ButtonX ActionButtonBundle;
			internal System.Windows.Forms.Label StatusLabel;
			internal System.Windows.Forms.Label AccountLabel;
			internal ButtonX AccountComboBox;
			internal System.Windows.Forms.Label ContentLabel;
			internal beeDoubleInput ContentInput;

			internal ControlBundle()
			{
			}
		}
	}
}
