/*
 * A quantity entry panel for chart market orders, derived from ChartMarketOrderParameters. The
 * constructor builds the controls and keeps the feed. Initialize must then be called with a symbol
 * and side; it fits the quantity box to the symbol's block size, sets the title, and styles the
 * order button by side and theme. Clicking the order button asks the feed for a default market
 * order at the entered quantity and hands it to the base class. The cancel button defers to the
 * base class. The symbol, side, feed and the main controls live in one OrderPanelState object that
 * all these methods share.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace Trading.Helpers
{
    internal sealed class ChartOrderQuantityPanel : ChartMarketOrderParameters
    {
        /// <summary>
        /// Set in the constructor and replaced when the canvas luminance test there exceeds 127.
        /// </summary>
        private Color accentColor;
        internal Label titleLabel;
        private ButtonX cancelButton;
        private beeDoubleInput quantityInput;
        /// <summary>
        /// Holds the symbol, side and feed, plus the layout, order button and panel that
        /// InitializeComponent creates.
        /// </summary>
        private InstrumentRecord.OrderPanelState state;

        public override double Quantity
        {
            get => base.Quantity;
            set
            {
                base.Quantity = value;
                // The value goes to the base first, then to the box as it is, keeping any
                // fractional part of the quantity.
                quantityInput.Value = value;
            }
        }

        public ChartOrderQuantityPanel(Evdalor.Evdalor feed)
        {
            // Must be created before InitializeComponent, which stores Layout, OrderButton and
            // Panel into it; reordering would throw a NullReferenceException.
            state = new InstrumentRecord.OrderPanelState();
            Color color = Evdalor.Resources.ErrorMessages.ChooseStatusColor('õ', 181);
            state.HighlightColor = color;
            accentColor = Evdalor.Resources.ErrorMessages.ChooseBackColor(526, 525);
            InitializeComponent();
            MetroColorGeneratorParameters parameters = MetricsSnapshot.GetMetroColorParameters('¬', 163);
            // A luminance above 127 replaces both the highlight and accent colors chosen just
            // above with a second pair.
            if (Evdalor.Controls.CtlLogin.GetColorLuminance(ControlUtilities.GetCanvasColor(ref parameters, 'Ȩ', 565), '\u0383', 973) > 127)
            {
                state.HighlightColor = Evdalor.Resources.ErrorMessages.ChooseStatusColor('ɱ', 560);
                accentColor = QuoteSnapshot.GetThemeColor('ɔ', 628);
            }
            // With no symbol, Initialize, OrderButtonClick and QuantityValidating all return early
            // until Initialize supplies one.
            state.Symbol = null;
            state.Feed = feed;
            // Handlers and drag sources are wired only after InitializeComponent, because the
            // controls exist only from then on.
            BracketOrderForm.ApplyValueChangedTrigger(quantityInput, DevComponents.Editors.eTriggerType.ValueChanged, 238, 171);
            quantityInput.ValueChanged += QuantityValueChanged;
            quantityInput.Validating += QuantityValidating;
            SetupDrag(new Control[] { titleLabel, state.Layout });
            quantityInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            SetQuantityShortcutsToControls(new beeDoubleInput[] { quantityInput });
        }

        /// <summary>
        /// The side is stored even when the symbol is null, but the method then returns. In that
        /// case the box keeps its designer value of 1, minimum of 0 and format, and the button is
        /// not styled.
        /// </summary>
        public override void Initialize(SymbolSelection symbol, SymbolSelection secondarySymbol, Side side)
        {
            state.Symbol = symbol;
            state.Side = side;
            if (state.Symbol == null)
                return;

            // When the block size passes this check, it becomes both the box's value and its
            // minimum. The display format gets one zero per decimal digit reported for it: 2
            // digits gives "0.00", and 0 gives "0".
            if (ChartDataSource.IsValidPriceValue(state.Symbol.OrdersQuantityBlockSize, 57, 't'))
            {
                MarketDataFeed.ApplyInputValue(quantityInput, state.Symbol.OrdersQuantityBlockSize, 'ȩ', 576);
                Evdalor.Controls.CtlLogin.SetMinValue(quantityInput, state.Symbol.OrdersQuantityBlockSize, 509, 459);
                MarketDataFeed.ApplyInputValue(quantityInput, state.Symbol.OrdersQuantityBlockSize, 'œ', 313);
                AccountTabsControl.ApplyDoubleInputSettings(quantityInput, false, '΄', 973);
                AccountTabsControl.ApplyDoubleInputSettings(quantityInput, false, '\u0304', 846);
                int l = ControlUtilities.GetDecimalDigits(state.Symbol.OrdersQuantityBlockSize, 700, 682);
                PriceSnapshot.SetDisplayFormat(quantityInput, l > 0 ? "0." + new string('0', l) : "0", 947, 'ά');
            }

            // The title is changed only when the amount is used as the quantity. Otherwise it
            // keeps the text applied from resources.
            if (state.Symbol.UseAmountAsQuantity)
            {
                if (ChartDataSource.IsValidPriceValue(state.Symbol.OrdersQuantityBlockSize, 367, 'Ģ'))
                {
                    // The block size is formatted with "N0", so it shows no decimals but does show
                    // group separators for the returned culture.
                    titleLabel.Text = string.Format(Evdalor.Resources.Evdalor.GetMessage19(),
                        state.Symbol.OrdersQuantityBlockSize.ToString("N0", (IFormatProvider) BracketOrderForm.GetCultureInfo(614, 595)),
                        ValueHelpers.GetSymbolIdentifier(state.Symbol, 906, 'Τ'));
                }
                else
                {
                    titleLabel.Text = string.Format(Evdalor.Resources.Evdalor.GetMessage18(), ValueHelpers.GetSymbolIdentifier(state.Symbol, 388, 'ƪ'));
                }
            }

            state.OrderButton.ColorTable = eButtonColor.Flat;
            // A side that matches neither group leaves the button's text and colors unchanged.
            switch (state.Side)
            {
                case Side.Buy:
                case Side.BuyToCover:
                case Side.BuyToOpen:
                    MetroColorGeneratorParameters parameters = MetricsSnapshot.GetMetroColorParameters('\u0089', 134);
                    if (Evdalor.Controls.CtlLogin.GetColorLuminance(ControlUtilities.GetCanvasColor(ref parameters, '7', 42), 'ʺ', 756) > 127)
                    {
                        state.OrderButton.BackColor = Evdalor.Resources.ErrorMessages.ChooseStatusColor('Ö', 151);
                        state.OrderButton.TextColor = Evdalor.Resources.ErrorMessages.ChooseBackColor(455, 451);
                        state.OrderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        // This class never removes these hover handlers, so each later Initialize
                        // call adds to those already attached.
                        state.OrderButton.MouseEnter += BuyButtonLightMouseEnter;
                        state.OrderButton.MouseLeave += BuyButtonLightMouseLeave;
                    }
                    else
                    {
                        state.OrderButton.BackColor = Evdalor.Resources.ErrorMessages.ChooseStatusColor('\u0017', 87);
                        state.OrderButton.TextColor = Evdalor.Resources.ErrorMessages.ChooseStatusColor('\u0014', 86);
                        state.OrderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        state.OrderButton.MouseEnter += BuyButtonDarkMouseEnter;
                        state.OrderButton.MouseLeave += BuyButtonDarkMouseLeave;
                    }
                    state.OrderButton.Text = Evdalor.Resources.Evdalor.GetMessage17();
                    break;
                case Side.Sell:
                case Side.SellShort:
                case Side.SellToClose:
                case Side.SellToOpen:
                    // Unlike the buy branch, this reads StyleManager's parameters directly and
                    // uses fixed Maroon or Coral backgrounds.
                    MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
                    if (calneVo.Extensions.Luminance(metroParameters.CanvasColor) > 127)
                    {
                        state.OrderButton.BackColor = Color.Maroon;
                        state.OrderButton.TextColor = Color.White;
                        state.OrderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        state.OrderButton.MouseEnter += SellButtonLightMouseEnter;
                        state.OrderButton.MouseLeave += SellButtonLightMouseLeave;
                    }
                    else
                    {
                        state.OrderButton.BackColor = Color.Coral;
                        state.OrderButton.TextColor = Color.Black;
                        state.OrderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        state.OrderButton.MouseEnter += SellButtonDarkMouseEnter;
                        state.OrderButton.MouseLeave += SellButtonDarkMouseLeave;
                    }
                    state.OrderButton.Text = Evdalor.Resources.Evdalor.GetMessage45();
                    break;
            }
        }

        /// <summary>
        /// The box value is stored in m_Quantity before any check. A value that fails the check
        /// calls IsControlActive on the box and stops. A missing feed or symbol stops silently. A
        /// result from GetDefaultMarketOrder that is not an OrderRequest is dropped without notice.
        /// </summary>
        private void OrderButtonClick(object sender, EventArgs e)
        {
            object t;
            m_Quantity = ControlUtilities.GetDoubleInputValue(quantityInput, 460, 402);
            if (!ChartDataSource.IsValidPriceValue(m_Quantity, 611, 'Ȯ'))
            {
                QuoteSnapshot.IsControlActive(quantityInput, '\u009C', 'ì');
                return;
            }
            if (state.Feed == null)
                return;
            if (state.Symbol == null)
                return;
            t = state.Feed.GetDefaultMarketOrder(state.Symbol, m_Quantity);
            if (t is OrderRequest)
                base.SubmitOrder(t as OrderRequest);
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            base.CancelOrder();
        }

        /// <summary>
        /// The components container lives in state, so it is disposed through state before the base
        /// class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && state.Components != null)
                state.Components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a grid with the title at column 0, row 0 and the quantity box at column 2, row
        /// 0. The order button sits at column 0, row 2 and the cancel button at column 2, row 2,
        /// and each control spans two columns. The box starts at value 1 with minimum 0 and format
        /// "###,###,##0.0#", and Initialize replaces these when the block size is valid. Layout is
        /// suspended first and resumed in reverse order at the end, so children are arranged once
        /// after all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartOrderQuantityPanel));
            titleLabel = new Label();
            state.Layout = new beeTableLayoutPanel();
            state.OrderButton = new ButtonX();
            cancelButton = new ButtonX();
            quantityInput = new beeDoubleInput();
            state.Panel = new PanelEx();
            state.Layout.SuspendLayout();
            ((ISupportInitialize)(quantityInput)).BeginInit();
            state.Panel.SuspendLayout();
            SuspendLayout();
            PriceSnapshot.SetAutoEllipsis(titleLabel, true, '\u0098', 249);
            resources.ApplyResources(titleLabel, QuoteSnapshot.DecodeString(2, 16, 1590636728, 5));
            state.Layout.SetColumnSpan(titleLabel, 2);
            titleLabel.Name = "m_SymbolLabel";
            state.Layout.BackColor = Evdalor.Resources.ErrorMessages.ChooseStatusColor('ʃ', 704);
            resources.ApplyResources(state.Layout, QuoteSnapshot.DecodeString(13, 26, 1590636698, 5));
            state.Layout.Controls.Add(titleLabel, 0, 0);
            state.Layout.Controls.Add(state.OrderButton, 0, 2);
            state.Layout.Controls.Add(cancelButton, 2, 2);
            state.Layout.Controls.Add(quantityInput, 2, 0);
            state.Layout.Name = "m_MainLayout";
            state.OrderButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            state.Layout.SetColumnSpan(state.OrderButton, 2);
            resources.ApplyResources(state.OrderButton, QuoteSnapshot.DecodeString(3, 29, 1590636697, 8));
            state.OrderButton.Name = "m_BUYButton";
            state.OrderButton.Style = eDotNetBarStyle.StyleManagerControlled;
            state.OrderButton.Click += OrderButtonClick;
            cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            state.Layout.SetColumnSpan(cancelButton, 2);
            resources.ApplyResources(cancelButton, MarketDataFeed.LookupString(325513779, 'w', 6));
            cancelButton.Name = "m_SELLButton";
            cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            cancelButton.Click += CancelButtonClick;
            ChartDataSource.ConfigureNumericInput(quantityInput, false, 1006, 962);
            AccountTabsControl.ApplyDoubleInputSettings(quantityInput, true, '2', 120);
            AccountTabsControl.ApplyDoubleInputSettings(quantityInput, false, 'ķ', 382);
            UiHelpers.SetStyleClass(PriceSnapshot.GetBackgroundStyle(quantityInput, 438, 458), ConfigLoader.DecodeString(null, 10, 4, 939903941), 778, '\u032D');
            ValueHelpers.SetCornerType(PriceSnapshot.GetBackgroundStyle(quantityInput, 358, 282), eCornerType.Square, 'ĺ', 259);
            ConfigLoader.SetShortcut(UiHelpers.GetInputButtonSettings(quantityInput, 'ς', 963), eShortcut.F2, 'Ϛ', 'Ι');
            state.Layout.SetColumnSpan(quantityInput, 2);
            PriceSnapshot.SetDisplayFormat(quantityInput, "###,###,##0.0#", 196, 'Û');
            resources.ApplyResources(quantityInput, ConfigLoader.DecodeString(null, 10, 4, 939903928));
            MarketDataFeed.ApplyInputValue(quantityInput, 1D, 'ǲ', 408);
            Evdalor.Controls.CtlLogin.SetMinValue(quantityInput, 0D, 608, 598);
            quantityInput.Name = "m_Quantity";
            ChartDataSource.ConfigureNumericInput(quantityInput, true, 27, 48);
            BracketOrderForm.ApplyValueChangedTrigger(quantityInput, DevComponents.Editors.eTriggerType.ValueChanged, 305, 372);
            state.Panel.CanvasColor = System.Drawing.SystemColors.Control;
            state.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            state.Panel.Controls.Add(state.Layout);
            state.Panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(state.Panel, MarketDataFeed.LookupString(325513785, '\u0005', 7));
            state.Panel.Name = "panelEx1";
            state.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            state.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            state.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            state.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            state.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            state.Panel.Style.GradientAngle = 90;
            base.AutoScaleMode = AutoScaleMode.None;
            Controls.Add(state.Panel);
            resources.ApplyResources(this, MarketDataFeed.LookupString(325513837, 'à', 0));
            Name = MarketDataFeed.LookupString(325513787, '®', 0);
            state.Layout.ResumeLayout(false);
            state.Layout.PerformLayout();
            ((ISupportInitialize)(quantityInput)).EndInit();
            state.Panel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Runs on every change of the box value, including the changes made by QuantityValidating
        /// and by the Quantity setter.
        /// </summary>
        private void QuantityValueChanged(object sender, EventArgs e)
        {
            BracketOrderForm.ResetVisualInputPosition(quantityInput, 591, 'ȯ');
        }

        /// <summary>
        /// Rounds the entered quantity to the symbol's block size twice in a row. The box is
        /// written back only when the result differs from the current value by more than
        /// double.Epsilon. e.Cancel is never set, so focus is never held back.
        /// </summary>
        private void QuantityValidating(object sender, CancelEventArgs e)
        {
            double t;
            if (state.Symbol == null)
                return;
            if (!ChartDataSource.IsValidPriceValue(state.Symbol.OrdersQuantityBlockSize, 533, 'ɘ'))
                return;
            t = AccountTabsControl.RoundToTick(ControlUtilities.GetDoubleInputValue(quantityInput, 669, 707), state.Symbol.OrdersQuantityBlockSize, '\u0012', 60);
            t = AccountTabsControl.RoundToTick(t, state.Symbol.OrdersQuantityBlockSize, 'Ϥ', 971);
            if (Math.Abs(t - quantityInput.Value) > double.Epsilon)
                quantityInput.Value = t;
        }

        /// <summary>
        /// Each hover pair swaps the text color: Enter sets Black and Leave sets White for a light
        /// buy button, and the dark buy handlers do the reverse.
        /// </summary>
        private void BuyButtonLightMouseEnter(object sender, EventArgs e)
        {
            state.OrderButton.BackColor = Evdalor.Resources.ErrorMessages.ChooseStatusColor('͉', 777);
            state.OrderButton.TextColor = Color.Black;
        }

        private void BuyButtonLightMouseLeave(object sender, EventArgs e)
        {
            state.OrderButton.BackColor = Evdalor.Resources.ErrorMessages.ChooseStatusColor('͋', 778);
            state.OrderButton.TextColor = Color.White;
        }

        private void BuyButtonDarkMouseEnter(object sender, EventArgs e)
        {
            state.OrderButton.BackColor = Evdalor.Resources.ErrorMessages.ChooseStatusColor('ή', 1007);
            state.OrderButton.TextColor = Color.White;
        }

        private void BuyButtonDarkMouseLeave(object sender, EventArgs e)
        {
            state.OrderButton.BackColor = Evdalor.Resources.ErrorMessages.ChooseStatusColor('͝', 797);
            state.OrderButton.TextColor = Color.Black;
        }

        /// <summary>
        /// Sell hover follows the same pattern. A light sell button, which starts Maroon on White,
        /// turns to Black text on enter and back to White on leave. A dark sell button, which
        /// starts Coral on Black, does the reverse.
        /// </summary>
        private void SellButtonLightMouseEnter(object sender, EventArgs e)
        {
            state.OrderButton.BackColor = Evdalor.Resources.ErrorMessages.ChooseBackColor(710, 709);
            state.OrderButton.TextColor = Color.Black;
        }

        private void SellButtonLightMouseLeave(object sender, EventArgs e)
        {
            state.OrderButton.BackColor = QuoteSnapshot.GetThemeColor('Ƙ', 440);
            state.OrderButton.TextColor = Color.White;
        }

        private void SellButtonDarkMouseEnter(object sender, EventArgs e)
        {
            state.OrderButton.BackColor = QuoteSnapshot.GetThemeColor('̆', 806);
            state.OrderButton.TextColor = Color.White;
        }

        private void SellButtonDarkMouseLeave(object sender, EventArgs e)
        {
            state.OrderButton.BackColor = Evdalor.Resources.ErrorMessages.ChooseBackColor(814, 813);
            state.OrderButton.TextColor = Color.Black;
        }
    }
}
