/*
 * Builds a chart-side order entry form that collects the account, order type, price, quantity and
 * optional stop-loss and take-profit brackets, then turns them into an order request. The
 * constructor creates the controls and fills the order-type, account and bracket-mode lists.
 * Initialize must then be called for each order to load the symbol, side and price, style the
 * submit button and choose Stop or Limit. Clicking submit checks the input, rounds the price to a
 * tick and asks Obbeno for a default order. It then attaches the brackets and broker parameters
 * and passes the order to SubmitOrder. The property overrides return the entered values, falling
 * back to the base values when a field is empty.
 */
using beeUI;
using TelvaLio;
using TelvaLio.Resources;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OrderEntry
{
    internal sealed class ChartOrderEditor : ChartOrderParameters
    {
        #region Fields
        /// <summary>
        /// Supplies the accounts, tick size, tick rounding, default orders and broker parameters.
        /// It is set once in the constructor, and Initialize skips the tick setup when it is null.
        /// </summary>
        private BririRio Obbeno;
        #endregion Fields

        #region Constructors
        public ChartOrderEditor(BririRio wb)
        {
            // Must be created before InitializeComponent, because InitializeComponent assigns
            // controls into this object's members and would fail on a null reference otherwise.
            m_OrderControls = new NewOrderRequest.OrderFormControls();
            InitializeComponent();
            BririRioParametersPanel.PrepareControl(this);
            // Forces creation of the window handle now, because RadioExpand_ExpandedChanged calls
            // BeginInvoke, which needs a handle.
            if (!IsHandleCreated)
                CreateHandle();
            _ = Handle;

            // Fill the combobox of available order types
            m_OrderType.Items.Clear();
            // Enum values come in declaration order. OCO is left out, and the first remaining
            // value becomes the default selection.
            foreach (var ot in typeof(OrderType).GetEnumValues())
            {
                var orderType = (OrderType)ot;
                if (orderType != OrderType.OCO)
                    m_OrderType.Items.Add(orderType);
            }

            // Set the default order type
            if (m_OrderType.Items.Count > 0)
                m_OrderType.SelectedIndex = 0;

            // Assigned before the accounts are read below, because GetAccounts is called on it.
            Obbeno = wb;

            // Add account
            foreach (string x in Obbeno.GetAccounts(String.Empty))
                m_CbAccount.Items.Add(x);

            // Set the default account
            if (m_CbAccount.Items.Count > 0)
                m_CbAccount.SelectedIndex = 0;

            // Add bracket modes
            m_BracketMode.Items.Clear();
            // Index 0 is Percentage and index 1 is Absolute. RequestSubmitOrder and the
            // BracketMode property test SelectedIndex == 0 rather than the item value, so this
            // order must not change. Selecting index 1 raises SelectedIndexChanged, which runs
            // RadioMode_CheckedChanged and sets the Absolute labels.
            m_BracketMode.Items.Add(new beeUI.ComboItem(DialogHelpers.GetResourceText01(), BracketMode.Percentage));
            m_BracketMode.Items.Add(new beeUI.ComboItem(DialogHelpers.GetResourceText02(), BracketMode.Absolute));
            m_BracketMode.SelectedIndex = 1;

            // Quantity edits raise ValueChanged only when the editor loses focus, not on each
            // keystroke.
            m_EdQuantity.ValueChangedTrigger = eTriggerType.LostFocus;
            m_EdQuantity.ValueChanged += Quantity_ValueChanged;

            // Register for control dragging
            SetupDrag(new Control[] { AccountLabel, PriceLabel, QuantityLabel, m_OrderControls.StatusLabel, m_OrderControls.TitleLabel, m_LbStopLoss, m_LbTakeProfit });

            m_EdPrice.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            m_EdQuantity.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            m_OrderControls.QuantityInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            m_BracketProfitAmount.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;

            SetQuantityShortcutsToControls(new[] { m_EdQuantity });
        }
        #endregion Constructors
        #region Methods
        /// <summary>
        /// Loads one order into the form. The price format follows the decimals of the given price,
        /// so if GetDecimalCount returns 4 the format becomes "f4".
        /// </summary>
        public override void Initialize(SymbolSelection symbol, Side side, double price, double quantity, bool expanded, double lastPrice)
        {
            // Remember the symbol and side
            m_OrderControls.Selection = symbol;
            m_OrderControls.OrderSide = side;

            m_EdPrice.Value = price;
            var decimals = BririRioParametersPanel.GetDecimalCount(price);
            m_EdPrice.DisplayFormat = "f" + decimals.ToString();

            // Update the price edit up down settings so as to reflect the security tick precision
            if (Obbeno != null)
            {
                var minTick = Obbeno.GetMinTick(symbol, price);
                // A tick of zero or below keeps the designer increment of 1.0. A valid tick is
                // also used as the step for both bracket inputs, even in Percentage mode.
                if (minTick > double.Epsilon)
                {
                    m_EdPrice.Increment = minTick;
                    m_OrderControls.QuantityInput.Increment = minTick;
                    m_BracketProfitAmount.Increment = minTick;
                }
            }

            // The quantity is made positive and truncated: -2.7 becomes 2. The sign is restored
            // from the side when the order is submitted.
            m_EdQuantity.Value = (int)Math.Abs(quantity);

            // Change the button colors depending on trade side
            switch (m_OrderControls.OrderSide)
            {
                case Side.Buy:
                case Side.Cover:
                case Side.Loan:
                    m_OrderControls.SubmitButton.ColorTable = eButtonColor.MagentaWithBackground;
                    // A canvas luminance above 127 is treated as a light theme. Each branch
                    // attaches its own pair of hover handlers.
                    if (StringDecoder.GetLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127)
                    {
                        m_OrderControls.SubmitButton.BackColor = DataBlobAttribute.GetStatusColor();
                        m_OrderControls.SubmitButton.TextColor = DataBlobAttribute.GetDefaultColor();
                        m_OrderControls.SubmitButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        m_OrderControls.SubmitButton.MouseEnter += BuyButtonLight_MouseEnter;
                        m_OrderControls.SubmitButton.MouseLeave += BuyButtonLight_MouseLeave;
                    }
                    else
                    {
                        m_OrderControls.SubmitButton.BackColor = DialogHelpers.GetStateColor();
                        m_OrderControls.SubmitButton.TextColor = DialogHelpers.GetAccentColor();
                        m_OrderControls.SubmitButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        m_OrderControls.SubmitButton.MouseEnter += BuyButtonDark_MouseEnter;
                        m_OrderControls.SubmitButton.MouseLeave += BuyButtonDark_MouseLeave;
                    }
                    m_OrderControls.SubmitButton.Text = DialogHelpers.GetResourceText07();
                    // For buy sides, a price above the last price selects Stop and any other price
                    // selects Limit. With a last price of 100, a price of 101 gives Stop, and 100
                    // or 99 gives Limit.
                    SetOrderTypeCombo(m_OrderType, price > lastPrice ? OrderType.Stop : OrderType.Limit);
                    break;
                case Side.Sell:
                case Side.Short:
                case Side.Borrow:
                    m_OrderControls.SubmitButton.ColorTable = eButtonColor.MagentaWithBackground;
                    if (StringDecoder.GetLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127)
                    {
                        m_OrderControls.SubmitButton.BackColor = Color.Maroon;
                        m_OrderControls.SubmitButton.TextColor = Color.White;
                        m_OrderControls.SubmitButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        m_OrderControls.SubmitButton.MouseEnter += SellButtonLight_MouseEnter;
                        m_OrderControls.SubmitButton.MouseLeave += SellButtonLight_MouseLeave;
                    }
                    else
                    {
                        m_OrderControls.SubmitButton.BackColor = Color.Coral;
                        m_OrderControls.SubmitButton.TextColor = Color.Black;
                        m_OrderControls.SubmitButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        m_OrderControls.SubmitButton.MouseEnter += SellButtonDark_MouseEnter;
                        m_OrderControls.SubmitButton.MouseLeave += SellButtonDark_MouseLeave;
                    }
                    m_OrderControls.SubmitButton.Text = DialogHelpers.GetResourceText36();
                    // The sell rule is the mirror image: with a last price of 100, 99 gives Stop,
                    // and 100 or 101 gives Limit. A side outside both case lists leaves the button
                    // and the order type unchanged.
                    SetOrderTypeCombo(m_OrderType, price < lastPrice ? OrderType.Stop : OrderType.Limit);
                    break;
            }

            m_ExpandablePanel.Expanded = expanded;
            // Called directly so the form size matches the expanded state even when setting
            // Expanded did not change its value.
            RadioExpand_ExpandedChanged(null, null);
        }
        private void RequestSubmitOrder(object sender, EventArgs e)
        {
            // First, checks that there is a selected symbol
            if (m_OrderControls.Selection == null)
                return;
            // Handles the main button click. Each failed check shows an error and returns before
            // any order is built. An account and an OrderType selection are both required and
            // share the same message.
            if (m_CbAccount.SelectedIndex == -1)
            {
                beeUI.beeDialogs.ShowTaskError(DialogHelpers.GetResourceText19(), DialogHelpers.GetResourceText08(), true, null);
                return;
            }
            if (!(m_OrderType.SelectedItem is OrderType))
            {
                beeUI.beeDialogs.ShowTaskError(DialogHelpers.GetResourceText19(), DialogHelpers.GetResourceText08(), true, null);
                return;
            }

            // Read user input
            m_Price = Obbeno.RoundTick(m_OrderControls.Selection, m_EdPrice.Value);
            m_Quantity = m_EdQuantity.Value;

            // These defaults (Undefined, 0, 0) are what get attached to the order when the bracket
            // panel is collapsed.
            var bracketMode = BracketMode.Undefined;
            var stopLoss = 0.0;
            var takeProfit = 0.0;

            var side = m_OrderControls.OrderSide;
            var isBuySide = side == Side.Buy || side == Side.Cover || side == Side.Loan;

            if (m_ExpandablePanel.Expanded)
            {
                bracketMode = m_BracketMode.SelectedIndex == 0 ? BracketMode.Percentage : BracketMode.Absolute;
                stopLoss = BracketStopLossPriceAmount;
                takeProfit = BracketTakeProfitPriceAmount;

                // Check the bracket prices against the order price
                if (bracketMode == BracketMode.Absolute)
                {
                    // Only Absolute mode is checked; percentage values pass unchecked. A stop-loss
                    // equal to the take-profit, within double.Epsilon, is rejected.
                    if (Math.Abs(stopLoss - takeProfit) < double.Epsilon)
                    {
                        m_OrderControls.QuantityInput.Focus();
                        beeUI.beeDialogs.ShowTaskError(DialogHelpers.GetResourceText19(), DialogHelpers.GetResourceText09(), false, null);
                        return;
                    }
                    // For buy sides the stop must be below the price and the target above it: at
                    // price 100, a stop of 98 with a target of 105 passes, while a stop of 100
                    // fails. Sell sides need the reverse, for example a stop of 102 and a target
                    // of 95. Focus moves to the field at fault, and the control in QuantityInput
                    // holds the stop-loss.
                    if (isBuySide)
                    {
                        if (stopLoss >= m_Price)
                        {
                            m_OrderControls.QuantityInput.Focus();
                            beeUI.beeDialogs.ShowTaskError(DialogHelpers.GetResourceText19(), DialogHelpers.GetResourceText09(), false, null);
                            return;
                        }
                        if (takeProfit <= m_Price)
                        {
                            m_BracketProfitAmount.Focus();
                            beeUI.beeDialogs.ShowTaskError(DialogHelpers.GetResourceText19(), DialogHelpers.GetResourceText09(), false, null);
                            return;
                        }
                    }
                    else
                    {
                        if (stopLoss <= m_Price)
                        {
                            m_OrderControls.QuantityInput.Focus();
                            beeUI.beeDialogs.ShowTaskError(DialogHelpers.GetResourceText19(), DialogHelpers.GetResourceText09(), false, null);
                            return;
                        }
                        if (takeProfit >= m_Price)
                        {
                            m_BracketProfitAmount.Focus();
                            beeUI.beeDialogs.ShowTaskError(DialogHelpers.GetResourceText19(), DialogHelpers.GetResourceText09(), false, null);
                            return;
                        }
                    }
                }
            }

            // Get the latest price of the symbol
            var bestBid = 0.0;
            // The cached tick is looked up by the selection's identifier. If no Tick is cached,
            // bestBid stays 0 and is still passed on.
            var lastTick = GuardAttribute.GetCachedTick(NewOrderRequest.GetIdentifier(m_OrderControls.Selection));
            if (lastTick is Tick)
                bestBid = ((Tick)lastTick).Price;

            // Get the default order for the symbol and for the quantity, price and orderType
            var orderType = (OrderType)m_OrderType.SelectedItem;
            // Gives the quantity a sign from the side: selling 5 passes -5.0, and buying 5 passes
            // 5.0.
            var tempSide = isBuySide ? 1 : -1;
            var defaultOrder = Obbeno.GetDefaultOrder(m_OrderControls.Selection, (double)(tempSide * m_EdQuantity.Value), m_Price, bestBid, orderType) as OrderRequest;
            // A null result, or one that is not an OrderRequest, ends the submit without any
            // message.
            if (defaultOrder == null)
                return;

            // Set the brackets
            defaultOrder.Brackets = new OrderBracketsInfo { Mode = bracketMode, StopLoss = stopLoss, TakeProfit = takeProfit };

            // Set broker specific parameters
            defaultOrder.BrokerParameters = Obbeno.GetBrokerOrderParametersFromAccountString(m_CbAccount.Text);
            SubmitOrder(defaultOrder);
        }

        /// <summary>
        /// Handles the click of this class's own SubmitButton field, which is separate from
        /// m_OrderControls.SubmitButton, and defers to CancelOrder.
        /// </summary>
        private void RequestDeleteOrder(object sender, EventArgs e) => CancelOrder();

        /// <summary>
        /// Percentage mode puts the symbol currency into both labels, or "-" when there is no
        /// selection or currency. Both bracket inputs are reset to 0 on every mode change, so an
        /// old amount is never read under the new mode.
        /// </summary>
        private void RadioMode_CheckedChanged(object sender, EventArgs e)
        {
            if (m_BracketMode.SelectedIndex == 0)
            {
                string currency = string.Empty;
                if (m_OrderControls.Selection != null)
                    currency = m_OrderControls.Selection.Currency;
                if (string.IsNullOrEmpty(currency))
                    currency = "-";
                m_LbStopLoss.Text = string.Format(DialogHelpers.GetResourceText03(), currency);
                m_LbTakeProfit.Text = string.Format(DialogHelpers.GetResourceText05(), currency);
            }
            else
            {
                m_LbStopLoss.Text = DialogHelpers.GetResourceText04();
                m_LbTakeProfit.Text = DialogHelpers.GetResourceText06();
            }
            m_OrderControls.QuantityInput.Value = 0.0;
            m_BracketProfitAmount.Value = 0.0;
        }
        /// <summary>
        /// The collapsed form is 240x178 and the expanded form is 240x262. Expanding can push the
        /// form past its parent's bottom edge.
        /// </summary>
        private void RadioExpand_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            if (!m_ExpandablePanel.Expanded)
            {
                ClientSize = new Size(240, 178);
                return;
            }

            ClientSize = new Size(240, 262);
            if (Parent != null)
            {
                // Move the control up if it no longer fits in its parent
                var ywOffset = Parent.Height - Top - Height - 8;
                if (ywOffset < 0)
                    Location = new Point(Left, Top + ywOffset);
            }
            // Deferred through the message queue so that the inner panel is shown and repainted
            // after the resize and expansion have finished.
            BeginInvoke(new MethodInvoker(RefreshInnerPanel));
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Private methods
        /// <summary>
        /// Lays out the form from the resource file. The main grid has account, price, quantity and
        /// order type in rows 0 to 3, the expandable bracket panel in row 4 and both buttons in row
        /// 5. The bracket grid holds the mode, stop-loss and take-profit fields. Both button
        /// clicks, the mode change and the expand change are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartOrderEditor));
            this.SubmitButton = new DevComponents.DotNetBar.ButtonX();
            this.PriceLabel = new System.Windows.Forms.Label();
            this.AccountLabel = new System.Windows.Forms.Label();
            this.QuantityLabel = new System.Windows.Forms.Label();
            this.m_MainContainer = new beeUI.beeTableLayoutPanel();
            this.m_OrderControls.SubmitButton = new DevComponents.DotNetBar.ButtonX();
            this.m_CbAccount = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.m_EdPrice = new beeUI.beeDoubleInput();
            this.m_EdQuantity = new DevComponents.Editors.IntegerInput();
            this.m_ExpandablePanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.m_ExpanableInnerPanel = new DevComponents.DotNetBar.PanelEx();
            this.m_InnerContainer = new beeUI.beeTableLayoutPanel();
            this.m_OrderControls.TitleLabel = new System.Windows.Forms.Label();
            this.m_LbStopLoss = new System.Windows.Forms.Label();
            this.m_LbTakeProfit = new System.Windows.Forms.Label();
            this.m_BracketMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.m_OrderControls.QuantityInput = new beeUI.beeDoubleInput();
            this.m_BracketProfitAmount = new beeUI.beeDoubleInput();
            this.m_OrderControls.StatusLabel = new System.Windows.Forms.Label();
            this.m_OrderType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.m_OrderControls.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.m_MainContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_EdPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_EdQuantity)).BeginInit();
            this.m_ExpandablePanel.SuspendLayout();
            this.m_ExpanableInnerPanel.SuspendLayout();
            this.m_InnerContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_OrderControls.QuantityInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BracketProfitAmount)).BeginInit();
            this.m_OrderControls.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            #region Title and Main containers
            // 
            // m_BtCancel
            // 
            this.SubmitButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.SubmitButton, "m_BtCancel");
            this.SubmitButton.Name = "m_BtCancel";
            this.SubmitButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SubmitButton.Click += new System.EventHandler(RequestDeleteOrder);
            // 
            // m_lbQuantity
            // 
            resources.ApplyResources(this.PriceLabel, "m_lbQuantity");
            this.PriceLabel.Name = "m_lbQuantity";
            // 
            // m_lbAccount
            // 
            resources.ApplyResources(this.AccountLabel, "m_lbAccount");
            this.AccountLabel.Name = "m_lbAccount";
            // 
            // m_lbPrice
            // 
            resources.ApplyResources(this.QuantityLabel, "m_lbPrice");
            this.QuantityLabel.Name = "m_lbPrice";
            // 
            // m_MainContainer
            // 
            this.m_MainContainer.BackColor = DataBlobAttribute.GetStatusColor();
            resources.ApplyResources(this.m_MainContainer, "m_MainContainer");
            this.m_MainContainer.Controls.Add(this.AccountLabel, 0, 0);
            this.m_MainContainer.Controls.Add(this.QuantityLabel, 0, 1);
            this.m_MainContainer.Controls.Add(this.PriceLabel, 0, 2);
            this.m_MainContainer.Controls.Add(this.SubmitButton, 1, 5);
            this.m_MainContainer.Controls.Add(this.m_OrderControls.SubmitButton, 0, 5);
            this.m_MainContainer.Controls.Add(this.m_CbAccount, 1, 0);
            this.m_MainContainer.Controls.Add(this.m_EdPrice, 1, 1);
            this.m_MainContainer.Controls.Add(this.m_EdQuantity, 1, 2);
            this.m_MainContainer.Controls.Add(this.m_ExpandablePanel, 0, 4);
            this.m_MainContainer.Controls.Add(this.m_OrderControls.StatusLabel, 0, 3);
            this.m_MainContainer.Controls.Add(this.m_OrderType, 1, 3);
            this.m_MainContainer.Name = "m_MainContainer";
            // 
            // m_BtOrder
            // 
            this.m_OrderControls.SubmitButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.m_OrderControls.SubmitButton, "m_BtOrder");
            this.m_OrderControls.SubmitButton.Name = "m_BtOrder";
            this.m_OrderControls.SubmitButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_OrderControls.SubmitButton.Click += new System.EventHandler(RequestSubmitOrder);
            // 
            // m_cbAccount
            // 
            this.m_CbAccount.DisplayMember = "Text";
            resources.ApplyResources(this.m_CbAccount, "m_cbAccount");
            this.m_CbAccount.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_CbAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CbAccount.FormattingEnabled = true;
            this.m_CbAccount.Name = "m_cbAccount";
            this.m_CbAccount.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // m_EdPrice
            // 
            this.m_EdPrice.AutoSetDisplayFormat = true;
            this.m_EdPrice.AutoSetIncrement = false;
            this.m_EdPrice.BackgroundStyle.Class = "TextBoxBorder";
            this.m_EdPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_EdPrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.m_EdPrice.DisplayFormat = "f5";
            resources.ApplyResources(this.m_EdPrice, "m_EdPrice");
            this.m_EdPrice.Increment = 1.0;
            this.m_EdPrice.Name = "m_EdPrice";
            this.m_EdPrice.ShowUpDown = true;
            this.m_EdPrice.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            // 
            // m_iu_quantity
            //
            this.m_EdQuantity.BackgroundStyle.Class = "TextBoxBorder";
            this.m_EdQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_EdQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.m_EdQuantity, "m_iu_quantity");
            this.m_EdQuantity.Name = "m_edQuantity";
            this.m_EdQuantity.ShowUpDown = true;
            this.m_EdQuantity.Value = 1;
            #endregion Title and Main containers
            #region Attached brackets
            // 
            // m_ExpandablePanel
            // 
            this.m_ExpandablePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_MainContainer.SetColumnSpan(this.m_ExpandablePanel, 2);
            this.m_ExpandablePanel.Controls.Add(this.m_ExpanableInnerPanel);
            this.m_ExpandablePanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.m_ExpandablePanel, "m_ExpandablePanel");
            this.m_ExpandablePanel.Expanded = false;
            this.m_ExpandablePanel.ExpandedBounds = new System.Drawing.Rectangle(7, 85, 226, 327);
            this.m_ExpandablePanel.ExpandOnTitleClick = true;
            this.m_ExpandablePanel.HideControlsWhenCollapsed = true;
            this.m_ExpandablePanel.Name = "m_ExpandablePanel";
            this.m_ExpandablePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_ExpandablePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.m_ExpandablePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_ExpandablePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.m_ExpandablePanel.Style.GradientAngle = 90;
            this.m_ExpandablePanel.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.m_ExpandablePanel.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.m_ExpandablePanel.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.m_ExpandablePanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.m_ExpandablePanel.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.m_ExpandablePanel.TitleStyle.GradientAngle = 90;
            this.m_ExpandablePanel.ExpandedChanged += new ExpandChangeEventHandler(RadioExpand_ExpandedChanged);
            // 
            // m_ExpanableInnerPanel
            // 
            this.m_ExpanableInnerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_ExpanableInnerPanel.Controls.Add(this.m_InnerContainer);
            this.m_ExpanableInnerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.m_ExpanableInnerPanel, "m_ExpanableInnerPanel");
            this.m_ExpanableInnerPanel.Name = "m_ExpanableInnerPanel";
            this.m_ExpanableInnerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_ExpanableInnerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.m_ExpanableInnerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_ExpanableInnerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.m_ExpanableInnerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.m_ExpanableInnerPanel.Style.GradientAngle = 90;
            // 
            // m_InnerContainer
            //
            this.m_InnerContainer.BackColor = DataBlobAttribute.GetStatusColor();
            resources.ApplyResources(this.m_InnerContainer, "m_InnerContainer");
            this.m_InnerContainer.Controls.Add(this.m_OrderControls.TitleLabel, 0, 0);
            this.m_InnerContainer.Controls.Add(this.m_LbStopLoss, 0, 1);
            this.m_InnerContainer.Controls.Add(this.m_LbTakeProfit, 0, 2);
            this.m_InnerContainer.Controls.Add(this.m_BracketMode, 1, 0);
            this.m_InnerContainer.Controls.Add(this.m_OrderControls.QuantityInput, 1, 1);
            this.m_InnerContainer.Controls.Add(this.m_BracketProfitAmount, 1, 2);
            this.m_InnerContainer.Name = "m_InnerContainer";
            // 
            // m_LbTitle
            // 
            resources.ApplyResources(this.m_OrderControls.TitleLabel, "m_LbTitle");
            this.m_OrderControls.TitleLabel.Name = "m_LbTitle";
            // 
            // m_LbStopLoss
            // 
            resources.ApplyResources(this.m_LbStopLoss, "m_LbStopLoss");
            this.m_LbStopLoss.Name = "m_LbStopLoss";
            // 
            // m_LbTakeProfit
            // 
            resources.ApplyResources(this.m_LbTakeProfit, "m_LbTakeProfit");
            this.m_LbTakeProfit.Name = "m_LbTakeProfit";
            // 
            // m_BracketMode
            // 
            this.m_BracketMode.DisplayMember = "Text";
            resources.ApplyResources(this.m_BracketMode, "m_BracketMode");
            this.m_BracketMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_BracketMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_BracketMode.FormattingEnabled = true;
            this.m_BracketMode.Name = "m_BracketMode";
            this.m_BracketMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_BracketMode.SelectedIndexChanged += new System.EventHandler(RadioMode_CheckedChanged);
            // 
            // m_BracketStopAmount
            // 
            this.m_OrderControls.QuantityInput.AutoSetDisplayFormat = true;
            this.m_OrderControls.QuantityInput.AutoSetIncrement = false;
            this.m_OrderControls.QuantityInput.BackgroundStyle.Class = "TextBoxBorder";
            this.m_OrderControls.QuantityInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_OrderControls.QuantityInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.m_OrderControls.QuantityInput.DisplayFormat = "f5";
            resources.ApplyResources(this.m_OrderControls.QuantityInput, "m_BracketStopAmount");
            this.m_OrderControls.QuantityInput.Increment = 1.0;
            this.m_OrderControls.QuantityInput.Name = "m_BracketStopAmount";
            this.m_OrderControls.QuantityInput.ShowUpDown = true;
            this.m_OrderControls.QuantityInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            // 
            // m_BracketProfitAmount
            // 
            this.m_BracketProfitAmount.AutoSetDisplayFormat = true;
            this.m_BracketProfitAmount.AutoSetIncrement = false;
            this.m_BracketProfitAmount.BackgroundStyle.Class = "TextBoxBorder";
            this.m_BracketProfitAmount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_BracketProfitAmount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.m_BracketProfitAmount.DisplayFormat = "f5";
            resources.ApplyResources(this.m_BracketProfitAmount, "m_BracketProfitAmount");
            this.m_BracketProfitAmount.Increment = 1.0;
            this.m_BracketProfitAmount.Name = "m_BracketProfitAmount";
            this.m_BracketProfitAmount.ShowUpDown = true;
            this.m_BracketProfitAmount.ValueChangedTrigger = DevComponents.Editors.eTriggerType.LostFocus;
            // 
            // m_LbOrderType
            // 
            resources.ApplyResources(this.m_OrderControls.StatusLabel, "m_LbOrderType");
            this.m_OrderControls.StatusLabel.Name = "m_LbOrderType";
            // 
            // m_cbOrderType
            //
            this.m_OrderType.DisplayMember = "Text";
            resources.ApplyResources(this.m_OrderType, "m_cbOrderType");
            this.m_OrderType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_OrderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_OrderType.FormattingEnabled = true;
            this.m_OrderType.Name = "m_cbOrderType";
            this.m_OrderType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            #endregion Attached brackets
            // 
            // m_SecondaryPanel
            // 
            this.m_OrderControls.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_OrderControls.ContentPanel.Controls.Add(this.m_MainContainer);
            this.m_OrderControls.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.m_OrderControls.ContentPanel, "m_SecondaryPanel");
            this.m_OrderControls.ContentPanel.Name = "m_SecondaryPanel";
            this.m_OrderControls.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_OrderControls.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.m_OrderControls.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_OrderControls.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.m_OrderControls.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.m_OrderControls.ContentPanel.Style.GradientAngle = 90;
            // 
            // ChartGenericOrder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_OrderControls.ContentPanel);
            this.Name = "ChartGenericOrder";
            this.m_MainContainer.ResumeLayout(false);
            this.m_MainContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_EdPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_EdQuantity)).EndInit();
            this.m_ExpandablePanel.ResumeLayout(false);
            this.m_ExpanableInnerPanel.ResumeLayout(false);
            this.m_InnerContainer.ResumeLayout(false);
            this.m_InnerContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_OrderControls.QuantityInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BracketProfitAmount)).EndInit();
            this.m_OrderControls.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Runs after the quantity editor loses focus with a changed value and passes the editor to
        /// DataBlobAttribute.ResetInput.
        /// </summary>
        private void Quantity_ValueChanged(object sender, EventArgs e)
        {
            DataBlobAttribute.ResetInput(m_EdQuantity);
        }

        // Hover colors of the submit button for buy orders on a light theme
        private void BuyButtonLight_MouseEnter(object sender, EventArgs e)
        {
            // The light and dark buy handlers use the same two back colors in opposite order: each
            // Enter sets the color the other pair's Leave sets.
            m_OrderControls.SubmitButton.BackColor = DialogHelpers.GetStateColor();
            m_OrderControls.SubmitButton.TextColor = Color.Black;
        }
        private void BuyButtonLight_MouseLeave(object sender, EventArgs e)
        {
            m_OrderControls.SubmitButton.BackColor = DataBlobAttribute.GetStatusColor();
            m_OrderControls.SubmitButton.TextColor = Color.White;
        }

        // Hover colors of the submit button for buy orders on a dark theme
        private void BuyButtonDark_MouseEnter(object sender, EventArgs e)
        {
            m_OrderControls.SubmitButton.BackColor = DataBlobAttribute.GetStatusColor();
            m_OrderControls.SubmitButton.TextColor = Color.White;
        }
        private void BuyButtonDark_MouseLeave(object sender, EventArgs e)
        {
            m_OrderControls.SubmitButton.BackColor = DialogHelpers.GetStateColor();
            m_OrderControls.SubmitButton.TextColor = Color.Black;
        }

        // Hover colors of the submit button for sell orders on a light theme
        private void SellButtonLight_MouseEnter(object sender, EventArgs e)
        {
            // The light and dark sell handlers likewise swap the accent and state colors between
            // Enter and Leave.
            m_OrderControls.SubmitButton.BackColor = DialogHelpers.GetAccentColor();
            m_OrderControls.SubmitButton.TextColor = Color.Black;
        }
        private void SellButtonLight_MouseLeave(object sender, EventArgs e)
        {
            m_OrderControls.SubmitButton.BackColor = DialogHelpers.GetStateColor();
            m_OrderControls.SubmitButton.TextColor = Color.White;
        }

        // Hover colors of the submit button for sell orders on a dark theme
        private void SellButtonDark_MouseEnter(object sender, EventArgs e)
        {
            m_OrderControls.SubmitButton.BackColor = DialogHelpers.GetStateColor();
            m_OrderControls.SubmitButton.TextColor = Color.White;
        }
        private void SellButtonDark_MouseLeave(object sender, EventArgs e)
        {
            m_OrderControls.SubmitButton.BackColor = DialogHelpers.GetAccentColor();
            m_OrderControls.SubmitButton.TextColor = Color.Black;
        }

        // Shows and redraws the bracket part once the control has been resized
        private void RefreshInnerPanel()
        {
            // Makes the bracket section visible in front of its siblings and repaints it and its
            // grid at once.
            m_ExpanableInnerPanel.Visible = true;
            m_ExpanableInnerPanel.BringToFront();
            m_ExpanableInnerPanel.Refresh();
            m_InnerContainer.Refresh();
        }
        #endregion Private methods
        #endregion Methods
        #region Properties

        public override double Price
        {
            get
            {
                var eBeeEdit = m_EdPrice.Value;
                // Zero or negative input falls back to the base price.
                if (eBeeEdit > double.Epsilon)
                    return eBeeEdit;
                return base.Price;
            }
        }
        /// <summary>
        /// A quantity of 0 or below falls back to the base quantity.
        /// </summary>
        public override double Quantity => m_EdQuantity.Value > 0 ? m_EdQuantity.Value : base.Quantity;
        /// <summary>
        /// Reads the stop-loss from the control held in QuantityInput, which the designer names
        /// m_BracketStopAmount.
        /// </summary>
        public override double BracketStopLossPriceAmount => m_OrderControls.QuantityInput.Value;
        public override double BracketTakeProfitPriceAmount => m_BracketProfitAmount.Value;
        public override BracketMode BracketMode
        {
            get
            {
                // A collapsed panel always reports Undefined, whatever mode is selected in the
                // combo box.
                if (!m_ExpandablePanel.Expanded)
                    return BracketMode.Undefined;
                return m_BracketMode.SelectedIndex == 0 ? BracketMode.Percentage : BracketMode.Absolute;
            }
        }
        #endregion Properties
        #region Fields
        private IContainer components;
        /// <summary>
        /// Its click runs RequestDeleteOrder; it is not the order submit button.
        /// </summary>
        internal ButtonX SubmitButton;
        internal Label PriceLabel;
        internal Label AccountLabel;
        internal Label QuantityLabel;
        private beeUI.beeTableLayoutPanel m_MainContainer;
        private ComboBoxEx m_CbAccount;
        private beeDoubleInput m_EdPrice;
        private IntegerInput m_EdQuantity;
        private ExpandablePanel m_ExpandablePanel;
        private PanelEx m_ExpanableInnerPanel;
        private beeUI.beeTableLayoutPanel m_InnerContainer;
        private Label m_LbStopLoss;
        private Label m_LbTakeProfit;
        private ComboBoxEx m_BracketMode;
        private beeDoubleInput m_BracketProfitAmount;
        private ComboBoxEx m_OrderType;
        /// <summary>
        /// Holds the shared form controls (submit button, title, status label, content panel and
        /// stop-loss input) together with the current selection and side. It is created in the
        /// constructor before any control exists.
        /// </summary>
        private NewOrderRequest.OrderFormControls m_OrderControls;

        #endregion Fields
    }
}
