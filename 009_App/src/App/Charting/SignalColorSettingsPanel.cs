/*
 * Shows the colors of a ChartSignalsStyle in a grid of color pickers and copies the user's picks
 * back into a style object. ApplyStyle pushes style colors into the pickers, and CollectStyle
 * reads the pickers into a caller-supplied style. Nothing is saved until the owner calls
 * CollectStyle. The reset button, wired in InitializeComponent, refills the pickers from a freshly
 * constructed ChartSignalsStyle.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using unvell.D2DLib;
using System.ComponentModel.Design;
using miraFen;
using miraFen.Controls;
using miraFen.Forms.SubViews;
using miraFen.Resources;

namespace App.Charting
{
    internal sealed partial class SignalColorSettingsPanel : UserControl
    {
        public SignalColorSettingsPanel()
        {
            // Creates every picker field. ApplyStyle and CollectStyle dereference those fields, so
            // they must not run before this call.
            InitializeComponent();
        }

        public void ApplyStyle(ChartSignalsStyle style)
        {
            // A null style leaves the pickers showing whatever they already held.
            if (style == null) return;
            TradeState.ApplySelectedColor(longPrimaryColorPicker, style.ColorLongPrimary, 882, 805);
            TradeState.ApplySelectedColor(longSecondaryColorPicker, style.ColorLongSecondary, 125, 42);
            TradeState.ApplySelectedColor(shortPrimaryColorPicker, style.ColorShortPrimary, 1010, 933);
            TradeState.ApplySelectedColor(shortSecondaryColorPicker, style.ColorShortSecondary, 1005, 954);
            TradeState.ApplySelectedColor(exitPrimaryColorPicker, style.ColorExitPrimary, 727, 640);
            TradeState.ApplySelectedColor(exitSecondaryColorPicker, style.ColorExitSecondary, 439, 480);
            TradeState.ApplySelectedColor(entryExactColorPicker, style.ColorLongExact, 983, 896);
            TradeState.ApplySelectedColor(exitExactColorPicker, style.ColorExitExact, 193, 150);
            // The stop-loss, take-profit and trailing-stop pickers take their colors directly,
            // without the helper used above.
            stopLossColorPicker.SelectedColor = style.ColorStopLossExact;
            takeProfitColorPicker.SelectedColor = style.ColorTakeProfitExact;
            trailingStopColorPicker.SelectedColor = style.ColorTrailingStopExact;
        }

        public void CollectStyle(ChartSignalsStyle style)
        {
            // A null style returns before any picker is read, so nothing is collected.
            if (style == null) return;
            style.ColorLongPrimary = ctlObjectPropertiesAlert.GetSelectedColor(longPrimaryColorPicker, 918, 1023);
            style.ColorLongSecondary = ctlObjectPropertiesAlert.GetSelectedColor(longSecondaryColorPicker, 818, 859);
            style.ColorShortPrimary = ctlObjectPropertiesAlert.GetSelectedColor(shortPrimaryColorPicker, 931, 970);
            style.ColorShortSecondary = ctlObjectPropertiesAlert.GetSelectedColor(shortSecondaryColorPicker, 28, 117);
            style.ColorExitPrimary = ctlObjectPropertiesAlert.GetSelectedColor(exitPrimaryColorPicker, 596, 573);
            style.ColorExitSecondary = ctlObjectPropertiesAlert.GetSelectedColor(exitSecondaryColorPicker, 139, 226);
            // ColorLongExact and ColorShortExact are both read from entryExactColorPicker, passed
            // through the helper with different number pairs. ApplyStyle fills that picker from
            // ColorLongExact only.
            style.ColorLongExact = ctlObjectPropertiesAlert.GetSelectedColor(entryExactColorPicker, 527, 614);
            style.ColorShortExact = ctlObjectPropertiesAlert.GetSelectedColor(entryExactColorPicker, 99, 10);
            style.ColorExitExact = exitExactColorPicker.SelectedColor;
            style.ColorStopLossExact = stopLossColorPicker.SelectedColor;
            style.ColorTakeProfitExact = takeProfitColorPicker.SelectedColor;
            style.ColorTrailingStopExact = trailingStopColorPicker.SelectedColor;
        }

        public void OnStyleButtonClick(object sender, EventArgs e)
        {
            // Resets only what the pickers show. A style object changes only once CollectStyle
            // runs afterwards.
            ApplyStyle(new ChartSignalsStyle());
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose call, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
