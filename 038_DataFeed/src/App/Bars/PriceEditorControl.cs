/*
 * Provides a user control for entering an order price and then submitting or cancelling it. The
 * constructor creates the shared `state` object, builds the child controls into it, and hooks the
 * price box's tick stepping to an optional chart source. `SetSide` restyles the submit button for
 * the order side and the current theme. The submit and cancel clicks raise two separate handler
 * lists, and callers attach to these lists through lock-free add and remove methods.
 */
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace App.Bars
{
    internal sealed class PriceEditorControl : UserControl
    {
        /// <summary>
        /// Holds the last side given to `ApplySide`; it is only read by that method's switch.
        /// </summary>
        private DataFeed.Side side;

        /// <summary>
        /// Handlers raised by `OnSubmitClick` only when the editor value is nonzero; attach them
        /// with `AddSubmittedHandler` and `RemoveSubmittedHandler`.
        /// </summary>
        private EventHandler submitted;

        private Label priceBoxLabel;

        private Label priceLabel;

        private DataFeedUI.TextBoxPriceControl priceBox;

        private ButtonX submitButton;

        /// <summary>
        /// Holds the controls built in `InitializeComponent` and the cancel handler list `hx`. It
        /// must exist before `InitializeComponent` runs, because that method writes into it.
        /// </summary>
        private DataFeed.FrmGenericEditOrder.OrderEditState state;

        public void SetSide(DataFeed.Side value)
        {
            ApplySide(value);
        }

        /// <summary>
        /// Reads the value of the `DoubleInput` that `InitializeComponent` stores in `state.Ⴈ`.
        /// This is a different value from the price box's `CurrentValue`.
        /// </summary>
        public double GetPrice()
        {
            return ((DevComponents.Editors.DoubleInput)state.Ⴈ).Value;
        }

        /// <summary>
        /// Clamps the price into the editor's range before storing it. With `MinValue` set to 0.0
        /// in `InitializeComponent`, a price of -3 is stored as 0. If min exceeded max, `Math.Min`
        /// runs last, so the max would win.
        /// </summary>
        public void SetPrice(double price)
        {
            price = Math.Max(price, ((DevComponents.Editors.DoubleInput)state.Ⴈ).MinValue);
            price = Math.Min(price, ((DevComponents.Editors.DoubleInput)state.Ⴈ).MaxValue);
            ((DevComponents.Editors.DoubleInput)state.Ⴈ).Value = price;
        }

        public double GetPriceBoxValue()
        {
            return priceBox.CurrentValue;
        }

        public void SetPriceBoxValue(double value)
        {
            priceBox.CurrentValue = value;
        }

        /// <summary>
        /// Reads the list, combines the new handler into it, and swaps the result in with
        /// `CompareExchange`. If another thread changed `state.hx` between the read and the swap,
        /// the loop retries with the fresh value. This is the same lock-free pattern C# field-like
        /// events use.
        /// </summary>
        public void AddEditorHandler(EventHandler handler)
        {
            EventHandler eventHandler = state.hx;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange(ref state.hx, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Follows the same retry loop as adding. Removing a handler that is not in the list leaves
        /// the list unchanged, and removing the last one leaves null.
        /// </summary>
        public void RemoveEditorHandler(EventHandler handler)
        {
            EventHandler eventHandler = state.hx;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange(ref state.hx, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Same compare-and-swap loop, applied to the `submitted` field.
        /// </summary>
        public void AddSubmittedHandler(EventHandler handler)
        {
            EventHandler eventHandler = submitted;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange(ref submitted, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        public void RemoveSubmittedHandler(EventHandler handler)
        {
            EventHandler eventHandler = submitted;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange(ref submitted, value, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// `chartSource` is optional. Without it, the price box gets no tick-step functions and
        /// accepts negative prices. Navigation setup comes after `InitializeComponent`, because the
        /// controls it receives must already exist.
        /// </summary>
        public PriceEditorControl(DataFeed.IChartSource chartSource = null)
        {
            state = new DataFeed.FrmGenericEditOrder.OrderEditState();
            var adapter = new TickSourceAdapter();
            adapter.source = chartSource;
            InitializeComponent();
            if (adapter.source != null)
            {
                // These delegates are bound to the adapter instance, so the price box keeps
                // calling through it to the source.
                Func<double, double> value = adapter.GetNextTick;
                Func<double, double> value2 = adapter.GetPreviousTick;
                priceBox.GetNextTickFunction = value;
                priceBox.GetPrevTickFunction = value2;
                priceBox.AcceptNegatives = adapter.source.HaveNegativePrices();
            }
            else
            {
                priceBox.AcceptNegatives = true;
            }
            // Passes the price box, editor, submit button and cancel button in that order,
            // together with the cancel and submit click handlers.
            beeUI.Globals.SetupNavigationKeys(new Control[4] { priceBox, state.Ⴈ, submitButton, state.Ⴀ }, OnCancelClick, OnSubmitClick);
        }

        /// <summary>
        /// A canvas luminance above 127 takes the dark-fill, white-text pair; otherwise the
        /// light-fill, black-text pair is used. Hovering swaps to the other pair. For example, Sell
        /// on a canvas of luminance 200 shows Maroon with white text, and Coral with black text
        /// while hovered. Every side other than Sell gets the green styling.
        /// </summary>
        private void ApplySide(DataFeed.Side value)
        {
            side = value;
            switch (side)
            {
                case DataFeed.Side.Sell:
                    submitButton.ColorTable = (eButtonColor)8;
                    var sellColors = StyleManager.MetroColorGeneratorParameters;
                    if (calneVo.Extensions.Luminance(sellColors.CanvasColor) > 127)
                    {
                        submitButton.BackColor = Color.Maroon;
                        submitButton.TextColor = Color.White;
                        submitButton.HotTrackingStyle = (eHotTrackingStyle)2;
                        submitButton.MouseEnter += OnDarkSellEnter;
                        submitButton.MouseLeave += OnDarkSellLeave;
                    }
                    else
                    {
                        submitButton.BackColor = Color.Coral;
                        submitButton.TextColor = Color.Black;
                        submitButton.HotTrackingStyle = (eHotTrackingStyle)2;
                        submitButton.MouseEnter += OnLightSellEnter;
                        submitButton.MouseLeave += OnLightSellLeave;
                    }
                    submitButton.Text = DataFeed.Resources.DataFeed.ႨႰႨ();
                    break;
                default:
                    submitButton.ColorTable = (eButtonColor)8;
                    var buyColors = StyleManager.MetroColorGeneratorParameters;
                    if (calneVo.Extensions.Luminance(buyColors.CanvasColor) > 127)
                    {
                        submitButton.BackColor = Color.DarkGreen;
                        submitButton.TextColor = Color.White;
                        submitButton.HotTrackingStyle = (eHotTrackingStyle)2;
                        submitButton.MouseEnter += OnDarkBuyEnter;
                        submitButton.MouseLeave += OnDarkBuyLeave;
                    }
                    else
                    {
                        submitButton.BackColor = Color.LightGreen;
                        submitButton.TextColor = Color.Black;
                        submitButton.HotTrackingStyle = (eHotTrackingStyle)2;
                        submitButton.MouseEnter += OnLightBuyEnter;
                        submitButton.MouseLeave += OnLightBuyLeave;
                    }
                    submitButton.Text = DataFeed.Resources.DataFeed.ႥႥ();
                    break;
            }
        }

        /// <summary>
        /// Copies `state.hx` to a local before the null check, so a concurrent removal cannot make
        /// it null between the check and the call.
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            var eventHandler = state.hx;
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A magnitude below `double.Epsilon` means exactly zero. In that case focus moves to the
        /// editor instead of raising `submitted`: 0.0 refocuses, while 0.25 raises the handlers.
        /// </summary>
        private void OnSubmitClick(object sender, EventArgs e)
        {
            if (Math.Abs(((DevComponents.Editors.DoubleInput)state.Ⴈ).Value) < double.Epsilon)
            {
                ((Control)state.Ⴈ).Focus();
            }
            else
            {
                submitted?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The component container in `state.Ⴃ` is disposed only on an explicit dispose, not during
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && state.Ⴃ != null)
            {
                state.Ⴃ.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended and the editor's `BeginInit` is called before any properties are
        /// set; both are resumed in reverse afterwards. The table places the two labels at column
        /// 0, rows 0 and 1. The price box goes at (1,0) and the editor at (1,1). Submit sits at
        /// (0,3) and the cancel button `state.Ⴀ` at (1,3). The editor's increment is fixed at 1.0,
        /// with no automatic increment.
        /// </summary>
        private void InitializeComponent()
        {
            state.Ⴃ = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PriceEditorControl));
            state.Ⴐ = new DevComponents.DotNetBar.PanelEx();
            state.Ⴅ = new beeUI.beeTableLayoutPanel();
            priceBoxLabel = new Label();
            priceLabel = new Label();
            priceBox = new DataFeedUI.TextBoxPriceControl();
            submitButton = new DevComponents.DotNetBar.ButtonX();
            state.Ⴀ = new ButtonX();
            state.Ⴈ = new beeUI.beeDoubleInput();
            ((Control)state.Ⴐ).SuspendLayout();
            ((Control)state.Ⴅ).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)state.Ⴈ).BeginInit();
            ((Control)this).SuspendLayout();
            state.Ⴐ.CanvasColor = Color.Empty;
            state.Ⴐ.ColorSchemeStyle = (eDotNetBarStyle)9;
            state.Ⴐ.Controls.Add(state.Ⴅ);
            state.Ⴐ.DisabledBackColor = Color.Empty;
            resources.ApplyResources(state.Ⴐ, DataFeed.ExchangeSession.Ⴄ(4, 741555362, 0));
            state.Ⴐ.Name = DataFeed.ExchangeSession.Ⴄ(3, 741555362, 0);
            state.Ⴐ.Style.Alignment = StringAlignment.Center;
            state.Ⴐ.Style.BackColor1.ColorSchemePart = (eColorSchemePart)51;
            state.Ⴐ.Style.BackColor2.ColorSchemePart = (eColorSchemePart)52;
            state.Ⴐ.Style.Border = (eBorderType)1;
            state.Ⴐ.Style.BorderColor.ColorSchemePart = (eColorSchemePart)53;
            state.Ⴐ.Style.ForeColor.ColorSchemePart = (eColorSchemePart)54;
            state.Ⴐ.Style.GradientAngle = 90;
            resources.ApplyResources(state.Ⴅ, DataFeed.ChartSourceAssetElement.Ⴀ(1216058655, 3, null));
            state.Ⴅ.Controls.Add(priceBoxLabel, 0, 0);
            state.Ⴅ.Controls.Add(priceLabel, 0, 1);
            state.Ⴅ.Controls.Add(priceBox, 1, 0);
            state.Ⴅ.Controls.Add(submitButton, 0, 3);
            state.Ⴅ.Controls.Add(state.Ⴀ, 1, 3);
            state.Ⴅ.Controls.Add(state.Ⴈ, 1, 1);
            state.Ⴅ.Name = DataFeed.ChartSourceAssetElement.Ⴀ(1216058648, 4, null);
            resources.ApplyResources(priceBoxLabel, DataFeed.ChartSourceAssetElement.Ⴀ(1216058640, 8, null));
            priceBoxLabel.Name = DataFeed.ChartSourceAssetElement.Ⴀ(1216058653, 5, null);
            resources.ApplyResources(priceLabel, OrderBookForm.DecodeText(1059252110, 2, 8L, 7));
            priceLabel.Name = OrderBookForm.DecodeText(1059252111, 15, 15L, 6);
            priceBox.Border.Class = DataFeed.FrmSelectDatafeedMultiple.Ⴈ(8, typeof(DataFeed.TickCache.ႠႭႳႣ), 1411205778, 1);
            priceBox.Border.CornerType = eCornerType.Square;
            resources.ApplyResources(priceBox, AssetsSettingsPanel.ResolveString(412780467, 6, 12L));
            priceBox.Name = AssetsSettingsPanel.ResolveString(412780471, 2, 11L);
            priceBox.PreventEnterBeep = true;
            submitButton.AccessibleRole = AccessibleRole.PushButton;
            submitButton.ColorTable = (eButtonColor)8;
            resources.ApplyResources(submitButton, DataFeed.Resources.ctlOrderManager.Ⴅ(5L, null, 634768156, 1));
            submitButton.Name = DataFeed.Resources.ctlOrderManager.Ⴅ(5L, null, 634768152, 5);
            submitButton.Style = (eDotNetBarStyle)9;
            submitButton.Click += OnSubmitClick;
            state.Ⴀ.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(state.Ⴀ, DataFeed.QuantityAmountSelection.Ⴐ(null, 11, 286963755, 7));
            state.Ⴀ.Name = DataFeed.QuantityAmountSelection.Ⴐ(null, 15, 286963759, 3);
            state.Ⴀ.Style = (eDotNetBarStyle)9;
            state.Ⴀ.Click += OnCancelClick;
            state.Ⴈ.AllowEmptyState = false;
            state.Ⴈ.AutoSetDisplayFormat = true;
            state.Ⴈ.AutoSetIncrement = false;
            state.Ⴈ.BackgroundStyle.Class = DataFeed.FrmSelectDatafeedMultiple.Ⴈ(7, typeof(DataFeed.ctlBaseOrderManager), 1411205884, 8);
            state.Ⴈ.BackgroundStyle.CornerType = eCornerType.Square;
            state.Ⴈ.ButtonFreeText.Shortcut = eShortcut.F2;
            state.Ⴈ.DisplayFormat = DataFeed.Selections.FrmSelectSingleAssetChart.Ⴜ(660367358, 12L, 1);
            resources.ApplyResources(state.Ⴈ, OrderBookForm.DecodeText(1059252127, 2, 14L, 5));
            state.Ⴈ.Increment = 1.0;
            state.Ⴈ.MinValue = 0.0;
            state.Ⴈ.Name = OrderBookForm.DecodeText(1059252120, 10, 10L, 2);
            state.Ⴈ.ShowUpDown = true;
            state.Ⴈ.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            resources.ApplyResources(this, DataFeed.QuantityAmountSelection.Ⴐ(null, 15, 286963740, 8));
            base.AutoScaleMode = AutoScaleMode.Font;
            ((Control)this).Controls.Add((Control)state.Ⴐ);
            this.DoubleBuffered = true;
            ((Control)this).Name = AssetsSettingsPanel.ResolveString(412780455, 4, 10L);
            ((Control)state.Ⴐ).ResumeLayout(false);
            ((Control)state.Ⴅ).ResumeLayout(false);
            ((Control)state.Ⴅ).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)state.Ⴈ).EndInit();
            ((Control)this).ResumeLayout(false);
        }

        /// <summary>
        /// Hover handlers for the dark buy style show the light green pair, and leaving restores
        /// dark green with white text.
        /// </summary>
        private void OnDarkBuyEnter(object sender, EventArgs e)
        {
            submitButton.BackColor = Color.LightGreen;
            submitButton.TextColor = Color.Black;
        }

        private void OnDarkBuyLeave(object sender, EventArgs e)
        {
            submitButton.BackColor = Color.DarkGreen;
            submitButton.TextColor = Color.White;
        }

        /// <summary>
        /// The light buy style inverts this: hovering shows dark green, and leaving restores light
        /// green.
        /// </summary>
        private void OnLightBuyEnter(object sender, EventArgs e)
        {
            submitButton.BackColor = Color.DarkGreen;
            submitButton.TextColor = Color.White;
        }

        private void OnLightBuyLeave(object sender, EventArgs e)
        {
            submitButton.BackColor = Color.LightGreen;
            submitButton.TextColor = Color.Black;
        }

        /// <summary>
        /// Hover handlers for the dark sell style show Coral with black text, and leaving restores
        /// Maroon.
        /// </summary>
        private void OnDarkSellEnter(object sender, EventArgs e)
        {
            submitButton.BackColor = Color.Coral;
            submitButton.TextColor = Color.Black;
        }

        private void OnDarkSellLeave(object sender, EventArgs e)
        {
            submitButton.BackColor = Color.Maroon;
            submitButton.TextColor = Color.White;
        }

        /// <summary>
        /// The light sell style inverts this: hovering shows Maroon, and leaving restores Coral.
        /// </summary>
        private void OnLightSellEnter(object sender, EventArgs e)
        {
            submitButton.BackColor = Color.Maroon;
            submitButton.TextColor = Color.White;
        }

        private void OnLightSellLeave(object sender, EventArgs e)
        {
            submitButton.BackColor = Color.Coral;
            submitButton.TextColor = Color.Black;
        }

        /// <summary>
        /// Holds the chart source so the price box's tick delegates can forward each price to it.
        /// </summary>
        private sealed class TickSourceAdapter
        {
            public DataFeed.IChartSource source;

            /// <summary>
            /// Returns whatever the source reports as the tick after `price`. It is only wired up
            /// when the source is non-null.
            /// </summary>
            internal double GetNextTick(double price)
            {
                return source.GetNextTick(price);
            }

            internal double GetPreviousTick(double price)
            {
                return source.GetPrevTick(price);
            }
        }
    }
}
