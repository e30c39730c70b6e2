/*
 * A chart-side order ticket with a price box, a quantity spinner, a send button and a second
 * button. SetSide stores the order side and recolors and relabels the send button for that side
 * and for the current light or dark theme. Callers set and read price and quantity, then subscribe
 * through AddValueChanged and AddClicked. The send button raises the _valueChanged handlers, but
 * only when the quantity is non-zero. The second button raises the _clicked handlers. The
 * constructor must run InitializeComponent first, because every later step uses the controls it
 * creates.
 */
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DataFeedUI;
using beeUI;

namespace App.Charting
{
    internal sealed partial class OrderTicketControl : UserControl
    {
        /// <summary>
        /// Last side passed to ApplySide. Only that method reads or writes it.
        /// </summary>
        private Side _Side;
        /// <summary>
        /// Handlers raised by OnCancelClick, which the _ChartOrderParams button triggers. Callers
        /// reach this list only through AddClicked and RemoveClicked.
        /// </summary>
        private EventHandler _clicked;
        /// <summary>
        /// Handlers raised by OnSendClick when the send button is pressed with a non-zero quantity.
        /// Callers reach this list only through AddValueChanged and RemoveValueChanged.
        /// </summary>
        private EventHandler _valueChanged;
        
        public void SetSide(Side orderSide)
        {
            this.ApplySide(orderSide);
        }

        public double GetQuantity()
        {
            return this._C_QUANTITY.Value;
        }

        public void SetQuantity(double value)
        {
            // Clamps the value into the spinner's range before assigning it. With MinValue 0, a
            // request of -5 becomes 0.
            value = Math.Max(value, this._C_QUANTITY.MinValue);
            value = Math.Min(value, this._C_QUANTITY.MaxValue);
            this._C_QUANTITY.Value = value;
        }

        public double GetPrice()
        {
            return this.priceInput.CurrentValue;
        }

        public void SetPrice(double p)
        {
            this.priceInput.CurrentValue = p;
        }

        public void AddClicked(EventHandler handler)
        {
            this._clicked += handler;
        }

        public void RemoveClicked(EventHandler handler)
        {
            this._clicked -= handler;
        }

        public void AddValueChanged(EventHandler handler)
        {
            this._valueChanged += handler;
        }

        public void RemoveValueChanged(EventHandler handler)
        {
            this._valueChanged -= handler;
        }

        public OrderTicketControl(IChartSource chartControl = null)
        {
            InitializeComponent();
            // With a chart source, the price box asks the chart for the next and previous tick and
            // takes its negative-price rule from the chart.
            if (chartControl != null)
            {
                this.priceInput.GetNextTickFunction = d => chartControl.GetNextTick(d);
                this.priceInput.GetPrevTickFunction = d => chartControl.GetPrevTick(d);
                this.priceInput.AcceptNegatives = chartControl.HaveNegativePrices();
            }
            else
            {
                // Without a chart source, no tick functions are set and negative prices are always
                // allowed.
                this.priceInput.AcceptNegatives = true;
            }
            // Passes the four input controls, in tab order, to the shared navigation setup
            // together with the cancel and send handlers.
            beeUI.Globals.SetupNavigationKeys(new Control[]
            {
                this.priceInput,
                this._C_QUANTITY,
                this.btnSendOrder,
                this._ChartOrderParams
            }, this.OnCancelClick, this.OnSendClick);
        }

