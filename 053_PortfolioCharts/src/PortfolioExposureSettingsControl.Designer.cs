namespace PortfolioCharts
{
    partial class PortfolioExposureSettingsControl
    {
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ColorPickerButton cbInColor;
        private DevComponents.DotNetBar.ColorPickerButton cbOutColor;
        private DevComponents.DotNetBar.ColorPickerButton cbRiskColor;
        private DevComponents.Editors.IntegerInput numOutTrans;
        private DevComponents.Editors.IntegerInput numRiskTrans;
        private System.Windows.Forms.Label label17;
        private DevComponents.Editors.IntegerInput numOutCallTrans;
        private DevComponents.DotNetBar.ColorPickerButton cbOutPutColor;
    }
}
