namespace Charting
{

    sealed partial class ColorPickerPanel
    {

        private System.ComponentModel.IContainer components;

        private beeUI.beeTableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label66;
        internal System.Windows.Forms.Label StatusLabel;
        private DevComponents.DotNetBar.PanelEx panelEx50;
        internal DevComponents.DotNetBar.ColorPickerButton TextColorButton;
        internal DevComponents.DotNetBar.ColorPickerButton FillColorButton;
        internal DevComponents.DotNetBar.ColorPickerButton HoverColorButton;
        internal DevComponents.DotNetBar.ColorPickerButton PressedColorButton;
        internal DevComponents.DotNetBar.ColorPickerButton SelectedColorButton;
        internal DevComponents.DotNetBar.ColorPickerButton DisabledColorButton;
        internal DevComponents.DotNetBar.ColorPickerButton ShadowColorButton;
        internal DevComponents.DotNetBar.ColorPickerButton HighlightColorButton;
        internal DevComponents.DotNetBar.ColorPickerButton GradientColorButton;
        internal DevComponents.DotNetBar.ColorPickerButton AccentColorButton;
        internal DevComponents.DotNetBar.ColorPickerButton ChartColorButton;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                if ((components != null))
                {

                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

    }
}
