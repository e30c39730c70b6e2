namespace App.Trading
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.Editors;
    using FendetixFeed = global::Fendetix.Fendetix;
    using FendetixStrings = global::Fendetix.Resources.Fendetix;

    internal sealed class FendetixOrderTicket : ChartMarketOrderParameters
    {
        private readonly FendetixFeed _feed;
        private Side _side;
        internal System.Windows.Forms.Label QuantityLabel;
        private beeTableLayoutPanel _layoutPanel;
        private PanelEx _panel;
        private ButtonX _submitButton;
        private ButtonX _cancelButton;
        private beeDoubleInput _quantityInput;
        private SymbolSelection _selection;
        private IContainer components = null;

        public FendetixOrderTicket(FendetixFeed feed)
        {
            InitializeComponent();
            _feed = feed;
            _quantityInput.ValueChangedTrigger = (eTriggerType)2;
            StringResolver.AttachInputHandler(_quantityInput, new EventHandler(QuantityInput_Changed), 312, 'ź');
            _quantityInput.Validating += new CancelEventHandler(QuantityInput_Validating);
            SetupDrag(new Control[] { QuantityLabel, _layoutPanel });
            _quantityInput.InputHorizontalAlignment = (eHorizontalAlignment)2;
            SetQuantityShortcutsToControls(new beeDoubleInput[] { _quantityInput });
        }

        public override double Quantity
        {
            get
            {
                return base.Quantity;
            }
            set
            {
                base.Quantity = value;
                _quantityInput.Value = value;
            }
        }

        public override void Initialize(SymbolSelection symbol, SymbolSelection otherSymbol, Side side)
        {
            _selection = symbol;
            _side = side;

            if (_selection != null)
            {
                double blockSize = _selection.OrdersQuantityBlockSize;
                if (PortfolioBook.IsValidPriceValue(blockSize, 424, 500))
                {
                    _quantityInput.Value = blockSize;
                    _quantityInput.MinValue = blockSize;
                    _quantityInput.Increment = blockSize;
                    TradingSessionSelection.SetAutoIncrement(_quantityInput, false, 808, 815);
                    TradingSessionSelection.SetAutoDisplayFormat(_quantityInput, false, 387, 404);

                    int decimals = OrderAmountRequest.GetDecimalPrecision(blockSize, 976, 948);
                    _quantityInput.DisplayFormat = decimals > 0
                        ? LoginPanel.DecodeResourceStringWithForm(788258991, null, null, 1) + new string('0', decimals)
                        : LoginPanel.DecodeResourceStringWithForm(788258988, null, null, 6);
                }

                if (_selection.UseAmountAsQuantity)
                {
                    bool hasBlockSize = PortfolioBook.IsValidPriceValue(blockSize, 590, 530);
                    SymbolOrder symbolOrder = hasBlockSize ? _selection as SymbolOrder : null;
                    TradingSessionSelection session = hasBlockSize && symbolOrder == null ? _selection as TradingSessionSelection : null;

                    if (symbolOrder != null)
                    {
                        QuantityLabel.Text = string.Format(
                            FendetixStrings.GetStringI(),
                            blockSize.ToString(LoginPanel.DecodeResourceStringWithForm(788259081, null, null, 1), KeyValueGridControl.GetCulture(738, 647)),
                            symbolOrder.Details?.Instrument?.QuoteCurrency ?? ScopeMarkerAttribute.GetSymbolLabel(_selection, 'o', '\u0007'));
                    }
                    else if (session != null)
                    {
                        QuantityLabel.Text = string.Format(
                            FendetixStrings.GetStringI(),
                            blockSize.ToString(LoginPanel.DecodeResourceStringWithForm(788259072, null, null, 8), KeyValueGridControl.GetCulture(909, 1000)),
                            session.ParentContext?.Instrument?.QuoteCurrency ?? ScopeMarkerAttribute.GetSymbolLabel(_selection, 'Ľ', 'ŕ'));
                    }
                    else
                    {
                        QuantityLabel.Text = string.Format(FendetixStrings.GetStringH(), ScopeMarkerAttribute.GetSymbolLabel(_selection, 'Ω', 'ρ'));
                    }
                }
            }

            _submitButton.ColorTable = (eButtonColor)8;
            bool lightTheme = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127;

            switch (_side)
            {
                case Side.Buy:
                case Side.BuyIntraday:
                case Side.BuyOvernight:
                    if (lightTheme)
                    {
                        _submitButton.BackColor = StringResolver.GetGreenColor('ɤ', 'ɞ');
                        _submitButton.TextColor = LoginPanel.PickStatusColor(620, 554);
                        _submitButton.HotTrackingStyle = (eHotTrackingStyle)2;
                        _submitButton.MouseEnter += new EventHandler(BuyButtonLight_MouseEnter);
                        _submitButton.MouseLeave += new EventHandler(BuyButtonLight_MouseLeave);
                    }
                    else
                    {
                        _submitButton.BackColor = Color.PaleGreen;
                        _submitButton.TextColor = Color.Black;
                        _submitButton.HotTrackingStyle = (eHotTrackingStyle)2;
                        _submitButton.MouseEnter += new EventHandler(BuyButtonDark_MouseEnter);
                        _submitButton.MouseLeave += new EventHandler(BuyButtonDark_MouseLeave);
                    }
                    _submitButton.Text = FendetixStrings.GetStringG();
                    break;

                case Side.Sell:
                case Side.SellIntraday:
                case Side.SellOvernight:
                case Side.ShortOvernight:
                    if (lightTheme)
                    {
                        _submitButton.BackColor = Color.Maroon;
                        _submitButton.TextColor = Color.White;
                        _submitButton.HotTrackingStyle = (eHotTrackingStyle)2;
                        _submitButton.MouseEnter += new EventHandler(SellButtonLight_MouseEnter);
                        _submitButton.MouseLeave += new EventHandler(SellButtonLight_MouseLeave);
                    }
                    else
                    {
                        _submitButton.BackColor = Color.Coral;
                        _submitButton.TextColor = Color.Black;
                        _submitButton.HotTrackingStyle = (eHotTrackingStyle)2;
                        _submitButton.MouseEnter += new EventHandler(SellButtonDark_MouseEnter);
                        _submitButton.MouseLeave += new EventHandler(SellButtonDark_MouseLeave);
                    }
                    _submitButton.Text = FendetixStrings.GetStringT();
                    break;
            }
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            m_Quantity = _quantityInput.Value;
            if (!PortfolioBook.IsValidPriceValue(m_Quantity, 922, 966))
            {
                ControlHelper.CheckControlState(_quantityInput, 144, 'á');
                return;
            }

            if (_feed == null || _selection == null)
            {
                return;
            }

            OrderRequest order = _feed.GetDefaultMarketOrder(_selection, m_Quantity) as OrderRequest;
            if (order != null)
            {
                base.SubmitOrder(order);
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            base.CancelOrder();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FendetixOrderTicket));
            QuantityLabel = new System.Windows.Forms.Label();
            _layoutPanel = new beeTableLayoutPanel();
            _submitButton = new ButtonX();
            _cancelButton = new ButtonX();
            _quantityInput = new beeDoubleInput();
            _panel = new PanelEx();
            _layoutPanel.SuspendLayout();
            ((ISupportInitialize)_quantityInput).BeginInit();
            _panel.SuspendLayout();
            SuspendLayout();

            QuantityLabel.AutoEllipsis = true;
            resources.ApplyResources(QuantityLabel, HistoryParametersControl.ResolveResourceString(0, typeof(global::Fendetix.DataGetHistoricalDataResult), 1528078005));
            _layoutPanel.SetColumnSpan(QuantityLabel, 2);
            QuantityLabel.Name = HistoryParametersControl.ResolveResourceString(5, typeof(FendetixFeed), 1528078000);

            _layoutPanel.BackColor = ChartOrderPanel.GetTransparentColor('í', 206);
            resources.ApplyResources(_layoutPanel, PortfolioBook.LookupString(null, 2116114070, 0, null));
            _layoutPanel.Controls.Add(QuantityLabel, 0, 0);
            _layoutPanel.Controls.Add(_submitButton, 0, 2);
            _layoutPanel.Controls.Add(_cancelButton, 2, 2);
            _layoutPanel.Controls.Add(_quantityInput, 2, 0);
            _layoutPanel.Name = PortfolioBook.LookupString(null, 2116114070, 0, null);

            _submitButton.AccessibleRole = AccessibleRole.PushButton;
            _layoutPanel.SetColumnSpan(_submitButton, 2);
            resources.ApplyResources(_submitButton, PortfolioBook.LookupString(null, 2116114049, 5, null));
            _submitButton.Name = PortfolioBook.LookupString(null, 2116114052, 0, null);
            _submitButton.Style = (eDotNetBarStyle)9;
            _submitButton.Click += new EventHandler(SubmitButton_Click);

            _cancelButton.AccessibleRole = AccessibleRole.PushButton;
            _layoutPanel.SetColumnSpan(_cancelButton, 2);
            resources.ApplyResources(_cancelButton, LoginPanel.DecodeResourceString(285622763, typeof(global::Fendetix.GetLastTradesByInstrumentNameResponse), 3));
            _cancelButton.Name = LoginPanel.DecodeResourceString(285622765, typeof(global::Fendetix.TradingGetOrdersRequest), 5);
            _cancelButton.Style = (eDotNetBarStyle)9;
            _cancelButton.Click += new EventHandler(CancelButton_Click);

            _quantityInput.AllowEmptyState = false;
            TradingSessionSelection.SetAutoDisplayFormat(_quantityInput, true, 287, 264);
            TradingSessionSelection.SetAutoIncrement(_quantityInput, false, 112, 119);
            _quantityInput.BackgroundStyle.Class = LoginPanel.DecodeResourceString(285622673, typeof(global::Fendetix.Properties.Resources), 4);
            _quantityInput.BackgroundStyle.CornerType = eCornerType.Square;
            FendetixStrings.GetButtonSettings(_quantityInput, 'ϣ', 1023).Shortcut = eShortcut.F2;
            _layoutPanel.SetColumnSpan(_quantityInput, 2);
            _quantityInput.DisplayFormat = LoginPanel.DecodeResourceStringWithForm(788258991, null, null, 5);
            resources.ApplyResources(_quantityInput, ChartOrderPanel.ResolveCachedText(2, 466073405, 12, typeof(SymbolMapper.SymbolNameFilter)));
            _quantityInput.Increment = 1d;
            _quantityInput.MinValue = 0d;
            _quantityInput.Name = ChartOrderPanel.ResolveCachedText(6, 466073401, 3, typeof(global::Fendetix.TradingGetMarginsRequest));
            _quantityInput.ShowUpDown = true;
            _quantityInput.ValueChangedTrigger = (eTriggerType)2;

            _panel.CanvasColor = SystemColors.Control;
            _panel.ColorSchemeStyle = (eDotNetBarStyle)9;
            _panel.Controls.Add(_layoutPanel);
            _panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(_panel, LoginPanel.DecodeResourceStringWithForm(788259007, null, null, 5));
            _panel.Name = LoginPanel.DecodeResourceStringWithForm(788259006, null, null, 4);
            _panel.Style.Alignment = StringAlignment.Center;
            _panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            _panel.Style.Border = eBorderType.SingleLine;
            _panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            _panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            _panel.Style.GradientAngle = 90;

            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(_panel);
            resources.ApplyResources(this, LoginPanel.DecodeResourceStringWithForm(788259631, null, null, 7));
            Name = StringResolver.DecodeString(null, null, 1434607316, 7);
            _layoutPanel.ResumeLayout(false);
            _layoutPanel.PerformLayout();
            ((ISupportInitialize)_quantityInput).EndInit();
            _panel.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void QuantityInput_Changed(object sender, EventArgs e)
        {
            HistoryParametersControl.ResetVisualInput(_quantityInput, '²', '\u008B');
        }

        private void QuantityInput_Validating(object sender, CancelEventArgs e)
        {
            if (_selection == null)
            {
                return;
            }

            double blockSize = _selection.OrdersQuantityBlockSize;
            if (!PortfolioBook.IsValidPriceValue(blockSize, 317, 353))
            {
                return;
            }

            double quantity = ScopeMarkerAttribute.RoundToTick(_quantityInput.Value, blockSize, 'Ɋ', 'Ȼ');
            quantity = FendetixStrings.GetMaximumRate(quantity, blockSize, 828, 794);
            if (Math.Abs(quantity - _quantityInput.Value) > double.Epsilon)
            {
                _quantityInput.Value = quantity;
            }
        }

        private void BuyButtonLight_MouseEnter(object sender, EventArgs e)
        {
            _submitButton.BackColor = OptionChainForm.GetDefaultColor(419, 'ǡ');
            _submitButton.TextColor = Color.Black;
        }

        private void BuyButtonLight_MouseLeave(object sender, EventArgs e)
        {
            _submitButton.BackColor = StringResolver.GetGreenColor('ɗ', 'ɭ');
            _submitButton.TextColor = Color.White;
        }

        private void BuyButtonDark_MouseEnter(object sender, EventArgs e)
        {
            _submitButton.BackColor = StringResolver.GetGreenColor('ϻ', 'ρ');
            _submitButton.TextColor = Color.White;
        }

        private void BuyButtonDark_MouseLeave(object sender, EventArgs e)
        {
            _submitButton.BackColor = OptionChainForm.GetDefaultColor(820, 'Ͷ');
            _submitButton.TextColor = Color.Black;
        }

        private void SellButtonLight_MouseEnter(object sender, EventArgs e)
        {
            _submitButton.BackColor = PortfolioBook.PickStatusColor(140, 247);
            _submitButton.TextColor = Color.Black;
        }

        private void SellButtonLight_MouseLeave(object sender, EventArgs e)
        {
            _submitButton.BackColor = PortfolioBook.PickStatusColor(33, 93);
            _submitButton.TextColor = Color.White;
        }

        private void SellButtonDark_MouseEnter(object sender, EventArgs e)
        {
            _submitButton.BackColor = PortfolioBook.PickStatusColor(869, 793);
            _submitButton.TextColor = Color.White;
        }

        private void SellButtonDark_MouseLeave(object sender, EventArgs e)
        {
            _submitButton.BackColor = PortfolioBook.PickStatusColor(543, 612);
            _submitButton.TextColor = Color.Black;
        }
    }
}
