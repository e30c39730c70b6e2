/*
 * Hosts an order-entry strip made of a quantity input and two buttons; the button clicks go to
 * confirm_EventHandler and cancel_EventHandler. Setting Side stores the side and restyles and
 * relabels btnReverseSide for buy or sell. It picks a light or dark colour set from the current
 * Metro canvas brightness. Clicking btnSwitchAssetClass raises the public QuantityChanged event.
 * Clicking btnReverseSide raises QuantityCommitted, but only when the quantity is non-zero, and
 * callers can subscribe to it only through AttachQuantityHandler and DetachQuantityHandler. The
 * constructor must run InitializeComponent before it wires the navigation keys, because that call
 * creates the controls passed there.
 */
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed partial class OrderEntryPanel : UserControl 
    {
        /// <summary>
        /// Holds the last side given to the Side setter; setSide reads it to choose between the buy
        /// and sell branches.
        /// </summary>
        private Side _Side;

        public event EventHandler QuantityChanged;

        /// <summary>
        /// Kept private so outside code can neither raise nor replace it; subscribing goes through
        /// AttachQuantityHandler and DetachQuantityHandler.
        /// </summary>
        private event EventHandler QuantityCommitted;

        /// <summary>
        /// Write-only; assigning it restyles the button through setSide.
        /// </summary>
        public Side Side
        {
            set { setSide(value); }
        }

        public double Quantity
        {
            get { return nUpDnQty.Value; }
            set
            {
                // Clamps the value into the input's range before assigning it; with the designer's
                // MinValue of 0, a value of -5 becomes 0.
                double qty = value;
                qty = Math.Max(qty, nUpDnQty.MinValue);
                qty = Math.Min(qty, nUpDnQty.MaxValue);

                this.nUpDnQty.Value = qty;
            }
        }

        public void AttachQuantityHandler(EventHandler handler)
        {
            this.QuantityCommitted += handler;
        }

        public void DetachQuantityHandler(EventHandler handler)
        {
            this.QuantityCommitted -= handler;
        }

        public OrderEntryPanel()
        {
            InitializeComponent();

            // Passes the three controls and the confirm and cancel handlers to beeUI, so keyboard
            // navigation reaches the same paths as the buttons; it needs the controls created just
            // above.
            beeUI.Globals.SetupNavigationKeys(
                    new Control[] { this.nUpDnQty, this.btnReverseSide, this.btnSwitchAssetClass },
                    confirm_EventHandler,
                    cancel_EventHandler);
        }

        private void setSide(Side value)
        {
            this._Side = value;
            // Resets the colour table on every call, before the explicit colours below are
            // applied.
            this.btnReverseSide.ColorTable = eButtonColor.OrangeWithBackground;
            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            // A canvas luminance above 127 counts as light and selects the light-theme colour set.
            bool lightCanvas = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127;

            // These three sides get buy styling; every other Side value falls through to the sell
            // branch.
            if (this._Side == Side.Buy || this._Side == Side.BuyToCover || this._Side == Side.BuyToOpen)
            {
                if (lightCanvas)
                {
                    this.btnReverseSide.BackColor = FrmSymbolsCreation.GetStatusColor('ħ', 324);
                    this.btnReverseSide.TextColor = FrmSymbolsCreation.GetStatusColor('˖', 690);
                    this.btnReverseSide.HotTrackingStyle = eHotTrackingStyle.Color;
                    // Hover handlers swap the colours on enter and restore them on leave; the pair
                    // attached here matches the theme chosen above.
                    btnReverseSide.MouseEnter += btnBuy_MouseEnter;
                    btnReverseSide.MouseLeave += btnBuy_MouseLeave;
                }
                else
                {
                    this.btnReverseSide.BackColor = FrmSymbolsCreation.GetStatusColor('Η', 1010);
                    this.btnReverseSide.TextColor = ChartSourceAssetsSettingsPanel.PickColor(278, 'Ĕ');
                    this.btnReverseSide.HotTrackingStyle = eHotTrackingStyle.Color;
                    btnReverseSide.MouseEnter += btnBuyDark_MouseEnter;
                    btnReverseSide.MouseLeave += btnBuyDark_MouseLeave;
                }

                btnReverseSide.Text = DataFeed.Resources.DataFeed.LocalizedText002();
            }
            else
            {
                if (lightCanvas)
                {
                    this.btnReverseSide.BackColor = Color.Maroon;
                    this.btnReverseSide.TextColor = Color.White;
                    this.btnReverseSide.HotTrackingStyle = eHotTrackingStyle.Color;
                    btnReverseSide.MouseEnter += btnSell_MouseEnter;
                    btnReverseSide.MouseLeave += btnSell_MouseLeave;
                }
                else
                {
                    this.btnReverseSide.BackColor = Color.Coral;
                    this.btnReverseSide.TextColor = Color.Black;
                    this.btnReverseSide.HotTrackingStyle = eHotTrackingStyle.Color;
                    btnReverseSide.MouseEnter += btnSellDark_MouseEnter;
                    btnReverseSide.MouseLeave += btnSellDark_MouseLeave;
                }

                btnReverseSide.Text = DataFeed.Resources.DataFeed.LocalizedText049();
            }
        }

        private void confirm_EventHandler(object sender, EventArgs e)
        {
            // Copies the delegate to a local before the null check, so a concurrent unsubscribe
            // cannot null it between the test and the call.
            EventHandler eh = QuantityChanged;
            if (eh != null)
                eh(this, EventArgs.Empty);
        }
        private void cancel_EventHandler(object sender, EventArgs e)
        {
            // double.Epsilon is the smallest positive double, so only a zero quantity (0 or -0)
            // passes this test; focus then moves to the input and no event is raised. A quantity
            // of 0.5 goes on to raise QuantityCommitted.
            if (Math.Abs(this.nUpDnQty.Value) < double.Epsilon)
            {
                this.nUpDnQty.Focus();
                return;
            }

            EventHandler eh = QuantityCommitted;
            if (eh != null)
                eh(this, EventArgs.Empty);
        }

        /// <summary>
        /// Light-theme buy hover shows black text on the enter colour; btnBuy_MouseLeave restores
        /// white text.
        /// </summary>
        private void btnBuy_MouseEnter(object sender, EventArgs e)
        {
            this.btnReverseSide.BackColor = FrmSymbolsCreation.GetStatusColor('å', 128);
            this.btnReverseSide.TextColor = Color.Black;
        }

        private void btnBuy_MouseLeave(object sender, EventArgs e)
        {
            this.btnReverseSide.BackColor = FrmSymbolsCreation.GetStatusColor('ʟ', 764);
            this.btnReverseSide.TextColor = Color.White;
        }

        private void btnBuyDark_MouseEnter(object sender, EventArgs e)
        {
            this.btnReverseSide.BackColor = FrmSymbolsCreation.GetStatusColor('Ī', 329);
            this.btnReverseSide.TextColor = Color.White;
        }

        private void btnBuyDark_MouseLeave(object sender, EventArgs e)
        {
            this.btnReverseSide.BackColor = FrmSymbolsCreation.GetStatusColor('π', 933);
            this.btnReverseSide.TextColor = Color.Black;
        }

        private void btnSell_MouseEnter(object sender, EventArgs e)
        {
            this.btnReverseSide.BackColor = ChartSourceAssetsSettingsPanel.PickColor(118, 'u');
            this.btnReverseSide.TextColor = Color.Black;
        }

        private void btnSell_MouseLeave(object sender, EventArgs e)
        {
            this.btnReverseSide.BackColor = TextBoxPriceControl.SelectColor('ˁ', 645);
            this.btnReverseSide.TextColor = Color.White;
        }

        /// <summary>
        /// Dark-theme sell hover switches the text to white; btnSellDark_MouseLeave sets it back to
        /// black.
        /// </summary>
        private void btnSellDark_MouseEnter(object sender, EventArgs e)
        {
            this.btnReverseSide.BackColor = TextBoxPriceControl.SelectColor('Ŷ', 306);
            this.btnReverseSide.TextColor = Color.White;
        }

        private void btnSellDark_MouseLeave(object sender, EventArgs e)
        {
            this.btnReverseSide.BackColor = ChartSourceAssetsSettingsPanel.PickColor(991, 'Ϝ');
            this.btnReverseSide.TextColor = Color.Black;
        }

        /// <summary>
        /// Groups a header panel, a content layout, a progress bar and a readiness flag as plain
        /// fields with no logic of their own.
        /// </summary>
        internal sealed class PanelParts
        {
            internal bool IsReady;
            internal PanelEx HeaderPanel;
            internal beeUI.beeTableLayoutPanel ContentLayout;
            internal DevComponents.DotNetBar.Controls.ProgressBarX ProgressBar;

            internal PanelParts()
            {
            }
        }

        /// <summary>
        /// Auto layout lets the runtime order the fields, so the struct has no fixed memory layout
        /// to rely on for interop.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct PriceQuery
        {
            internal double Threshold;
            internal SymbolSelection Selection;
            internal MultiLegSymbol Leg;
            internal bool IsEnabled;
            internal Func<string, double> PriceLookup;
            internal int Count;
            internal string Label;
            internal EventHandler Handler;
        }
    }
}
