using DevComponents.DotNetBar;
using IxroLio.Payoff.Resources;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;

namespace ColorSettingsPanels
{
    partial class ColorSettingsPanel
    {
        private global::System.ComponentModel.IContainer components = null;
        private global::System.Windows.Forms.Label lblCrossed_DPD_OI_Call;
        private DevComponents.DotNetBar.ColorPickerButton btnCrossed_DPD_OI_Call;

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::ColorSettingsPanels.ColorSettingsPanel));
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.lblCrossed_DPD_OI_Call = new System.Windows.Forms.Label();
            this.lblCrossed_DPD_OI_Put = new System.Windows.Forms.Label();
            this.lblPerc_OI_SamePriceCall = new System.Windows.Forms.Label();
            this.lblPerc_OI_SamePricePut = new System.Windows.Forms.Label();
            this.btnCrossed_DPD_OI_Call = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnCrossed_DPD_OI_Put = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnPerc_OI_SamePriceCall = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnPerc_OI_SamePricePut = new DevComponents.DotNetBar.ColorPickerButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblPerc_OI_SamePriceCall, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPerc_OI_SamePricePut, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblCrossed_DPD_OI_Call, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCrossed_DPD_OI_Put, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnPerc_OI_SamePriceCall, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnPerc_OI_SamePricePut, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnCrossed_DPD_OI_Call, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnCrossed_DPD_OI_Put, 3, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblCrossed_DPD_OI_Call
            // 
            resources.ApplyResources(this.lblCrossed_DPD_OI_Call, "lblCrossed_DPD_OI_Call");
            this.tableLayoutPanel1.SetColumnSpan(this.lblCrossed_DPD_OI_Call, 2);
            this.lblCrossed_DPD_OI_Call.Name = "lblCrossed_DPD_OI_Call";
            // 
            // lblCrossed_DPD_OI_Put
            // 
            resources.ApplyResources(this.lblCrossed_DPD_OI_Put, "lblCrossed_DPD_OI_Put");
            this.tableLayoutPanel1.SetColumnSpan(this.lblCrossed_DPD_OI_Put, 2);
            this.lblCrossed_DPD_OI_Put.Name = "lblCrossed_DPD_OI_Put";
            // 
            // lblPerc_OI_SamePriceCall
            // 
            resources.ApplyResources(this.lblPerc_OI_SamePriceCall, "lblPerc_OI_SamePriceCall");
            this.tableLayoutPanel1.SetColumnSpan(this.lblPerc_OI_SamePriceCall, 2);
            this.lblPerc_OI_SamePriceCall.Name = "lblPerc_OI_SamePriceCall";
            // 
            // lblPerc_OI_SamePricePut
            // 
            resources.ApplyResources(this.lblPerc_OI_SamePricePut, "lblPerc_OI_SamePricePut");
            this.tableLayoutPanel1.SetColumnSpan(this.lblPerc_OI_SamePricePut, 2);
            this.lblPerc_OI_SamePricePut.Name = "lblPerc_OI_SamePricePut";
            // 
            // btnCrossed_DPD_OI_Call
            // 
            this.btnCrossed_DPD_OI_Call.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCrossed_DPD_OI_Call, "btnCrossed_DPD_OI_Call");
            this.btnCrossed_DPD_OI_Call.Image = ((global::System.Drawing.Image)(resources.GetObject("btnCrossed_DPD_OI_Call.Image")));
            this.btnCrossed_DPD_OI_Call.Name = "btnCrossed_DPD_OI_Call";
            this.btnCrossed_DPD_OI_Call.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnCrossed_DPD_OI_Call.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnCrossed_DPD_OI_Put
            // 
            this.btnCrossed_DPD_OI_Put.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCrossed_DPD_OI_Put, "btnCrossed_DPD_OI_Put");
            this.btnCrossed_DPD_OI_Put.Image = ((global::System.Drawing.Image)(resources.GetObject("btnCrossed_DPD_OI_Put.Image")));
            this.btnCrossed_DPD_OI_Put.Name = "btnCrossed_DPD_OI_Put";
            this.btnCrossed_DPD_OI_Put.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnCrossed_DPD_OI_Put.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnPerc_OI_SamePriceCall
            // 
            this.btnPerc_OI_SamePriceCall.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnPerc_OI_SamePriceCall, "btnPerc_OI_SamePriceCall");
            this.btnPerc_OI_SamePriceCall.Image = ((global::System.Drawing.Image)(resources.GetObject("btnPerc_OI_SamePriceCall.Image")));
            this.btnPerc_OI_SamePriceCall.Name = "btnPerc_OI_SamePriceCall";
            this.btnPerc_OI_SamePriceCall.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnPerc_OI_SamePriceCall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnPerc_OI_SamePricePut
            // 
            this.btnPerc_OI_SamePricePut.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnPerc_OI_SamePricePut, "btnPerc_OI_SamePricePut");
            this.btnPerc_OI_SamePricePut.Image = ((global::System.Drawing.Image)(resources.GetObject("btnPerc_OI_SamePricePut.Image")));
            this.btnPerc_OI_SamePricePut.Name = "btnPerc_OI_SamePricePut";
            this.btnPerc_OI_SamePricePut.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnPerc_OI_SamePricePut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlPortfolioHistoryData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "ctlPortfolioHistoryData";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblCrossed_DPD_OI_Put;
        private System.Windows.Forms.Label lblPerc_OI_SamePriceCall;
        private System.Windows.Forms.Label lblPerc_OI_SamePricePut;
        private ColorPickerButton btnCrossed_DPD_OI_Put;
        private ColorPickerButton btnPerc_OI_SamePriceCall;
        private ColorPickerButton btnPerc_OI_SamePricePut;
    }
}
