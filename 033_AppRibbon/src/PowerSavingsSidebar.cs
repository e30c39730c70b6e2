/*
 * Shows one checkbox for turning off power savings, with its initial state read from the stored
 * Misc setting. Checking it asks for a yes/no confirmation that can cancel the change.
 * SyncPowerSavingsSetting writes the box back to the setting and disables the screen saver when
 * the box is checked.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using IxroLio.Chain;
using DataFeed;
using galdaLio;
using IxroLio.UI;
using IxroLio.Portfolio;
using IxroLio.Strategy.Data;
using IxroLio.Strategy.Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;
using IxroLio.WhatIf;
using beeMath;
using IxroLio.Search.UI;
using IxroLio.Search.Engine;
using beeEventsLib;
using brameDor;
namespace App.Ribbon
{
    internal sealed class PowerSavingsSidebar : UserControl
    {
        private IContainer components = null;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private Label lblDisablePowerSavings;
        private CheckBoxX chkDisablePowerSavings;
        /// <summary>
        /// Set on the first attempt to check the box, so the confirmation appears at most once for
        /// each instance of this control.
        /// </summary>
        private bool powerSavingsWarningShown;

		public PowerSavingsSidebar()
		{
			InitializeComponent();

            // The value is assigned before the handler is attached, so loading the stored setting
            // never raises the prompt.
            chkDisablePowerSavings.Checked = beeSettings.brameDor.Misc.DisablePowerSavings;

            chkDisablePowerSavings.CheckedChanging += this.chkDisablePowerSavings_CheckedChanging;
        }
        private void chkDisablePowerSavings_CheckedChanging(object sender, CheckBoxXChangeEventArgs e)
		{
            if (e.NewChecked == CheckState.Checked && !powerSavingsWarningShown)
            {
                powerSavingsWarningShown = true;
                // The flag is already set before the dialog opens, so declining still skips the
                // prompt next time; any result other than 100 cancels the check.
                if (frm_msgBoxYesNo.ShowMsgBox_YesNo("Are you sure?", "Are you sure?", new string[] { "If you disable TradingPRO", "from sleeping, it will impact battery performance" }) != 100)
                {
                    e.Cancel = true;
                }
            }
		}

        public void SyncPowerSavingsSetting()
        {
            beeSettings.brameDor.Misc.DisablePowerSavings = chkDisablePowerSavings.Checked;
            // Unchecking only stores false; this method does not turn the screen saver back on.
            if (chkDisablePowerSavings.Checked == true)
            {
                FormFactory.DisableScreenSaver();
            }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PowerSavingsSidebar));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.lblDisablePowerSavings = new Label();
            this.chkDisablePowerSavings = new CheckBoxX();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.lblDisablePowerSavings, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.chkDisablePowerSavings, 1, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // lblDisablePowerSavings
            // 
            resources.ApplyResources(this.lblDisablePowerSavings, "lblDisablePowerSavings");
            this.lblDisablePowerSavings.Name = "lblDisablePowerSavings";
            // 
            // chkDisablePowerSavings
            // 
            resources.ApplyResources(this.chkDisablePowerSavings, "chkDisablePowerSavings");
            this.chkDisablePowerSavings.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkDisablePowerSavings.Name = "chkDisablePowerSavings";
            this.chkDisablePowerSavings.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // PowerSavingsSidebar
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = "PowerSavingsSidebar";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
	}
}
