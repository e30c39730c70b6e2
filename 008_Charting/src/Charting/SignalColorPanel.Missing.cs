using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Charting
{
    // The designer of SignalColorPanel, in no file: here in its plainest form (the declared controls created and
    // added, Name only, no texts, no sizes). The four pickers held in signalPickers are created with the others.
    internal sealed partial class SignalColorPanel
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.signalPickers.longPrimaryPicker = new ColorPickerButton();
            this.longSecondaryPicker = new ColorPickerButton();
            this.shortPrimaryPicker = new ColorPickerButton();
            this.shortSecondaryPicker = new ColorPickerButton();
            this.signalPickers.exitPrimaryPicker = new ColorPickerButton();
            this.exitSecondaryPicker = new ColorPickerButton();
            this.signalPickers.entryExactPicker = new ColorPickerButton();
            this.exitExactPicker = new ColorPickerButton();
            this.signalPickers.stopLossPicker = new ColorPickerButton();
            this.takeProfitPicker = new ColorPickerButton();
            this.trailingStopPicker = new ColorPickerButton();
            this.label1.Name = "label1";
            this.label2.Name = "label2";
            this.label3.Name = "label3";
            this.label4.Name = "label4";
            this.label5.Name = "label5";
            this.label6.Name = "label6";
            this.label7.Name = "label7";
            this.label8.Name = "label8";
            this.signalPickers.longPrimaryPicker.Name = "longPrimaryPicker";
            this.longSecondaryPicker.Name = "longSecondaryPicker";
            this.shortPrimaryPicker.Name = "shortPrimaryPicker";
            this.shortSecondaryPicker.Name = "shortSecondaryPicker";
            this.signalPickers.exitPrimaryPicker.Name = "exitPrimaryPicker";
            this.exitSecondaryPicker.Name = "exitSecondaryPicker";
            this.signalPickers.entryExactPicker.Name = "entryExactPicker";
            this.exitExactPicker.Name = "exitExactPicker";
            this.signalPickers.stopLossPicker.Name = "stopLossPicker";
            this.takeProfitPicker.Name = "takeProfitPicker";
            this.trailingStopPicker.Name = "trailingStopPicker";
            this.Controls.AddRange(new Control[] {
                this.label1, this.label2, this.label3, this.label4, this.label5, this.label6, this.label7, this.label8,
                this.signalPickers.longPrimaryPicker, this.longSecondaryPicker, this.shortPrimaryPicker, this.shortSecondaryPicker,
                this.signalPickers.exitPrimaryPicker, this.exitSecondaryPicker, this.signalPickers.entryExactPicker, this.exitExactPicker,
                this.signalPickers.stopLossPicker, this.takeProfitPicker, this.trailingStopPicker });
            this.Name = "SignalColorPanel";
        }
    }
}
