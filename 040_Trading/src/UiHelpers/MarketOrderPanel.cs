/*
 * A WinForms panel for placing a market order: the user enters a quantity for one symbol and side,
 * then confirms or cancels. The constructor builds the designer controls and wires validation.
 * Initialize must then supply the symbol and side; it sets the quantity input's limits and format
 * from the symbol's order block size, writes the info label, and colors the confirm button. On
 * confirm, the parent is asked for a default market order for the entered quantity, and only an
 * OrderRequest result reaches the base class's SubmitOrder. Hover handlers swap the button colors
 * according to the side and the canvas brightness.
 */
using beeUI;
using DataFeed;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UiHelpers
{
    internal sealed class MarketOrderPanel : ChartMarketOrderParameters
    {
        private Color _disabledBackColor = Color.Empty;
        private Color _backColor;
        private SymbolSelection m_symbolSelection = null;
        private Evdalor.Evdalor m_Parent;
        private Side m_side;

        public override double Quantity
        {
            get { return base.Quantity; }
            set
            {
                base.Quantity = value;
                // The value is passed to the input as it is, so any fraction is kept.
                BoundedQuantity.Value = value;
            }
        }

        public MarketOrderPanel(Evdalor.Evdalor b)
        {
            // These two colors are the defaults; the branch below replaces both when the canvas
            // luminance exceeds 127.
            _backColor = QuoteSnapshot.PickStatusColor(104, '&');
            _disabledBackColor = ColorLookup.GetColor(910, '\u039D');
            // InitializeComponent must run before the input, label and table are used below, since
            // it creates them.
            InitializeComponent();

            // Initialize uses the same luminance test above 127 to pick the Light hover handlers.
            if (calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127)
            {
                _backColor = QuoteSnapshot.PickStatusColor(3, 'L');
                _disabledBackColor = ChartOrderForm.GetThemeColor(510, '\u01BC');
            }

            m_symbolSelection = null;
            m_Parent = b as Evdalor.Evdalor;

            // The same trigger setup also runs inside InitializeComponent; here it comes just
            // before the handlers are attached.
            QuoteSnapshot.SetValueChangedTrigger(BoundedQuantity, (DevComponents.Editors.eTriggerType)2, 932, '\u03F0');
            BoundedQuantity.ValueChanged += quantity_ValueChanged;
            BoundedQuantity.Validating += quantity_Validating;

            // InfoLabel and the table are handed to the base class's drag setup.
            SetupDrag(new Control[] { InfoLabel, tableLayoutPanel3 });

            BoundedQuantity.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;

            SetQuantityShortcutsToControls(new beeDoubleInput[] { BoundedQuantity });
        }

        /// <summary>
        /// A null symb leaves the designer's quantity limits and label text in place, but the
        /// button is still styled by side. The c parameter is not read.
        /// </summary>
        public override void Initialize(SymbolSelection symb, SymbolSelection c, Side side)
        {
            m_symbolSelection = symb;
            m_side = side;

            if (m_symbolSelection != null)
            {
                double blockSize = m_symbolSelection.OrdersQuantityBlockSize;
                // A zero or negative block size keeps the designer defaults: Increment 1, MinValue
                // 0 and format "#,##0".
                if (blockSize > 0)
                {
                    // Value, minimum and step all equal the block size. With a block of 100, the
                    // input starts at 100, cannot go below 100 and spins to 200, 300 and so on.
                    BoundedQuantity.Value = blockSize;
                    BoundedQuantity.MinValue = blockSize;
                    BoundedQuantity.Increment = blockSize;
                    ColorLookup.SetInputOption(BoundedQuantity, false, '\u0384', '\u03C1');
                    BarSeriesHandler.SetDoubleInputFormat(BoundedQuantity, false, 547, '\u022D');

                    // The format gets one '0' per counted decimal. If two decimals are counted,
                    // for example, "00" is appended to the prefix; with no decimals, a resource
                    // format is used instead.
                    int decimals = BarSeriesHandler.CountDecimals(blockSize, 967, '\u03A7');
                    BoundedQuantity.DisplayFormat = decimals > 0
                        ? string.Concat(StringLookup.DecryptString(null, null, 1646264147, 4), new string('0', decimals))
                        : PriceBar.ResolveResourceString(4, typeof(AccountTabsControl.TabColorPalette), 1041878319);
                }

                // The block-size wording needs both the amount-as-quantity flag and a positive
                // block size; otherwise only the symbol name is shown.
                if (m_symbolSelection.UseAmountAsQuantity && blockSize > 0)
                {
                    InfoLabel.Text = string.Format(
                        Evdalor.Resources.Evdalor.GetQuantityBlockFormat(),
                        blockSize.ToString(PriceQuote.DecodeText(4, 1358570347, 9), (IFormatProvider)ControlExtensions.GetFormatCulture(68, 103)),
                        ValueHelpers.GetSymbolName(m_symbolSelection, 948, 937));
                }
                else
                {
                    InfoLabel.Text = string.Format(
                        Evdalor.Resources.Evdalor.GetQuantityFormat(),
                        ValueHelpers.GetSymbolName(m_symbolSelection, 783, 786));
                }
            }

            butMarketOrder.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;

            // Buy-type and sell-type sides get different colors and text. Any other Side value
            // keeps the designer's button colors and text.
            switch (m_side)
            {
                case Side.Buy:
                case Side.BuyToCover:
                case Side.BuyToOpen:
                    if (calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127)
                    {
                        butMarketOrder.BackColor = QuoteSnapshot.PickStatusColor(9, 'F');
                        butMarketOrder.TextColor = QuoteSnapshot.PickStatusColor(839, '\u0317');
                        butMarketOrder.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
                        butMarketOrder.MouseEnter += buyButtonLight_MouseEnter;
                        butMarketOrder.MouseLeave += buyButtonLight_MouseLeave;
                    }
                    else
                    {
                        butMarketOrder.BackColor = QuoteSnapshot.PickStatusColor(148, '\u00DA');
                        butMarketOrder.TextColor = QuoteSnapshot.PickStatusColor(326, '\u0117');
                        butMarketOrder.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
                        butMarketOrder.MouseEnter += buyButtonDark_MouseEnter;
                        butMarketOrder.MouseLeave += buyButtonDark_MouseLeave;
                    }
                    butMarketOrder.Text = Evdalor.Resources.Evdalor.GetBuyText();
                    break;

                case Side.Sell:
                case Side.SellShort:
                case Side.SellToClose:
                case Side.SellToOpen:
                    // The sell colors are fixed named colors rather than looked-up ones, with
                    // separate hover handlers for each canvas brightness.
                    if (calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127)
                    {
                        butMarketOrder.BackColor = Color.Maroon;
                        butMarketOrder.TextColor = Color.White;
                        butMarketOrder.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
                        butMarketOrder.MouseEnter += sellButtonLight_MouseEnter;
                        butMarketOrder.MouseLeave += sellButtonLight_MouseLeave;
                    }
                    else
                    {
                        butMarketOrder.BackColor = Color.Coral;
                        butMarketOrder.TextColor = Color.Black;
                        butMarketOrder.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
                        butMarketOrder.MouseEnter += sellButtonDark_MouseEnter;
                        butMarketOrder.MouseLeave += sellButtonDark_MouseLeave;
                    }
                    butMarketOrder.Text = Evdalor.Resources.Evdalor.GetSellText();
                    break;
            }
        }

        private void quantity_ValueChanged(object sender, EventArgs e)
        {
            ControlExtensions.RefreshInput(BoundedQuantity, 704, 733);
        }

        /// <summary>
        /// Validation only acts once a symbol with a positive block size has been set. The value
        /// passes through ClampPrice twice with the block size and is written back only when the
        /// result differs by more than double.Epsilon, so a matching value is left untouched.
        /// </summary>
        private void quantity_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_symbolSelection == null || m_symbolSelection.OrdersQuantityBlockSize <= 0)
                return;

            double backup = QuoteSnapshot.ClampPrice(BoundedQuantity.Value, m_symbolSelection.OrdersQuantityBlockSize, 546, '\u0265');
            backup = QuoteSnapshot.ClampPrice(backup, m_symbolSelection.OrdersQuantityBlockSize, 504, '\u01B0');
            if (Math.Abs(backup - BoundedQuantity.Value) > double.Epsilon)
                BoundedQuantity.Value = backup;
        }

        /// <summary>
        /// The input's value is copied into the base field m_Quantity before any check, so it is
        /// stored even when submission stops early.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            m_Quantity = BoundedQuantity.Value;

            // Zero or negative quantities stop here, after the input is passed to
            // PriceBar.IsControlReady, and nothing is submitted.
            if (m_Quantity <= 0.0)
            {
                PriceBar.IsControlReady(BoundedQuantity, 996, 912);
                return;
            }

            // A missing parent or symbol ends the click silently, with no message.
            if (m_Parent == null)
                return;

            if (m_symbolSelection == null)
                return;

            // The parent returns an object; anything that is not an OrderRequest, null included,
            // is dropped without submitting.
            object resp = m_Parent.GetDefaultMarketOrder(m_symbolSelection, m_Quantity);

            if (!(resp is OrderRequest))
                return;

            SubmitOrder(resp as OrderRequest);
        }

        /// <summary>
        /// Cancelling is handed entirely to the base class's CancelOrder.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            CancelOrder();
        }

        /// <summary>
        /// Each Enter handler sets a hover color, and the matching Leave handler sets the resting
        /// one. Only the handler pair chosen in Initialize for the side and brightness is attached.
        /// </summary>
        private void buyButtonLight_MouseEnter(object sender, EventArgs e)
        {
            butMarketOrder.BackColor = QuoteSnapshot.PickStatusColor(320, '\u010E');
            butMarketOrder.TextColor = Color.Black;
        }

        private void buyButtonLight_MouseLeave(object sender, EventArgs e)
        {
            butMarketOrder.BackColor = QuoteSnapshot.PickStatusColor(230, '\u00A9');
            butMarketOrder.TextColor = Color.White;
        }

        private void buyButtonDark_MouseEnter(object sender, EventArgs e)
        {
            butMarketOrder.BackColor = QuoteSnapshot.PickStatusColor(430, '\u01E1');
            butMarketOrder.TextColor = Color.White;
        }

        private void buyButtonDark_MouseLeave(object sender, EventArgs e)
        {
            butMarketOrder.BackColor = QuoteSnapshot.PickStatusColor(685, '\u02E3');
            butMarketOrder.TextColor = Color.Black;
        }

        /// <summary>
        /// The sell hover handlers take their colors from ColorLookup and ChartOrderForm instead of
        /// QuoteSnapshot.
        /// </summary>
        private void sellButtonLight_MouseEnter(object sender, EventArgs e)
        {
            butMarketOrder.BackColor = ColorLookup.GetColor(242, '\u00E1');
            butMarketOrder.TextColor = Color.Black;
        }

        private void sellButtonLight_MouseLeave(object sender, EventArgs e)
        {
            butMarketOrder.BackColor = ChartOrderForm.GetThemeColor(591, '\u020D');
            butMarketOrder.TextColor = Color.White;
        }

        private void sellButtonDark_MouseEnter(object sender, EventArgs e)
        {
            butMarketOrder.BackColor = ChartOrderForm.GetThemeColor(900, '\u03C6');
            butMarketOrder.TextColor = Color.White;
        }

        private void sellButtonDark_MouseLeave(object sender, EventArgs e)
        {
            butMarketOrder.BackColor = ColorLookup.GetColor(651, '\u0298');
            butMarketOrder.TextColor = Color.Black;
        }

        /// <summary>
        /// components is set to null and not assigned in InitializeComponent, so the
        /// null-conditional call avoids a NullReferenceException on dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarketOrderPanel));
            this.InfoLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new beeUI.beeTableLayoutPanel();
            this.butMarketOrder = new DevComponents.DotNetBar.ButtonX();
            this.butCancel = new DevComponents.DotNetBar.ButtonX();
            this.BoundedQuantity = new beeUI.beeDoubleInput();
            this.frame = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BoundedQuantity)).BeginInit();
            this.frame.SuspendLayout();
            this.SuspendLayout();
            // 
            // InfoLabel
            // 
            this.InfoLabel.AutoEllipsis = true;
            resources.ApplyResources(this.InfoLabel, "labelQuantity");
            this.tableLayoutPanel3.SetColumnSpan(this.InfoLabel, 2);
            this.InfoLabel.Name = "labelQuantity";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = ChartOrderForm.GetThemeColor(306, '\u0171');
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.InfoLabel, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.butMarketOrder, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.butCancel, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.BoundedQuantity, 2, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // butMarketOrder
            // 
            this.butMarketOrder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.tableLayoutPanel3.SetColumnSpan(this.butMarketOrder, 2);
            resources.ApplyResources(this.butMarketOrder, "butMarketOrder");
            this.butMarketOrder.Name = "butMarketOrder";
            this.butMarketOrder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.butMarketOrder.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // butCancel
            // 
            this.butCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.tableLayoutPanel3.SetColumnSpan(this.butCancel, 2);
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.Name = "butCancel";
            this.butCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.butCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // BoundedQuantity
            // 
            this.BoundedQuantity.AllowEmptyState = false;
            BarSeriesHandler.SetDoubleInputFormat(this.BoundedQuantity, true, 873, '\u0367');
            ColorLookup.SetInputOption(this.BoundedQuantity, false, '\u00E1', '\u00A4');
            // 
            // 
            // 
            this.BoundedQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.BoundedQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.BoundedQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel3.SetColumnSpan(this.BoundedQuantity, 2);
            this.BoundedQuantity.DisplayFormat = "#,##0";
            resources.ApplyResources(this.BoundedQuantity, "BoundedQuantity");
            this.BoundedQuantity.Increment = 1D;
            this.BoundedQuantity.MinValue = 0D;
            this.BoundedQuantity.Name = "BoundedQuantity";
            this.BoundedQuantity.ShowUpDown = true;
            QuoteSnapshot.SetValueChangedTrigger(this.BoundedQuantity, (DevComponents.Editors.eTriggerType)2, 636, '\u0228');
            // 
            // frame
            // 
            this.frame.CanvasColor = System.Drawing.SystemColors.Control;
            this.frame.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.frame.Controls.Add(this.tableLayoutPanel3);
            this.frame.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.frame, "frame");
            this.frame.Name = "frame";
            this.frame.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.frame.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.frame.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.frame.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.frame.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.frame.Style.GradientAngle = 90;
            // 
            // MarketOrderPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.frame);
            resources.ApplyResources(this, "$this");
            this.Name = "DisplayMarketOrder";
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BoundedQuantity)).EndInit();
            this.frame.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Nothing shown adds to this container; child controls are disposed through the Controls
        /// collection.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Initialize rewrites this label's text, replacing the resource text the designer applied.
        /// </summary>
        internal System.Windows.Forms.Label InfoLabel;
        private beeTableLayoutPanel tableLayoutPanel3;
        private DevComponents.DotNetBar.ButtonX butMarketOrder;
        private DevComponents.DotNetBar.ButtonX butCancel;
        /// <summary>
        /// The quantity input starts with the designer's Increment 1, MinValue 0 and "#,##0"
        /// format; Initialize replaces these when the symbol has a positive block size.
        /// </summary>
        private beeDoubleInput BoundedQuantity;
        private DevComponents.DotNetBar.PanelEx frame;
    }
}
