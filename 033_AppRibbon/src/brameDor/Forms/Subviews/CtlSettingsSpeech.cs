using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.Win32;
using System.Windows.Forms;

namespace brameDor.Forms.Subviews
{
    public partial class CtlSettingsSpeech : UserControl
    {
        public CtlSettingsSpeech()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the check box; the box shows the
            // stored value each time a panel is built.
            SpeechEnabled.Checked = Properties.Settings.Default.SpeechEnabled;
        }
        public void ApplySettings()
        {
            // Sets the value in memory only; nothing here saves settings to disk.
            Properties.Settings.Default.SpeechEnabled = SpeechEnabled.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
