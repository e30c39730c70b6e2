/*
 * Shows the saved speech-enabled setting in a checkbox and writes the box back to that setting on
 * request: the constructor loads the value once InitializeComponent has created the checkbox, and
 * ApplySettings copies the current state back.
 */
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
            SpeechEnabled.Checked = Properties.Settings.Default.SpeechEnabled;
        }
        public void ApplySettings()
        {
            // Only assigns the in-memory setting; nothing here calls Save.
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

        [System.Security.SecuritySafeCritical]
        internal static void MoveDirectory<T0, T1>(T0 source, T1 destination, char key, int salt) where T0 : class where T1 : class
        {
            // Arguments that are not strings become null through the as casts, and Directory.Move
            // then throws.
            System.IO.Directory.Move(source as string, destination as string);
        }
    }
}
