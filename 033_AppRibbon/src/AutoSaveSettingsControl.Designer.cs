namespace App.Ribbon
{
    partial class AutoSaveSettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoSaveSettingsControl));
            this.beeTableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.checkBoxAutoSave = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelIntervalBefore = new System.Windows.Forms.Label();
            this.labelIntervalAfter = new System.Windows.Forms.Label();
            this.labelInterval = new System.Windows.Forms.Label();
            this.tbInterval = new DevComponents.Editors.IntegerInput();
            this.beeTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // beeTableLayoutPanel1
            // 
            resources.ApplyResources(this.beeTableLayoutPanel1, "beeTableLayoutPanel1");
            this.beeTableLayoutPanel1.Controls.Add(this.checkBoxAutoSave, 1, 1);
            this.beeTableLayoutPanel1.Controls.Add(this.labelInterval, 0, 1);
            this.beeTableLayoutPanel1.Controls.Add(this.labelIntervalBefore, 2, 1);
            this.beeTableLayoutPanel1.Controls.Add(this.labelIntervalAfter, 4, 1);
            this.beeTableLayoutPanel1.Controls.Add(this.tbInterval, 3, 1);
            this.beeTableLayoutPanel1.Name = "beeTableLayoutPanel1";
            // 
            // checkBoxAutoSave
            // 
            // 
            // 
            // 
            this.checkBoxAutoSave.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxAutoSave, "checkBoxAutoSave");
            this.checkBoxAutoSave.Name = "checkBoxAutoSave";
            this.checkBoxAutoSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxAutoSave.CheckedChanged += new System.EventHandler(this.checkBoxXAutoSave_CheckedChanged);
            // 
            // labelIntervalBefore
            // 
            resources.ApplyResources(this.labelIntervalBefore, "labelIntervalBefore");
            this.labelIntervalBefore.Name = "labelIntervalBefore";
            // 
            // labelIntervalAfter
            // 
            resources.ApplyResources(this.labelIntervalAfter, "labelIntervalAfter");
            this.labelIntervalAfter.Name = "labelIntervalAfter";
            // 
            // labelInterval
            // 
            resources.ApplyResources(this.labelInterval, "labelInterval");
            this.labelInterval.Name = "labelInterval";
            // 
            // tbInterval
            // 
            // 
            // 
            // 
            this.tbInterval.BackgroundStyle.Class = "DateTimeInputBackground";
            this.tbInterval.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbInterval.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.tbInterval, "tbInterval");
            this.tbInterval.MaxValue = 1440;
            this.tbInterval.MinValue = 1;
            this.tbInterval.Name = "tbInterval";
            this.tbInterval.ShowUpDown = true;
            this.tbInterval.Value = 1;
            // 
            // ctlToolAutoSave
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.beeTableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "ctlToolAutoSave";
            this.beeTableLayoutPanel1.ResumeLayout(false);
            this.beeTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbInterval)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private beeUI.beeTableLayoutPanel beeTableLayoutPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAutoSave;
        private System.Windows.Forms.Label labelInterval;
        private DevComponents.Editors.IntegerInput tbInterval;
        private System.Windows.Forms.Label labelIntervalAfter;
        private System.Windows.Forms.Label labelIntervalBefore;
    }
}
