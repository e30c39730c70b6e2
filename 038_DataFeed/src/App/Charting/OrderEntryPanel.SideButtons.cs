/*
 * Holds an order side, a quantity and two caller-supplied event handler lists behind a panel with
 * an order button, a quantity input and a cancel button. SetSide routes to ApplySide, which
 * recolours and relabels the order button and subscribes one pair of hover handlers chosen by side
 * and by canvas luminance. Those handlers swap the button's back and text colours as the pointer
 * enters and leaves. A cancel click raises the changed handlers, while an order click raises the
 * updated handlers only when the quantity is not zero. The nested ViewControls class just groups
 * control references for another view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using beeUI;

namespace App.Charting
{
    /// <summary>
    /// Lets the user enter an order quantity and confirm or cancel the order.
    /// </summary>
    internal sealed partial class OrderEntryPanel : UserControl
    {
        #region Fields

        /// <summary>
        /// Written by ApplySide before the switch reads it, so it holds the most recently applied
        /// side.
        /// </summary>
        private Side side;


        private beeTableLayoutPanel tableLayout;

        private ButtonX orderButton;

        private beeDoubleInput quantityInput;

        private PanelEx panel;

        private Label label;

        private ButtonX cancelButton;

        /// <summary>
        /// Subscribers raised by OnCancelClick; managed through AddChanged and RemoveChanged.
        /// </summary>
        private EventHandler changed;

        /// <summary>
        /// Subscribers raised by OnOrderClick once the quantity passes its zero check; managed
        /// through AddUpdated and RemoveUpdated.
        /// </summary>
        private EventHandler updated;

        #endregion

        #region Construction
        #endregion

        #region Props

        /// <summary>
        /// Each call re-runs the full button styling for the new side, including subscribing hover
        /// handlers for it.
        /// </summary>
        public void SetSide(Side value)
        {
            ApplySide(value);
        }

        /// <summary>
        /// Returns the input's current value, which may be zero; OnOrderClick is where zero is
        /// rejected.
        /// </summary>
        public double GetQuantity()
        {
            return quantityInput.Value;
        }

        /// <summary>
        /// Clamps to the input's range before assigning: with MinValue 1 and MaxValue 100, 250
        /// becomes 100 and 0 becomes 1. The minimum is applied first, so if MinValue ever exceeded
        /// MaxValue the result would be MaxValue.
        /// </summary>
        public void SetQuantity(double value)
        {
            value = Math.Max(value, quantityInput.MinValue);
            value = Math.Min(value, quantityInput.MaxValue);
            quantityInput.Value = value;
        }

        /// <summary>
        /// Multicast delegate combination, so adding the same handler twice makes it run twice per
        /// raise.
        /// </summary>
        public void AddChanged(EventHandler value)
        {
            changed += value;
        }

        /// <summary>
        /// Delegate removal takes off one matching handler; removing one that was never added
        /// leaves the list unchanged.
        /// </summary>
        public void RemoveChanged(EventHandler value)
        {
            changed -= value;
        }

        public void AddUpdated(EventHandler value)
        {
            updated += value;
        }

        public void RemoveUpdated(EventHandler value)
        {
            updated -= value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each branch sets a flat colour table, a starting back and text colour and colour hot
        /// tracking, then subscribes the enter and leave handlers that match that starting look,
        /// and finally sets the buy or sell caption.
        /// </summary>
        private void ApplySide(Side value)
        {
            MetroColorGeneratorParameters parameters;

            side = value;
            // Only the three buy values share the first case; every other Side value, including
            // any sell variant, falls to default.
            switch (side)
            {
                case Side.Buy:
                case Side.BuyToOpen:
                case Side.BuyToClose:
                    orderButton.ColorTable = eButtonColor.Flat;
                    parameters = StyleManager.MetroColorGeneratorParameters;
                    // A canvas luminance above 127 takes this branch, which pairs a coloured
                    // background with white text; 127 itself or lower uses the black-text branch
                    // below.
                    if (calneVo.Extensions.Luminance(parameters.CanvasColor) > 127)
                    {
                        orderButton.BackColor = SymbolSelectionControl.PickColor('ι', 988);
                        orderButton.TextColor = Color.White;
                        orderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        orderButton.MouseEnter += new EventHandler(OnBuyLightMouseEnter);
                        AttachMouseLeave<Control, EventHandler>(orderButton, new EventHandler(OnBuyLightMouseLeave), '̾', '̜');
                    }
                    else
                    {
                        orderButton.BackColor = DataFeed.Resources.DataFeed.GetAccentColor(253, 210);
                        orderButton.TextColor = Color.Black;
                        orderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        orderButton.MouseEnter += new EventHandler(OnBuyDarkMouseEnter);
                        AttachMouseLeave<Control, EventHandler>(orderButton, new EventHandler(OnBuyDarkMouseLeave), 'ʋ', 'ʩ');
                    }
                    orderButton.Text = DataFeed.Resources.DataFeed.Buy;
                    break;

                // Mirrors the buy case with sell colours, but subscribes MouseLeave directly
                // instead of going through AttachMouseLeave.
                default:
                    orderButton.ColorTable = eButtonColor.Flat;
                    parameters = StyleManager.MetroColorGeneratorParameters;
                    if (calneVo.Extensions.Luminance(parameters.CanvasColor) > 127)
                    {
                        orderButton.BackColor = Color.Maroon;
                        orderButton.TextColor = Color.White;
                        orderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        orderButton.MouseEnter += new EventHandler(OnSellLightMouseEnter);
                        orderButton.MouseLeave += new EventHandler(OnSellLightMouseLeave);
                    }
                    else
                    {
                        orderButton.BackColor = Color.Coral;
                        orderButton.TextColor = Color.Black;
                        orderButton.HotTrackingStyle = eHotTrackingStyle.Color;
                        orderButton.MouseEnter += new EventHandler(OnSellDarkMouseEnter);
                        orderButton.MouseLeave += new EventHandler(OnSellDarkMouseLeave);
                    }
                    orderButton.Text = DataFeed.Resources.DataFeed.Sell;
                    break;
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            // Copying the field into a local first means the null check and the call see the same
            // delegate even if a handler is removed in between.
            EventHandler handler = changed;
            if (handler == null)
            {
                return;
            }
            handler(this, EventArgs.Empty);
        }

        private void OnOrderClick(object sender, EventArgs e)
        {
            // Math.Abs below double.Epsilon only catches zero or a subnormal value, so 0.0001 or
            // any negative quantity still raises updated; a zero moves focus back to the input so
            // it can be corrected.
            if (Math.Abs(quantityInput.Value) < double.Epsilon)
            {
                quantityInput.Focus();
                return;
            }
            updated?.Invoke(this, EventArgs.Empty);
        }



        #endregion

        #region Methods: Button hover

        /// <summary>
        /// Each enter handler swaps the button's colours for hover, and its matching leave handler
        /// sets the non-hover look for the same side and canvas case.
        /// </summary>
        private void OnBuyLightMouseEnter(object sender, EventArgs e)
        {
            orderButton.BackColor = DataFeed.Resources.DataFeed.GetAccentColor(653, 674);
            orderButton.TextColor = Color.Black;
        }

        private void OnBuyLightMouseLeave(object sender, EventArgs e)
        {
            orderButton.BackColor = SymbolSelectionControl.PickColor('Ŋ', 303);
            orderButton.TextColor = Color.White;
        }

        private void OnBuyDarkMouseEnter(object sender, EventArgs e)
        {
            orderButton.BackColor = SymbolSelectionControl.PickColor('Ē', 375);
            orderButton.TextColor = Color.White;
        }

        private void OnBuyDarkMouseLeave(object sender, EventArgs e)
        {
            orderButton.BackColor = DataFeed.Resources.DataFeed.GetAccentColor(125, 82);
            orderButton.TextColor = Color.Black;
        }

        private void OnSellLightMouseEnter(object sender, EventArgs e)
        {
            orderButton.BackColor = ChartSourceAssetsSettingsPanel.ResolveStatusColor(231, '\u008A');
            orderButton.TextColor = Color.Black;
        }

        private void OnSellLightMouseLeave(object sender, EventArgs e)
        {
            orderButton.BackColor = Color.Maroon;
            orderButton.TextColor = Color.White;
        }

        private void OnSellDarkMouseEnter(object sender, EventArgs e)
        {
            orderButton.BackColor = Color.Maroon;
            orderButton.TextColor = Color.White;
        }

        private void OnSellDarkMouseLeave(object sender, EventArgs e)
        {
            orderButton.BackColor = ChartSourceAssetsSettingsPanel.ResolveStatusColor(201, '¤');
            orderButton.TextColor = Color.Black;
        }

        #endregion

        /// <summary>
        /// Plain field holder with an empty constructor; none of the panel's members shown here
        /// read or write these fields.
        /// </summary>
        internal sealed class ViewControls
        {
            internal System.Collections.Generic.Dictionary<ChartSourceAssetElement, QuantityAmountSelection> quantitySelections;
            internal beeTableLayoutPanel mainLayout;
            internal beeTableLayoutPanel bottomLayout;
            internal beeSuperGrid grid;
            internal ButtonX okButton;
            internal Label titleLabel;
            internal ButtonX applyButton;
            internal ContextMenuStrip contextMenu;
            internal ToolStripSeparator menuSeparator;
            internal GridColumn quantityColumn;
            internal ToolStripMenuItem menuItem;
            internal DevComponents.DotNetBar.Controls.TextBoxX textBox;
            internal ButtonX closeButton;
            internal beeUI.beeTableLayoutPanel gridLayout;
            internal System.Windows.Forms.ContextMenuStrip gridContextMenu;
            internal System.Windows.Forms.ToolStripSeparator gridMenuSeparator;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn sizeColumn;
            internal DevComponents.DotNetBar.ButtonX addButton;
            internal System.Windows.Forms.Label instrumentLabel;
            internal DevComponents.DotNetBar.Controls.TextBoxX tradingClassTextBox;
            internal DevComponents.DotNetBar.ButtonX assignDefaultButton;
            internal System.Windows.Forms.ToolStripMenuItem assignTradingClassMenuItem;
            internal DevComponents.DotNetBar.ButtonX cancelButton;

            internal ViewControls()
            {
            }
        }
    }
}
