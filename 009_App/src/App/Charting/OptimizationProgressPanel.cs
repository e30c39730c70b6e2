/*
 * A WinForms panel that shows the progress of an optimization run: a count of runs, a progress
 * bar, the elapsed time and an estimate of the time left. The caller calls UpdateProgress again
 * and again with completed and total counts. Each call keeps the highest completed count seen so
 * far and measures time from when the control was built. ApplyVisibility switches the panel to a
 * "No parameters selected" message. A button click raises ValueChanged.
 */
using System;
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed partial class OptimizationProgressPanel : UserControl
    {
        /// <summary>
        /// Set once, in the constructor, so all times count from when the control was created, not
        /// from the first UpdateProgress call.
        /// </summary>
        private DateTime startedTime;
        /// <summary>
        /// The highest completed count accepted so far. A lower count is dropped, so reports that
        /// arrive out of order never move the display backwards. An equal count still refreshes the
        /// display.
        /// </summary>
        private int runs;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public DevComponents.DotNetBar.ButtonX OptimizeButton;
        public System.Windows.Forms.Label ParameterLabel;
        private System.Windows.Forms.Label lblTimeText;
        public System.Windows.Forms.Label ElapsedLabel;
        private System.Windows.Forms.Label lblRuntimeText;
        public System.Windows.Forms.Label ProgressLabel;
        private System.Windows.Forms.Label lblRunsText;
        public System.Windows.Forms.Label SubtitleLabel;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.Controls.ProgressBarX pbOptimization;
        private DevComponents.DotNetBar.PanelEx panelEx1;

        public event EventHandler ValueChanged;

        public OptimizationProgressPanel()
        {
            this.startedTime = DateTime.Now;
            this.InitializeComponent();
        }

        public void UpdateProgress(int completed, int total)
        {
            if (completed < this.runs)
                return;
            this.runs = completed;
            ProgressLabel.Text = completed.ToString() + " / " + total.ToString();
            pbOptimization.Maximum = total;
            pbOptimization.Value = completed;

            TimeSpan elapsed = DateTime.Now - this.startedTime;
            ParameterLabel.Text = elapsed.ToString("c");

            // The time left is elapsed * total / completed - elapsed. For example, 10 s elapsed
            // with 25 of 100 done gives 40 - 10 = 30 s. The guard avoids dividing by zero when
            // nothing has completed yet.
            long elapsedTicks = DateTime.Now.Ticks - this.startedTime.Ticks;
            if (completed <= 0 || elapsedTicks <= 0L || total <= 0)
                ElapsedLabel.Text = "-";
            else
                ElapsedLabel.Text = TimeSpan.FromTicks(elapsedTicks * total / completed - elapsedTicks).ToString("c");
        }

        /// <summary>
        /// Hides every progress control and the button, leaving only the subtitle. Nothing in this
        /// class makes them visible again.
        /// </summary>
        public void ApplyVisibility()
        {
            SubtitleLabel.Text = "No parameters selected";
            SubtitleLabel.Height = 160;
            SubtitleLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            ProgressLabel.Visible = false;
            ElapsedLabel.Visible = false;
            ParameterLabel.Visible = false;
            lblRunsText.Visible = false;
            lblTimeText.Visible = false;
            lblRuntimeText.Visible = false;
            pbOptimization.Visible = false;
            OptimizeButton.Visible = false;
        }

        private void OnBtnOptimize(object sender, EventArgs e)
        {
            // Passes on the click's arguments with this panel as the sender. If nothing has
            // subscribed, nothing happens.
            EventHandler onOptimize = this.ValueChanged;
            onOptimize?.Invoke(this, e);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptimizationProgressPanel));
            this.OptimizeButton = new DevComponents.DotNetBar.ButtonX();
            this.ParameterLabel = new System.Windows.Forms.Label();
            this.lblTimeText = new System.Windows.Forms.Label();
            this.ElapsedLabel = new System.Windows.Forms.Label();
            this.lblRuntimeText = new System.Windows.Forms.Label();
            this.ProgressLabel = new System.Windows.Forms.Label();
            this.lblRunsText = new System.Windows.Forms.Label();
            this.SubtitleLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.pbOptimization = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // OptimizeButton
            // 
            this.OptimizeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.tableLayoutPanel1.SetColumnSpan(this.OptimizeButton, 2);
            resources.ApplyResources(this.OptimizeButton, "btnOptimize");
            this.OptimizeButton.Name = "btnOptimize";
            this.OptimizeButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.OptimizeButton.Click += new System.EventHandler(this.OnBtnOptimize);
            // 
            // ParameterLabel
            // 
            resources.ApplyResources(this.ParameterLabel, "lblTime");
            this.ParameterLabel.BackColor = System.Drawing.Color.Transparent;
            this.ParameterLabel.Name = "lblTime";
            // 
            // lblTimeText
            // 
            resources.ApplyResources(this.lblTimeText, "lblTimeText");
            this.lblTimeText.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeText.Name = "lblTimeText";
            // 
            // ElapsedLabel
            // 
            resources.ApplyResources(this.ElapsedLabel, "lblRunTime");
            this.ElapsedLabel.BackColor = System.Drawing.Color.Transparent;
            this.ElapsedLabel.Name = "lblRunTime";
            // 
            // lblRuntimeText
            // 
            resources.ApplyResources(this.lblRuntimeText, "lblRuntimeText");
            this.lblRuntimeText.BackColor = System.Drawing.Color.Transparent;
            this.lblRuntimeText.Name = "lblRuntimeText";
            // 
            // ProgressLabel
            // 
            resources.ApplyResources(this.ProgressLabel, "lblRuns");
            this.ProgressLabel.BackColor = System.Drawing.Color.Transparent;
            this.ProgressLabel.Name = "lblRuns";
            // 
            // lblRunsText
            // 
            resources.ApplyResources(this.lblRunsText, "lblRunsText");
            this.lblRunsText.BackColor = System.Drawing.Color.Transparent;
            this.lblRunsText.Name = "lblRunsText";
            // 
            // SubtitleLabel
            // 
            this.SubtitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.SubtitleLabel, 2);
            resources.ApplyResources(this.SubtitleLabel, "lblSelectedParameters");
            this.SubtitleLabel.Name = "lblSelectedParameters";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.OptimizeButton, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.ParameterLabel, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.ElapsedLabel, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.ProgressLabel, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblTimeText, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblRuntimeText, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblRunsText, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.SubtitleLabel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.pbOptimization, 1, 7);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pbOptimization
            // 
            this.pbOptimization.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.pbOptimization, 2);
            resources.ApplyResources(this.pbOptimization, "pbOptimization");
            this.pbOptimization.Name = "pbOptimization";
            this.pbOptimization.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // OptimizationProgressPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelEx1);
            resources.ApplyResources(this, "$this");
            this.Name = "ctlOptimization";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Returns only the control's IsDisposed flag.
        /// </summary>
        internal static bool IsControlDisposed<T0>(T0 control, int keyA, int keyB) where T0 : Control
        {
            return control.IsDisposed;
        }
    }
}
