using System.ComponentModel;
using System.Windows.Forms;

using beeOptimizer;
using beeUI;

namespace ChartDialogs
{
    partial class EstimateTimeControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableMain = new beeTableLayoutPanel();
            this.lblInformation = new Label();
            this.lblProgress = new Label();
            this.tableMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableMain
            // 
            this.tableMain.ColumnCount = 1;
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableMain.Controls.Add(this.lblInformation, 0, 0);
            this.tableMain.Controls.Add(this.lblProgress, 0, 1);
            this.tableMain.Dock = DockStyle.Fill;
            this.tableMain.Location = new System.Drawing.Point(0, 0);
            this.tableMain.Name = "tableMain";
            this.tableMain.RowCount = 2;
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableMain.Size = new System.Drawing.Size(352, 49);
            this.tableMain.TabIndex = 0;
            // 
            // lblInformation
            // 
            this.lblInformation.AutoSize = true;
            this.lblInformation.Dock = DockStyle.Fill;
            this.lblInformation.Location = new System.Drawing.Point(3, 0);
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.Size = new System.Drawing.Size(346, 24);
            this.lblInformation.TabIndex = 0;
            this.lblInformation.Text = "lblInformation";
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Dock = DockStyle.Fill;
            this.lblProgress.Location = new System.Drawing.Point(3, 24);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(346, 25);
            this.lblProgress.TabIndex = 1;
            this.lblProgress.Text = "lblProgress";
            // 
            // ctlOptimizationEstimate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableMain);
            this.Name = "ctlOptimizationEstimate";
            this.Size = new System.Drawing.Size(352, 49);
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private beeTableLayoutPanel tableMain;
        private Label lblInformation;
        private Label lblProgress;
    }
}
