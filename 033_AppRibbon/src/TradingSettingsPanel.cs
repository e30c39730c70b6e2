/*
 * Loads the auto-save, strategy-change and position-monitoring settings into the panel's controls
 * in the constructor, and writes them back when ApplyAutoSaveSettings is called. The click handler
 * keeps the interval input and its labels enabled only while auto-save is checked.
 */
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class TradingSettingsPanel : UserControl
    {
        public TradingSettingsPanel()
        {
            // Every control must exist before the settings below are read into them.
            InitializeComponent();

            bool blockAutoSaveParameters = ctlSidebarBacktest.CompareChars('˜', 'ʱ');
            bool AutoSave = beeSettings.brameDor.AutoSave.Enabled;
            int AutoSaveInterval = beeSettings.brameDor.AutoSave.Interval;
            // Clamps the stored interval to the input's 1 to 1440 range, so a stored 0 becomes 1
            // and a stored 2000 becomes 1440.
            AutoSaveInterval = Math.Min(Math.Max(txtAutoSaveIntervalInMinutes.MinValue, AutoSaveInterval), txtAutoSaveIntervalInMinutes.MaxValue);

            chkAutoSaveAllUnsavedCharts.Checked = AutoSave;
            // Row 3 holds the monitoring label and checkbox, so for non-admins it shrinks to zero
            // height.
            tableLayoutPanel2.RowStyles[3].Height = calneVo.UserInfo.Admin ? 28 : 0;

            txtAutoSaveIntervalInMinutes.Enabled = AutoSave;
            label1.Enabled = AutoSave;
            lblMinutes.Enabled = AutoSave;
            txtAutoSaveIntervalInMinutes.Value = AutoSaveInterval;

            chkStrategyChange_BlockAutoSaveParameters.Checked = blockAutoSaveParameters;

            chkMonitorRealMarketPositions.Visible = lblMonitorRealMarketPositions.Visible = calneVo.UserInfo.Admin;
            chkMonitorRealMarketPositions.Checked = (calneVo.UserInfo.Admin && beeSettings.Iceberg.Strategy.MonitorRealMarketPositions);
        }

        public void ApplyAutoSaveSettings()
        {
            beeSettings.brameDor.AutoSave.Enabled = chkAutoSaveAllUnsavedCharts.Checked;
            beeSettings.brameDor.AutoSave.Interval = Convert.ToInt32(txtAutoSaveIntervalInMinutes.Value);
            RibbonBroker.SetPaperTradingOnly(chkStrategyChange_BlockAutoSaveParameters.Checked, 'Ò', '\u0083');

            // Non-admins always store false here, whatever the checkbox shows.
            beeSettings.Iceberg.Strategy.MonitorRealMarketPositions = calneVo.UserInfo.Admin && chkMonitorRealMarketPositions.Checked;
            // Runs only after every setting above has been stored.
            MainForm.ApplyAutoSaveSettings(null);
        }

        private void chkAutoSaveAllUnsavedCharts_Click(object sender, EventArgs e)
        {
            txtAutoSaveIntervalInMinutes.Enabled = chkAutoSaveAllUnsavedCharts.Checked;
            label1.Enabled = chkAutoSaveAllUnsavedCharts.Checked;
            lblMinutes.Enabled = chkAutoSaveAllUnsavedCharts.Checked;
        }
    }
}
