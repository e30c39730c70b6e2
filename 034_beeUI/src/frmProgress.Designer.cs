namespace beeUI
{
    partial class frmProgress
    {
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.PanelEx _panelEx;
        private beeTableLayoutPanel _panel;
        private System.Windows.Forms.Label _label;
        private DevComponents.DotNetBar.Controls.ProgressBarX _progressBar;
        private DevComponents.DotNetBar.ButtonX _cancellableButton;
        private System.Windows.Forms.Label _elapsedLabel;
        private System.Windows.Forms.Label _remainingLabel;
        private System.Windows.Forms.Timer _timer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProgress));
            this._panelEx = new DevComponents.DotNetBar.PanelEx();
            this._panel = new beeTableLayoutPanel();
            this._label = new System.Windows.Forms.Label();
            this._progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this._cancellableButton = new DevComponents.DotNetBar.ButtonX();
            this._elapsedLabel = new System.Windows.Forms.Label();
            this._remainingLabel = new System.Windows.Forms.Label();
            this._timer = new System.Windows.Forms.Timer(this.components);
            this._panelEx.SuspendLayout();
            this._panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelEx
            // 
            this._panelEx.CanvasColor = System.Drawing.Color.Empty;
            this._panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._panelEx.Controls.Add(this._panel);
            this._panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this._panelEx, "_panelEx");
            this._panelEx.Name = "_panelEx";
            this._panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this._panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._panelEx.Style.GradientAngle = 90;
            // 
            // _panel
            // 
            resources.ApplyResources(this._panel, "_panel");
            this._panel.Controls.Add(this._label, 1, 1);
            this._panel.Controls.Add(this._progressBar, 1, 2);
            this._panel.Controls.Add(this._cancellableButton, 2, 5);
            this._panel.Controls.Add(this._elapsedLabel, 1, 4);
            this._panel.Controls.Add(this._remainingLabel, 3, 4);
            this._panel.Name = "_panel";
            // 
            // _label
            // 
            resources.ApplyResources(this._label, "_label");
            this._panel.SetColumnSpan(this._label, 3);
            this._label.Name = "_label";
            // 
            // _progressBar
            // 
            this._progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._panel.SetColumnSpan(this._progressBar, 3);
            resources.ApplyResources(this._progressBar, "_progressBar");
            this._progressBar.Name = "_progressBar";
            this._progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._progressBar.TextVisible = true;
            // 
            // _cancellableButton
            // 
            this._cancellableButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this._cancellableButton, "_cancellableButton");
            this._cancellableButton.Name = "_cancellableButton";
            this._cancellableButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._cancellableButton.Click += new System.EventHandler(this._cancellableButton_Click);
            // 
            // _elapsedLabel
            // 
            resources.ApplyResources(this._elapsedLabel, "_elapsedLabel");
            this._elapsedLabel.Name = "_elapsedLabel";
            // 
            // _remainingLabel
            // 
            resources.ApplyResources(this._remainingLabel, "_remainingLabel");
            this._remainingLabel.Name = "_remainingLabel";
            // 
            // _timer
            // 
            this._timer.Enabled = true;
            // 
            // frmProgress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panelEx);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgress";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this._panelEx.ResumeLayout(false);
            this._panel.ResumeLayout(false);
            this._panel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
