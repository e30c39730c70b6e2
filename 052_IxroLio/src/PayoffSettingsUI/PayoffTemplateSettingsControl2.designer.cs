using System.ComponentModel;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;

namespace PayoffSettingsUI
{
    sealed partial class PayoffTemplateSettingsControl2
    {
        private IContainer components;

        private beeTableLayoutPanel tableLayoutPanel2;

        private Label label5;

        private Label label8;

        private ColorPickerButton btnCrossedUpBarColor;

        private ColorPickerButton btnCrossedDownOpenInterestBarColor;

        private ColorPickerButton btnCrossedDownOpenInterestPutBarColor;

        private PayoffTemplateSettingsControl.ColorPickerGroup colorPickerGroup;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
