using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using beeUI;
using brameDor.Resources.UserControls.DataManager;
using brameDor.Resources.Forms;
using static brameDor.Resources.Forms.frmMain_it;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed class PowerSavingsPanel : UserControl
    {
        private bool busyNow;
        private beeTableLayoutPanel layoutPanel;
        private PowerControlSet powerControls = new PowerControlSet();

        public PowerSavingsPanel()
        {
            InitializeComponent();

            this.powerControls.cbxDisablePowerSavings.Checked = beeSettings.brameDor.Misc.DisablePowerSavings;

            // The handler is attached only after the saved value is loaded, so a stored "on"
            // setting does not raise the confirmation when the panel opens.
            this.powerControls.cbxDisablePowerSavings.CheckedChanging += new CheckBoxXChangeEventHandler(this.cbxDisablePowerSavings_CheckedChanging);
        }

        private void cbxDisablePowerSavings_CheckedChanging(object sender, CheckBoxXChangeEventArgs e)
        {
            // Only a change to checked asks for confirmation; unchecking always goes through.
            if (e.NewChecked == CheckState.Checked)
            {
                // busyNow is set here and never cleared, so the prompt appears at most once per
                // panel instance and later checks pass unasked.
                if (busyNow)
                    return;

                busyNow = true;

                // Any result other than 100 cancels the change, so dismissing the dialog leaves
                // the box unchecked.
                if (RibbonIcebergStrategyFinderResults.ShowMessage(FrmSettings.PowerSavingsWarning(), FrmSettings.PowerSavingsWarningTitle(), new[] { FrmSettings.PowerSavingsContinue(), FrmSettings.PowerSavingsCancel() }, null, DecodeString(1083112267, 13, 6), DecodeString(1083112264, 2, 5), false, DecodeString(1083112270, 2, 3)) != 100)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        public void SaveSettings()
        {
            // Unchecking is stored, but nothing here applies it immediately; only the checked
            // state takes effect at once.
            beeSettings.brameDor.Misc.DisablePowerSavings = this.powerControls.cbxDisablePowerSavings.Checked;

            // Some parameters change immediately
            if (this.powerControls.cbxDisablePowerSavings.Checked)
                ControlLocator.DisableSystemIdle();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.powerControls.components != null)
                    this.powerControls.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PowerSavingsPanel));
            this.layoutPanel = new beeTableLayoutPanel();
            this.powerControls.lblDescription = new Label();
            this.powerControls.cbxDisablePowerSavings = new CheckBoxX();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // layoutPanel
            //
            resources.ApplyResources(this.layoutPanel, frmUIPreview.DecodeString(6, null, 1354105180));
            this.layoutPanel.Controls.Add(this.powerControls.lblDescription, 0, 1);
            this.layoutPanel.Controls.Add(this.powerControls.cbxDisablePowerSavings, 1, 1);
            this.layoutPanel.Name = frmUIPreview.DecodeString(3, null, 1354105177);
            //
            // lblDescription
            //
            resources.ApplyResources(this.powerControls.lblDescription, RibbonIcebergPortfolio.DecodeString(45597674, null, 5));
            this.powerControls.lblDescription.Name = RibbonIcebergPortfolio.DecodeString(45597675, null, 4);
            //
            // cbxDisablePowerSavings
            //
            resources.ApplyResources(this.powerControls.cbxDisablePowerSavings, FeedConnection.DecodeString(307719406, null, 8));
            this.powerControls.cbxDisablePowerSavings.BackgroundStyle.CornerType = eCornerType.Square;
            this.powerControls.cbxDisablePowerSavings.Name = FeedConnection.DecodeString(307719397, null, 3);
            this.powerControls.cbxDisablePowerSavings.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // PowerSavingsPanel
            //
            resources.ApplyResources(this, DecodeString(1083112262, 11, 3));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutPanel);
            this.DoubleBuffered = true;
            this.Name = FeedConnection.DecodeString(307719369, null, 4);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeString(int id, int salt, int length, int extra)
        {
            return string.Empty;
        }
    }
}
