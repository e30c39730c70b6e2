/*
 * Binds the settings of an ExecWorkflowNotificationSound executor to an editor panel: a sound file
 * path, a shortcut text and a repeat count. Display copies the executor's values into the
 * controls, and Save writes them back, either to the executor held by the base class or to one
 * passed in. A repeat count of int.MaxValue stands for infinite repetition and is shown as the
 * checked infinite-repeat box. The change handlers set m_changed, and the read-only state and the
 * checkbox together decide whether the repeat spinner is enabled.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IxroLio.Workflow.Executors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace IxroLio.Workflow.Edit.Frames
{
	public partial class ctlExecWorkflowNotificationSound : ctlWorkflowItemBaseEditor
	{
		private IContainer components = null;

		private beeUI.beeTableLayoutPanel tableLayoutPanel1;

		private GroupPanel gpSound;

		private beeUI.beeTableLayoutPanel tableLayoutPanel2;

		private CheckBoxX cbInfinitRepeat;

		private ButtonX btnPlay;

		private ButtonX btnClear;

		private Label lblSound;

		private Label lblRepeat;

		private TextBoxX txtSoundPath;

		private ButtonX btnSearch;

		private IntegerInput intRepeat;

		private GroupPanel gpShortcut;

		private TextBoxX txtShortcutKey;

		private OpenFileDialog soundDialog;

		public ctlExecWorkflowNotificationSound()
		{
			InitializeComponent();
			// Both constructors attach the same numeric check, so the spinner behaves the same
			// whichever constructor is used.
			NumericInputExtentions.AddNumericValueCheck(intRepeat, eTriggerType.DeleteForward);
			intRepeat.ValueChanged += IntRepeat_ValueChanged;
		}

		public ctlExecWorkflowNotificationSound(WorkflowExecutor executor)
			: base(executor)
		{
			InitializeComponent();
			NumericInputExtentions.AddNumericValueCheck(intRepeat, eTriggerType.DeleteForward);
			intRepeat.ValueChanged += IntRepeat_ValueChanged;
		}

		protected override void Display()
		{
			ExecWorkflowNotificationSound execWorkflowNotificationSound = null;
			// If the executor is of any other type, the controls keep their designer defaults.
			if (m_executor is ExecWorkflowNotificationSound)
			{
				execWorkflowNotificationSound = (m_executor as ExecWorkflowNotificationSound);
				txtSoundPath.Text = execWorkflowNotificationSound.Sound;
				soundDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "Sounds\\Windows XP";
				txtShortcutKey.Text = execWorkflowNotificationSound.Abbreviation;
				// With infinite repeat the spinner is disabled and reset to its minimum of 1, so
				// clearing the box later starts from 1.
				if (execWorkflowNotificationSound.RepeatCount == int.MaxValue)
				{
					cbInfinitRepeat.Checked = true;
					intRepeat.Enabled = false;
					intRepeat.Value = intRepeat.MinValue;
				}
				else
				{
					cbInfinitRepeat.Checked = false;
					intRepeat.Enabled = (!m_readOnly);
					// Counts below 1 are shown as 1, so a stored 0 or a negative value appears as
					// 1.
					intRepeat.Value = ((execWorkflowNotificationSound.RepeatCount < 1) ? 1 : execWorkflowNotificationSound.RepeatCount);
				}
				// Setting the controls above fires their change handlers, which set m_changed, so
				// it is cleared only after all values are loaded.
				m_changed = false;
			}
		}

		public override void Save(WorkflowExecutor exec = null)
		{
			ExecWorkflowNotificationSound execWorkflowNotificationSound = null;
			if (exec != null)
			{
				execWorkflowNotificationSound = (exec as ExecWorkflowNotificationSound);
			}
			else
			{
				execWorkflowNotificationSound = (m_executor as ExecWorkflowNotificationSound);
			}
			// A null target, or one of another type, leaves nothing written.
			if (execWorkflowNotificationSound is ExecWorkflowNotificationSound)
			{
				execWorkflowNotificationSound.Sound = txtSoundPath.Text;
				execWorkflowNotificationSound.Abbreviation = txtShortcutKey.Text;
				// Writing int.MaxValue when the box is checked matches the test in Display, so the
				// infinite setting survives a save and reload.
				execWorkflowNotificationSound.RepeatCount = ((!cbInfinitRepeat.Checked) ? intRepeat.Value : int.MaxValue);
			}
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			txtSoundPath.Text = string.Empty;
			AfterUserEdit(null, EventArgs.Empty);
		}

		private void btnPlaySound_Click(object sender, EventArgs e)
		{
			// A missing or empty path makes the button do nothing, with no error shown.
			if (!System.IO.File.Exists(txtSoundPath.Text))
			{
				return;
			}
			using (SoundPlayer soundPlayer = new SoundPlayer(txtSoundPath.Text))
			{
				soundPlayer.Play();
			}
		}

		protected override void SetReadOnly(bool value)
		{
			base.SetReadOnly(value);
			txtSoundPath.Enabled = (!value);
			txtShortcutKey.Enabled = (!value);
			btnClear.Enabled = (!value);
			btnSearch.Enabled = (!value);
			cbInfinitRepeat.Enabled = (!value);
			// The play button is not listed, so it stays enabled in read-only mode.
			intRepeat.Enabled = ((!value) && (!cbInfinitRepeat.Checked));
		}

		private void cbInfinitRepeat_CheckedChanged(object sender, EventArgs e)
		{
			// This uses the same enable rule as SetReadOnly, so toggling the box cannot re-enable
			// the spinner while read-only.
			intRepeat.Enabled = ((!m_readOnly) && (!cbInfinitRepeat.Checked));
			m_changed = true;
		}

		private void intRepeat_ValueChanged(object sender, EventArgs e)
		{
			m_changed = true;
		}

		private void txtShortcutKey_TextChanged(object sender, EventArgs e)
		{
			m_changed = true;
		}

		private void txtSoundPath_TextChanged(object sender, EventArgs e)
		{
			m_changed = true;
		}

		private void IntRepeat_ValueChanged(object sender, EventArgs e)
		{
			NumericInputExtentions.CheckNumericValue(intRepeat);
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			soundDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "Sounds\\Windows XP";
			// Clearing FileName stops the previous choice from being preselected. A cancelled
			// dialog leaves the path unchanged, and an accepted one sets m_changed through
			// txtSoundPath_TextChanged.
			soundDialog.FileName = string.Empty;
			if (soundDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				txtSoundPath.Text = soundDialog.FileName;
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
		/// Builds the layout from resources. It sets the spinner's minimum and starting value to 1,
		/// which Display relies on when it resets the spinner.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlExecWorkflowNotificationSound));
			tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
			gpSound = new GroupPanel();
			tableLayoutPanel2 = new beeUI.beeTableLayoutPanel();
			cbInfinitRepeat = new CheckBoxX();
			btnPlay = new ButtonX();
			btnClear = new ButtonX();
			lblSound = new Label();
			lblRepeat = new Label();
			txtSoundPath = new TextBoxX();
			btnSearch = new ButtonX();
			intRepeat = new IntegerInput();
			gpShortcut = new GroupPanel();
			txtShortcutKey = new TextBoxX();
			soundDialog = new OpenFileDialog();
			tableLayoutPanel1.SuspendLayout();
			gpSound.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			((ISupportInitialize)intRepeat).BeginInit();
			gpShortcut.SuspendLayout();
			SuspendLayout();
			// tableLayoutPanel1
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(gpSound, 1, 0);
			tableLayoutPanel1.Controls.Add(gpShortcut, 1, 2);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// gpSound
			gpSound.CanvasColor = SystemColors.Control;
			gpSound.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			gpSound.Controls.Add(tableLayoutPanel2);
			gpSound.DisabledBackColor = Color.Empty;
			resources.ApplyResources(gpSound, "gpSound");
			gpSound.Name = "gpSound";
			gpSound.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			gpSound.Style.BackColorGradientAngle = 90;
			gpSound.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			gpSound.Style.BorderBottom = eStyleBorderType.Solid;
			gpSound.Style.BorderBottomWidth = 1;
			gpSound.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			gpSound.Style.BorderLeft = eStyleBorderType.Solid;
			gpSound.Style.BorderLeftWidth = 1;
			gpSound.Style.BorderRight = eStyleBorderType.Solid;
			gpSound.Style.BorderRightWidth = 1;
			gpSound.Style.BorderTop = eStyleBorderType.Solid;
			gpSound.Style.BorderTopWidth = 1;
			gpSound.Style.CornerDiameter = 4;
			gpSound.Style.CornerType = eCornerType.Rounded;
			gpSound.Style.TextAlignment = eStyleTextAlignment.Center;
			gpSound.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			gpSound.Style.TextLineAlignment = eStyleTextAlignment.Near;
			gpSound.StyleMouseDown.CornerType = eCornerType.Square;
			gpSound.StyleMouseOver.CornerType = eCornerType.Square;
			// tableLayoutPanel2
			resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
			tableLayoutPanel2.Controls.Add(cbInfinitRepeat, 1, 2);
			tableLayoutPanel2.Controls.Add(btnPlay, 4, 0);
			tableLayoutPanel2.Controls.Add(btnClear, 3, 0);
			tableLayoutPanel2.Controls.Add(lblSound, 0, 0);
			tableLayoutPanel2.Controls.Add(lblRepeat, 0, 1);
			tableLayoutPanel2.Controls.Add(txtSoundPath, 1, 0);
			tableLayoutPanel2.Controls.Add(btnSearch, 2, 0);
			tableLayoutPanel2.Controls.Add(intRepeat, 1, 1);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			// cbInfinitRepeat
			cbInfinitRepeat.BackgroundStyle.CornerType = eCornerType.Square;
			tableLayoutPanel2.SetColumnSpan(cbInfinitRepeat, 4);
			resources.ApplyResources(cbInfinitRepeat, "cbInfinitRepeat");
			cbInfinitRepeat.Name = "cbInfinitRepeat";
			cbInfinitRepeat.Style = eDotNetBarStyle.StyleManagerControlled;
			cbInfinitRepeat.CheckedChanged += new EventHandler(cbInfinitRepeat_CheckedChanged);
			// btnPlay
			btnPlay.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(btnPlay, "btnPlay");
			btnPlay.Image = (Image)resources.GetObject("btnPlay.Image");
			btnPlay.Name = "btnPlay";
			btnPlay.Style = eDotNetBarStyle.StyleManagerControlled;
			btnPlay.Click += new EventHandler(btnPlaySound_Click);
			// btnClear
			btnClear.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(btnClear, "btnClear");
			btnClear.Image = (Image)resources.GetObject("btnClear.Image");
			btnClear.Name = "btnClear";
			btnClear.Style = eDotNetBarStyle.StyleManagerControlled;
			btnClear.Click += new EventHandler(btnClear_Click);
			// lblSound
			resources.ApplyResources(lblSound, "lblSound");
			lblSound.Name = "lblSound";
			// lblRepeat
			resources.ApplyResources(lblRepeat, "lblRepeat");
			lblRepeat.Name = "lblRepeat";
			// txtSoundPath
			txtSoundPath.Border.Class = "TextBoxBorder";
			txtSoundPath.Border.CornerType = eCornerType.Square;
			resources.ApplyResources(txtSoundPath, "txtSoundPath");
			txtSoundPath.Name = "txtSoundPath";
			txtSoundPath.PreventEnterBeep = true;
			txtSoundPath.TextChanged += new EventHandler(txtSoundPath_TextChanged);
			// btnSearch
			btnSearch.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(btnSearch, "btnSearch");
			btnSearch.Name = "btnSearch";
			btnSearch.Style = eDotNetBarStyle.StyleManagerControlled;
			btnSearch.Click += new EventHandler(btnSearch_Click);
			// intRepeat
			intRepeat.BackgroundStyle.Class = "DateTimeInputBackground";
			intRepeat.BackgroundStyle.CornerType = eCornerType.Square;
			intRepeat.ButtonFreeText.Shortcut = eShortcut.F2;
			tableLayoutPanel2.SetColumnSpan(intRepeat, 4);
			resources.ApplyResources(intRepeat, "intRepeat");
			intRepeat.MinValue = 1;
			intRepeat.Name = "intRepeat";
			intRepeat.ShowUpDown = true;
			intRepeat.Value = 1;
			intRepeat.ValueChanged += new EventHandler(intRepeat_ValueChanged);
			// gpShortcut
			gpShortcut.CanvasColor = SystemColors.Control;
			gpShortcut.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			gpShortcut.Controls.Add(txtShortcutKey);
			gpShortcut.DisabledBackColor = Color.Empty;
			resources.ApplyResources(gpShortcut, "gpShortcut");
			gpShortcut.Name = "gpShortcut";
			gpShortcut.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			gpShortcut.Style.BackColorGradientAngle = 90;
			gpShortcut.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			gpShortcut.Style.BorderBottom = eStyleBorderType.Solid;
			gpShortcut.Style.BorderBottomWidth = 1;
			gpShortcut.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			gpShortcut.Style.BorderLeft = eStyleBorderType.Solid;
			gpShortcut.Style.BorderLeftWidth = 1;
			gpShortcut.Style.BorderRight = eStyleBorderType.Solid;
			gpShortcut.Style.BorderRightWidth = 1;
			gpShortcut.Style.BorderTop = eStyleBorderType.Solid;
			gpShortcut.Style.BorderTopWidth = 1;
			gpShortcut.Style.CornerDiameter = 4;
			gpShortcut.Style.CornerType = eCornerType.Rounded;
			gpShortcut.Style.TextAlignment = eStyleTextAlignment.Center;
			gpShortcut.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			gpShortcut.Style.TextLineAlignment = eStyleTextAlignment.Near;
			gpShortcut.StyleMouseDown.CornerType = eCornerType.Square;
			gpShortcut.StyleMouseOver.CornerType = eCornerType.Square;
			// txtShortcutKey
			txtShortcutKey.Border.Class = "TextBoxBorder";
			txtShortcutKey.Border.CornerType = eCornerType.Square;
			resources.ApplyResources(txtShortcutKey, "txtShortcutKey");
			txtShortcutKey.Name = "txtShortcutKey";
			txtShortcutKey.PreventEnterBeep = true;
			txtShortcutKey.TextChanged += new EventHandler(txtShortcutKey_TextChanged);
			// soundDialog
			soundDialog.DefaultExt = "wav";
			resources.ApplyResources(soundDialog, "soundDialog");
			// ctlExecWorkflowNotificationSound
			Controls.Add(tableLayoutPanel1);
			Name = "ctlExecWorkflowNotificationSound";
			resources.ApplyResources(this, "$this");
			tableLayoutPanel1.ResumeLayout(false);
			gpSound.ResumeLayout(false);
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			((ISupportInitialize)intRepeat).EndInit();
			gpShortcut.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
