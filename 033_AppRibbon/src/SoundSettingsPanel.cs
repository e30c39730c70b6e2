/*
 * A settings panel loads three sound switches and two sound file paths from
 * beeSettings.brameDor.Sound into check boxes and text boxes when it is constructed. It lets the
 * user preview, clear or browse for each file, and writes everything back only when
 * ApplySoundSettings is called. The text boxes hold the working state between load and apply. Play
 * and apply both recheck that the path names an existing file, so a stale or typed path counts as
 * no sound. Applying also cancels queued speech when speech is off and passes the quick alert
 * switch and file to veltaNix.AlertBase.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace App.Ribbon
{
    /// <summary>
    /// Settings page for speech, quick alert and disconnect sounds.
    /// </summary>
    internal sealed class SoundSettingsPanel : UserControl
    {
        /// <summary>
        /// components is never assigned in this class, so Dispose has to guard against it being
        /// null.
        /// </summary>
        private IContainer components;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private CheckBoxX speechCheckBox;
        private CheckBoxX quickAlertsCheckBox;
        private CheckBoxX disconnectCheckBox;
        private Label speechLabel;
        private Label quickAlertsLabel;
        private Label disconnectLabel;
        private Label quickAlertsSoundLabel;
        private Label disconnectSoundLabel;
        private ButtonX playQuickAlertsButton;
        private ButtonX playDisconnectButton;
        private ButtonX clearQuickAlertsButton;
        private ButtonX clearDisconnectButton;
        private ButtonX browseQuickAlertsButton;
        private ButtonX browseDisconnectButton;
        /// <summary>
        /// These two text boxes hold the chosen paths; play, browse and apply all read them, and
        /// only ApplySoundSettings copies them into settings.
        /// </summary>
        private TextBoxX quickAlertsSoundTextBox;
        private TextBoxX disconnectSoundTextBox;
        /// <summary>
        /// One dialog serves both browse buttons; each browse handler resets FileName and
        /// InitialDirectory before showing it, so nothing carries over from the other row.
        /// </summary>
        private OpenFileDialog openFileDialog;

        public SoundSettingsPanel()
        {
            InitializeComponent();
            bool speechEnabled = beeSettings.brameDor.Sound.Speech.Enabled;
            bool quickAlertsEnabled = beeSettings.brameDor.Sound.QuickAlerts.Enabled;
            bool disconnectEnabled = beeSettings.brameDor.Sound.Disconnect.Enabled;
            string quickAlertsSound = beeSettings.brameDor.Sound.QuickAlerts.DefaultSound;
            string disconnectSound = beeSettings.brameDor.Sound.Disconnect.DefaultSound;
            speechCheckBox.Checked = speechEnabled;
            quickAlertsCheckBox.Checked = quickAlertsEnabled;
            disconnectCheckBox.Checked = disconnectEnabled;
            // A stored path whose file no longer exists shows as empty, so applying without
            // changes stores an empty string in its place.
            quickAlertsSoundTextBox.Text = !string.IsNullOrEmpty(quickAlertsSound) && File.Exists(quickAlertsSound) ? quickAlertsSound : string.Empty;
            disconnectSoundTextBox.Text = !string.IsNullOrEmpty(disconnectSound) && File.Exists(disconnectSound) ? disconnectSound : string.Empty;
        }

        public void ApplySoundSettings()
        {
            // The path is rechecked here because the user can type into the box; for example, a
            // typed path to a deleted file is saved as empty, not as typed.
            string quickAlertsSound = !string.IsNullOrEmpty(quickAlertsSoundTextBox.Text) && File.Exists(quickAlertsSoundTextBox.Text)
                ? quickAlertsSoundTextBox.Text
                : string.Empty;
            string disconnectSound = !string.IsNullOrEmpty(disconnectSoundTextBox.Text) && File.Exists(disconnectSoundTextBox.Text)
                ? disconnectSoundTextBox.Text
                : string.Empty;

            beeSettings.brameDor.Sound.Speech.Enabled = speechCheckBox.Checked;
            beeSettings.brameDor.Sound.QuickAlerts.Enabled = quickAlertsCheckBox.Checked;
            beeSettings.brameDor.Sound.QuickAlerts.DefaultSound = quickAlertsSound;
            beeSettings.brameDor.Sound.Disconnect.Enabled = disconnectCheckBox.Checked;
            beeSettings.brameDor.Sound.Disconnect.DefaultSound = disconnectSound;

            // Turning speech off also stops speech already queued on the synthesizer; the null
            // check skips this when there is no synthesizer.
            if (!speechCheckBox.Checked && AppStartup.GetSynthesizer() != null)
            {
                AppStartup.GetSynthesizer().SpeakAsyncCancelAll();
            }

            // Only the quick alert values go to AlertBase here; the disconnect values reach only
            // beeSettings.
            veltaNix.AlertBase.SoundsEnabled = quickAlertsCheckBox.Checked;
            veltaNix.AlertBase.DefaultSound = quickAlertsSound;
        }

        private void PlayQuickAlertsSound(object sender, EventArgs e)
        {
            // An empty or missing path just returns, so the button does nothing rather than raise
            // an error.
            if (string.IsNullOrEmpty(quickAlertsSoundTextBox.Text) || !File.Exists(quickAlertsSoundTextBox.Text))
            {
                return;
            }
            // A file that is not a valid wave makes Play throw; the preview then stays silent.
            try
            {
                using (SoundPlayer player = new SoundPlayer(quickAlertsSoundTextBox.Text))
                {
                    player.Play();
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Same steps as PlayQuickAlertsSound, reading the disconnect path box instead.
        /// </summary>
        private void PlayDisconnectSound(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(disconnectSoundTextBox.Text) || !File.Exists(disconnectSoundTextBox.Text))
            {
                return;
            }
            // A file that is not a valid wave makes Play throw; the preview then stays silent.
            try
            {
                using (SoundPlayer player = new SoundPlayer(disconnectSoundTextBox.Text))
                {
                    player.Play();
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void ClearQuickAlertsSound(object sender, EventArgs e)
        {
            quickAlertsSoundTextBox.Text = string.Empty;
        }

        private void ClearDisconnectSound(object sender, EventArgs e)
        {
            disconnectSoundTextBox.Text = string.Empty;
        }

        private void BrowseQuickAlertsSound(object sender, EventArgs e)
        {
            openFileDialog.FileName = quickAlertsSoundTextBox.Text;
            // With a current path the dialog is aimed at it; otherwise it opens in a Sounds folder
            // beside the executable.
            if (!string.IsNullOrEmpty(quickAlertsSoundTextBox.Text))
            {
                openFileDialog.InitialDirectory = Path.GetFullPath(quickAlertsSoundTextBox.Text);
            }
            else
            {
                string soundsDirectory = Path.Combine(Application.StartupPath, "Sounds");
                // CreateDirectory makes the folder if it is absent and does nothing if it exists,
                // so the dialog always has a real folder to open.
                Directory.CreateDirectory(soundsDirectory);
                openFileDialog.InitialDirectory = soundsDirectory;
            }
            // Cancelling the dialog leaves the text box unchanged.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                quickAlertsSoundTextBox.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Mirrors BrowseQuickAlertsSound for the disconnect row, sharing the same dialog.
        /// </summary>
        private void BrowseDisconnectSound(object sender, EventArgs e)
        {
            openFileDialog.FileName = disconnectSoundTextBox.Text;
            if (!string.IsNullOrEmpty(disconnectSoundTextBox.Text))
            {
                openFileDialog.InitialDirectory = Path.GetFullPath(disconnectSoundTextBox.Text);
            }
            else
            {
                string soundsDirectory = Path.Combine(Application.StartupPath, "Sounds");
                Directory.CreateDirectory(soundsDirectory);
                openFileDialog.InitialDirectory = soundsDirectory;
            }
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                disconnectSoundTextBox.Text = openFileDialog.FileName;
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

        /// <summary>
        /// Places controls in a grid: row 1 is speech, row 2 quick alerts and row 3 disconnect.
        /// Columns 1 to 7 hold label, check box, sound label, path box, browse, clear and play; the
        /// speech check box sits in the path column and its label spans three columns. Only button
        /// clicks are wired, so check box changes take effect only through ApplySoundSettings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SoundSettingsPanel));
            tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            speechCheckBox = new CheckBoxX();
            speechLabel = new Label();
            quickAlertsLabel = new Label();
            disconnectLabel = new Label();
            quickAlertsSoundLabel = new Label();
            playQuickAlertsButton = new ButtonX();
            disconnectSoundLabel = new Label();
            playDisconnectButton = new ButtonX();
            clearQuickAlertsButton = new ButtonX();
            clearDisconnectButton = new ButtonX();
            quickAlertsCheckBox = new CheckBoxX();
            disconnectCheckBox = new CheckBoxX();
            browseQuickAlertsButton = new ButtonX();
            browseDisconnectButton = new ButtonX();
            quickAlertsSoundTextBox = new TextBoxX();
            disconnectSoundTextBox = new TextBoxX();
            openFileDialog = new OpenFileDialog();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.BackColor = Color.Transparent;
            tableLayoutPanel.Controls.Add(speechCheckBox, 4, 1);
            tableLayoutPanel.Controls.Add(speechLabel, 1, 1);
            tableLayoutPanel.Controls.Add(quickAlertsLabel, 1, 2);
            tableLayoutPanel.Controls.Add(disconnectLabel, 1, 3);
            tableLayoutPanel.Controls.Add(quickAlertsSoundLabel, 3, 2);
            tableLayoutPanel.Controls.Add(playQuickAlertsButton, 7, 2);
            tableLayoutPanel.Controls.Add(disconnectSoundLabel, 3, 3);
            tableLayoutPanel.Controls.Add(playDisconnectButton, 7, 3);
            tableLayoutPanel.Controls.Add(clearQuickAlertsButton, 6, 2);
            tableLayoutPanel.Controls.Add(clearDisconnectButton, 6, 3);
            tableLayoutPanel.Controls.Add(quickAlertsCheckBox, 2, 2);
            tableLayoutPanel.Controls.Add(disconnectCheckBox, 2, 3);
            tableLayoutPanel.Controls.Add(browseQuickAlertsButton, 5, 2);
            tableLayoutPanel.Controls.Add(browseDisconnectButton, 5, 3);
            tableLayoutPanel.Controls.Add(quickAlertsSoundTextBox, 4, 2);
            tableLayoutPanel.Controls.Add(disconnectSoundTextBox, 4, 3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // speechCheckBox
            // 
            resources.ApplyResources(speechCheckBox, "speechCheckBox");
            speechCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            speechCheckBox.Name = "speechCheckBox";
            speechCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // speechLabel
            // 
            resources.ApplyResources(speechLabel, "speechLabel");
            tableLayoutPanel.SetColumnSpan(speechLabel, 3);
            speechLabel.Name = "speechLabel";
            // 
            // quickAlertsLabel
            // 
            resources.ApplyResources(quickAlertsLabel, "quickAlertsLabel");
            quickAlertsLabel.Name = "quickAlertsLabel";
            // 
            // disconnectLabel
            // 
            resources.ApplyResources(disconnectLabel, "disconnectLabel");
            disconnectLabel.Name = "disconnectLabel";
            // 
            // quickAlertsSoundLabel
            // 
            resources.ApplyResources(quickAlertsSoundLabel, "quickAlertsSoundLabel");
            quickAlertsSoundLabel.Name = "quickAlertsSoundLabel";
            // 
            // playQuickAlertsButton
            // 
            resources.ApplyResources(playQuickAlertsButton, "playQuickAlertsButton");
            playQuickAlertsButton.AccessibleRole = AccessibleRole.PushButton;
            playQuickAlertsButton.Image = (Image)resources.GetObject("playQuickAlertsButton.Image");
            playQuickAlertsButton.Name = "playQuickAlertsButton";
            playQuickAlertsButton.Style = eDotNetBarStyle.StyleManagerControlled;
            playQuickAlertsButton.Click += new EventHandler(PlayQuickAlertsSound);
            // 
            // disconnectSoundLabel
            // 
            resources.ApplyResources(disconnectSoundLabel, "disconnectSoundLabel");
            disconnectSoundLabel.Name = "disconnectSoundLabel";
            // 
            // playDisconnectButton
            // 
            resources.ApplyResources(playDisconnectButton, "playDisconnectButton");
            playDisconnectButton.AccessibleRole = AccessibleRole.PushButton;
            playDisconnectButton.Image = (Image)resources.GetObject("playDisconnectButton.Image");
            playDisconnectButton.Name = "playDisconnectButton";
            playDisconnectButton.Style = eDotNetBarStyle.StyleManagerControlled;
            playDisconnectButton.Click += new EventHandler(PlayDisconnectSound);
            // 
            // clearQuickAlertsButton
            // 
            resources.ApplyResources(clearQuickAlertsButton, "clearQuickAlertsButton");
            clearQuickAlertsButton.AccessibleRole = AccessibleRole.PushButton;
            clearQuickAlertsButton.Image = (Image)resources.GetObject("clearQuickAlertsButton.Image");
            clearQuickAlertsButton.Name = "clearQuickAlertsButton";
            clearQuickAlertsButton.Style = eDotNetBarStyle.StyleManagerControlled;
            clearQuickAlertsButton.Click += new EventHandler(ClearQuickAlertsSound);
            // 
            // clearDisconnectButton
            // 
            resources.ApplyResources(clearDisconnectButton, "clearDisconnectButton");
            clearDisconnectButton.AccessibleRole = AccessibleRole.PushButton;
            clearDisconnectButton.Image = (Image)resources.GetObject("clearDisconnectButton.Image");
            clearDisconnectButton.Name = "clearDisconnectButton";
            clearDisconnectButton.Style = eDotNetBarStyle.StyleManagerControlled;
            clearDisconnectButton.Click += new EventHandler(ClearDisconnectSound);
            // 
            // quickAlertsCheckBox
            // 
            resources.ApplyResources(quickAlertsCheckBox, "quickAlertsCheckBox");
            quickAlertsCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            quickAlertsCheckBox.Name = "quickAlertsCheckBox";
            quickAlertsCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // disconnectCheckBox
            // 
            resources.ApplyResources(disconnectCheckBox, "disconnectCheckBox");
            disconnectCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            disconnectCheckBox.Name = "disconnectCheckBox";
            disconnectCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // browseQuickAlertsButton
            // 
            resources.ApplyResources(browseQuickAlertsButton, "browseQuickAlertsButton");
            browseQuickAlertsButton.AccessibleRole = AccessibleRole.PushButton;
            browseQuickAlertsButton.Name = "browseQuickAlertsButton";
            browseQuickAlertsButton.Style = eDotNetBarStyle.StyleManagerControlled;
            browseQuickAlertsButton.Click += new EventHandler(BrowseQuickAlertsSound);
            // 
            // browseDisconnectButton
            // 
            resources.ApplyResources(browseDisconnectButton, "browseDisconnectButton");
            browseDisconnectButton.AccessibleRole = AccessibleRole.PushButton;
            browseDisconnectButton.Name = "browseDisconnectButton";
            browseDisconnectButton.Style = eDotNetBarStyle.StyleManagerControlled;
            browseDisconnectButton.Click += new EventHandler(BrowseDisconnectSound);
            // 
            // quickAlertsSoundTextBox
            // 
            resources.ApplyResources(quickAlertsSoundTextBox, "quickAlertsSoundTextBox");
            quickAlertsSoundTextBox.Border.Class = "TextBoxBorder";
            quickAlertsSoundTextBox.Border.CornerType = eCornerType.Square;
            quickAlertsSoundTextBox.ButtonCustom.DisplayPosition = (int)resources.GetObject("quickAlertsSoundTextBox.ButtonCustom.DisplayPosition");
            quickAlertsSoundTextBox.ButtonCustom.Image = (Image)resources.GetObject("quickAlertsSoundTextBox.ButtonCustom.Image");
            quickAlertsSoundTextBox.ButtonCustom.Text = resources.GetString("quickAlertsSoundTextBox.ButtonCustom.Text");
            quickAlertsSoundTextBox.ButtonCustom.Tooltip = resources.GetString("quickAlertsSoundTextBox.ButtonCustom.Tooltip");
            quickAlertsSoundTextBox.ButtonCustom2.DisplayPosition = (int)resources.GetObject("quickAlertsSoundTextBox.ButtonCustom2.DisplayPosition");
            quickAlertsSoundTextBox.ButtonCustom2.Image = (Image)resources.GetObject("quickAlertsSoundTextBox.ButtonCustom2.Image");
            quickAlertsSoundTextBox.ButtonCustom2.Text = resources.GetString("quickAlertsSoundTextBox.ButtonCustom2.Text");
            quickAlertsSoundTextBox.ButtonCustom2.Tooltip = resources.GetString("quickAlertsSoundTextBox.ButtonCustom2.Tooltip");
            quickAlertsSoundTextBox.Name = "quickAlertsSoundTextBox";
            quickAlertsSoundTextBox.PreventEnterBeep = true;
            // 
            // disconnectSoundTextBox
            // 
            resources.ApplyResources(disconnectSoundTextBox, "disconnectSoundTextBox");
            disconnectSoundTextBox.Border.Class = "TextBoxBorder";
            disconnectSoundTextBox.Border.CornerType = eCornerType.Square;
            disconnectSoundTextBox.ButtonCustom.DisplayPosition = (int)resources.GetObject("disconnectSoundTextBox.ButtonCustom.DisplayPosition");
            disconnectSoundTextBox.ButtonCustom.Image = (Image)resources.GetObject("disconnectSoundTextBox.ButtonCustom.Image");
            disconnectSoundTextBox.ButtonCustom.Text = resources.GetString("disconnectSoundTextBox.ButtonCustom.Text");
            disconnectSoundTextBox.ButtonCustom.Tooltip = resources.GetString("disconnectSoundTextBox.ButtonCustom.Tooltip");
            disconnectSoundTextBox.ButtonCustom2.DisplayPosition = (int)resources.GetObject("disconnectSoundTextBox.ButtonCustom2.DisplayPosition");
            disconnectSoundTextBox.ButtonCustom2.Image = (Image)resources.GetObject("disconnectSoundTextBox.ButtonCustom2.Image");
            disconnectSoundTextBox.ButtonCustom2.Text = resources.GetString("disconnectSoundTextBox.ButtonCustom2.Text");
            disconnectSoundTextBox.ButtonCustom2.Tooltip = resources.GetString("disconnectSoundTextBox.ButtonCustom2.Tooltip");
            disconnectSoundTextBox.Name = "disconnectSoundTextBox";
            disconnectSoundTextBox.PreventEnterBeep = true;
            // 
            // openFileDialog
            // 
            openFileDialog.DefaultExt = "wav";
            resources.ApplyResources(openFileDialog, "openFileDialog");
            // 
            // SoundSettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            DoubleBuffered = true;
            Name = "SoundSettingsPanel";
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeString(int id, int salt, long length, char key)
        {
            return string.Empty;
        }
    }
}
