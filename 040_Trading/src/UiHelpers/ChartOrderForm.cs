/*
 * Lets the user fill in and send an order from a chart. The constructor fills the order-type and
 * bracket-type combos and hooks the quantity events. Initialize must run next: it loads the
 * symbol, side, price and quantity, sets display formats and step increments, colors the order
 * button by side and theme, and picks Limit or Market. The order handler checks the inputs and the
 * bracket levels, works out a signed quantity and a reference price from the last quote, attaches
 * brackets when the host returns an order request, and passes it to SubmitOrder. Symbol and Side,
 * written by Initialize, are read by the click, bracket-type and quantity-validation handlers.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static calneVo.Extensions;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace UiHelpers
{
    /// <summary>
    /// Window used to send orders from the charts
    /// </summary>
    internal sealed partial class ChartOrderForm : ChartOrderParameters
    {
        #region Private Fields

        /// <summary>
        /// Foreground color used when the buttons are shown inverted
        /// </summary>
        private Color InvertedButtonsForeground = QuoteSnapshot.PickStatusColor(655, '\u02C1');

        /// <summary>
        /// Current symbol selected.
        /// </summary>
        private SymbolSelection Symbol;

        /// <summary>
        /// Current side selected.
        /// </summary>
        private Side Side;

        private IContainer components;

        internal Label blockSizeLabel;

        internal Label titleLabel;

        private beeTableLayoutPanel tableLayoutPanel;

        private Label OrderTypeLabel;

        private ComboBoxEx ProComboBracketType;

        private beeDoubleInput ProTxtTakeProfit;

        private ButtonX ProButtonOrder;

        private Label PriceLabel;

        /// <summary>
        /// Controls of the form
        /// </summary>
        private StringLookup.ControlBundle frmChartOrder;
        #endregion Private Fields

        #region Properties
        /// <summary>
        /// A positive entered price wins; a zero or negative entry falls back to the base price.
        /// For example, an entry of 0 returns base.Price, while 101.5 returns 101.5.
        /// </summary>
        public override double Price
        {
            get
            {
                double price = this.frmChartOrder.PriceInput.Value;
                if ((price > double.Epsilon))
                    return price;

                return base.Price;
            }
        }

        public override double Quantity
        {
            get { return this.frmChartOrder.QuantityInput.Value; }
        }

        /// <summary>
        /// Returns the stop-loss level exactly as typed into the amount input, with no check
        /// against the price.
        /// </summary>
        public override double BracketStopLossPriceAmount
        {
            get { return this.frmChartOrder.AmountInput.Value; }
        }

        public override double BracketTakeProfitPriceAmount
        {
            get { return this.ProTxtTakeProfit.Value; }
        }

        /// <summary>
        /// Uses the same rule as the order handler, so a collapsed panel reports None whatever the
        /// combo shows.
        /// </summary>
        public override BracketMode BracketMode
        {
            get
            {
                // no brackets when the panel is collapsed
                if (!this.frmChartOrder.DetailsPanel.Expanded)
                    return BracketMode.None;

                // the first item of the combo is the locking order
                return (this.ProComboBracketType.SelectedIndex == 0) ?
                    BracketMode.LockingOrder :
                    BracketMode.Bracket;
            }
        }
        #endregion Properties
        #region Public Methods

        /// <summary>
        /// Reading Handle below makes sure the window handle exists before the theme colors are
        /// applied and the combos are filled.
        /// </summary>
        public ChartOrderForm(Evdalor.Evdalor instance)
        {
            this.frmChartOrder.ThemeColor = Color.Coral;

            this.InitializeComponent();
            ControlExtensions.ApplyFormStyle(this, 157, 207);

            if (!this.IsHandleCreated)
                this.CreateHandle();
            IntPtr h = this.Handle;

            MetroColorGeneratorParameters mColorGenParams = StyleManager.MetroColorGeneratorParameters;
            // The canvas counts as light when its luminance is above 127, the integer result of
            // 255 / 2. A luminance of 200 picks the light colors and the Maroon theme, and 100
            // keeps the Coral theme.
            if (mColorGenParams.CanvasColor.Luminance() > byte.MaxValue / 2)
            {
                this.InvertedButtonsForeground = QuoteSnapshot.PickStatusColor(812, '\u0363');

                this.frmChartOrder.ThemeColor = Color.Maroon;
            }

            this.frmChartOrder.Host = instance;

            // The combo is cleared first, so every OrderType value appears once in declaration
            // order, whatever the designer added.
            this.frmChartOrder.SymbolCombo.Items.Clear();

            // Get all the order types
            foreach (OrderType orderType in Enum.GetValues(typeof(OrderType)))
                this.frmChartOrder.SymbolCombo.Items.Add(orderType);

            // With at least one order type, the first one is selected so SelectedItem is an
            // OrderType before Initialize picks the final one.
            if (this.frmChartOrder.SymbolCombo.Items.Count > 0) this.frmChartOrder.SymbolCombo.SelectedIndex = 0;

            {
                // Populate the combobox
                this.ProComboBracketType.Items.Clear();
                this.ProComboBracketType.Items.Add(new beeUI.ComboItem(Evdalor.Resources.Evdalor.LockingOrderText, BracketMode.LockingOrder));
                this.ProComboBracketType.Items.Add(new beeUI.ComboItem(Evdalor.Resources.Evdalor.BracketText, BracketMode.Bracket));
                // Index 1 selects the Bracket item; index 0 is the locking order, which
                // BracketMode and the order handler both read as LockingOrder.
                this.ProComboBracketType.SelectedIndex = 1; // Default values
            }

            ControlExtensions.SetPanelOption(this.frmChartOrder.DetailsPanel, false, '\u00D8', '\u008F');

            QuoteSnapshot.SetValueChangedTrigger(this.frmChartOrder.QuantityInput, eTriggerType.Update, 855, '\u0303');

            // Add a 'value changed' event to the quantity
            this.frmChartOrder.QuantityInput.ValueChanged += this.QuantityInput_ValueChanged;

            // On validation the quantity is adjusted to the symbol's block size; see
            // QuantityInput_Validating.
            this.frmChartOrder.QuantityInput.Validating += this.QuantityInput_Validating;

            this.SetupDrag(new Control[] { this.titleLabel, this.blockSizeLabel, this.PriceLabel, this.OrderTypeLabel, this.frmChartOrder.TitleLabel, this.frmChartOrder.StatusLabel });

            // Set the alignment of the inputs to display the contents correctly
            this.frmChartOrder.PriceInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            this.frmChartOrder.QuantityInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            this.frmChartOrder.AmountInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            this.ProTxtTakeProfit.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;

            this.SetQuantityShortcutsToControls(new[] { this.frmChartOrder.QuantityInput });
        }

        #region options
        /// <summary>
        /// Initializes the window
        /// </summary>
        /// <param name="symbol">the symbol selected in the plot</param>
        /// <param name="side">the side of the order entered</param>
        /// <param name="price">the price of the order entered</param>
        /// <param name="quantity">the quantity of the order entered</param>
        /// <param name="isUsefulToSendBracket">true to expand the panel containing the brackets data</param>
        /// <param name="referencePrice">the price the order price is compared with to choose the order type</param>
        public override void Initialize(
            SymbolSelection symbol,
            Side side,
            double price,
            double quantity,
            bool isUsefulToSendBracket,
            double referencePrice)
        {
            // Symbol and Side are stored first because every later step, and later the handlers,
            // read them.
            this.Symbol = symbol;
            this.Side = side;
            this.frmChartOrder.PriceInput.Value = price;

            // The whole quantity and label setup is skipped when there is no symbol or its block
            // size is not valid, leaving the label text unchanged.
            if (this.Symbol != null && ValueHelpers.IsValidValue(this.Symbol.OrdersQuantityBlockSize, 888, 806))
            {
                if (ValueHelpers.IsValidValue(this.Symbol.OrdersQuantityBlockSize, 150, 200))
                {
                    // The block size becomes the starting value, the minimum and the step of the
                    // quantity input. For example, a block size of 100 starts at 100 and steps
                    // 100, 200, 300.
                    this.frmChartOrder.QuantityInput.Value = this.Symbol.OrdersQuantityBlockSize;
                    Evdalor.Controls.CtlLogin.SetMinValue(this.frmChartOrder.QuantityInput, this.Symbol.OrdersQuantityBlockSize, 587, 517);
                    this.frmChartOrder.QuantityInput.Increment = this.Symbol.OrdersQuantityBlockSize;

                    ColorLookup.SetInputFlag(this.frmChartOrder.QuantityInput, false, '\u01FE', '\u01BB');
                    BarSeriesHandler.SetDoubleInputFormat(this.frmChartOrder.QuantityInput, false, 116, 'z');

                    // Add the decimal part zeros if it is needed
                    int quantityDecimals = BarSeriesHandler.CountDecimals(this.Symbol.OrdersQuantityBlockSize, 756, '\u0294');
                    this.frmChartOrder.QuantityInput.DisplayFormat =
                        (quantityDecimals > 0) ?
                        StringLookup.DecryptString(null, null, 1646264151, 0) + new string('0', quantityDecimals) :
                        PriceBar.ResolveResourceString(4, typeof(AccountTabsControl.KeySelectorCache), 1041878319);
                }

                // When the symbol trades by amount, the label shows the block size and the symbol;
                // otherwise it shows only the symbol.
                if (this.Symbol.UseAmountAsQuantity && ValueHelpers.IsValidValue(this.Symbol.OrdersQuantityBlockSize, 1018, 932))
                {
                    this.blockSizeLabel.Text = string.Format(
                        Evdalor.Resources.Evdalor.BlockSizeLabelFormat,
                        this.Symbol.OrdersQuantityBlockSize.ToString(PriceQuote.DecodeText(3, 1358570348, 5), ControlExtensions.GetFormatProvider(810, 777)),
                        ValueHelpers.GetSymbolText(this.Symbol, 851, 846));
                }
                else
                {
                    this.blockSizeLabel.Text = string.Format(Evdalor.Resources.Evdalor.SymbolLabelFormat, ValueHelpers.GetSymbolText(this.Symbol, 529, 524));
                }
            }

            // Add the needed number of zeros after the decimal separator of the price
            int priceDecimals = BarSeriesHandler.CountDecimals(price, 787, '\u0373');
            if (priceDecimals > 0)
                this.frmChartOrder.PriceInput.DisplayFormat = StringLookup.DecryptString(null, null, 1646264146, 5) + new string('0', priceDecimals);
            else
                this.frmChartOrder.PriceInput.DisplayFormat = PriceBar.ResolveResourceString(7, typeof(Evdalor.Evdalor.EvdalorUnderlyingSearchData), 1041878316);

            if (this.frmChartOrder.Host != null)
            {
                // The minimum tick for this symbol and price becomes the step of the price,
                // stop-loss and take-profit inputs. A tick of 0.01 steps the price from 100.00 to
                // 100.01; a tick at or below double.Epsilon leaves all three steps unchanged.
                double tick = this.frmChartOrder.Host.GetMinTick(this.Symbol, price);
                if (tick > double.Epsilon)
                {
                    this.frmChartOrder.PriceInput.Increment = tick;
                    this.frmChartOrder.AmountInput.Increment = tick;
                    this.ProTxtTakeProfit.Increment = tick;
                }
            }

            // The quantity is passed as it is, keeping fractional quantities that the block size
            // may allow.
            this.frmChartOrder.QuantityInput.Value = quantity;

            // Flat colors let the BackColor and TextColor set below take effect.
            this.ProButtonOrder.ColorTable = eButtonColor.Flat;

            // Sides not named in either group keep the button text, colors and order type they
            // already had.
            switch (this.Side)
            {
                case Side.Buy:
                case Side.BuyToCover:
                case Side.BuyToOpen:
                    if (StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > byte.MaxValue / 2)
                    {
                        this.ProButtonOrder.BackColor = QuoteSnapshot.PickStatusColor(107, '$');
                        this.ProButtonOrder.TextColor = QuoteSnapshot.PickStatusColor(365, '\u013D');
                        this.ProButtonOrder.HotTrackingStyle = eHotTrackingStyle.Color;
                        // The hover handlers are added here instead of in the constructor because
                        // they depend on both the side and the theme.
                        this.ProButtonOrder.MouseEnter += this.ProButtonBuyLight_OnMouseEnter;
                        this.ProButtonOrder.MouseLeave += this.ProButtonBuyLight_OnMouseLeave;
                    }
                    else
                    {
                        this.ProButtonOrder.BackColor = QuoteSnapshot.PickStatusColor(828, '\u0372');
                        this.ProButtonOrder.TextColor = Color.Black;
                        this.ProButtonOrder.HotTrackingStyle = eHotTrackingStyle.Color;
                        this.ProButtonOrder.MouseEnter += this.ProButtonBuyDark_OnMouseEnter;
                        this.ProButtonOrder.MouseLeave += this.ProButtonBuyDark_OnMouseLeave;
                    }

                    // The order type comes from comparing the order price with the reference
                    // price. For example, with reference 100, a price of 101 selects Limit, and
                    // 100 or 99 select Market. The sell branch below uses the same rule.
                    ChartOrderParameters.SetOrderTypeCombo(this.frmChartOrder.SymbolCombo, (price > referencePrice) ? OrderType.Limit : OrderType.Market);

                    this.ProButtonOrder.Text = Evdalor.Resources.Evdalor.BuyButtonText;
                    break;

                case Side.Sell:
                case Side.SellShort:
                case Side.SellToClose:
                case Side.SellToOpen:
                    if (StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > byte.MaxValue / 2)
                    {
                        this.ProButtonOrder.BackColor = Color.Maroon;
                        this.ProButtonOrder.TextColor = Color.White;
                        this.ProButtonOrder.HotTrackingStyle = eHotTrackingStyle.Color;
                        this.ProButtonOrder.MouseEnter += this.ProButtonSellLight_OnMouseEnter;
                        this.ProButtonOrder.MouseLeave += this.ProButtonSellLight_OnMouseLeave;
                    }
                    else
                    {
                        this.ProButtonOrder.BackColor = Color.Coral;
                        this.ProButtonOrder.TextColor = Color.Black;
                        this.ProButtonOrder.HotTrackingStyle = eHotTrackingStyle.Color;
                        this.ProButtonOrder.MouseEnter += this.ProButtonSellDark_OnMouseEnter;
                        this.ProButtonOrder.MouseLeave += this.ProButtonSellDark_OnMouseLeave;
                    }

                    ChartOrderParameters.SetOrderTypeCombo(this.frmChartOrder.SymbolCombo, (price > referencePrice) ? OrderType.Limit : OrderType.Market);

                    this.ProButtonOrder.Text = Evdalor.Resources.Evdalor.SellButtonText;
                    break;
            }

            // Expand if needed
            this.frmChartOrder.DetailsPanel.Expanded = isUsefulToSendBracket;

            // Calls the expansion handler directly so the window size matches the panel state just
            // set. The handler ignores its sender and arguments, so nulls are fine.
            this.pnBrackets_ExpandedChanged(null, null);
        }
        #endregion
        #region overrides

        /// <summary>
        /// Checks run in order: host, symbol, price, quantity, order type, then brackets. The first
        /// failure focuses the offending input and returns. The price and quantity are stored in
        /// the base fields before they are checked.
        /// </summary>
        private void btOrder_Click(object sender, EventArgs e)
        {
            if (this.frmChartOrder.Host == null) return;

            if (this.Symbol == null) return;

            m_Price = this.frmChartOrder.PriceInput.Value;
            m_Quantity = this.frmChartOrder.QuantityInput.Value;

            if (!ValueHelpers.IsValidValue(m_Price, 78, 16))
            {
                this.frmChartOrder.PriceInput.Focus();
                return;
            }

            if (!ValueHelpers.IsValidValue(m_Quantity, 336, 270))
            {
                this.frmChartOrder.QuantityInput.Focus();
                return;
            }

            if (!(this.frmChartOrder.SymbolCombo.SelectedItem is OrderType))
            {
                this.frmChartOrder.SymbolCombo.Focus();
                return;
            }

            BracketMode bracketMode = BracketMode.None;

            double stopLossPriceAmountParameter = 0d, takeProfitPriceAmountParameter = 0d;

            // Bracket levels are read and checked only with the details panel expanded; otherwise
            // the mode stays None and both levels stay 0.
            if (this.frmChartOrder.DetailsPanel.Expanded)
            {
                bracketMode = (this.ProComboBracketType.SelectedIndex == 0) ? BracketMode.LockingOrder : BracketMode.Bracket;

                // Get the TP and SL prices
                stopLossPriceAmountParameter = this.BracketStopLossPriceAmount;
                takeProfitPriceAmountParameter = this.BracketTakeProfitPriceAmount;

                // In Bracket mode the stop-loss and take-profit levels must differ, whatever the
                // side; e.g. stop-loss 99 and take-profit 101 differ by 2 and pass. Equal levels
                // fail here.
                if (bracketMode == BracketMode.Bracket &&
                    BarSeriesHandler.RoundValue(stopLossPriceAmountParameter - takeProfitPriceAmountParameter, 858, 856) < double.Epsilon)
                {
                    this.frmChartOrder.AmountInput.Focus();
                    beeDialogs.ShowTaskMessage(Evdalor.Resources.Evdalor.InvalidBracketsText, Evdalor.Resources.Evdalor.InvalidBracketsCaption, false, null);
                    return;
                }

                // For buy-type sides the stop-loss must be below the order price and the
                // take-profit above it. For a buy at 100, a stop-loss of 100 fails the first check
                // and a take-profit of 100 fails the second.
                if (this.Side == Side.Buy || this.Side == Side.BuyToCover || this.Side == Side.BuyToOpen)
                {
                    if (stopLossPriceAmountParameter >= m_Price)
                    {
                        this.frmChartOrder.AmountInput.Focus();
                        beeDialogs.ShowTaskMessage(Evdalor.Resources.Evdalor.InvalidBracketsText, Evdalor.Resources.Evdalor.InvalidBracketsCaption, false, null);
                        return;
                    }

                    if (takeProfitPriceAmountParameter <= m_Price)
                    {
                        this.ProTxtTakeProfit.Focus();
                        beeDialogs.ShowTaskMessage(Evdalor.Resources.Evdalor.InvalidBracketsText, Evdalor.Resources.Evdalor.InvalidBracketsCaption, false, null);
                        return;
                    }
                }
                else
                {
                    // For the other sides the levels are mirrored: for a sell at 100, the
                    // stop-loss must be above 100 and the take-profit below it.
                    if (stopLossPriceAmountParameter <= m_Price)
                    {
                        this.frmChartOrder.AmountInput.Focus();
                        beeDialogs.ShowTaskMessage(Evdalor.Resources.Evdalor.InvalidBracketsText, Evdalor.Resources.Evdalor.InvalidBracketsCaption, false, null);
                        return;
                    }

                    if (takeProfitPriceAmountParameter >= m_Price)
                    {
                        this.ProTxtTakeProfit.Focus();
                        beeDialogs.ShowTaskMessage(Evdalor.Resources.Evdalor.InvalidBracketsText, Evdalor.Resources.Evdalor.InvalidBracketsCaption, false, null);
                        return;
                    }
                }
            }

            // Reference price taken from the last quote of the symbol
            double referenceTick = double.NaN;
            // The reference price is the last traded price of a Tick quote, falling back to the
            // bid/ask average. Any other quote, or no valid price, leaves 0.
            object quote = ValueHelpers.GetLastQuote(ValueHelpers.GetSymbolText(this.Symbol, 535, 521), '\u00C0', 174);

            if (quote is Tick)
            {
                referenceTick = (quote as Tick).TryGetLast();
                if (!calneVo.Extensions.IsValidPrice(referenceTick))
                    referenceTick = (quote as Tick).TryGetBidAskAverage();
            }

            if (!calneVo.Extensions.IsValidPrice(referenceTick))
                referenceTick = 0d;

            double direction;
            if (this.Side == Side.Buy || this.Side == Side.BuyToCover || this.Side == Side.BuyToOpen)
                direction = 1d;
            else
                direction = -1d;

            // The sign carries the side. A buy of 5 becomes +5 and a sell of 5 becomes -5.
            double orderQuantity = direction * m_Quantity;

            OrderType orderType = (OrderType)this.frmChartOrder.SymbolCombo.SelectedItem;

            // The host builds the order from the signed quantity, the order price, the reference
            // price and the chosen type.
            object RequiredOrder = this.frmChartOrder.Host.GetDefaultOrder(this.Symbol, orderQuantity, m_Price, referenceTick, orderType);

            // Brackets are attached only when the host returns an OrderRequest, and they carry the
            // mode and levels checked above.
            if (RequiredOrder is OrderRequest request)
            {
                request.Brackets = new OrderBracketsInfo()
                {
                    Mode = bracketMode,

                    StopLoss = stopLossPriceAmountParameter,

                    TakeProfit = takeProfitPriceAmountParameter,
                };
            }

            // The `as` cast passes null when the host result is not an OrderRequest.
            base.SubmitOrder(RequiredOrder as OrderRequest);
        }

        /// <summary>
        /// Event triggered when the cancel order button is clicked
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void ProButtonCancelOrder_OnClick(object sender, EventArgs e)
        {
            base.CancelOrder();
        }

        /// <summary>
        /// Switching bracket type rewrites the panel's title and description and resets both levels
        /// to 0, so levels entered for one mode never carry over to the other.
        /// </summary>
        private void ProComboBracketType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ProComboBracketType.SelectedIndex != 0)
            {
                this.frmChartOrder.TitleLabel.Text = Evdalor.Resources.Evdalor.BracketsTitle;
                this.frmChartOrder.StatusLabel.Text = Evdalor.Resources.Evdalor.BracketsDescription;
            }
            else
            {
                // For the locking order the labels name a currency: the symbol's currency when
                // there is a symbol, otherwise a resource default, and a second resource string
                // when that is null or empty.
                string targetCurrency = PriceBar.ResolveResourceString(8, typeof(MarketOrderPanel.Entry), 1041878311);

                if (this.Symbol != null)
                    targetCurrency = this.Symbol.Currency;

                if (string.IsNullOrEmpty(targetCurrency))
                    targetCurrency = PriceBar.ResolveResourceString(0, typeof(OrderEntryView), 1041878319);

                // Set the labels of the form
                this.frmChartOrder.TitleLabel.Text = string.Format(Evdalor.Resources.Evdalor.BracketsTitleFormat, targetCurrency);

                this.frmChartOrder.StatusLabel.Text = string.Format(Evdalor.Resources.Evdalor.BracketsDescriptionFormat, targetCurrency);
            }

            this.frmChartOrder.AmountInput.Value = 0d;
            this.ProTxtTakeProfit.Value = 0d;
        }

        /// <summary>
        /// Sets the window to 320x152 when the brackets panel is collapsed and 320x236 when it is
        /// expanded.
        /// </summary>
        private void pnBrackets_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            // If the panel containing the brackets is collapsed
            // restore the size of the window
            if (!this.frmChartOrder.DetailsPanel.Expanded)
            {
                this.Size = new Size(320, 152);
                return;
            }

            this.Size = new Size(320, 236);

            if (this.Parent != null)
            {
                // Keep the window inside its parent
                int delta = this.Parent.Height - this.Top - this.Height - 8;

                if (delta < 0)
                    this.Location = new Point(this.Left, this.Top + delta);
            }

            // BeginInvoke queues the layout refresh until after the current message, so it runs
            // once the new size is in place.
            this.BeginInvoke(new MethodInvoker(this.RefreshLayoutPanel));
        }

        /// <summary>
        /// Releases resources held by this instance
        /// </summary>
        /// <param name="disposing">true if the resources are to be released</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, before the base
            // class releases its own resources.
            if (disposing)
                if (this.components != null)
                    this.components.Dispose();

            base.Dispose(disposing);
        }

        private void QuantityInput_ValueChanged(object sender, EventArgs e)
        {
            ControlExtensions.RefreshInput(this.frmChartOrder.QuantityInput, 515, 542);
        }

        /// <summary>
        /// Skipped when there is no symbol or its block size is not valid; otherwise the typed
        /// quantity is passed twice through ClampPrice with the block size.
        /// </summary>
        private void QuantityInput_Validating(object sender, CancelEventArgs e)
        {
            if (this.Symbol == null)
                return;

            if (!ValueHelpers.IsValidValue(this.Symbol.OrdersQuantityBlockSize, 186, 228))
                return;

            // Adapt the quantity to the block size of the symbol
            double value = QuoteSnapshot.ClampPrice(this.frmChartOrder.QuantityInput.Value, this.Symbol.OrdersQuantityBlockSize, 428, '\u01EB');

            value = QuoteSnapshot.ClampPrice(value, this.Symbol.OrdersQuantityBlockSize, 94, '\u0016');

            // The input is written back only when the result moved by more than double.Epsilon, so
            // an unchanged value is not rewritten.
            if (Math.Abs(value - this.frmChartOrder.QuantityInput.Value) > double.Epsilon)
                this.frmChartOrder.QuantityInput.Value = value;
        }
        #endregion

        #region Button's OnMouse[state]

        /// <summary>
        /// Event triggered when the mouse enters
        /// on the buy button with a light theme
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void ProButtonBuyLight_OnMouseEnter(object sender, EventArgs e)
        {
            this.ProButtonOrder.BackColor = QuoteSnapshot.PickStatusColor(284, '\u0152');
            this.ProButtonOrder.TextColor = Color.Black;
        }

        /// <summary>
        /// Event triggered when the mouse leaves
        /// the buy button with a light theme
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void ProButtonBuyLight_OnMouseLeave(object sender, EventArgs e)
        {
            this.ProButtonOrder.BackColor = QuoteSnapshot.PickStatusColor(849, '\u031E');
            this.ProButtonOrder.TextColor = Color.White;
        }

        /// <summary>
        /// Event triggered when the mouse enters
        /// on the buy button with a dark theme
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void ProButtonBuyDark_OnMouseEnter(object sender, EventArgs e)
        {
            this.ProButtonOrder.BackColor = QuoteSnapshot.PickStatusColor(920, '\u03D7');
            this.ProButtonOrder.TextColor = Color.White;
        }

        /// <summary>
        /// Event triggered when the mouse leaves
        /// the buy button with a dark theme
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void ProButtonBuyDark_OnMouseLeave(object sender, EventArgs e)
        {
            this.ProButtonOrder.BackColor = QuoteSnapshot.PickStatusColor(676, '\u02EA');
            this.ProButtonOrder.TextColor = Color.Black;
        }

        /// <summary>
        /// Event triggered when the mouse enters
        /// on the sell button with a light theme
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void ProButtonSellLight_OnMouseEnter(object sender, EventArgs e)
        {
            this.ProButtonOrder.BackColor = Color.Coral;
            this.ProButtonOrder.TextColor = Color.Black;
        }

        /// <summary>
        /// Event triggered when the mouse leaves
        /// the sell button with a light theme
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void ProButtonSellLight_OnMouseLeave(object sender, EventArgs e)
        {
            this.ProButtonOrder.BackColor = Color.Maroon;
            this.ProButtonOrder.TextColor = Color.White;
        }

        /// <summary>
        /// Event triggered when the mouse enters
        /// on the sell button with a dark theme
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void ProButtonSellDark_OnMouseEnter(object sender, EventArgs e)
        {
            this.ProButtonOrder.BackColor = Color.Maroon;
            this.ProButtonOrder.TextColor = Color.White;
        }

        /// <summary>
        /// Event triggered when the mouse leaves
        /// the sell button with a dark theme
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">event arguments</param>
        private void ProButtonSellDark_OnMouseLeave(object sender, EventArgs e)
        {
            this.ProButtonOrder.BackColor = Color.Coral;
            this.ProButtonOrder.TextColor = Color.Black;
        }

        #endregion

        /// <summary>
        /// Runs through BeginInvoke from the expansion handler, so the table layout is refreshed
        /// after the resize.
        /// </summary>
        private void RefreshLayoutPanel()
        {
            ControlExtensions.RefreshLayout(this.tableLayoutPanel, 766, '\u02F9');
        }
        #endregion

        /// <summary>
        /// Groups a back color, the client, a side, a panel, the submit button and a quantity input
        /// as plain fields with no behavior of its own.
        /// </summary>
        internal sealed class OrderFormState
        {
            internal Color backColor;

            internal Evdalor.Evdalor client;

            internal Side side;

            internal PanelEx expandPanel;

            internal ButtonX submitButton;

            internal beeDoubleInput quantityInput;

            internal OrderFormState()
            {
            }
        }
    }
}
