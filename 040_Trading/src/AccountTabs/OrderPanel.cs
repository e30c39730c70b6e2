/*
 * Shows a small market-order panel with a quantity editor, an action button that is either Buy or
 * Sell, and a Cancel button. The constructor builds the controls and hooks the editor's events.
 * Initialize must then be called with a symbol and a side. It sets the editor limits and format
 * from the symbol's block size, sets the label text, and sets the button colors, text and hover
 * handlers. When the editor is validated, the quantity is snapped to the block size. Clicking the
 * action button reads the editor value, asks the Evdalor object for a default market order and
 * submits it through the base class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using calneVo;
using beeUI;

namespace AccountTabs
{
    internal sealed class OrderPanel : ChartMarketOrderParameters
    {
        // ******************************************************************
        SymbolSelection m_currSymbol = null;
        private Evdalor.Evdalor m_Evdalor;
        /// <summary>
        /// Kept only so the switch in Initialize can pick the Buy or Sell look.
        /// </summary>
        private Side m_Side;
        private IContainer components = null;
        // ******************************************************************
        private beeDoubleInput m_qtyInput;
        private beeTableLayoutPanel m_tableLayoutPanel;
        PanelEx m_panelEx1;
        internal ButtonX m_btnAction;
        internal System.Windows.Forms.Label QuantityLabel;
        private ButtonX m_btnCancel;
        // ******************************************************************

        public override double Quantity
        {
            get
            {
                return base.Quantity;
            }

            set
            {
                base.Quantity = value;

                // The editor gets the exact value, so a fractional quantity set here shows
                // as set and matches the value the base keeps.
                m_qtyInput.Value = value;
            }
        }

        // ******************************************************************

        public OrderPanel(Evdalor.Evdalor e)
        {
            // The controls must exist before any handlers are attached to them below.
            InitializeComponent();

            m_currSymbol = null;
            this.m_Evdalor = e;
            // This is already set in InitializeComponent, so ValueChanged fires only when the
            // editor loses focus, not on every keystroke.
            this.m_qtyInput.ValueChangedTrigger = eTriggerType.LostFocus;
            this.m_qtyInput.ValueChanged += this.OnQtyControlValueChanged;
            this.m_qtyInput.Validating += this.OnQtyControlValidating;

            this.SetupDrag(new Control[] { this.QuantityLabel, this.m_tableLayoutPanel });

            m_qtyInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;

            this.SetQuantityShortcutsToControls(new beeDoubleInput[] { m_qtyInput });
        }

        public override void Initialize(SymbolSelection _symbol, SymbolSelection _symbolMonitored, Side _side)
        {
            this.m_currSymbol = _symbol;
            this.m_Side = _side;

            if (this.m_currSymbol != null)
            {
                // A block size of zero or less leaves the designer defaults in place: minimum 0,
                // step 1 and no preset value.
                if (this.m_currSymbol.OrdersQuantityBlockSize > 0)
                {
                    m_qtyInput.MinValue = this.m_currSymbol.OrdersQuantityBlockSize;
                    m_qtyInput.Increment = this.m_currSymbol.OrdersQuantityBlockSize;
                    m_qtyInput.Value = this.m_currSymbol.OrdersQuantityBlockSize;
                    m_qtyInput.AutoIncrement = false;
                }
                m_qtyInput.PreventEnterBeep = false;

                // For example, two decimals give the format "0.00" and zero decimals give "0".
                // This runs even without a positive block size.
                int decimals = this.m_currSymbol.OrdersQuantityBlockSize.GetDecimalsCount();
                m_qtyInput.DisplayFormat = decimals > 0 ? "0." + new string('0', decimals) : "0";

                // The label shows the block size and currency when quantities are counted in
                // blocks; otherwise it shows the amount text with the currency only.
                if (!this.m_currSymbol.UseAmountAsQuantity && this.m_currSymbol.OrdersQuantityBlockSize > 0)
                {
                    QuantityLabel.Text = string.Format(Evdalor.Resources.Evdalor.ChartCreateOrderMarket,
                        this.m_currSymbol.OrdersQuantityBlockSize.ToString("N0", beeItemsGlobal.NumericFormat),
                        this.m_currSymbol.Currency);
                }
                else
                {
                    QuantityLabel.Text = string.Format(Evdalor.Resources.Evdalor.ChartCreateOrderAmount, this.m_currSymbol.Currency);
                }
            }

            // The button gets a color table and colors even when no symbol was given; only the
            // label and editor setup depend on the symbol.
            m_btnAction.ColorTable = eButtonColor.Flat;
            switch (m_Side)
            {
                case Side.Buy:
                case Side.BuyCoverShortPosition:
                case Side.BuyLong:
                    var backColorMetro = StyleManager.MetroColorGeneratorParameters;
                    // A canvas luminance above 127 counts as a light theme and gets a dark fill
                    // with white text; otherwise the button gets a pale fill with black text.
                    if (backColorMetro.CanvasColor.Luminance() > 127)
                    {
                        this.m_btnAction.BackColor = Color.SeaGreen;
                        this.m_btnAction.TextColor = Color.White;
                        m_btnAction.HotTrackingStyle = eHotTrackingStyle.Image;
                        this.m_btnAction.MouseEnter += this.OnBuyLightThemeMouseEnter;
                        this.m_btnAction.MouseLeave += this.OnBuyLightThemeMouseLeave;
                    }
                    else
                    {
                        this.m_btnAction.BackColor = Color.PowderBlue;
                        this.m_btnAction.TextColor = Color.Black;
                        this.m_btnAction.HotTrackingStyle = eHotTrackingStyle.Image;
                        this.m_btnAction.MouseEnter += this.OnBuyDarkThemeMouseEnter;
                        this.m_btnAction.MouseLeave += this.OnBuyDarkThemeMouseLeave;
                    }
                    this.m_btnAction.Text = Evdalor.Resources.Evdalor.OE_Buy;
                    break;
                case Side.Sell:
                case Side.SellLong:
                case Side.SellShortPosition:
                case Side.SellShort:
                    var ColorMetro = StyleManager.MetroColorGeneratorParameters;
                    if (ColorMetro.CanvasColor.Luminance() > 127)
                    {
                        this.m_btnAction.BackColor = Color.Maroon;
                        this.m_btnAction.TextColor = Color.White;
                        m_btnAction.HotTrackingStyle = eHotTrackingStyle.Image;
                        this.m_btnAction.MouseEnter += this.OnSellLightThemeMouseEnter;
                        this.m_btnAction.MouseLeave += this.OnSellLightThemeMouseLeave;
                    }
                    else
                    {
                        this.m_btnAction.BackColor = Color.Coral;
                        this.m_btnAction.TextColor = Color.Black;
                        m_btnAction.HotTrackingStyle = eHotTrackingStyle.Image;
                        this.m_btnAction.MouseEnter += this.OnSellDarkThemeMouseEnter;
                        this.m_btnAction.MouseLeave += this.OnSellDarkThemeMouseLeave;
                    }
                    this.m_btnAction.Text = Evdalor.Resources.Evdalor.OE_Sell;
                break;
                // Any other side keeps the button text from the resources, with no hover handlers.
                default:
                    break;
            }
        }

        ////***********************************************************************************************
        private void CancelOrder(object sender, EventArgs e)
        {
            base.CancelOrder();
        }

        // ******************************************************************
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
                
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(OrderPanel));
            this.QuantityLabel = new System.Windows.Forms.Label();
            this.m_tableLayoutPanel = new beeTableLayoutPanel();
            m_btnAction = new ButtonX();
            this.m_btnCancel = new ButtonX();
            this.m_qtyInput = new beeDoubleInput();
            this.m_panelEx1 = new PanelEx();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_qtyInput)).BeginInit();
            this.m_panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            this.QuantityLabel.AutoEllipsis = true;
            resources.ApplyResources(this.QuantityLabel, "m_SymbolLabel");
            this.m_tableLayoutPanel.SetColumnSpan(this.QuantityLabel, 2);
            this.QuantityLabel.Name = "m_SymbolLabel";

            // 
            this.m_tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.m_tableLayoutPanel, "m_tableLayoutPanel");
            this.m_tableLayoutPanel.Controls.Add(this.QuantityLabel, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(m_btnAction, 0, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_btnCancel, 2, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_qtyInput, 2, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";

            // 
            m_btnAction.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_tableLayoutPanel.SetColumnSpan(m_btnAction, 2);
            resources.ApplyResources(m_btnAction, "m_btnAction");
            m_btnAction.Name = "m_btnAction";
            m_btnAction.Style = eDotNetBarStyle.StyleManagerControlled;
            m_btnAction.Click += new System.EventHandler(this.ActionClick);
            // 
            this.m_btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_tableLayoutPanel.SetColumnSpan(this.m_btnCancel, 2);
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            this.m_btnCancel.Click += new System.EventHandler(this.CancelOrder);
            // 
            this.m_qtyInput.AllowEmptyState = false;
            this.m_qtyInput.PreventEnterBeep = true;
            this.m_qtyInput.AutoIncrement = false;
            this.m_qtyInput.BackgroundStyle.Class = ViewMetrics.ResolveString('6', 0, 839188247);
            this.m_qtyInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.m_qtyInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.m_tableLayoutPanel.SetColumnSpan(this.m_qtyInput, 2);
            this.m_qtyInput.DisplayFormat = "N0";
            resources.ApplyResources(this.m_qtyInput, "m_qtyInput");
            this.m_qtyInput.Increment = 1;
            this.m_qtyInput.MinValue = 0;
            this.m_qtyInput.Name = "m_qtyInput";
            this.m_qtyInput.ShowUpDown = true;
            this.m_qtyInput.ValueChangedTrigger = eTriggerType.LostFocus;
            // 
            m_panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            m_panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            m_panelEx1.Controls.Add(this.m_tableLayoutPanel);
            m_panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(m_panelEx1, "m_panelEx1");
            m_panelEx1.Name = "m_panelEx1";
            m_panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            m_panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            m_panelEx1.Style.Border = eBorderType.SingleLine;
            m_panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            m_panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            m_panelEx1.Style.GradientAngle = 90;

            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(m_panelEx1);
            resources.ApplyResources(this, "$this");
            this.Name = "FormCreateOrderMarket_btnQClose";
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_qtyInput)).EndInit();
            this.m_panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Selecting the text after each committed change lets the next typed number replace the
        /// old one.
        /// </summary>
        private void OnQtyControlValueChanged(object sender, EventArgs e)
        {
            this.m_qtyInput.SelectAll();
        }

        private void OnQtyControlValidating(object sender, CancelEventArgs e)
        {
            // Snapping applies only when there is a symbol with a positive block size.
            if (this.m_currSymbol == null || !(this.m_currSymbol.OrdersQuantityBlockSize > 0))
                return;

            var v = this.m_currSymbol.OrdersQuantityBlockSize.GetLowerMultipliedValue(m_qtyInput.Value);
            // The result is at least one block. For example, with a block of 100, a returned 0 is
            // lifted to 100.
            v = Math.Max(v, this.m_currSymbol.OrdersQuantityBlockSize);

            // The editor is written back only when the snapped value differs from what the user
            // entered.
            if (Math.Abs(v - this.m_qtyInput.Value) > double.Epsilon)
            {
                m_qtyInput.Value = v;
            }
        }

        /// <summary>
        /// Each hover pair swaps the button between its resting colors from Initialize and a hover
        /// color. Mouse leave restores exactly the colors that Initialize set for the same side and
        /// theme.
        /// </summary>
        private void OnBuyLightThemeMouseEnter(object sender, EventArgs e)
        {
            this.m_btnAction.BackColor = Color.FromArgb(10, 160, 170);
            this.m_btnAction.TextColor = Color.Black;
        }

        private void OnBuyLightThemeMouseLeave(object sender, EventArgs e)
        {
            this.m_btnAction.BackColor = Color.SeaGreen;
            this.m_btnAction.TextColor = Color.White;
        }

        /// <summary>
        /// On a dark theme, hovering over Buy shows the resting colors that the light theme uses
        /// for Buy.
        /// </summary>
        private void OnBuyDarkThemeMouseEnter(object sender, EventArgs e)
        {
            this.m_btnAction.BackColor = Color.SeaGreen;
            this.m_btnAction.TextColor = Color.White;
        }

        private void OnBuyDarkThemeMouseLeave(object sender, EventArgs e)
        {
            this.m_btnAction.BackColor = Color.PowderBlue;
            this.m_btnAction.TextColor = Color.Black;
        }

        private void OnSellLightThemeMouseEnter(object sender, EventArgs e)
        {
            this.m_btnAction.BackColor = Color.Salmon;
            this.m_btnAction.TextColor = Color.Black;
        }

        private void OnSellLightThemeMouseLeave(object sender, EventArgs e)
        {
            this.m_btnAction.BackColor = Color.Maroon;
            this.m_btnAction.TextColor = Color.White;
        }

        /// <summary>
        /// On a dark theme, hovering over Sell shows the resting colors that the light theme uses
        /// for Sell.
        /// </summary>
        private void OnSellDarkThemeMouseEnter(object sender, EventArgs e)
        {
            this.m_btnAction.BackColor = Color.Maroon;
            this.m_btnAction.TextColor = Color.White;
        }

        private void OnSellDarkThemeMouseLeave(object sender, EventArgs e)
        {
            this.m_btnAction.BackColor = Color.Coral;
            this.m_btnAction.TextColor = Color.Black;
        }

        private void ActionClick(object sender, EventArgs e)
        {
            // The editor value is stored in the base quantity field before any check, so it is
            // kept even when nothing is submitted.
            m_Quantity = this.m_qtyInput.Value;
            // A zero or negative quantity returns focus to the editor instead of placing an order.
            if (m_Quantity <= 0)
            {
                this.m_qtyInput.Focus();
                return;
            }

            if (this.m_Evdalor == null || this.m_currSymbol == null)
                return;

            var _symbol = this.m_Evdalor.GetDefaultMarketOrder(this.m_currSymbol, m_Quantity);
            // If GetDefaultMarketOrder returns anything other than an OrderRequest, including
            // null, no order is submitted.
            if (!(_symbol is OrderRequest))
                return;

            base.SubmitOrder(_symbol as OrderRequest);
        }
    }
}
