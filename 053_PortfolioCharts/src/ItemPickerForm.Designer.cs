using DevComponents.DotNetBar.Metro;


namespace PortfolioCharts
{
    partial class ItemPickerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblTitle;
        private DevComponents.DotNetBar.ButtonX btnSelect;
        private DevComponents.DotNetBar.PanelEx pnlMain;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboListBox;
    }
}
