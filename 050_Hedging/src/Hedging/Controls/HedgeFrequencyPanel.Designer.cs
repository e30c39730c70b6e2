namespace Hedging.Controls
{
    sealed partial class HedgeFrequencyPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private beeUI.beeTableLayoutPanel beeTableLayoutPanel1;
        private System.Windows.Forms.Label lblHedgeFreq;
        private beeUI.beeDoubleInput hedgeFreqInput;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HedgeFrequencyPanel));
            this.beeTableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.lblHedgeFreq = new System.Windows.Forms.Label();
            this.hedgeFreqInput = new beeUI.beeDoubleInput();
            this.beeTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hedgeFreqInput)).BeginInit();
            this.SuspendLayout();
            // 
            // beeTableLayoutPanel1
            // 
            this.beeTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.beeTableLayoutPanel1, "beeTableLayoutPanel1");
            this.beeTableLayoutPanel1.Controls.Add(this.lblHedgeFreq, 1, 1);
            this.beeTableLayoutPanel1.Controls.Add(this.hedgeFreqInput, 2, 1);
            this.beeTableLayoutPanel1.Name = "beeTableLayoutPanel1";
            // 
            // lblHedgeFreq
            // 
            resources.ApplyResources(this.lblHedgeFreq, "lblHedgeFreq");
            this.lblHedgeFreq.Name = "lblHedgeFreq";
            // 
            // hedgeFreqInput
            // 
            this.hedgeFreqInput.AllowEmptyState = false;
            this.hedgeFreqInput.AutoResolveFreeTextEntries = false;
            this.hedgeFreqInput.BackgroundStyle.Class = "";
            this.hedgeFreqInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.hedgeFreqInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.hedgeFreqInput.DisplayFormat = "";
            resources.ApplyResources(this.hedgeFreqInput, "hedgeFreqInput");
            this.hedgeFreqInput.Increment = 1D;
            this.hedgeFreqInput.MinValue = 1D;
            this.hedgeFreqInput.Name = "hedgeFreqInput";
            this.hedgeFreqInput.ShowUpDown = true;
            this.hedgeFreqInput.Value = 1D;
            this.hedgeFreqInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.MouseWheel;
            // 
            // HedgeFrequencyPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.beeTableLayoutPanel1);
            this.Name = "ctlSettingsWizardSettings";
            this.beeTableLayoutPanel1.ResumeLayout(false);
            this.beeTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hedgeFreqInput)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
