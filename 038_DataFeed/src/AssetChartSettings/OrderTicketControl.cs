/*
 * A WinForms user control with a price input and two buttons, laid out in a table inside a panel.
 * The constructor builds the controls, then registers the input and both buttons for keyboard
 * navigation with the same two callbacks that the buttons' Click events use. Outside code
 * subscribes through the add and remove methods, which swap delegates stored in the shared buttons
 * object. A click on the first button raises the quantity delegate only when the price is nonzero,
 * and a click on the second raises the price delegate. SetSide restyles the first button and its
 * hover colors, with one scheme for an undefined side and another for any other side.
 */
namespace AssetChartSettings
{
    using DataFeed;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    internal sealed class OrderTicketControl : UserControl
    {
        private IContainer components;
        private DevComponents.DotNetBar.PanelEx panel;
        private Label priceLabel;
        private beeUI.beeDoubleInput priceInput;
        internal static byte[] layoutBytes;

        /// <summary>
        /// This initializer runs before the constructor body, so the object already exists when
        /// InitializeComponent assigns the layout panel and buttons into it. The side and both
        /// handler delegates are also kept here.
        /// </summary>
        private global::DataFeed.MarginsItem.OrderButtonSet buttons = new global::DataFeed.MarginsItem.OrderButtonSet();

        public OrderTicketControl()
        {
            // Must run first, because it creates the input and buttons passed to the navigation
            // setup below; before it runs they are null.
            this.InitializeComponent();
            beeUI.Globals.SetupNavigationKeys(new Control[] { this.priceInput, this.buttons.Ⴃ, this.buttons.Ⴗ }, new EventHandler(this.RaisePriceChanged), new EventHandler(this.ConfirmQuantity));
        }

        public void SetSide(Side side)
        {
            this.ApplySide(side);
        }

        public double GetPrice()
        {
            return this.priceInput.Value;
        }

        public void SetPrice(double price)
        {
            // Clamps into the input's range, lower bound first. With MinValue 0.0 from
            // InitializeComponent, a price of -5 becomes 0 before the upper bound is checked.
            price = Math.Max(price, this.priceInput.MinValue);
            price = Math.Min(price, this.priceInput.MaxValue);
            this.priceInput.Value = price;
        }

        public void AddPriceChangedHandler(EventHandler handler)
        {
            // Lock-free subscribe: read the delegate, build a combined copy, and store it only if
            // the field still holds what was read. If another thread changed it meanwhile,
            // CompareExchange returns the newer value and the loop retries from that value.
            // Delegate.Combine on a null field yields just the handler.
            EventHandler current = this.buttons.Ⴄ;
            EventHandler comparand;
            do
            {
                comparand = current;
                current = Interlocked.CompareExchange<EventHandler>(ref this.buttons.Ⴄ, (EventHandler) Delegate.Combine(comparand, handler), comparand);
            }
            while (current != comparand);
        }

        public void RemovePriceChangedHandler(EventHandler handler)
        {
            // Same retry loop as the add path. Delegate.Remove drops the last matching occurrence
            // and leaves the list unchanged if the handler was never added, so a handler
            // subscribed twice needs two removals.
            EventHandler current = this.buttons.Ⴄ;
            EventHandler left;
            do
            {
                left = current;
                current = Interlocked.CompareExchange<EventHandler>(ref this.buttons.Ⴄ, (EventHandler) Delegate.Remove(left, handler), left);
            }
            while (current != left);
        }

        public void AddQuantityChangedHandler(EventHandler handler)
        {
            // Same pattern, for the delegate that ConfirmQuantity raises.
            EventHandler current = this.buttons.Ⴈ;
            EventHandler comparand;
            do
            {
                comparand = current;
                current = Interlocked.CompareExchange<EventHandler>(ref this.buttons.Ⴈ, (EventHandler) Delegate.Combine(comparand, handler), comparand);
            }
            while (current != comparand);
        }

        public void RemoveQuantityChangedHandler(EventHandler handler)
        {
            EventHandler current = this.buttons.Ⴈ;
            EventHandler left;
            do
            {
                left = current;
                current = Interlocked.CompareExchange<EventHandler>(ref this.buttons.Ⴈ, (EventHandler) Delegate.Remove(left, handler), left);
            }
            while (current != left);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><b>true</b> if managed resources should be disposed; otherwise, <b>false</b>.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ApplySide(Side side)
        {
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters;
            // The side is stored before the switch, which reads it back. Side.Undefined takes the
            // first branch and every other value takes the default branch.
            this.buttons.Ⴐ = side;
            switch (this.buttons.Ⴐ)
            {
                case Side.Undefined:
                    this.buttons.Ⴃ.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
                    parameters = global::DataFeed.OpenInterestExport.Ⴈ(375, 303);
                    // Each branch chooses between two color schemes by comparing a value computed
                    // from the generated parameters against 127. Each scheme pairs a resting back
                    // color and text color with its own MouseEnter and MouseLeave handlers, which
                    // repaint the button on hover.
                    if (global::DataFeed.ctlInfoFutureBlock.ႤႭ(global::DataFeed.ChartTrailingStop.Ⴜ(ref parameters, 531, 578), 'ɬ', 'ɗ') > 127)
                    {
                        this.buttons.Ⴃ.BackColor = global::DataFeed.ChartTrailingStop.ႷႭ('ʄ', '˦');
                        this.buttons.Ⴃ.TextColor = global::DataFeed.DataFeedUtils.Ⴜ(290, 330);
                        this.buttons.Ⴃ.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
                        this.buttons.Ⴃ.MouseEnter += new EventHandler(this.NeutralLightMouseEnter);
                        this.buttons.Ⴃ.MouseLeave += new EventHandler(this.NeutralLightMouseLeave);
                    }
                    else
                    {
                        this.buttons.Ⴃ.BackColor = global::DataFeed.DataFeedUtils.Ⴜ(126, 23);
                        this.buttons.Ⴃ.TextColor = global::DataFeed.ChartTrailingStop.ႷႷ('\u0356', '\u035B');
                        this.buttons.Ⴃ.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
                        this.buttons.Ⴃ.MouseEnter += new EventHandler(this.NeutralDarkMouseEnter);
                        this.buttons.Ⴃ.MouseLeave += new EventHandler(this.NeutralDarkMouseLeave);
                    }
                    // The text is set after the colors, so it is applied whichever scheme was
                    // chosen.
                    this.buttons.Ⴃ.Text = global::DataFeed.Resources.DataFeed.ႰႤ();
                    break;

                default:
                    this.buttons.Ⴃ.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
                    parameters = global::DataFeed.OpenInterestExport.Ⴈ(930, 1018);
                    if (global::DataFeed.ctlInfoFutureBlock.ႤႭ(global::DataFeed.ChartTrailingStop.Ⴜ(ref parameters, 624, 545), 'ȥ', 'Ȟ') > 127)
                    {
                        this.buttons.Ⴃ.BackColor = SymbolSelectionForm.PickColor(659, 691);
                        this.buttons.Ⴃ.TextColor = Color.White;
                        this.buttons.Ⴃ.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
                        this.buttons.Ⴃ.MouseEnter += new EventHandler(this.SidedLightMouseEnter);
                        this.buttons.Ⴃ.MouseLeave += new EventHandler(this.SidedLightMouseLeave);
                    }
                    else
                    {
                        this.buttons.Ⴃ.BackColor = Color.Coral;
                        this.buttons.Ⴃ.TextColor = Color.Black;
                        this.buttons.Ⴃ.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
                        this.buttons.Ⴃ.MouseEnter += new EventHandler(this.SidedDarkMouseEnter);
                        this.buttons.Ⴃ.MouseLeave += new EventHandler(this.SidedDarkMouseLeave);
                    }
                    this.buttons.Ⴃ.Text = global::DataFeed.Resources.DataFeed.ႷႥႤ();
                    break;
            }
        }

        private void RaisePriceChanged(object sender, EventArgs e)
        {
            // Copying the delegate to a local before the null test means a concurrent removal
            // cannot clear the field between the test and the call. Subscribers receive this
            // control as sender, not the button or key source that triggered it.
            EventHandler handler = this.buttons.Ⴄ;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void ConfirmQuantity(object sender, EventArgs e)
        {
            // Any nonzero price passes, positive or negative. For example, 0.00 goes to the else
            // branch, while 0.01 raises the quantity delegate.
            if (Math.Abs(this.priceInput.Value) >= double.Epsilon)
            {
                EventHandler handler = this.buttons.Ⴈ;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
            else
            {
                // With a zero price no event is raised; the input control is passed to
                // ControlDisposer instead.
                ControlDisposer.Ⴅ<Control>(this.priceInput, 890, 837);
            }
        }

        /// <summary>
        /// Layout is suspended and the input is wrapped in BeginInit/EndInit, so the property
        /// assignments below do not trigger relayout or value handling partway through. The table
        /// puts the label at column 0, row 0, the input at column 1, row 0, and the two buttons on
        /// row 2. The first button's Click goes to ConfirmQuantity and the second's to
        /// RaisePriceChanged. MinValue 0.0 is the lower bound that SetPrice clamps to.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OrderTicketControl));
            this.panel = new DevComponents.DotNetBar.PanelEx();
            this.buttons.hg = new beeUI.beeTableLayoutPanel();
            this.priceLabel = new Label();
            this.buttons.Ⴃ = new DevComponents.DotNetBar.ButtonX();
            this.buttons.Ⴗ = new DevComponents.DotNetBar.ButtonX();
            this.priceInput = new beeUI.beeDoubleInput();
            this.panel.SuspendLayout();
            this.buttons.hg.SuspendLayout();
            ((ISupportInitialize) this.priceInput).BeginInit();
            base.SuspendLayout();
            this.panel.CanvasColor = Color.Empty;
            this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.buttons.hg);
            this.panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            this.panel.Style.Alignment = StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            resources.ApplyResources(this.buttons.hg, "margins-panel");
            this.buttons.hg.Controls.Add(this.priceLabel, 0, 0);
            this.buttons.hg.Controls.Add(this.buttons.Ⴃ, 0, 2);
            this.buttons.hg.Controls.Add(this.buttons.Ⴗ, 1, 2);
            this.buttons.hg.Controls.Add(this.priceInput, 1, 0);
            this.buttons.hg.Name = "margins-panel";
            resources.ApplyResources(this.priceLabel, "price-label");
            this.priceLabel.Name = "price-label";
            this.buttons.Ⴃ.AccessibleRole = AccessibleRole.PushButton;
            this.buttons.Ⴃ.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.buttons.Ⴃ, "buy-button");
            this.buttons.Ⴃ.Name = "buy-button";
            this.buttons.Ⴃ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttons.Ⴃ.Click += new EventHandler(this.ConfirmQuantity);
            this.buttons.Ⴗ.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttons.Ⴗ, "sell-button");
            this.buttons.Ⴗ.Name = "sell-button";
            this.buttons.Ⴗ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttons.Ⴗ.Click += new EventHandler(this.RaisePriceChanged);
            this.priceInput.AllowEmptyState = false;
            this.priceInput.AutoSetDisplayFormat = true;
            this.priceInput.AutoSetIncrement = false;
            this.priceInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.priceInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.priceInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.priceInput.DisplayFormat = "0.00";
            resources.ApplyResources(this.priceInput, "beeDoubleInput1");
            this.priceInput.Increment = 1.0;
            this.priceInput.MinValue = 0.0;
            this.priceInput.Name = "beeDoubleInput1";
            this.priceInput.ShowUpDown = true;
            this.priceInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.TextChanged;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panel);
            base.Name = "MarginsItem";
            this.panel.ResumeLayout(false);
            this.buttons.hg.ResumeLayout(false);
            this.buttons.hg.PerformLayout();
            ((ISupportInitialize) this.priceInput).EndInit();
            base.ResumeLayout(false);
            this.DoubleBuffered = true;
        }

        private void NeutralLightMouseEnter(object sender, EventArgs e)
        {
            // Hover colors for the neutral light scheme; NeutralLightMouseLeave sets a back color
            // again with white text.
            this.buttons.Ⴃ.BackColor = global::DataFeed.DataFeedUtils.Ⴜ(822, 863);
            this.buttons.Ⴃ.TextColor = Color.Black;
        }

        private void NeutralLightMouseLeave(object sender, EventArgs e)
        {
            this.buttons.Ⴃ.BackColor = global::DataFeed.ChartTrailingStop.ႷႭ('ɺ', 'Ș');
            this.buttons.Ⴃ.TextColor = Color.White;
        }

        private void NeutralDarkMouseEnter(object sender, EventArgs e)
        {
            // Hover for the neutral dark scheme uses white text; the leave handler returns to
            // black text.
            this.buttons.Ⴃ.BackColor = global::DataFeed.ChartTrailingStop.ႷႭ('Ȃ', 'ɠ');
            this.buttons.Ⴃ.TextColor = Color.White;
        }

        private void NeutralDarkMouseLeave(object sender, EventArgs e)
        {
            this.buttons.Ⴃ.BackColor = global::DataFeed.DataFeedUtils.Ⴜ(554, 579);
            this.buttons.Ⴃ.TextColor = Color.Black;
        }

        private void SidedLightMouseEnter(object sender, EventArgs e)
        {
            // Hover for the light sided scheme shows black text, and SidedLightMouseLeave restores
            // the white text that ApplySide set.
            this.buttons.Ⴃ.BackColor = global::DataFeed.ChartTrailingStop.ႷႷ('Ƶ', 'ƻ');
            this.buttons.Ⴃ.TextColor = Color.Black;
        }

        private void SidedLightMouseLeave(object sender, EventArgs e)
        {
            this.buttons.Ⴃ.BackColor = SymbolSelectionForm.PickColor(786, 818);
            this.buttons.Ⴃ.TextColor = Color.White;
        }

        private void SidedDarkMouseEnter(object sender, EventArgs e)
        {
            // Hover for the dark sided scheme shows white text. SidedDarkMouseLeave sets black
            // text again, matching the black text that ApplySide pairs with the coral background.
            this.buttons.Ⴃ.BackColor = SymbolSelectionForm.PickColor(228, 196);
            this.buttons.Ⴃ.TextColor = Color.White;
        }

        private void SidedDarkMouseLeave(object sender, EventArgs e)
        {
            this.buttons.Ⴃ.BackColor = global::DataFeed.ChartTrailingStop.ႷႷ('=', '3');
            this.buttons.Ⴃ.TextColor = Color.Black;
        }
    }
}
