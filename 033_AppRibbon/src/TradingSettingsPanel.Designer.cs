using beeUI;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace App.Ribbon
{
    partial class TradingSettingsPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TradingSettingsPanel));
            tableLayoutPanel2 = new beeUI.beeTableLayoutPanel();
            chkAutoSaveAllUnsavedCharts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            label16 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            lblMinutes = new System.Windows.Forms.Label();
            txtAutoSaveIntervalInMinutes = new DevComponents.Editors.IntegerInput();
            label2 = new System.Windows.Forms.Label();
            chkStrategyChange_BlockAutoSaveParameters = new DevComponents.DotNetBar.Controls.CheckBoxX();
            lblMonitorRealMarketPositions = new System.Windows.Forms.Label();
            chkMonitorRealMarketPositions = new DevComponents.DotNetBar.Controls.CheckBoxX();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtAutoSaveIntervalInMinutes).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel2 
            // 
            tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(chkAutoSaveAllUnsavedCharts, 1, 1);
            tableLayoutPanel2.Controls.Add(label16, 0, 1);
            tableLayoutPanel2.Controls.Add(label1, 2, 1);
            tableLayoutPanel2.Controls.Add(lblMinutes, 4, 1);
            tableLayoutPanel2.Controls.Add(txtAutoSaveIntervalInMinutes, 3, 1);
            tableLayoutPanel2.Controls.Add(label2, 0, 2);
            tableLayoutPanel2.Controls.Add(chkStrategyChange_BlockAutoSaveParameters, 1, 2);
            tableLayoutPanel2.Controls.Add(lblMonitorRealMarketPositions, 0, 3);
            tableLayoutPanel2.Controls.Add(chkMonitorRealMarketPositions, 1, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // chkAutoSaveAllUnsavedCharts 
            // 
            resources.ApplyResources(chkAutoSaveAllUnsavedCharts, "chkAutoSaveAllUnsavedCharts");
            // 
            // 
            // 
            chkAutoSaveAllUnsavedCharts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkAutoSaveAllUnsavedCharts.Name = "chkAutoSaveAllUnsavedCharts";
            chkAutoSaveAllUnsavedCharts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chkAutoSaveAllUnsavedCharts.Click += chkAutoSaveAllUnsavedCharts_Click;
            // 
            // label16 
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            // 
            // label1 
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // lblMinutes 
            // 
            resources.ApplyResources(lblMinutes, "lblMinutes");
            lblMinutes.Name = "lblMinutes";
            // 
            // txtAutoSaveIntervalInMinutes 
            // 
            txtAutoSaveIntervalInMinutes.AllowEmptyState = false;
            // 
            // 
            // 
            txtAutoSaveIntervalInMinutes.BackgroundStyle.Class = "DateTimeInputBackground";
            txtAutoSaveIntervalInMinutes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            txtAutoSaveIntervalInMinutes.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(txtAutoSaveIntervalInMinutes, "txtAutoSaveIntervalInMinutes");
            txtAutoSaveIntervalInMinutes.MaxValue = 1440;
            txtAutoSaveIntervalInMinutes.MinValue = 1;
            txtAutoSaveIntervalInMinutes.Name = "txtAutoSaveIntervalInMinutes";
            txtAutoSaveIntervalInMinutes.ShowUpDown = true;
            txtAutoSaveIntervalInMinutes.Value = 1;
            // 
            // label2 
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // chkStrategyChange_BlockAutoSaveParameters 
            // 
            tableLayoutPanel2.SetColumnSpan(chkStrategyChange_BlockAutoSaveParameters, 2);
            // 
            // 
            // 
            chkStrategyChange_BlockAutoSaveParameters.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(chkStrategyChange_BlockAutoSaveParameters, "chkStrategyChange_BlockAutoSaveParameters");
            chkStrategyChange_BlockAutoSaveParameters.Name = "chkStrategyChange_BlockAutoSaveParameters";
            chkStrategyChange_BlockAutoSaveParameters.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblMonitorRealMarketPositions 
            // 
            resources.ApplyResources(lblMonitorRealMarketPositions, "lblMonitorRealMarketPositions");
            lblMonitorRealMarketPositions.Name = "lblMonitorRealMarketPositions";
            // 
            // chkMonitorRealMarketPositions 
            // 
            tableLayoutPanel2.SetColumnSpan(chkMonitorRealMarketPositions, 2);
            // 
            // 
            // 
            chkMonitorRealMarketPositions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(chkMonitorRealMarketPositions, "chkMonitorRealMarketPositions");
            chkMonitorRealMarketPositions.Name = "chkMonitorRealMarketPositions";
            chkMonitorRealMarketPositions.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // frmSettingsIcebergStrategy 
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel2);
            DoubleBuffered = true;
            Name = "frmSettingsIcebergStrategy";
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtAutoSaveIntervalInMinutes).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private beeUI.beeTableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label2;
        private DevComponents.Editors.IntegerInput txtAutoSaveIntervalInMinutes;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkAutoSaveAllUnsavedCharts;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkStrategyChange_BlockAutoSaveParameters;
        private System.Windows.Forms.Label lblMonitorRealMarketPositions;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkMonitorRealMarketPositions;
    }
}
