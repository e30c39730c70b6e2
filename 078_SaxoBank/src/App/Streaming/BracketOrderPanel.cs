/*
 * Provides a small order-entry panel that lets the user pick an account, order type, price and
 * quantity and optionally attach stop-loss and take-profit brackets before submitting an order
 * through the base ChartOrderParameters. Most input controls live as fields of the
 * ctlAccountBalance1 object, which the constructor creates before InitializeComponent populates
 * it, and the overridden properties read their values straight from those controls. Initialize
 * must run before submitting, because it stores the symbol and side that OnSubmitClick uses to
 * round the price, check the brackets and sign the quantity. Expanding the brackets section
 * resizes the panel and switches BracketMode from None to FixedStep or Price, depending on the
 * mode combo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using AccountBalanceControls = SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.AccountBalanceControls;
using CtlAccountBalance = SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance;

namespace App.Streaming
{
    using SymbolSelection = DataFeed.SymbolSelection;
    internal sealed partial class BracketOrderPanel : DataFeed.ChartOrderParameters
    {
        /// <summary>
        /// Set by Initialize; read by OnSubmitClick for tick rounding and order creation, and by
        /// OnBracketModeChanged for the currency text. It stays null until Initialize runs.
        /// </summary>
        private SymbolSelection symbol;
        /// <summary>
        /// Set by Initialize. Buy and BuyToCover count as buying; Sell and SellShort as selling.
        /// This decides the button style, the default order type, the direction of the bracket
        /// checks and the sign of the submitted quantity.
        /// </summary>
        private Side side;
        internal ButtonX SubmitButton;
        internal System.Windows.Forms.Label LabelSymbol;
        internal System.Windows.Forms.Label LabelPrice;
        internal System.Windows.Forms.Label LabelQuantity;
        private beeUI.beeTableLayoutPanel tableLayout;
        private ButtonX orderButton;
        private ComboBoxEx accountCombo;
        private PanelEx bracketsPanel;
        private beeUI.beeTableLayoutPanel bracketsLayout;
        private System.Windows.Forms.Label orderTypeLabel;
        private ComboBoxEx orderTypeCombo;
        private AccountBalanceControls ctlAccountBalance1;

        /// <summary>
        /// Falls back to the base price when the input holds zero or less, since only values above
        /// Double.Epsilon count as entered.
        /// </summary>
        public override double Price
        {
            get { return ctlAccountBalance1.amountInput.Value > Double.Epsilon ? ctlAccountBalance1.amountInput.Value : base.Price; }
        }

        /// <summary>
        /// A count of zero or less falls back to the base quantity.
        /// </summary>
        public override double Quantity
        {
            get { return ctlAccountBalance1.countInput.Value > 0 ? ctlAccountBalance1.countInput.Value : base.Quantity; }
        }

        public override double BracketStopLossPriceAmount
        {
            get { return ctlAccountBalance1.balanceInput.Value; }
        }

        public override double BracketTakeProfitPriceAmount
        {
            get { return ctlAccountBalance1.marginInput.Value; }
        }

        /// <summary>
        /// Collapsed brackets always mean None. When expanded, the first mode entry (index 0) maps
        /// to FixedStep and any other index maps to Price, matching the order in which the
        /// constructor adds the two items.
        /// </summary>
        public override BracketMode BracketMode
        {
            get
            {
                if (ctlAccountBalance1.detailsPanel.Expanded)
                {
                    if (ctlAccountBalance1.currencyCombo.SelectedIndex == 0)
                        return BracketMode.FixedStep;
                    return BracketMode.Price;
                }
                return BracketMode.None;
            }
        }

        /// <summary>
        /// Builds the panel for one bank connection, fills the account and order-type lists, and
        /// installs the two bracket modes.
        /// </summary>
        public BracketOrderPanel(SaxoBank.SaxoBank reference)
        {
            // Must be created before InitializeComponent, which assigns the input controls into
            // this object's fields.
            ctlAccountBalance1 = new AccountBalanceControls();
            InitializeComponent();
            CreateControl();
            if (!IsHandleCreated)
                CreateHandle();

            // Reading Handle forces the window handle to exist. Control.BeginInvoke, used by
            // OnBracketsExpandedChanged, throws without one.
            IntPtr dummy = Handle;

            ctlAccountBalance1.bank = reference;

            // Each entry is added through an "as" cast, so an item that is not AccountDetails is
            // added as null. OnSubmitClick then rejects it as "no account".
            foreach (object acVar in ctlAccountBalance1.bank.accounts)
                accountCombo.Items.Add(acVar as SaxoBank.AccountDetails);
            if (accountCombo.Items.Count > 0)
                accountCombo.SelectedIndex = 0;

            orderTypeCombo.Items.Clear();
            // Every OrderType except MARKET is offered, because the panel always submits at an
            // entered price.
            foreach (DataFeed.OrderType order in Enum.GetValues(typeof(DataFeed.OrderType)))
                if (order != DataFeed.OrderType.MARKET)
                    orderTypeCombo.Items.Add(order);
            if (orderTypeCombo.Items.Count > 0)
                orderTypeCombo.SelectedIndex = 0;

            ctlAccountBalance1.currencyCombo.Items.Clear();
            ctlAccountBalance1.currencyCombo.Items.Add(new beeUI.ComboItem(SaxoBank.Resources.SaxoBank.LocalizedText01(), BracketMode.FixedStep));
            ctlAccountBalance1.currencyCombo.Items.Add(new beeUI.ComboItem(SaxoBank.Resources.SaxoBank.LocalizedText02(), BracketMode.Price));
            // Selecting index 1 (Price) raises SelectedIndexChanged, which InitializeComponent
            // wired to OnBracketModeChanged. That sets the Price-mode labels and zeroes both
            // bracket inputs.
            ctlAccountBalance1.currencyCombo.SelectedIndex = 1;

            ctlAccountBalance1.countInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            ctlAccountBalance1.countInput.ValueChanged += OnQuantityChanged;

            SetupDrag(new Control[] { LabelPrice, LabelSymbol, LabelQuantity, orderTypeLabel, ctlAccountBalance1.titleLabel, ctlAccountBalance1.valueLabel, ctlAccountBalance1.currencyLabel });

            ctlAccountBalance1.countInput.InputHorizontalAlignment = ctlAccountBalance1.amountInput.InputHorizontalAlignment = ctlAccountBalance1.balanceInput.InputHorizontalAlignment = ctlAccountBalance1.marginInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;

            SetQuantityShortcutsToControls(new IntegerInput[] { ctlAccountBalance1.countInput });
        }

        /// <summary>
        /// Loads one order proposal into the panel. It sets the price format and step, the
        /// quantity, the button style and text, the default order type, and whether the brackets
        /// section is expanded. The last parameter is the most recent price and is compared with
        /// the proposed price to pick the order type.
        /// </summary>
        public override void Initialize(SymbolSelection symbol, Side side, double price, double quantity, bool expandBrackets, double last)
        {
            this.symbol = symbol;
            this.side = side;
            ctlAccountBalance1.amountInput.Value = price;
            // The decimal-digit count drives an "F" format. For example, a result of 4 gives "F4",
            // showing 1.2345 with four decimals.
            int digits = CtlAccountBalance.CountDecimalDigits(price, '\u032B', 812);
            ctlAccountBalance1.amountInput.DisplayFormat = "F" + digits.ToString();
            if (ctlAccountBalance1.bank != null)
            {
                // When the bank reports a minimum tick, the price and both bracket inputs step by
                // that tick. A tick of zero or less keeps the increment of 1 set in
                // InitializeComponent.
                double minimumTick = ctlAccountBalance1.bank.GetMinTick(symbol, price);
                if (minimumTick > Double.Epsilon)
                {
                    ctlAccountBalance1.amountInput.Increment = ctlAccountBalance1.balanceInput.Increment = minimumTick;
                    ctlAccountBalance1.marginInput.Increment = minimumTick;
                }
            }
            // The sign is dropped and the fraction truncated, so -3.7 becomes 3. Direction is
            // carried by side, not by this count.
            ctlAccountBalance1.countInput.Value = (int)Math.Abs(quantity);

            // Style theme
            switch (this.side)
            {
                case Side.Buy:
                case Side.BuyToCover:
                    {
                        orderButton.ColorTable = eButtonColor.Flat;
                        var theme = StyleManager.MetroColorGeneratorParameters;
                        // A canvas luminance above 127 is treated as a light theme and anything
                        // else as dark. Each branch attaches its own pair of hover handlers.
                        if (calneVo.Extensions.Luminance(theme.CanvasColor) > 127)
                        {
                            orderButton.BackColor = AccountSelector.GetStatusColor(318, '\u0157');
                            orderButton.TextColor = AuthFlow.PickColor('\u0342', '\u0337');
                            orderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                            orderButton.MouseEnter += BuyButtonLightEnter;
                            orderButton.MouseLeave += BuyButtonLightLeave;
                        }
                        else
                        {
                            orderButton.BackColor = CtlAccountBalance.GetHighlightColor(755, 750);
                            orderButton.TextColor = SaxoBank.Resources.SaxoBank.GetDefaultColor(796, 787);
                            orderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                            orderButton.MouseEnter += BuyButtonDarkEnter;
                            orderButton.MouseLeave += BuyButtonDarkLeave;
                        }
                        orderButton.Text = SaxoBank.Resources.SaxoBank.LocalizedText07();
                        // A buy priced above the last trade becomes STOP, otherwise LIMIT. For
                        // example, price 101 with last 100 gives STOP, and price 99 gives LIMIT.
                        SetOrderTypeCombo(orderTypeCombo, price > last ? DataFeed.OrderType.STOP : DataFeed.OrderType.LIMIT);
                        break;
                    }
                case Side.Sell:
                case Side.SellShort:
                    {
                        orderButton.ColorTable = eButtonColor.Flat;
                        var theme = StyleManager.MetroColorGeneratorParameters;
                        if (calneVo.Extensions.Luminance(theme.CanvasColor) > 127)
                        {
                            orderButton.BackColor = Color.Maroon;
                            orderButton.TextColor = Color.White;
                            orderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                            orderButton.MouseEnter += SellButtonLightEnter;
                            orderButton.MouseLeave += SellButtonLightLeave;
                        }
                        else
                        {
                            orderButton.BackColor = Color.Coral;
                            orderButton.TextColor = Color.Black;
                            orderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                            orderButton.MouseEnter += SellButtonDarkEnter;
                            orderButton.MouseLeave += SellButtonDarkLeave;
                        }
                        // Mirror of the buy rule: a sell priced below the last trade becomes STOP,
                        // otherwise LIMIT.
                        SetOrderTypeCombo(orderTypeCombo, price < last ? DataFeed.OrderType.STOP : DataFeed.OrderType.LIMIT);
                        orderButton.Text = SaxoBank.Resources.SaxoBank.LocalizedText52();
                        break;
                    }
            }

            ctlAccountBalance1.detailsPanel.Expanded = expandBrackets;
            // Called directly so the panel size and bracket refresh follow the Expanded state just
            // assigned.
            OnBracketsExpandedChanged(null, null);
        }

        /// <summary>
        /// Handles the <see cref="DevComponents.DotNetBar.ButtonX.Click"/> event for the order submit button.
        /// Checks validity of inputs and account suitability before submitting request.
        /// </summary>
        private void OnSubmitClick(object sender, EventArgs e)
        {
            // With no order type selected, the combo is focused and nothing is submitted.
            if (!(orderTypeCombo.SelectedItem is DataFeed.OrderType))
            {
                orderTypeCombo.Focus();
                return;
            }

            SaxoBank.AccountDetails account = accountCombo.SelectedItem as SaxoBank.AccountDetails;
            if (account == null)
            {
                beeUI.beeDialogs.ShowTaskError(SaxoBank.Resources.SaxoBank.LocalizedText43(), SaxoBank.Resources.SaxoBank.LocalizedText23(), true, null);
                return;
            }

            // The price is rounded to the symbol's tick before the bracket checks, so the checks
            // compare against the value that is actually sent.
            m_Price = ctlAccountBalance1.bank.RoundTick(symbol, ctlAccountBalance1.amountInput.Value);
            m_Quantity = ctlAccountBalance1.countInput.Value;

            BracketMode mode = BracketMode.None;
            double stopLoss = 0;
            double takeProfit = 0;

            bool buying = side == Side.Buy || side == Side.BuyToCover;

            // Only Price mode is checked; FixedStep values pass through unvalidated. When
            // collapsed, mode stays None and both bracket values stay 0.
            if (ctlAccountBalance1.detailsPanel.Expanded)
            {
                mode = ctlAccountBalance1.currencyCombo.SelectedIndex == 0 ? BracketMode.FixedStep : BracketMode.Price;
                stopLoss = BracketStopLossPriceAmount;
                takeProfit = BracketTakeProfitPriceAmount;

                if (mode == BracketMode.Price)
                {
                    // Equal stop and target levels are rejected before the side-specific checks.
                    if (Math.Abs(stopLoss - takeProfit) < Double.Epsilon)
                    {
                        ctlAccountBalance1.balanceInput.Focus();
                        beeUI.beeDialogs.ShowTaskError(SaxoBank.Resources.SaxoBank.LocalizedText43(), SaxoBank.Resources.SaxoBank.LocalizedText24(), false, null);
                        return;
                    }

                    // A buy needs stop below price and target above it. At a price of 100, stop 98
                    // and target 103 pass, while a stop of 100 fails and focuses the stop input.
                    if (buying)
                    {
                        if (stopLoss >= m_Price)
                        {
                            ctlAccountBalance1.balanceInput.Focus();
                            beeUI.beeDialogs.ShowTaskError(SaxoBank.Resources.SaxoBank.LocalizedText43(), SaxoBank.Resources.SaxoBank.LocalizedText24(), false, null);
                            return;
                        }

                        if (takeProfit <= m_Price)
                        {
                            ctlAccountBalance1.marginInput.Focus();
                            beeUI.beeDialogs.ShowTaskError(SaxoBank.Resources.SaxoBank.LocalizedText43(), SaxoBank.Resources.SaxoBank.LocalizedText24(), false, null);
                            return;
                        }
                    }
                    else
                    {
                        // A sell needs stop above price and target below it, the reverse of the
                        // buy rule. Each failure focuses the offending input.
                        if (stopLoss <= m_Price)
                        {
                            ctlAccountBalance1.balanceInput.Focus();
                            beeUI.beeDialogs.ShowTaskError(SaxoBank.Resources.SaxoBank.LocalizedText43(), SaxoBank.Resources.SaxoBank.LocalizedText24(), false, null);
                            return;
                        }

                        if (takeProfit >= m_Price)
                        {
                            ctlAccountBalance1.marginInput.Focus();
                            beeUI.beeDialogs.ShowTaskError(SaxoBank.Resources.SaxoBank.LocalizedText43(), SaxoBank.Resources.SaxoBank.LocalizedText24(), false, null);
                            return;
                        }
                    }
                }
            }

            // Sell-side orders carry a negative quantity. For example, a count of 5 becomes -5.
            double quantity = buying ? ctlAccountBalance1.countInput.Value : -ctlAccountBalance1.countInput.Value;
            DataFeed.OrderType type = (DataFeed.OrderType)orderTypeCombo.SelectedItem;
            // The order is built from the tick-rounded m_Price used in the checks above.
            var order = ctlAccountBalance1.bank.GetDefaultOrder(symbol, quantity, m_Price, TickCache.TryGetLast(symbol), type);
            // A null order from the bank ends the submit without any message.
            if (order == null)
                return;

            // Brackets are always attached, with mode None and zero levels when the section is
            // collapsed.
            order.Brackets = new OrderBracketsInfo
            {
                Mode = mode,
                StopLoss = stopLoss,
                TakeProfit = takeProfit
            };
            order.BrokerParameters = account.GetBrokerOrderParameters();

            SubmitOrder(order);
        }

        /// <summary>
        /// Runs on SubmitButton clicks, as wired in InitializeComponent, and passes straight to the
        /// base CancelOrder.
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            CancelOrder();
        }

        /// <summary>
        /// Relabels the bracket inputs for the selected mode. FixedStep text includes the symbol
        /// currency, or "-" when there is no symbol or its currency is empty. Both inputs are reset
        /// to 0 because a value entered in one mode means something else in the other.
        /// </summary>
        private void OnBracketModeChanged(object sender, EventArgs e)
        {
            if (ctlAccountBalance1.currencyCombo.SelectedIndex == 0)
            {
                string result = String.Empty;
                if (symbol != null)
                    result = symbol.Currency;
                if (String.IsNullOrEmpty(result))
                    result = "-";

                ctlAccountBalance1.valueLabel.Text = String.Format(SaxoBank.Resources.SaxoBank.LocalizedText03(), result);
                ctlAccountBalance1.currencyLabel.Text = String.Format(SaxoBank.Resources.SaxoBank.LocalizedText05(), result);
            }
            else
            {
                ctlAccountBalance1.valueLabel.Text = SaxoBank.Resources.SaxoBank.LocalizedText04();
                ctlAccountBalance1.currencyLabel.Text = SaxoBank.Resources.SaxoBank.LocalizedText06();
            }
            ctlAccountBalance1.balanceInput.Value = 0.00;
            ctlAccountBalance1.marginInput.Value = 0.00;
        }

        /// <summary>
        /// Handles the brackets collapse/expand event.
        /// Resizes and repositions the control as needed.
        /// </summary>
        private void OnBracketsExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            // Collapsed height is 172 and expanded height is 256; the width stays 240.
            if (!ctlAccountBalance1.detailsPanel.Expanded)
            {
                Size = new Size(240, 172);
                return;
            }

            Size = new Size(240, 256);

            if (Parent != null)
            {
                // Keeps an 8-pixel gap above the parent's bottom edge. For example, with
                // Parent.Bottom 500, Top 300 and Height 256, the offset is -64, so the panel moves
                // up to Top 236. A non-negative offset leaves it in place.
                int offset = Parent.Bottom - Top - Height - 8;

                if (offset < 0)
                    Location = new Point(Left, Top + offset);
            }

            // Deferred so the brackets panel is shown and redrawn after the expand change has
            // finished processing.
            BeginInvoke(new MethodInvoker(RefreshBrackets));
        }

        private void RefreshBrackets()
        {
            bracketsPanel.Visible = true;
            bracketsPanel.SuspendLayout();
            bracketsPanel.Refresh();
            bracketsLayout.Refresh();
        }

        /// <summary>
        /// Hooked in the constructor to the count input, whose trigger is Immediate, so it runs on
        /// every edit rather than only when focus leaves.
        /// </summary>
        private void OnQuantityChanged(object sender, EventArgs e)
        {
            CodeMarkerAttribute.ResetVisualInput(ctlAccountBalance1.countInput, 474, 385);
        }

        /// <summary>
        /// The eight hover handlers come in Enter/Leave pairs for buy or sell in a light or dark
        /// theme. Initialize attaches the pair that matches the side and theme, and each handler
        /// sets the button's back and text colour.
        /// </summary>
        private void BuyButtonLightEnter(object sender, EventArgs e)
        {
            orderButton.BackColor = CtlAccountBalance.GetHighlightColor(74, 87);
            orderButton.TextColor = Color.Black;
        }

        private void BuyButtonLightLeave(object sender, EventArgs e)
        {
            orderButton.BackColor = AccountSelector.GetStatusColor(437, '\u01DC');
            orderButton.TextColor = Color.White;
        }

        private void BuyButtonDarkEnter(object sender, EventArgs e)
        {
            orderButton.BackColor = AccountSelector.GetStatusColor(116, '\u001D');
            orderButton.TextColor = Color.White;
        }

        private void BuyButtonDarkLeave(object sender, EventArgs e)
        {
            orderButton.BackColor = CtlAccountBalance.GetHighlightColor(731, 710);
            orderButton.TextColor = Color.Black;
        }

        private void SellButtonLightEnter(object sender, EventArgs e)
        {
            orderButton.BackColor = ComboBoxHelper.GetLightColor(226, 223);
            orderButton.TextColor = Color.Black;
        }

        private void SellButtonLightLeave(object sender, EventArgs e)
        {
            orderButton.BackColor = ComboBoxHelper.GetDarkColor(568, 512);
            orderButton.TextColor = Color.White;
        }

        private void SellButtonDarkEnter(object sender, EventArgs e)
        {
            orderButton.BackColor = ComboBoxHelper.GetDarkColor(1001, 977);
            orderButton.TextColor = Color.White;
        }

        private void SellButtonDarkLeave(object sender, EventArgs e)
        {
            orderButton.BackColor = ComboBoxHelper.GetLightColor(452, 505);
            orderButton.TextColor = Color.Black;
        }

        /// <summary>
        /// Disposes the component container held in ctlAccountBalance1 when disposing is true, then
        /// lets the base class release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && ctlAccountBalance1.components != null)
                ctlAccountBalance1.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree inside mainPanel. Rows 0 to 3 pair the three labels and the
        /// order-type label with the account combo, price, count and order-type inputs; row 4 holds
        /// the collapsible details panel with the bracket grid; row 5 holds both buttons. The
        /// wiring connects orderButton to OnSubmitClick, SubmitButton to OnCancelClick,
        /// detailsPanel.ExpandedChanged to OnBracketsExpandedChanged, and the mode combo to
        /// OnBracketModeChanged. It also starts the brackets collapsed and the count at 1.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BracketOrderPanel));
            this.SubmitButton = new ButtonX();
            this.LabelSymbol = new System.Windows.Forms.Label();
            this.LabelPrice = new System.Windows.Forms.Label();
            this.LabelQuantity = new System.Windows.Forms.Label();
            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.orderButton = new ButtonX();
            this.accountCombo = new ComboBoxEx();
            this.ctlAccountBalance1.amountInput = new beeUI.beeDoubleInput();
            this.ctlAccountBalance1.countInput = new IntegerInput();
            this.ctlAccountBalance1.detailsPanel = new ExpandablePanel();
            this.bracketsPanel = new PanelEx();
            this.bracketsLayout = new beeUI.beeTableLayoutPanel();
            this.ctlAccountBalance1.titleLabel = new System.Windows.Forms.Label();
            this.ctlAccountBalance1.valueLabel = new System.Windows.Forms.Label();
            this.ctlAccountBalance1.currencyLabel = new System.Windows.Forms.Label();
            this.ctlAccountBalance1.currencyCombo = new ComboBoxEx();
            this.ctlAccountBalance1.balanceInput = new beeUI.beeDoubleInput();
            this.ctlAccountBalance1.marginInput = new beeUI.beeDoubleInput();
            this.orderTypeLabel = new System.Windows.Forms.Label();
            this.orderTypeCombo = new ComboBoxEx();
            this.ctlAccountBalance1.mainPanel = new PanelEx();
            this.tableLayout.SuspendLayout();
            ((ISupportInitialize)this.ctlAccountBalance1.amountInput).BeginInit();
            ((ISupportInitialize)this.ctlAccountBalance1.countInput).BeginInit();
            this.ctlAccountBalance1.detailsPanel.SuspendLayout();
            this.bracketsPanel.SuspendLayout();
            this.bracketsLayout.SuspendLayout();
            ((ISupportInitialize)this.ctlAccountBalance1.balanceInput).BeginInit();
            ((ISupportInitialize)this.ctlAccountBalance1.marginInput).BeginInit();
            this.ctlAccountBalance1.mainPanel.SuspendLayout();
            this.SuspendLayout();

            this.SubmitButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.SubmitButton, "SubmitButton");
            this.SubmitButton.Name = "SubmitButton";
            this.SubmitButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.SubmitButton.Click += new EventHandler(this.OnCancelClick);

            resources.ApplyResources(this.LabelSymbol, "LabelSymbol");
            this.LabelSymbol.Name = "LabelSymbol";

            resources.ApplyResources(this.LabelPrice, "LabelPrice");
            this.LabelPrice.Name = "LabelPrice";

            resources.ApplyResources(this.LabelQuantity, "LabelQuantity");
            this.LabelQuantity.Name = "LabelQuantity";

            this.tableLayout.BackColor = GridPanelConfigurator.GetDefaultColor(265, 376);
            resources.ApplyResources(this.tableLayout, "tableLayout");
            this.tableLayout.Controls.Add(this.LabelPrice, 0, 0);
            this.tableLayout.Controls.Add(this.LabelQuantity, 0, 1);
            this.tableLayout.Controls.Add(this.LabelSymbol, 0, 2);
            this.tableLayout.Controls.Add(this.SubmitButton, 1, 5);
            this.tableLayout.Controls.Add(this.orderButton, 0, 5);
            this.tableLayout.Controls.Add(this.accountCombo, 1, 0);
            this.tableLayout.Controls.Add(this.ctlAccountBalance1.amountInput, 1, 1);
            this.tableLayout.Controls.Add(this.ctlAccountBalance1.countInput, 1, 2);
            this.tableLayout.Controls.Add(this.ctlAccountBalance1.detailsPanel, 0, 4);
            this.tableLayout.Controls.Add(this.orderTypeLabel, 0, 3);
            this.tableLayout.Controls.Add(this.orderTypeCombo, 1, 3);
            this.tableLayout.Name = "tableLayout";

            this.orderButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.orderButton, "orderButton");
            this.orderButton.Name = "orderButton";
            this.orderButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.orderButton.Click += new EventHandler(this.OnSubmitClick);

            this.accountCombo.DisplayMember = "Name";
            resources.ApplyResources(this.accountCombo, "accountCombo");
            this.accountCombo.DrawMode = DrawMode.OwnerDrawFixed;
            this.accountCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.accountCombo.FormattingEnabled = true;
            this.accountCombo.Name = "accountCombo";
            this.accountCombo.Style = eDotNetBarStyle.StyleManagerControlled;

            this.ctlAccountBalance1.amountInput.AutoSetDisplayFormat = true;
            this.ctlAccountBalance1.amountInput.AutoSetIncrement = false;
            this.ctlAccountBalance1.amountInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ctlAccountBalance1.amountInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.ctlAccountBalance1.amountInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.ctlAccountBalance1.amountInput.DisplayFormat = "0.00";
            resources.ApplyResources(this.ctlAccountBalance1.amountInput, "amountInput");
            this.ctlAccountBalance1.amountInput.Increment = 1D;
            this.ctlAccountBalance1.amountInput.Name = "amountInput";
            this.ctlAccountBalance1.amountInput.ShowUpDown = true;
            this.ctlAccountBalance1.amountInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;

            this.ctlAccountBalance1.countInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ctlAccountBalance1.countInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.ctlAccountBalance1.countInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.ctlAccountBalance1.countInput, "countInput");
            this.ctlAccountBalance1.countInput.Name = "countInput";
            this.ctlAccountBalance1.countInput.ShowUpDown = true;
            this.ctlAccountBalance1.countInput.Value = 1;

            this.ctlAccountBalance1.detailsPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.tableLayout.SetColumnSpan(this.ctlAccountBalance1.detailsPanel, 2);
            this.ctlAccountBalance1.detailsPanel.Controls.Add(this.bracketsPanel);
            this.ctlAccountBalance1.detailsPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.ctlAccountBalance1.detailsPanel, "detailsPanel");
            this.ctlAccountBalance1.detailsPanel.Expanded = false;
            this.ctlAccountBalance1.detailsPanel.ExpandedBounds = new Rectangle(7, 85, 226, 327);
            this.ctlAccountBalance1.detailsPanel.ExpandOnTitleClick = true;
            this.ctlAccountBalance1.detailsPanel.HideControlsWhenCollapsed = true;
            this.ctlAccountBalance1.detailsPanel.Name = "detailsPanel";
            this.ctlAccountBalance1.detailsPanel.Style.Alignment = StringAlignment.Center;
            this.ctlAccountBalance1.detailsPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.ctlAccountBalance1.detailsPanel.Style.Border = eBorderType.SingleLine;
            this.ctlAccountBalance1.detailsPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
            this.ctlAccountBalance1.detailsPanel.Style.GradientAngle = 90;
            this.ctlAccountBalance1.detailsPanel.TitleStyle.Alignment = StringAlignment.Center;
            this.ctlAccountBalance1.detailsPanel.TitleStyle.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.ctlAccountBalance1.detailsPanel.TitleStyle.Border = eBorderType.RaisedInner;
            this.ctlAccountBalance1.detailsPanel.TitleStyle.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.ctlAccountBalance1.detailsPanel.TitleStyle.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.ctlAccountBalance1.detailsPanel.TitleStyle.GradientAngle = 90;
            this.ctlAccountBalance1.detailsPanel.ExpandedChanged += new ExpandChangeEventHandler(this.OnBracketsExpandedChanged);

            this.bracketsPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.bracketsPanel.Controls.Add(this.bracketsLayout);
            this.bracketsPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.bracketsPanel, "bracketsPanel");
            this.bracketsPanel.Name = "bracketsPanel";
            this.bracketsPanel.Style.Alignment = StringAlignment.Center;
            this.bracketsPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.bracketsPanel.Style.Border = eBorderType.SingleLine;
            this.bracketsPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.bracketsPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.bracketsPanel.Style.GradientAngle = 90;

            this.bracketsLayout.BackColor = GridPanelConfigurator.GetDefaultColor(464, 417);
            resources.ApplyResources(this.bracketsLayout, "bracketsLayout");
            this.bracketsLayout.Controls.Add(this.ctlAccountBalance1.titleLabel, 0, 0);
            this.bracketsLayout.Controls.Add(this.ctlAccountBalance1.valueLabel, 0, 1);
            this.bracketsLayout.Controls.Add(this.ctlAccountBalance1.currencyLabel, 0, 2);
            this.bracketsLayout.Controls.Add(this.ctlAccountBalance1.currencyCombo, 1, 0);
            this.bracketsLayout.Controls.Add(this.ctlAccountBalance1.balanceInput, 1, 1);
            this.bracketsLayout.Controls.Add(this.ctlAccountBalance1.marginInput, 1, 2);
            this.bracketsLayout.Name = "bracketsLayout";

            resources.ApplyResources(this.ctlAccountBalance1.titleLabel, "titleLabel");
            this.ctlAccountBalance1.titleLabel.Name = "titleLabel";

            resources.ApplyResources(this.ctlAccountBalance1.valueLabel, "valueLabel");
            this.ctlAccountBalance1.valueLabel.Name = "valueLabel";

            resources.ApplyResources(this.ctlAccountBalance1.currencyLabel, "currencyLabel");
            this.ctlAccountBalance1.currencyLabel.Name = "currencyLabel";

            this.ctlAccountBalance1.currencyCombo.DisplayMember = "Text";
            resources.ApplyResources(this.ctlAccountBalance1.currencyCombo, "currencyCombo");
            this.ctlAccountBalance1.currencyCombo.DrawMode = DrawMode.OwnerDrawFixed;
            this.ctlAccountBalance1.currencyCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctlAccountBalance1.currencyCombo.FormattingEnabled = true;
            this.ctlAccountBalance1.currencyCombo.Name = "currencyCombo";
            this.ctlAccountBalance1.currencyCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            this.ctlAccountBalance1.currencyCombo.SelectedIndexChanged += new EventHandler(this.OnBracketModeChanged);

            this.ctlAccountBalance1.balanceInput.AutoSetDisplayFormat = true;
            this.ctlAccountBalance1.balanceInput.AutoSetIncrement = false;
            this.ctlAccountBalance1.balanceInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ctlAccountBalance1.balanceInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.ctlAccountBalance1.balanceInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.ctlAccountBalance1.balanceInput.DisplayFormat = "0.00";
            resources.ApplyResources(this.ctlAccountBalance1.balanceInput, "balanceInput");
            this.ctlAccountBalance1.balanceInput.Increment = 1D;
            this.ctlAccountBalance1.balanceInput.Name = "balanceInput";
            this.ctlAccountBalance1.balanceInput.ShowUpDown = true;
            this.ctlAccountBalance1.balanceInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;

            this.ctlAccountBalance1.marginInput.AutoSetDisplayFormat = true;
            this.ctlAccountBalance1.marginInput.AutoSetIncrement = false;
            this.ctlAccountBalance1.marginInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ctlAccountBalance1.marginInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.ctlAccountBalance1.marginInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.ctlAccountBalance1.marginInput.DisplayFormat = "0.00";
            resources.ApplyResources(this.ctlAccountBalance1.marginInput, "marginInput");
            this.ctlAccountBalance1.marginInput.Increment = 1D;
            this.ctlAccountBalance1.marginInput.Name = "marginInput";
            this.ctlAccountBalance1.marginInput.ShowUpDown = true;
            this.ctlAccountBalance1.marginInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;

            resources.ApplyResources(this.orderTypeLabel, "orderTypeLabel");
            this.orderTypeLabel.Name = "orderTypeLabel";

            this.orderTypeCombo.DisplayMember = "Name";
            resources.ApplyResources(this.orderTypeCombo, "orderTypeCombo");
            this.orderTypeCombo.DrawMode = DrawMode.OwnerDrawFixed;
            this.orderTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.orderTypeCombo.FormattingEnabled = true;
            this.orderTypeCombo.Name = "orderTypeCombo";
            this.orderTypeCombo.Style = eDotNetBarStyle.StyleManagerControlled;

            this.ctlAccountBalance1.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.ctlAccountBalance1.mainPanel.Controls.Add(this.tableLayout);
            this.ctlAccountBalance1.mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.ctlAccountBalance1.mainPanel, "mainPanel");
            this.ctlAccountBalance1.mainPanel.Name = "mainPanel";
            this.ctlAccountBalance1.mainPanel.Style.Alignment = StringAlignment.Center;
            this.ctlAccountBalance1.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.ctlAccountBalance1.mainPanel.Style.Border = eBorderType.SingleLine;
            this.ctlAccountBalance1.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.ctlAccountBalance1.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.ctlAccountBalance1.mainPanel.Style.GradientAngle = 90;

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ctlAccountBalance1.mainPanel);
            this.Name = "BracketOrderPanel";
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            ((ISupportInitialize)this.ctlAccountBalance1.amountInput).EndInit();
            ((ISupportInitialize)this.ctlAccountBalance1.countInput).EndInit();
            this.ctlAccountBalance1.detailsPanel.ResumeLayout(false);
            this.bracketsPanel.ResumeLayout(false);
            this.bracketsLayout.ResumeLayout(false);
            this.bracketsLayout.PerformLayout();
            ((ISupportInitialize)this.ctlAccountBalance1.balanceInput).EndInit();
            ((ISupportInitialize)this.ctlAccountBalance1.marginInput).EndInit();
            this.ctlAccountBalance1.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Groups a bank reference, a grid and one column as plain fields with no behaviour.
        /// </summary>
        internal sealed class GridContext
        {
            internal SaxoBank.SaxoBank Account;
            internal beeUI.beeSuperGrid Grid;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn Column;

            internal GridContext()
            {
            }
        }

        /// <summary>
        /// Holds three text fields with no behaviour.
        /// </summary>
        internal sealed class LabelTexts
        {
            internal string Header;
            internal string Caption;
            internal string Description;

            internal LabelTexts()
            {
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime choose the field order, so this struct has no fixed
        /// memory layout for interop.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct GridComponents
        {
            internal IContainer Components;
            internal beeUI.beeSuperGrid Grid;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn NameColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn ValueColumn;
        }
    }
}
