using DevComponents.DotNetBar;

namespace Support
{
    sealed partial class PayoffTemplateControl
    {
        internal beeUI.beeTableLayoutPanel tlpMain;
        private System.ComponentModel.IContainer components;

        private global::DevComponents.DotNetBar.Controls.ComboBoxEx cbCrossedOverlay;

        private System.Windows.Forms.Label lblPayoffOverlay;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
			
            base.Dispose(disposing);
        }
    }
}
