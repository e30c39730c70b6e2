/*
 * Builds a settings panel that turns automatic saving on or off and sets its interval in minutes.
 * The constructor copies the stored flag and interval into the controls. The checkbox handler
 * keeps the interval input and its labels enabled only while saving is checked.
 * ApplyAutoSaveSettings writes the controls back to the shared settings, then calls MainForm.
 */
namespace App.Ribbon
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;

    internal sealed partial class WelcomeView : UserControl
    {
        private IContainer components = null;
        private beeUI.beeTableLayoutPanel tlpMain;
        private CheckBoxX chkAutoSave;
        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Label lblAutoSaveEvery;
        private System.Windows.Forms.Label lblMinutesBetweenSave;
        private IntegerInput numAutoSaveMinutes;

        public WelcomeView()
        {
            InitializeComponent();

            // initialize control values
            bool autoSave = beeSettings.brameDor.AutoSave.Enabled;
            int autoSaveMinutes = beeSettings.brameDor.AutoSave.Interval;

            // Clamps the stored interval into the input's range. The lower bound is the input's
            // current value, which InitializeComponent sets to 1, so a stored 0 becomes 1 and a
            // stored 2000 becomes 1440.
            autoSaveMinutes = Math.Min(Math.Max(numAutoSaveMinutes.Value, autoSaveMinutes), numAutoSaveMinutes.MaxValue);
            chkAutoSave.Checked = autoSave;

            // Matches the initial enabled state to the checkbox, as the handler does on later
            // changes.
            numAutoSaveMinutes.Enabled = autoSave;
            lblAutoSaveEvery.Enabled = autoSave;
            lblMinutesBetweenSave.Enabled = autoSave;
            numAutoSaveMinutes.Value = autoSaveMinutes;
        }

        public void ApplyAutoSaveSettings()
        {
            // Both values are stored before MainForm.ApplyAutoSaveSettings runs.
            beeSettings.brameDor.AutoSave.Enabled = chkAutoSave.Checked;
            beeSettings.brameDor.AutoSave.Interval = numAutoSaveMinutes.Value;
            MainForm.ApplyAutoSaveSettings(null);
        }

        private void chkAutoSave_CheckedChanged(object sender, EventArgs e)
        {
            numAutoSaveMinutes.Enabled = chkAutoSave.Checked;
            lblAutoSaveEvery.Enabled = chkAutoSave.Checked;
            lblMinutesBetweenSave.Enabled = chkAutoSave.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WelcomeView));
            tlpMain = new beeUI.beeTableLayoutPanel();
            chkAutoSave = new CheckBoxX();
            lblInstructions = new System.Windows.Forms.Label();
            lblAutoSaveEvery = new System.Windows.Forms.Label();
            lblMinutesBetweenSave = new System.Windows.Forms.Label();
            numAutoSaveMinutes = new IntegerInput();
            tlpMain.SuspendLayout();
            ((ISupportInitialize)numAutoSaveMinutes).BeginInit();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(tlpMain, PowerSavingsPanel.DecodeString(25442856, 2, 14, 2));
            tlpMain.Controls.Add(chkAutoSave, 1, 1);
            tlpMain.Controls.Add(lblInstructions, 0, 1);
            tlpMain.Controls.Add(lblAutoSaveEvery, 2, 1);
            tlpMain.Controls.Add(lblMinutesBetweenSave, 4, 1);
            tlpMain.Controls.Add(numAutoSaveMinutes, 3, 1);
            tlpMain.Name = PowerSavingsPanel.DecodeString(25442863, 14, 4, 5);
            // 
            // chkAutoSave
            // 
            // 
            // 
            // 
            chkAutoSave.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(chkAutoSave, brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014563, null, 0, 7));
            chkAutoSave.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014562, null, 1, 15);
            chkAutoSave.Style = eDotNetBarStyle.StyleManagerControlled;
            chkAutoSave.CheckedChanged += new EventHandler(chkAutoSave_CheckedChanged);
            // 
            // lblInstructions
            // 
            resources.ApplyResources(lblInstructions, brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014572, null, 2, 0));
            lblInstructions.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(844014575, null, 1, 3);
            // 
            // lblAutoSaveEvery
            // 
            resources.ApplyResources(lblAutoSaveEvery, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeString(493963792, 4, 'ñ'));
            lblAutoSaveEvery.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeString(493963798, 2, ')');
            // 
            // lblMinutesBetweenSave
            // 
            resources.ApplyResources(lblMinutesBetweenSave, brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(MainRibbonForm.StatusPanel.ColumnSet), 2043845901, 6));
            lblMinutesBetweenSave.Name = brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades), 2043845896, 3);
            // 
            // numAutoSaveMinutes
            // 
            numAutoSaveMinutes.AllowEmptyState = false;
            // 
            // 
            // 
            numAutoSaveMinutes.BackgroundStyle.Class = PowerSavingsPanel.DecodeString(25442860, 15, 1, 2);
            numAutoSaveMinutes.BackgroundStyle.CornerType = eCornerType.Square;
            numAutoSaveMinutes.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(numAutoSaveMinutes, brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(OrderConfirmationOptions), 2043845909, 2));
            numAutoSaveMinutes.MaxValue = 1440;
            numAutoSaveMinutes.MinValue = 1;
            numAutoSaveMinutes.Name = brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(ResourceForm), 2043845909, 2);
            numAutoSaveMinutes.ShowUpDown = true;
            numAutoSaveMinutes.Value = 1;
            // 
            // WelcomeView
            // 
            resources.ApplyResources(this, brameDor.Resources.Forms.frmMain.DecodeString('ú', 869900080, 6));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpMain);
            DoubleBuffered = true;
            Name = PowerSavingsPanel.DecodeString(25442882, 10, 5, 6);
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            ((ISupportInitialize)numAutoSaveMinutes).EndInit();
            ResumeLayout(false);
        }
    }
}
