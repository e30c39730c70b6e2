namespace App.Ribbon
{
    partial class ProgressPanel
    {
        private System.ComponentModel.IContainer components = null;
        beeUI.beeTableLayoutPanel tableLayoutPanel;
        DevComponents.DotNetBar.Controls.ProgressBarX progressBar;
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager res = new global::System.ComponentModel.ComponentResourceManager(typeof(ProgressPanel));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.viewState.statusLabel = new System.Windows.Forms.Label();
            this.viewState.messageLabel = new System.Windows.Forms.Label();
            this.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            res.ApplyResources(tableLayoutPanel, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961330, null, 'F', 8));
            tableLayoutPanel.Controls.Add(this.viewState.statusLabel, 1, 0);
            tableLayoutPanel.Controls.Add(this.viewState.messageLabel, 1, 4);
            tableLayoutPanel.Controls.Add(progressBar, 1, 2);
            tableLayoutPanel.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961339, null, '[', 1);
            // 
            // statusLabel
            // 
            res.ApplyResources(this.viewState.statusLabel, ThemeSelectorControl.ResolveText('¹', 22, 387665514, 4));
            this.viewState.statusLabel.Name = ThemeSelectorControl.ResolveText('¦', 17, 387665513, 7);
            // 
            // messageLabel
            // 
            res.ApplyResources(this.viewState.messageLabel, brameDor.Resources.Forms.frmUIPreview.DecodeString(27, 0, 0, 1081817734));
            this.viewState.messageLabel.Name = brameDor.Resources.Forms.frmUIPreview.DecodeString(26, 9, 2, 1081817732);
            // 
            // progressBar
            // 
            res.ApplyResources(this.progressBar, DataFeedGridForm.DecryptString(10, 470646557, 8, 'M'));
            // 
            // 
            // 
            this.progressBar.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.progressBar.Name = DataFeedGridForm.DecryptString(18, 470646551, 2, 'w');
            this.progressBar.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.progressBar.TextVisible = true;
            // 
            // ProgressPanel
            // 
            res.ApplyResources(this, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013191, 6, null));
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = brameDor.Resources.Forms.frmUIPreview.DecodeString(23, 3, 6, 1081817348);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
