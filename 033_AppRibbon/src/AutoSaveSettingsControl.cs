/*
 * Loads the autosave flag and interval from beeSettings.brameDor.AutoSave into a check box and a 1
 * to 1440 interval editor, and writes them back when ReadAutoSaveSettings is called.
 */
using System;
using System.Windows.Forms;
using calneVo;
using beeSettings;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class AutoSaveSettingsControl : UserControl
    {
        public AutoSaveSettingsControl()
        {
            InitializeComponent();

            // load values from applicationsettings
            var enabled = beeSettings.brameDor.AutoSave.Enabled;
            var val = beeSettings.brameDor.AutoSave.Interval;

            // Clamps the stored interval to the editor's 1 to 1440 range, so 0 becomes 1 and 2000
            // becomes 1440.
            val = Math.Max(1, Math.Min(1440, val));

            this.checkBoxAutoSave.Checked = enabled;
            // Enabling is set directly so it matches the check box even if no CheckedChanged event
            // fires.
            this.tbInterval.Enabled = enabled;
            labelIntervalBefore.Enabled = enabled;
            labelIntervalAfter.Enabled = enabled;
            this.tbInterval.Value = val;
        }

        public void ReadAutoSaveSettings()
        {
            // write values to applicationsettings
            beeSettings.brameDor.AutoSave.Enabled = this.checkBoxAutoSave.Checked;
            // Copies the interval into the settings even when autosave is unchecked.
            beeSettings.brameDor.AutoSave.Interval = this.tbInterval.Value;
        }

        private void checkBoxXAutoSave_CheckedChanged(object sender, EventArgs e)
        {
            this.tbInterval.Enabled = checkBoxAutoSave.Checked;
            labelIntervalBefore.Enabled = checkBoxAutoSave.Checked;
            labelIntervalAfter.Enabled = checkBoxAutoSave.Checked;
        }
    }
}