        private void ApplySide(Side orderSide)
        {
            this._Side = orderSide;
            // BuyNMax and BuyMax are styled like Buy. Any other side takes the sell styling below.
            if (this._Side == Side.Buy || this._Side == Side.BuyNMax || this._Side == Side.BuyMax)
            {
                this.btnSendOrder.ColorTable = eButtonColor.Magenta;
                // A canvas luminance of 127 or less counts as a dark theme and selects the
                // black-text colors. For example, a luminance of 40 takes this branch, while 200
                // takes the else branch.
                if (calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) <= 127)
                {
                    this.btnSendOrder.BackColor = DataFeed.Resources.DataFeed.GetLightBuyColor(690, 669);
                    this.btnSendOrder.TextColor = Color.Black;
                    this.btnSendOrder.HotTrackingStyle = eHotTrackingStyle.Color;
                    // Each theme and side pairs a MouseEnter handler with a MouseLeave handler.
                    // The leave handler brings back the text color this branch sets.
                    this.btnSendOrder.MouseEnter += this.DarkThemeBuyMouseEnter;
                    this.btnSendOrder.MouseLeave += this.DarkThemeBuyMouseLeave;
                }
                else
                {
                    this.btnSendOrder.BackColor = SymbolSelectionControl.PickColor('ΐ', 1013);
                    this.btnSendOrder.TextColor = Color.White;
                    this.btnSendOrder.HotTrackingStyle = eHotTrackingStyle.Color;
                    this.btnSendOrder.MouseEnter += this.LightThemeBuyMouseEnter;
                    this.btnSendOrder.MouseLeave += this.LightThemeBuyMouseLeave;
                }
                this.btnSendOrder.Text = DataFeed.Resources.DataFeed.GetBuyText();
                // Returning here keeps the sell styling and sell text below from overwriting the
                // buy setup.
                return;
            }
            this.btnSendOrder.ColorTable = eButtonColor.Magenta;
            if (calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) <= 127)
            {
                this.btnSendOrder.BackColor = Color.Coral;
                this.btnSendOrder.TextColor = Color.Black;
                this.btnSendOrder.HotTrackingStyle = eHotTrackingStyle.Color;
                this.btnSendOrder.MouseEnter += this.DarkThemeSellMouseEnter;
                this.btnSendOrder.MouseLeave += this.DarkThemeSellMouseLeave;
            }
            else
            {
                this.btnSendOrder.BackColor = DataFeed.Resources.CtlBaseBook.GetDarkSellColor(872, 'ͬ');
                this.btnSendOrder.TextColor = Color.White;
                this.btnSendOrder.HotTrackingStyle = eHotTrackingStyle.Color;
                this.btnSendOrder.MouseEnter += this.LightThemeSellMouseEnter;
                this.btnSendOrder.MouseLeave += this.LightThemeSellMouseLeave;
            }
            this.btnSendOrder.Text = DataFeed.Resources.DataFeed.GetSellText();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            this._clicked?.Invoke(this, EventArgs.Empty);
        }

        private void OnSendClick(object sender, EventArgs e)
        {
            // A quantity whose magnitude is below double.Epsilon is treated as zero. Then no
            // handler runs and focus moves to the quantity spinner. A quantity of 0 is stopped
            // here, while 0.5 raises the event.
            if (Math.Abs(this._C_QUANTITY.Value) < double.Epsilon)
            {
                this._C_QUANTITY.Focus();
                return;
            }
            this._valueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void LightThemeBuyMouseEnter(object sender, EventArgs e)
        {
            this.btnSendOrder.BackColor = DataFeed.Resources.DataFeed.GetLightBuyColor(1018, 981);
            this.btnSendOrder.TextColor = Color.Black;
        }

        private void LightThemeBuyMouseLeave(object sender, EventArgs e)
        {
            this.btnSendOrder.BackColor = SymbolSelectionControl.PickColor('ǹ', 412);
            this.btnSendOrder.TextColor = Color.White;
        }

        /// <summary>
        /// On a dark-theme buy button, hovering switches to white text. DarkThemeBuyMouseLeave
        /// switches back to black.
        /// </summary>
        private void DarkThemeBuyMouseEnter(object sender, EventArgs e)
        {
            this.btnSendOrder.BackColor = SymbolSelectionControl.PickColor('ũ', 268);
            this.btnSendOrder.TextColor = Color.White;
        }

        private void DarkThemeBuyMouseLeave(object sender, EventArgs e)
        {
            this.btnSendOrder.BackColor = DataFeed.Resources.DataFeed.GetLightBuyColor(113, 94);
            this.btnSendOrder.TextColor = Color.Black;
        }

        private void LightThemeSellMouseEnter(object sender, EventArgs e)
        {
            this.btnSendOrder.BackColor = Color.Coral;
            this.btnSendOrder.TextColor = Color.Black;
        }

        private void LightThemeSellMouseLeave(object sender, EventArgs e)
        {
            this.btnSendOrder.BackColor = DataFeed.Resources.CtlBaseBook.GetDarkSellColor(111, 'k');
            this.btnSendOrder.TextColor = Color.White;
        }

        /// <summary>
        /// On a dark-theme sell button, hovering switches to white text. DarkThemeSellMouseLeave
        /// brings back Coral with black text, matching ApplySide.
        /// </summary>
        private void DarkThemeSellMouseEnter(object sender, EventArgs e)
        {
            this.btnSendOrder.BackColor = DataFeed.Resources.CtlBaseBook.GetDarkSellColor(592, 'ɔ');
            this.btnSendOrder.TextColor = Color.White;
        }

        private void DarkThemeSellMouseLeave(object sender, EventArgs e)
        {
            this.btnSendOrder.BackColor = Color.Coral;
            this.btnSendOrder.TextColor = Color.Black;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only for an explicit dispose when it exists. The
            // base class is disposed in every case.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
