/*
 * Implements an order ticket that collects an account, order type, price, volume and optional
 * stop-loss/take-profit brackets, then builds an order request and hands it to the inherited
 * SubmitOrder. The constructor fills the account, order-type and bracket-mode combos from the
 * provider. Initialize must run next: it stores the symbol and side that the submit handler reads,
 * and it styles the action button for buying or selling. Expanding or collapsing the bracket panel
 * resizes the form and, when needed, moves it up so it stays inside its parent.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.SymbolSelection
{
    internal sealed class OrderTicketForm : ChartOrderParameters
    {
        /// <summary>
        /// Assigned in the constructor and enumerated there at once, so it must be non-null. It
        /// also supplies tick size, tick rounding and the default order request.
        /// </summary>
        private SaxoBank.SaxoBank Provider;

        private IContainer components;

        internal ButtonX cancelButton;

        internal System.Windows.Forms.Label symbolLabel;

        internal System.Windows.Forms.Label balanceLabel;

        internal System.Windows.Forms.Label sideLabel;

        private beeTableLayoutPanel tblMain;

        private ButtonX cmdLimitOrder;

        private PanelEx pnlMain;

        private ExpandablePanel pnlBrackets;

        private beeTableLayoutPanel tblBrackets;

        private System.Windows.Forms.Label lblBracketMode;

        private System.Windows.Forms.Label lblStopLoss;

        private ComboBoxEx cboBracketMode;

        private beeDoubleInput numBracketSLValue;

        private System.Windows.Forms.Label lblOrderType;

        private ComboBoxEx cboOrderAccount;

        private beeDoubleInput numOrderPrice;

        private IntegerInput numVolumeEntry;

        private PanelEx pnlBracketsContainer;

        private System.Windows.Forms.Label lblTakeProfit;

        private beeDoubleInput numBracketPTValue;

        private ComboBoxEx cboOrderType;

        /// <summary>
        /// Both are set only by Initialize and read by cmdLimitOrder_Click, so Initialize must run
        /// before the ticket can submit.
        /// </summary>
        private DataFeed.SymbolSelection selectedSymbol;

        private Side orderSide;

        public override double Price
        {
            get
            {
                double result = numOrderPrice.Value;
                double num = result;
                // 5E-324 is the smallest positive double, so any positive input wins. Zero or a
                // negative value falls back to base.Price, e.g. 0.0 returns base.Price and 1.2345
                // returns 1.2345.
                return (!(num > 5E-324)) ? base.Price : result;
            }
        }

        public override double Quantity
        {
            get
            {
                int num = numVolumeEntry.Value;
                // A volume of zero or less falls back to base.Quantity rather than reporting an
                // empty order.
                if (num <= 0)
                {
                    return base.Quantity;
                }
                double result = num;
                return result;
            }
        }

        public override double BracketStopLossPriceAmount
        {
            get
            {
                // Returned raw with no tick rounding; it is read as a currency amount or as a
                // price depending on BracketMode.
                double value = numBracketSLValue.Value;
                return value;
            }
        }

        public override double BracketTakeProfitPriceAmount
        {
            get
            {
                double value = numBracketPTValue.Value;
                return value;
            }
        }

        public override BracketMode BracketMode
        {
            get
            {
                // A collapsed panel means no brackets whatever the combo shows. Index 0 maps to
                // Amount because the constructor adds Amount first.
                if (!pnlBrackets.Expanded)
                {
                    return BracketMode.None;
                }
                return (cboBracketMode.SelectedIndex == 0) ? BracketMode.Amount : BracketMode.Price;
            }
        }

        public OrderTicketForm(SaxoBank.SaxoBank c)
        {
            // The window handle is forced into existence here so that the later BeginInvoke in
            // BracketModeExpanded_Changed has a handle to post to; Control.BeginInvoke fails
            // without one.
            InitializeComponent();
            PerformLayout();
            if (!base.IsHandleCreated)
            {
                CreateHandle();
            }
            _ = base.Handle;
            Provider = c;
            foreach (object account in Provider.Accounts)
            {
                // The submit handler casts the selected item back to AccountDetails, and without a
                // selection nothing is submitted.
                cboOrderAccount.Items.Add(account as SaxoBank.AccountDetails);
            }
            if (cboOrderAccount.Items.Count > 0)
            {
                cboOrderAccount.SelectedIndex = 0;
            }
            cboOrderType.Items.Clear();
            // Every OrderType except OCO is offered, in enum order. The first entry stays selected
            // only until Initialize picks Limit or StopLimit.
            foreach (OrderType value in typeof(OrderType).GetEnumValues())
            {
                if (value != OrderType.OCO)
                {
                    cboOrderType.Items.Add(value);
                }
            }
            if (cboOrderType.Items.Count > 0)
            {
                cboOrderType.SelectedIndex = 0;
            }
            cboBracketMode.Items.Clear();
            // Insertion order matters: index 0 is treated as Amount both in the BracketMode getter
            // and in the submit handler.
            cboBracketMode.Items.Add(new beeUI.ComboItem(SaxoBank.Resources.SaxoBank.AmountStr(), BracketMode.Amount));
            cboBracketMode.Items.Add(new beeUI.ComboItem(SaxoBank.Resources.SaxoBank.PriceStr(), BracketMode.Price));
            // Selecting Price raises SelectedIndexChanged, which was wired in InitializeComponent,
            // so the labels are set and both bracket inputs start at zero.
            cboBracketMode.SelectedIndex = 1;
            // With RawText, ValueChanged fires while typing instead of only on commit.
            numVolumeEntry.ValueChangedTrigger = eTriggerType.RawText;
            numVolumeEntry.ValueChanged += numVolumeEntry_ValueChanged;
            SetupDrag(balanceLabel, symbolLabel, sideLabel, lblOrderType, lblBracketMode, lblStopLoss, lblTakeProfit);
            numVolumeEntry.InputHorizontalAlignment = eHorizontalAlignment.Right;
            numOrderPrice.InputHorizontalAlignment = eHorizontalAlignment.Right;
            numBracketSLValue.InputHorizontalAlignment = eHorizontalAlignment.Right;
            numBracketPTValue.InputHorizontalAlignment = eHorizontalAlignment.Right;
            SetQuantityShortcutsToControls(numVolumeEntry);
        }

        private static bool IsBuySide(Side side)
        {
            // Buy, Cover and CloseSell count as buying. Every other side is handled as selling for
            // button colors, the order-type default, the bracket checks and the sign of the
            // quantity.
            return side == Side.Buy || side == Side.Cover || side == Side.CloseSell;
        }

        public override void Initialize(DataFeed.SymbolSelection symbol, Side side, double price, double quantity, bool show_bracketing, double last_price)
        {
            selectedSymbol = symbol;
            orderSide = side;
            numOrderPrice.Value = price;
            // The display precision follows the decimal digits of the incoming price and is
            // appended to the format prefix.
            int decimalPlaces = AccountTabsControl.GetDecimalDigits(price, 758, 641);
            numOrderPrice.DisplayFormat = ArgumentChecks.DecodeText(null, 1832063398, 1, null) + decimalPlaces.ToString();
            if (Provider != null)
            {
                double minTick = Provider.GetMinTick(symbol, price);
                // Only a positive tick replaces the 1.0 increments set by the designer. All three
                // inputs share it, so an up/down step moves the price and both brackets by exactly
                // one tick.
                if (minTick > 5E-324)
                {
                    numOrderPrice.Increment = (numBracketSLValue.Increment = (numBracketPTValue.Increment = minTick));
                }
            }
            // The sign is dropped because the side carries direction, and the cast truncates, e.g.
            // -2.7 becomes 2.
            numVolumeEntry.Value = (int)Math.Abs(quantity);
            cmdLimitOrder.ColorTable = eButtonColor.Flat;
            // A canvas luminance above 127 counts as light, and that choice picks the base colors
            // and the hover handlers.
            bool lightCanvas = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127;
            if (IsBuySide(side))
            {
                if (lightCanvas)
                {
                    cmdLimitOrder.BackColor = BenchmarkInstrumentPanel.PickColor(612, 546);
                    cmdLimitOrder.TextColor = NotBookedDetailsPanel.ResolveColor('ʢ', 'ʔ');
                    cmdLimitOrder.HotTrackingStyle = eHotTrackingStyle.Color;
                    cmdLimitOrder.MouseEnter += cmdBuyLight_MouseEnter;
                    cmdLimitOrder.MouseLeave += cmdBuyLight_MouseLeave;
                }
                else
                {
                    cmdLimitOrder.BackColor = BenchmarkInstrumentPanel.PickColor(598, 529);
                    cmdLimitOrder.TextColor = AccountDetailsPanel.PickColor(407, 412);
                    cmdLimitOrder.HotTrackingStyle = eHotTrackingStyle.Color;
                    cmdLimitOrder.MouseEnter += cmdBuyDark_MouseEnter;
                    cmdLimitOrder.MouseLeave += cmdBuyDark_MouseLeave;
                }
                cmdLimitOrder.Text = SaxoBank.Resources.SaxoBank.BuyStr();
                // For a buy, a price above the last trade defaults to StopLimit, otherwise Limit,
                // e.g. last 100 with price 101 gives StopLimit and with 99 gives Limit.
                ChartOrderParameters.SetOrderTypeCombo(cboOrderType, (price > last_price) ? OrderType.StopLimit : OrderType.Limit);
            }
            else
            {
                if (lightCanvas)
                {
                    cmdLimitOrder.BackColor = Color.Maroon;
                    cmdLimitOrder.TextColor = Color.White;
                    cmdLimitOrder.HotTrackingStyle = eHotTrackingStyle.Color;
                    cmdLimitOrder.MouseEnter += cmdSellLight_MouseEnter;
                    cmdLimitOrder.MouseLeave += cmdSellLight_MouseLeave;
                }
                else
                {
                    cmdLimitOrder.BackColor = Color.Coral;
                    cmdLimitOrder.TextColor = Color.Black;
                    cmdLimitOrder.HotTrackingStyle = eHotTrackingStyle.Color;
                    cmdLimitOrder.MouseEnter += cmdSellDark_MouseEnter;
                    cmdLimitOrder.MouseLeave += cmdSellDark_MouseLeave;
                }
                cmdLimitOrder.Text = SaxoBank.Resources.SaxoBank.SellStr();
                // This mirrors the buy rule: with last 100, a sell at 99 gives StopLimit and a
                // sell at 101 gives Limit.
                ChartOrderParameters.SetOrderTypeCombo(cboOrderType, (price < last_price) ? OrderType.StopLimit : OrderType.Limit);
            }
            pnlBrackets.Expanded = show_bracketing;
            // Called directly so the size and position are applied even if the Expanded setter
            // raises no change event.
            BracketModeExpanded_Changed(null, null);
        }

        private void ShowBracketError(Control control)
        {
            // Focus moves to the offending input first, so the user lands on it after dismissing
            // the error.
            control.Focus();
            beeDialogs.ShowTaskError(SaxoBank.Resources.SaxoBank.OrderStr(), SaxoBank.Resources.SaxoBank.InvalidBracketStr(), false, null);
        }

        private void cmdLimitOrder_Click(object sender, EventArgs e)
        {
            // This check also protects the unconditional cast of SelectedItem further down.
            if (!(cboOrderType.SelectedItem is OrderType))
            {
                cboOrderType.Focus();
                return;
            }
            SaxoBank.AccountDetails accountDetails = cboOrderAccount.SelectedItem as SaxoBank.AccountDetails;
            if (accountDetails == null)
            {
                return;
            }
            // The price is rounded to the symbol's tick and stored in the inherited field, and the
            // bracket checks below compare against this rounded value, not the typed one.
            m_Price = Provider.RoundTick(selectedSymbol, numOrderPrice.Value);
            m_Quantity = numVolumeEntry.Value;
            BracketMode bracketMode = BracketMode.None;
            double num = 0.0;
            double num2 = 0.0;
            bool buying = IsBuySide(orderSide);
            if (pnlBrackets.Expanded)
            {
                bracketMode = (cboBracketMode.SelectedIndex == 0) ? BracketMode.Amount : BracketMode.Price;
                num = BracketStopLossPriceAmount;
                num2 = BracketTakeProfitPriceAmount;
                if (bracketMode == BracketMode.Price)
                {
                    // Only Price mode is validated, and identical stop and target values are
                    // rejected. For a buy at 100, stop 99 with target 101 passes, but stop 100 or
                    // target 100 fails. For a sell the sides flip: the stop must be above and the
                    // target below. Amount mode values pass unchecked.
                    if (Math.Abs(num - num2) < double.Epsilon)
                    {
                        ShowBracketError(numBracketSLValue);
                        return;
                    }
                    if (buying)
                    {
                        if (num >= m_Price)
                        {
                            ShowBracketError(numBracketSLValue);
                            return;
                        }
                        if (num2 <= m_Price)
                        {
                            ShowBracketError(numBracketPTValue);
                            return;
                        }
                    }
                    else
                    {
                        if (num <= m_Price)
                        {
                            ShowBracketError(numBracketSLValue);
                            return;
                        }
                        if (num2 >= m_Price)
                        {
                            ShowBracketError(numBracketPTValue);
                            return;
                        }
                    }
                }
            }
            // Direction is encoded in the sign, e.g. a volume of 5 on a sell side becomes -5.
            double quantity = buying ? numVolumeEntry.Value : -numVolumeEntry.Value;
            OrderType orderType = (OrderType)cboOrderType.SelectedItem;
            // This passes the tick-rounded m_Price used in the checks above. Any result other than
            // an OrderRequest, including null, ends in a generic error and nothing is submitted.
            object order_type = Provider.GetDefaultOrder(selectedSymbol, quantity, m_Price, TickCache.TryGetLast(selectedSymbol), orderType);
            if (!(order_type is OrderRequest))
            {
                beeDialogs.ShowTaskError(SaxoBank.Resources.SaxoBank.OrderStr(), SaxoBank.Resources.SaxoBank.UnknownErrorStr(), true, null);
                return;
            }
            (order_type as OrderRequest).Brackets = new OrderBracketsInfo
            {
                Mode = bracketMode,
                StopLoss = num,
                TakeProfit = num2
            };
            (order_type as OrderRequest).BrokerParameters = accountDetails.GetBrokerOrderParameters();
            // Brackets are attached even when the mode is None, with both values 0, and the broker
            // parameters always come from the selected account.
            SubmitOrder(order_type as OrderRequest);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            CancelOrder();
        }

        private void cboBracketMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Amount labels name the symbol's currency. A fallback text replaces it when no symbol
            // is set or the currency is empty.
            if (cboBracketMode.SelectedIndex == 0)
            {
                string text = WaitForm.DecodeCachedName(1220341990, 5, 12);
                if (selectedSymbol != null)
                {
                    text = selectedSymbol.Currency;
                }
                if (string.IsNullOrEmpty(text))
                {
                    text = WaitForm.DecodeCachedName(1220341984, 3, 9);
                }
                lblStopLoss.Text = string.Format(SaxoBank.Resources.SaxoBank.StopLossAmountStr(), text);
                lblTakeProfit.Text = string.Format(SaxoBank.Resources.SaxoBank.TakeProfitAmountStr(), text);
            }
            else
            {
                lblStopLoss.Text = SaxoBank.Resources.SaxoBank.StopLossPriceStr();
                lblTakeProfit.Text = SaxoBank.Resources.SaxoBank.TakeProfitPriceStr();
            }
            // Both values reset on every mode switch, because an amount typed in one mode is
            // meaningless as a price in the other.
            numBracketSLValue.Value = 0.0;
            numBracketPTValue.Value = 0.0;
        }

        private void BracketModeExpanded_Changed(object sender, ExpandedChangeEventArgs e)
        {
            if (!pnlBrackets.Expanded)
            {
                // The collapsed and expanded heights are fixed at 172 and 256 client pixels, both
                // 240 wide.
                base.ClientSize = new Size(240, 172);
                return;
            }
            base.ClientSize = new Size(240, 256);
            if (base.Parent == null)
            {
                return;
            }
            // This computes the overflow past the parent's bottom, keeping an 8-pixel margin. For
            // example, with a parent height of 600, Top 400 and Height 290, the result is -98, so
            // the form moves up 98 pixels.
            int num = base.Parent.Height - base.Top - base.Height - 8;
            if (num < 0)
            {
                base.Location = new Point(base.Left, base.Top + num);
            }
            // Deferred through the message queue so the bracket container is laid out and
            // repainted after the panel finishes expanding.
            BeginInvoke(new MethodInvoker(SetupBracketDisplay));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two-column grid: labels in column 0 and inputs in column 1, the bracket panel
        /// spanning both columns in row 4, and the buttons in row 5. The volume starts at 1,
        /// increments start at 1.0 and the bracket panel starts collapsed. The event handlers are
        /// wired here, before the constructor sets any values.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(OrderTicketForm));
            cancelButton = new ButtonX();
            symbolLabel = new System.Windows.Forms.Label();
            balanceLabel = new System.Windows.Forms.Label();
            sideLabel = new System.Windows.Forms.Label();
            tblMain = new beeTableLayoutPanel();
            cmdLimitOrder = new ButtonX();
            cboOrderAccount = new ComboBoxEx();
            numOrderPrice = new beeDoubleInput();
            numVolumeEntry = new IntegerInput();
            pnlBrackets = new ExpandablePanel();
            pnlBracketsContainer = new PanelEx();
            tblBrackets = new beeTableLayoutPanel();
            lblBracketMode = new System.Windows.Forms.Label();
            lblStopLoss = new System.Windows.Forms.Label();
            lblTakeProfit = new System.Windows.Forms.Label();
            cboBracketMode = new ComboBoxEx();
            numBracketSLValue = new beeDoubleInput();
            numBracketPTValue = new beeDoubleInput();
            lblOrderType = new System.Windows.Forms.Label();
            cboOrderType = new ComboBoxEx();
            pnlMain = new PanelEx();
            tblMain.SuspendLayout();
            ((ISupportInitialize)numOrderPrice).BeginInit();
            ((ISupportInitialize)numVolumeEntry).BeginInit();
            pnlBrackets.SuspendLayout();
            pnlBracketsContainer.SuspendLayout();
            tblBrackets.SuspendLayout();
            ((ISupportInitialize)numBracketSLValue).BeginInit();
            ((ISupportInitialize)numBracketPTValue).BeginInit();
            pnlMain.SuspendLayout();
            SuspendLayout();
            cancelButton.AccessibleRole = AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(cancelButton, ControlUtilities.DecodeText(0, 1392412970, null));
            cancelButton.Name = ControlUtilities.DecodeText(1, 1392412971, null);
            cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            cancelButton.Click += cmdCancel_Click;
            componentResourceManager.ApplyResources(symbolLabel, LogFactory.DecodeText(970212616, null, 3, 9));
            symbolLabel.Name = LogFactory.DecodeText(970212623, null, 4, 3);
            componentResourceManager.ApplyResources(balanceLabel, WaitForm.DecodeCachedName(1220343268, 0, 15));
            balanceLabel.Name = WaitForm.DecodeCachedName(1220343268, 0, 2);
            componentResourceManager.ApplyResources(sideLabel, ArgumentChecks.DecodeName(28819220, 3, '\u0090', null));
            sideLabel.Name = ArgumentChecks.DecodeName(28819222, 1, '\u008A', null);
            tblMain.BackColor = BenchmarkInstrumentPanel.PickColor(732, 660);
            componentResourceManager.ApplyResources(tblMain, LogFactory.DecodeText(970213336, null, 0, 24));
            tblMain.Controls.Add(balanceLabel, 0, 0);
            tblMain.Controls.Add(sideLabel, 0, 1);
            tblMain.Controls.Add(symbolLabel, 0, 2);
            tblMain.Controls.Add(cancelButton, 1, 5);
            tblMain.Controls.Add(cmdLimitOrder, 0, 5);
            tblMain.Controls.Add(cboOrderAccount, 1, 0);
            tblMain.Controls.Add(numOrderPrice, 1, 1);
            tblMain.Controls.Add(numVolumeEntry, 1, 2);
            tblMain.Controls.Add(pnlBrackets, 0, 4);
            tblMain.Controls.Add(lblOrderType, 0, 3);
            tblMain.Controls.Add(cboOrderType, 1, 3);
            tblMain.Name = LogFactory.DecodeText(970213342, null, 6, 6);
            cmdLimitOrder.AccessibleRole = AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(cmdLimitOrder, GridRowBuilder.DecodeString(1287552298, 5, 'Ü'));
            cmdLimitOrder.Name = GridRowBuilder.DecodeString(1287552295, 8, '\u0006');
            cmdLimitOrder.Style = eDotNetBarStyle.StyleManagerControlled;
            cmdLimitOrder.Click += cmdLimitOrder_Click;
            cboOrderAccount.DisplayMember = AccountDetailsPanel.DecodeString(23, typeof(SaxoBank.SettlementStyle), 213688623, 0);
            componentResourceManager.ApplyResources(cboOrderAccount, WaitForm.DecodeCachedName(1220342009, 6, 11));
            cboOrderAccount.DrawMode = DrawMode.OwnerDrawFixed;
            cboOrderAccount.DropDownStyle = ComboBoxStyle.DropDownList;
            cboOrderAccount.FormattingEnabled = true;
            cboOrderAccount.Name = WaitForm.DecodeCachedName(1220342011, 4, 12);
            cboOrderAccount.Style = eDotNetBarStyle.StyleManagerControlled;
            numOrderPrice.AutoSetDisplayFormat = true;
            numOrderPrice.AutoSetIncrement = false;
            numOrderPrice.BackgroundStyle.Class = WaitForm.DecodeCachedText(234861145, '\u001B', 8, 14);
            numOrderPrice.BackgroundStyle.CornerType = eCornerType.Square;
            numOrderPrice.ButtonFreeText.Shortcut = eShortcut.F2;
            numOrderPrice.DisplayFormat = WaitForm.DecodeCachedName(1220342006, 2, 0);
            componentResourceManager.ApplyResources(numOrderPrice, ControlUtilities.DecodeText(1, 1392414185, null));
            numOrderPrice.Increment = 1.0;
            numOrderPrice.Name = ControlUtilities.DecodeText(7, 1392414191, null);
            numOrderPrice.ShowUpDown = true;
            numOrderPrice.ValueChangedTrigger = eTriggerType.RawText;
            numVolumeEntry.BackgroundStyle.Class = WaitForm.DecodeCachedText(234861145, '\u0096', 8, 13);
            numVolumeEntry.BackgroundStyle.CornerType = eCornerType.Square;
            numVolumeEntry.ButtonFreeText.Shortcut = eShortcut.F2;
            componentResourceManager.ApplyResources(numVolumeEntry, ControlUtilities.DecodeText(3, 1392414190, null));
            numVolumeEntry.Name = ControlUtilities.DecodeText(7, 1392414186, null);
            numVolumeEntry.ShowUpDown = true;
            numVolumeEntry.Value = 1;
            pnlBrackets.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            tblMain.SetColumnSpan(pnlBrackets, 2);
            pnlBrackets.Controls.Add(pnlBracketsContainer);
            pnlBrackets.DisabledBackColor = Color.Empty;
            componentResourceManager.ApplyResources(pnlBrackets, ControlUtilities.DecodeTextCached(6, null, 498817701));
            pnlBrackets.Expanded = false;
            pnlBrackets.ExpandedBounds = new Rectangle(7, 85, 226, 327);
            pnlBrackets.ExpandOnTitleClick = true;
            pnlBrackets.HideControlsWhenCollapsed = true;
            pnlBrackets.Name = ControlUtilities.DecodeTextCached(3, null, 498817696);
            pnlBrackets.Style.Alignment = StringAlignment.Center;
            pnlBrackets.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlBrackets.Style.Border = eBorderType.SingleLine;
            pnlBrackets.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
            pnlBrackets.Style.GradientAngle = 90;
            pnlBrackets.TitleStyle.Alignment = StringAlignment.Center;
            pnlBrackets.TitleStyle.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlBrackets.TitleStyle.Border = eBorderType.RaisedInner;
            pnlBrackets.TitleStyle.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlBrackets.TitleStyle.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlBrackets.TitleStyle.GradientAngle = 90;
            pnlBrackets.ExpandedChanged += BracketModeExpanded_Changed;
            pnlBracketsContainer.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlBracketsContainer.Controls.Add(tblBrackets);
            pnlBracketsContainer.DisabledBackColor = Color.Empty;
            componentResourceManager.ApplyResources(pnlBracketsContainer, ArgumentChecks.DecodeText(null, 1832063396, 7, null));
            pnlBracketsContainer.Name = ArgumentChecks.DecodeText(null, 1832063394, 1, null);
            pnlBracketsContainer.Style.Alignment = StringAlignment.Center;
            pnlBracketsContainer.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlBracketsContainer.Style.Border = eBorderType.SingleLine;
            pnlBracketsContainer.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlBracketsContainer.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlBracketsContainer.Style.GradientAngle = 90;
            tblBrackets.BackColor = BenchmarkInstrumentPanel.PickColor(92, 20);
            componentResourceManager.ApplyResources(tblBrackets, AccountDetailsPanel.DecodeString(24, typeof(SaxoBank.StrategyLeg), 213688639, 5));
            tblBrackets.Controls.Add(lblBracketMode, 0, 0);
            tblBrackets.Controls.Add(lblStopLoss, 0, 1);
            tblBrackets.Controls.Add(lblTakeProfit, 0, 2);
            tblBrackets.Controls.Add(cboBracketMode, 1, 0);
            tblBrackets.Controls.Add(numBracketSLValue, 1, 1);
            tblBrackets.Controls.Add(numBracketPTValue, 1, 2);
            tblBrackets.Name = AccountDetailsPanel.DecodeString(20, typeof(SaxoBank.InstrumentTradeSessions), 213688632, 2);
            componentResourceManager.ApplyResources(lblBracketMode, GridRowBuilder.DecodeString(1287552666, 3, '.'));
            lblBracketMode.Name = GridRowBuilder.DecodeString(1287552669, 4, '©');
            componentResourceManager.ApplyResources(lblStopLoss, ControlUtilities.DecodeTextCached(0, null, 498817704));
            lblStopLoss.Name = ControlUtilities.DecodeTextCached(0, null, 498817704);
            componentResourceManager.ApplyResources(lblTakeProfit, ControlUtilities.DecodeText(5, 1392414179, null));
            lblTakeProfit.Name = ControlUtilities.DecodeText(8, 1392414190, null);
            cboBracketMode.DisplayMember = AccountDetailsPanel.DecodeString(12, typeof(SaxoBank.PlaceOrderRequestBody), 213688617, 6);
            componentResourceManager.ApplyResources(cboBracketMode, SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.DecodeText(2, 2082453771, 3));
            cboBracketMode.DrawMode = DrawMode.OwnerDrawFixed;
            cboBracketMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cboBracketMode.FormattingEnabled = true;
            cboBracketMode.Name = SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.DecodeText(0, 2082453769, 17);
            cboBracketMode.Style = eDotNetBarStyle.StyleManagerControlled;
            cboBracketMode.SelectedIndexChanged += cboBracketMode_SelectedIndexChanged;
            numBracketSLValue.AutoSetDisplayFormat = true;
            numBracketSLValue.AutoSetIncrement = false;
            numBracketSLValue.BackgroundStyle.Class = WaitForm.DecodeCachedText(234861139, '.', 2, 5);
            numBracketSLValue.BackgroundStyle.CornerType = eCornerType.Square;
            numBracketSLValue.ButtonFreeText.Shortcut = eShortcut.F2;
            numBracketSLValue.DisplayFormat = WaitForm.DecodeCachedName(1220342005, 1, 13);
            componentResourceManager.ApplyResources(numBracketSLValue, AccountDetailsPanel.DecodeString(11, typeof(GridAccess), 213688637, 0));
            numBracketSLValue.Increment = 1.0;
            numBracketSLValue.Name = AccountDetailsPanel.DecodeString(4, typeof(SaxoBank.ActivityRequest), 213688637, 0);
            numBracketSLValue.ShowUpDown = true;
            numBracketSLValue.ValueChangedTrigger = eTriggerType.RawText;
            numBracketPTValue.AutoSetDisplayFormat = true;
            numBracketPTValue.AutoSetIncrement = false;
            numBracketPTValue.BackgroundStyle.Class = WaitForm.DecodeCachedText(234861139, '\u0089', 2, 12);
            numBracketPTValue.BackgroundStyle.CornerType = eCornerType.Square;
            numBracketPTValue.ButtonFreeText.Shortcut = eShortcut.F2;
            numBracketPTValue.DisplayFormat = WaitForm.DecodeCachedName(1220342012, 8, 4);
            componentResourceManager.ApplyResources(numBracketPTValue, ControlUtilities.DecodeText(1, 1392412975, null));
            numBracketPTValue.Increment = 1.0;
            numBracketPTValue.Name = ControlUtilities.DecodeText(0, 1392412974, null);
            numBracketPTValue.ShowUpDown = true;
            numBracketPTValue.ValueChangedTrigger = eTriggerType.RawText;
            componentResourceManager.ApplyResources(lblOrderType, LogFactory.DecodeText(970212022, null, 4, 21));
            lblOrderType.Name = LogFactory.DecodeText(970212020, null, 6, 25);
            cboOrderType.DisplayMember = AccountDetailsPanel.DecodeString(5, typeof(SubscriptionManager.MessageReceiver), 213688620, 3);
            componentResourceManager.ApplyResources(cboOrderType, LogFactory.DecodeText(970212027, null, 2, 20));
            cboOrderType.DrawMode = DrawMode.OwnerDrawFixed;
            cboOrderType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboOrderType.FormattingEnabled = true;
            cboOrderType.Name = LogFactory.DecodeText(970212024, null, 1, 0);
            cboOrderType.Style = eDotNetBarStyle.StyleManagerControlled;
            pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlMain.Controls.Add(tblMain);
            pnlMain.DisabledBackColor = Color.Empty;
            componentResourceManager.ApplyResources(pnlMain, SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.DecodeText(2, 2082454777, 17));
            pnlMain.Name = SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.DecodeText(2, 2082454777, 24);
            pnlMain.Style.Alignment = StringAlignment.Center;
            pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlMain.Style.Border = eBorderType.SingleLine;
            pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlMain.Style.GradientAngle = 90;
            componentResourceManager.ApplyResources(this, LogFactory.DecodeText(970212670, null, 5, 11));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(pnlMain);
            base.Name = GridRowBuilder.DecodeString(1287552679, 5, '%');
            tblMain.ResumeLayout(false);
            tblMain.PerformLayout();
            ((ISupportInitialize)numOrderPrice).EndInit();
            ((ISupportInitialize)numVolumeEntry).EndInit();
            pnlBrackets.ResumeLayout(false);
            pnlBracketsContainer.ResumeLayout(false);
            tblBrackets.ResumeLayout(false);
            tblBrackets.PerformLayout();
            ((ISupportInitialize)numBracketSLValue).EndInit();
            ((ISupportInitialize)numBracketPTValue).EndInit();
            pnlMain.ResumeLayout(false);
            ResumeLayout(performLayout: false);
        }

        private void numVolumeEntry_ValueChanged(object sender, EventArgs e)
        {
            // Selecting all text after each raw change lets the next keystroke or shortcut replace
            // the volume instead of appending to it.
            numVolumeEntry.SelectAll();
        }

        /// <summary>
        /// The hover handlers swap the button's back and text colors, and each MouseLeave restores
        /// the palette of its light or dark variant.
        /// </summary>
        private void cmdBuyLight_MouseEnter(object sender, EventArgs e)
        {
            cmdLimitOrder.BackColor = BenchmarkInstrumentPanel.PickColor(236, 171);
            cmdLimitOrder.TextColor = Color.Black;
        }

        private void cmdBuyLight_MouseLeave(object sender, EventArgs e)
        {
            cmdLimitOrder.BackColor = BenchmarkInstrumentPanel.PickColor(399, 457);
            cmdLimitOrder.TextColor = Color.White;
        }

        private void cmdBuyDark_MouseEnter(object sender, EventArgs e)
        {
            cmdLimitOrder.BackColor = BenchmarkInstrumentPanel.PickColor(192, 134);
            cmdLimitOrder.TextColor = Color.White;
        }

        private void cmdBuyDark_MouseLeave(object sender, EventArgs e)
        {
            cmdLimitOrder.BackColor = BenchmarkInstrumentPanel.PickColor(966, 897);
            cmdLimitOrder.TextColor = Color.Black;
        }

        /// <summary>
        /// The sell variants follow the same enter/leave pairing as the buy ones, one pair per
        /// canvas brightness.
        /// </summary>
        private void cmdSellLight_MouseEnter(object sender, EventArgs e)
        {
            cmdLimitOrder.BackColor = CompressionConfigurator.PickColor('ǈ', 474);
            cmdLimitOrder.TextColor = Color.Black;
        }

        private void cmdSellLight_MouseLeave(object sender, EventArgs e)
        {
            cmdLimitOrder.BackColor = CompressionConfigurator.PickColor('ā', 274);
            cmdLimitOrder.TextColor = Color.White;
        }

        private void cmdSellDark_MouseEnter(object sender, EventArgs e)
        {
            cmdLimitOrder.BackColor = CompressionConfigurator.PickColor('Ș', 523);
            cmdLimitOrder.TextColor = Color.White;
        }

        private void cmdSellDark_MouseLeave(object sender, EventArgs e)
        {
            cmdLimitOrder.BackColor = CompressionConfigurator.PickColor('ƃ', 401);
            cmdLimitOrder.TextColor = Color.Black;
        }

        private void SetupBracketDisplay()
        {
            // The container is shown explicitly and then forced through layout and repaint, so its
            // table draws correctly after the deferred call.
            pnlBracketsContainer.Visible = true;
            pnlBracketsContainer.PerformLayout();
            pnlBracketsContainer.Refresh();
            tblBrackets.Refresh();
        }
    }
}
