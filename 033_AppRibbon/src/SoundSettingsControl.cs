/*
 * Shows and edits the sound options: speech on or off, plus quick-alert and disconnect sounds,
 * each with an on/off check box and a sound file path. The constructor fills the controls from
 * beeSettings.brameDor.Sound, and nothing is written back until SaveSettings runs. The Play, Clear
 * and Browse handlers change only the text boxes or play the chosen file. InitializeComponent
 * builds the layout and wires the button clicks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Ribbon
{
	internal sealed class SoundSettingsControl : UserControl
	{
		private Label labelQuickAlerts;

		private Label labelAlertFile;

		private ButtonX buttonPlayAlert;

		private Label labelDisconnectFile;

		private ButtonX buttonPlayDisconnect;

		private ButtonX buttonClearAlert;

		private ButtonX buttonClearDisconnect;

		private ButtonX buttonBrowseAlert;

		private ButtonX buttonBrowseDisconnect;

		private TextBoxX textBoxAlertSound;

		private OpenFileDialog openFileDialog;

		private Label labelSpeech;

		private CheckBoxX checkBoxSpeech;

		private IContainer components;

		private beeTableLayoutPanel tableLayoutPanel;

		private Label labelDisconnect;

		private CheckBoxX checkBoxQuickAlerts;

		private CheckBoxX checkBoxDisconnect;

		private TextBoxX textBoxDisconnectSound;

		public SoundSettingsControl()
		{
			InitializeComponent();
			// Reads every stored value before touching a control, then assigns them in one block.
			bool enabled = beeSettings.brameDor.Sound.Speech.Enabled;
			bool enabled2 = beeSettings.brameDor.Sound.QuickAlerts.Enabled;
			bool enabled3 = beeSettings.brameDor.Sound.Disconnect.Enabled;
			string defaultSound = beeSettings.brameDor.Sound.QuickAlerts.DefaultSound;
			string defaultSound2 = beeSettings.brameDor.Sound.Disconnect.DefaultSound;
			checkBoxSpeech.Checked = enabled;
			checkBoxQuickAlerts.Checked = enabled2;
			checkBoxDisconnect.Checked = enabled3;
			// A stored path is shown only if that file still exists. A path whose file was deleted
			// loads as an empty box, and a later save writes empty back.
			textBoxAlertSound.Text = (!string.IsNullOrEmpty(defaultSound) && File.Exists(defaultSound)) ? defaultSound : string.Empty;
			textBoxDisconnectSound.Text = (!string.IsNullOrEmpty(defaultSound2) && File.Exists(defaultSound2)) ? defaultSound2 : string.Empty;
		}

		public void SaveSettings()
		{
			// Applies the same existence check as the constructor, so a typed path with no file
			// behind it is saved as an empty string.
			string text = string.Empty;
			if (!string.IsNullOrEmpty(textBoxAlertSound.Text) && File.Exists(textBoxAlertSound.Text))
			{
				text = textBoxAlertSound.Text;
			}
			string text2 = string.Empty;
			if (!string.IsNullOrEmpty(textBoxDisconnectSound.Text) && File.Exists(textBoxDisconnectSound.Text))
			{
				text2 = textBoxDisconnectSound.Text;
			}
			beeSettings.brameDor.Sound.Speech.Enabled = checkBoxSpeech.Checked;
			beeSettings.brameDor.Sound.QuickAlerts.Enabled = checkBoxQuickAlerts.Checked;
			beeSettings.brameDor.Sound.QuickAlerts.DefaultSound = text;
			beeSettings.brameDor.Sound.Disconnect.Enabled = checkBoxDisconnect.Checked;
			beeSettings.brameDor.Sound.Disconnect.DefaultSound = text2;
			// When speech is turned off, any queued speech on the object returned by
			// SpeechStartup.ႰႷ() is cancelled. The call is skipped when that returns null.
			if (!checkBoxSpeech.Checked && SpeechStartup.ႰႷ() != null)
			{
				SpeechStartup.ႰႷ().SpeakAsyncCancelAll();
			}
			// Copies the quick-alert switch and path into veltaNix.AlertBase as well as into the
			// settings store.
			veltaNix.AlertBase.SoundsEnabled = checkBoxQuickAlerts.Checked;
			veltaNix.AlertBase.DefaultSound = text;
		}

		private void buttonPlayAlert_Click(object p, EventArgs e)
		{
			// Returns quietly when the box is empty or the file is missing, so nothing is played.
			if (string.IsNullOrEmpty(textBoxAlertSound.Text) || !File.Exists(textBoxAlertSound.Text))
			{
				return;
			}
			try
			{
				using (SoundPlayer player = new SoundPlayer(textBoxAlertSound.Text))
				{
					player.Play();
				}
			}
			catch (InvalidOperationException)
			{
			}
		}

		private void buttonPlayDisconnect_Click(object p, EventArgs e)
		{
			if (string.IsNullOrEmpty(textBoxDisconnectSound.Text) || !File.Exists(textBoxDisconnectSound.Text))
			{
				return;
			}
			try
			{
				using (SoundPlayer player = new SoundPlayer(textBoxDisconnectSound.Text))
				{
					player.Play();
				}
			}
			catch (InvalidOperationException)
			{
			}
		}

		/// <summary>
		/// Clears only the box; the stored sound changes when SaveSettings runs.
		/// </summary>
		private void buttonClearAlert_Click(object p, EventArgs e)
		{
			textBoxAlertSound.Text = string.Empty;
		}

		private void buttonClearDisconnect_Click(object p, EventArgs e)
		{
			textBoxDisconnectSound.Text = string.Empty;
		}

		private void buttonBrowseAlert_Click(object p, EventArgs e)
		{
			openFileDialog.FileName = textBoxAlertSound.Text;
			// A non-empty box seeds the dialog's folder from the current path; an empty box falls
			// back to a folder built from two resource strings.
			if (!string.IsNullOrEmpty(textBoxAlertSound.Text))
			{
				openFileDialog.InitialDirectory = Path.GetFullPath(textBoxAlertSound.Text);
			}
			else
			{
				string folder = Path.Combine(brameDor.Resources.UserControls.Sidebar.chartSignal.Ⴅ('\u03B9', '\u00B7'), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(29, 7, 182111455, null));
				brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.Ⴅ<string>(folder, 120, 15);
				openFileDialog.InitialDirectory = folder;
			}
			// Cancelling the dialog leaves the current path untouched.
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				textBoxAlertSound.Text = openFileDialog.FileName;
			}
		}

		private void buttonBrowseDisconnect_Click(object p, EventArgs e)
		{
			openFileDialog.FileName = textBoxDisconnectSound.Text;
			if (!string.IsNullOrEmpty(textBoxDisconnectSound.Text))
			{
				openFileDialog.InitialDirectory = Path.GetFullPath(textBoxDisconnectSound.Text);
			}
			else
			{
				string folder = Path.Combine(brameDor.Resources.UserControls.Sidebar.chartSignal.Ⴅ('\u0306', '\u0338'), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(6, 6, 182111454, null));
				brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.Ⴅ<string>(folder, 956, 971);
				openFileDialog.InitialDirectory = folder;
			}
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				textBoxDisconnectSound.Text = openFileDialog.FileName;
			}
		}

		/// <summary>
		/// The components container is released only on an explicit dispose (p is true), never from
		/// finalization.
		/// </summary>
		protected override void Dispose(bool p)
		{
			if (p && components != null)
			{
				components.Dispose();
			}
			base.Dispose(p);
		}

		/// <summary>
		/// Designer layout: Controls.Add places each control by column then row. Only the buttons
		/// get Click handlers, so the check boxes are read only at save time.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SoundSettingsControl));
			this.tableLayoutPanel = new beeTableLayoutPanel();
			this.checkBoxSpeech = new CheckBoxX();
			this.labelSpeech = new Label();
			this.labelQuickAlerts = new Label();
			this.labelDisconnect = new Label();
			this.labelAlertFile = new Label();
			this.buttonPlayAlert = new ButtonX();
			this.labelDisconnectFile = new Label();
			this.buttonPlayDisconnect = new ButtonX();
			this.buttonClearAlert = new ButtonX();
			this.buttonClearDisconnect = new ButtonX();
			this.checkBoxQuickAlerts = new CheckBoxX();
			this.checkBoxDisconnect = new CheckBoxX();
			this.buttonBrowseAlert = new ButtonX();
			this.buttonBrowseDisconnect = new ButtonX();
			this.textBoxAlertSound = new TextBoxX();
			this.textBoxDisconnectSound = new TextBoxX();
			this.openFileDialog = new OpenFileDialog();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// tableLayoutPanel
			resources.ApplyResources(this.tableLayoutPanel, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341406, 2L));
			brameDor.SplashScreen.Ⴜ<Control>(this.tableLayoutPanel, ResourceLookup.ႷႷ('\r', 'u'), 664, 757);
			this.tableLayoutPanel.Controls.Add(this.checkBoxSpeech, 4, 1);
			this.tableLayoutPanel.Controls.Add(this.labelSpeech, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.labelQuickAlerts, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.labelDisconnect, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.labelAlertFile, 3, 2);
			this.tableLayoutPanel.Controls.Add(this.buttonPlayAlert, 7, 2);
			this.tableLayoutPanel.Controls.Add(this.labelDisconnectFile, 3, 3);
			this.tableLayoutPanel.Controls.Add(this.buttonPlayDisconnect, 7, 3);
			this.tableLayoutPanel.Controls.Add(this.buttonClearAlert, 6, 2);
			this.tableLayoutPanel.Controls.Add(this.buttonClearDisconnect, 6, 3);
			this.tableLayoutPanel.Controls.Add(this.checkBoxQuickAlerts, 2, 2);
			this.tableLayoutPanel.Controls.Add(this.checkBoxDisconnect, 2, 3);
			this.tableLayoutPanel.Controls.Add(this.buttonBrowseAlert, 5, 2);
			this.tableLayoutPanel.Controls.Add(this.buttonBrowseDisconnect, 5, 3);
			this.tableLayoutPanel.Controls.Add(this.textBoxAlertSound, 4, 2);
			this.tableLayoutPanel.Controls.Add(this.textBoxDisconnectSound, 4, 3);
			this.tableLayoutPanel.Name = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341402, 8L);
			// checkBoxSpeech
			resources.ApplyResources(this.checkBoxSpeech, brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(1, 1596269340, 1));
			this.checkBoxSpeech.BackgroundStyle.CornerType = eCornerType.Square;
			this.checkBoxSpeech.Name = brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(7, 1596269338, 9);
			this.checkBoxSpeech.Style = eDotNetBarStyle.StyleManagerControlled;
			// labelSpeech
			resources.ApplyResources(this.labelSpeech, ResourceLookup.ႷႥ('l', 144711843, null, 4));
			this.tableLayoutPanel.SetColumnSpan(this.labelSpeech, 3);
			this.labelSpeech.Name = ResourceLookup.ႷႥ('9', 144711855, null, 8);
			// labelQuickAlerts
			resources.ApplyResources(this.labelQuickAlerts, OrderConfirmationPanel.DecodeString(1955391196, 2, 9L, 5));
			this.labelQuickAlerts.Name = OrderConfirmationPanel.DecodeString(1955391193, 7, 3L, 30);
			// labelDisconnect
			resources.ApplyResources(this.labelDisconnect, ResourceLookup.ႷႥ('b', 144711844, null, 7));
			this.labelDisconnect.Name = ResourceLookup.ႷႥ('\u0080', 144711844, null, 7);
			// labelAlertFile
			resources.ApplyResources(this.labelAlertFile, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597676, null, 3));
			this.labelAlertFile.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597678, null, 1);
			// buttonPlayAlert
			resources.ApplyResources(this.buttonPlayAlert, FeedConnection.DecodeString(307719398, null, 0));
			this.buttonPlayAlert.AccessibleRole = AccessibleRole.PushButton;
			this.buttonPlayAlert.Image = (Image)resources.GetObject(brameDor.Resources.Forms.frmMain_it.DecodeString(1083112271, 6, 1));
			this.buttonPlayAlert.Name = FeedConnection.DecodeString(307719398, null, 0);
			this.buttonPlayAlert.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonPlayAlert.Click += new EventHandler(this.buttonPlayAlert_Click);
			// labelDisconnectFile
			resources.ApplyResources(this.labelDisconnectFile, brameDor.Resources.Forms.frmUIPreview.Ⴍ(7, null, 1354105181));
			this.labelDisconnectFile.Name = brameDor.Resources.Forms.frmUIPreview.Ⴍ(5, null, 1354105183);
			// buttonPlayDisconnect
			resources.ApplyResources(this.buttonPlayDisconnect, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597666, null, 1));
			this.buttonPlayDisconnect.AccessibleRole = AccessibleRole.PushButton;
			this.buttonPlayDisconnect.Image = (Image)resources.GetObject(ResourceLookup.ႷႥ('\u0019', 144711854, null, 4));
			this.buttonPlayDisconnect.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597675, null, 8);
			this.buttonPlayDisconnect.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonPlayDisconnect.Click += new EventHandler(this.buttonPlayDisconnect_Click);
			// buttonClearAlert
			resources.ApplyResources(this.buttonClearAlert, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341393, 7L));
			this.buttonClearAlert.AccessibleRole = AccessibleRole.PushButton;
			this.buttonClearAlert.Image = (Image)resources.GetObject(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341403, 2L));
			this.buttonClearAlert.Name = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826341396, 7L);
			this.buttonClearAlert.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonClearAlert.Click += new EventHandler(this.buttonClearAlert_Click);
			// buttonClearDisconnect
			resources.ApplyResources(this.buttonClearDisconnect, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(23, 3, 182111330, null));
			this.buttonClearDisconnect.AccessibleRole = AccessibleRole.PushButton;
			this.buttonClearDisconnect.Image = (Image)resources.GetObject(brameDor.Resources.Forms.frmUIPreview.Ⴍ(1, null, 1354105207));
			this.buttonClearDisconnect.Name = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(16, 1, 182111328, null);
			this.buttonClearDisconnect.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonClearDisconnect.Click += new EventHandler(this.buttonClearDisconnect_Click);
			// checkBoxQuickAlerts
			resources.ApplyResources(this.checkBoxQuickAlerts, ResourceLookup.ႷႥ('\u0095', 144711858, null, 2));
			this.checkBoxQuickAlerts.BackgroundStyle.CornerType = eCornerType.Square;
			this.checkBoxQuickAlerts.Name = ResourceLookup.ႷႥ('\u00C6', 144711864, null, 8);
			this.checkBoxQuickAlerts.Style = eDotNetBarStyle.StyleManagerControlled;
			// checkBoxDisconnect
			resources.ApplyResources(this.checkBoxDisconnect, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(28, 7, 182111462, null));
			this.checkBoxDisconnect.BackgroundStyle.CornerType = eCornerType.Square;
			this.checkBoxDisconnect.Name = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(1, 8, 182111465, null);
			this.checkBoxDisconnect.Style = eDotNetBarStyle.StyleManagerControlled;
			// buttonBrowseAlert
			resources.ApplyResources(this.buttonBrowseAlert, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826341386, 6L));
			this.buttonBrowseAlert.AccessibleRole = AccessibleRole.PushButton;
			this.buttonBrowseAlert.Name = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341389, 12L);
			this.buttonBrowseAlert.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonBrowseAlert.Click += new EventHandler(this.buttonBrowseAlert_Click);
			// buttonBrowseDisconnect
			resources.ApplyResources(this.buttonBrowseDisconnect, FeedConnection.DecodeString(307719402, null, 3));
			this.buttonBrowseDisconnect.AccessibleRole = AccessibleRole.PushButton;
			this.buttonBrowseDisconnect.Name = FeedConnection.DecodeString(307719405, null, 4);
			this.buttonBrowseDisconnect.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonBrowseDisconnect.Click += new EventHandler(this.buttonBrowseDisconnect_Click);
			// textBoxAlertSound
			resources.ApplyResources(this.textBoxAlertSound, ResourceLookup.ႷႥ('\u00B4', 144711867, null, 0));
			this.textBoxAlertSound.Border.Class = brameDor.Resources.Forms.frmUIPreview.Ⴍ(6, null, 1354105214);
			this.textBoxAlertSound.Border.CornerType = eCornerType.Square;
			this.textBoxAlertSound.ButtonCustom.DisplayPosition = (int)resources.GetObject(brameDor.Resources.Forms.frmMain_it.DecodeString(1083112278, 14, 6));
			this.textBoxAlertSound.ButtonCustom.Image = (Image)resources.GetObject(brameDor.Resources.Forms.frmUIPreview.Ⴍ(2, null, 1354105194));
			this.textBoxAlertSound.ButtonCustom.Text = resources.GetString(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341382, 2L));
			this.textBoxAlertSound.ButtonCustom.Tooltip = resources.GetString(brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(2, 1596269330, 13));
			this.textBoxAlertSound.ButtonCustom2.DisplayPosition = (int)resources.GetObject(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(6, 13, 2046528033, 1));
			this.textBoxAlertSound.ButtonCustom2.Image = (Image)resources.GetObject(brameDor.Resources.Forms.frmMain_it.DecodeString(1083112311, 6, 5));
			this.textBoxAlertSound.ButtonCustom2.Text = resources.GetString(brameDor.Resources.Forms.frmUIPreview.Ⴍ(8, null, 1354105096));
			this.textBoxAlertSound.ButtonCustom2.Tooltip = resources.GetString(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597682, null, 0));
			this.textBoxAlertSound.Name = ResourceLookup.ႷႥ('\'', 144711865, null, 2);
			this.textBoxAlertSound.PreventEnterBeep = true;
			// textBoxDisconnectSound
			resources.ApplyResources(this.textBoxDisconnectSound, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(24, 5, 182111471, null));
			this.textBoxDisconnectSound.Border.Class = brameDor.Resources.Forms.frmUIPreview.Ⴍ(5, null, 1354105213);
			this.textBoxDisconnectSound.Border.CornerType = eCornerType.Square;
			this.textBoxDisconnectSound.ButtonCustom.DisplayPosition = (int)resources.GetObject(OrderConfirmationPanel.DecodeString(1955391188, 4, 5L, 30));
			this.textBoxDisconnectSound.ButtonCustom.Image = (Image)resources.GetObject(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597657, null, 6));
			this.textBoxDisconnectSound.ButtonCustom.Text = resources.GetString(FeedConnection.DecodeString(307719408, null, 2));
			this.textBoxDisconnectSound.ButtonCustom.Tooltip = resources.GetString(ResourceLookup.ႷႥ('\u00C4', 144711866, null, 4));
			this.textBoxDisconnectSound.ButtonCustom2.DisplayPosition = (int)resources.GetObject(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(6, 4, 182111475, null));
			this.textBoxDisconnectSound.ButtonCustom2.Image = (Image)resources.GetObject(OrderConfirmationPanel.DecodeString(1955391159, 5, 10L, 19));
			this.textBoxDisconnectSound.ButtonCustom2.Text = resources.GetString(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597604, null, 3));
			this.textBoxDisconnectSound.ButtonCustom2.Tooltip = resources.GetString(brameDor.Resources.Forms.frmMain_it.DecodeString(1083112211, 10, 6));
			this.textBoxDisconnectSound.Name = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(9, 8, 182111458, null);
			this.textBoxDisconnectSound.PreventEnterBeep = true;
			// openFileDialog
			this.openFileDialog.DefaultExt = ResourceLookup.ႷႥ('\u0007', 144711836, null, 8);
			resources.ApplyResources(this.openFileDialog, OrderConfirmationPanel.DecodeString(1955391130, 1, 4L, 2));
			// SoundSettingsControl
			resources.ApplyResources(this, brameDor.Resources.Forms.frmMain_it.DecodeString(1083112261, 0, 0));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.DoubleBuffered = true;
			this.Name = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341419, 5L);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
