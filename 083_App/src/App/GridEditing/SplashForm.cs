/*
 * Shows a borderless, topmost splash window that centres an image picked to suit the current
 * colour scheme, and holds static helpers that set or read one control property only when two key
 * arguments pass an XOR check. The constructor builds the preview holder, lays out a panel and
 * picture box, forces a window handle, then loads an optional icon and image. The helpers share no
 * state; each does nothing, or returns a fallback value, when its check fails.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors.DateTimeAdv;
using SymbolManager2.Resources.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace App.GridEditing
{
	internal sealed class SplashForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		private OptionChainForm.PreviewComponents preview;

		static SplashForm()
		{
			// Runs once, before the first instance is built.
			FuturesSymbolDialog.RegisterResourceResolver();
		}

		public SplashForm()
		{
			// Must come before InitializeComponent, which assigns into this holder's fields.
			this.preview = new OptionChainForm.PreviewComponents();
			this.InitializeComponent();
			FuturesForm.PrepareControl<Control>(this, 27, 100);
			if (!FormTicks.IsControlReady<Control>(this, 660, 648))
			{
				this.CreateHandle();
			}
			// Reading Handle makes sure the window handle exists even when the readiness check
			// passed without creating one.
			_ = base.Handle;
			// The icon's name is in the encoded string table, which is not in the source: a missing file keeps the default icon.
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFeedForm.DecodeString(0, 1L, 1083098823), FormWizardCommissioni.DecodeString(235219373, 'Ý', 7));
			if (File.Exists(iconPath)) this.Icon = new Icon(iconPath);
			MetroColorGeneratorParameters colorParameters = FrmDataLogin.GetMetroColorParameters('ϙ', 983);
			// A canvas luminance above 127 (for example 200) picks the first path, and 127 or
			// below picks the second.
			string text2 = FuturesPanel.GetColorLuminance(SecurityDetailsPanel.GetCanvasColor(ref colorParameters, 'j', 3), 'ő', 335) > 127 ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFeedForm.DecodeString(2, 10L, 1083098821), BrokerCostsWizardForm.DecodeString(1329797363, '\u000C', 0)) : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFeedForm.DecodeString(7, 1L, 1083098816), DataFeedForm.DecodeString(6, 6L, 1083101110));
			// A missing image leaves the picture box empty rather than throwing.
			if (File.Exists(text2))
			{
				this.preview.PictureBox.Load(text2);
			}
			base.TopMost = true;
		}

		protected override void Dispose(bool disposing)
		{
			// Only managed disposal releases the holder's components, and it skips them when the
			// holder has none.
			if (disposing && this.preview.Components != null)
			{
				this.preview.Components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.preview.Panel = new PanelEx();
			this.preview.PictureBox = new PictureBox();
			this.preview.Panel.SuspendLayout();
			((ISupportInitialize)this.preview.PictureBox).BeginInit();
			base.SuspendLayout();
			this.preview.Panel.CanvasColor = Color.Empty;
			this.preview.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.preview.Panel.Controls.Add(this.preview.PictureBox);
			this.preview.Panel.DisabledBackColor = Color.Empty;
			this.preview.Panel.Dock = DockStyle.Fill;
			this.preview.Panel.Location = new Point(0, 0);
			this.preview.Panel.Name = ComboBoxHelpers.GetCachedString('\u008F', 7, 1185775375, null);
			this.preview.Panel.Size = new Size(482, 128);
			this.preview.Panel.Style.Alignment = StringAlignment.Center;
			this.preview.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.preview.Panel.Style.Border = eBorderType.SingleLine;
			this.preview.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.preview.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.preview.Panel.Style.GradientAngle = 90;
			this.preview.Panel.TabIndex = 0;
			this.preview.PictureBox.Dock = DockStyle.Fill;
			this.preview.PictureBox.Location = new Point(0, 0);
			this.preview.PictureBox.Name = MainForm2.DecodeString(null, 29, 1025423862, 8);
			this.preview.PictureBox.Size = new Size(482, 128);
			this.preview.PictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
			this.preview.PictureBox.TabIndex = 0;
			this.preview.PictureBox.TabStop = false;
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(482, 128);
			base.Controls.Add(this.preview.Panel);
			this.Cursor = Cursors.WaitCursor;
			this.Font = new Font(ComboBoxHelpers.GetCachedString('¥', 0, 1185774673, null), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = FormWizardCommissioni.DecodeString(235224992, '3', 7);
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = FormWizardCommissioni.DecodeString(235224996, 'h', 4);
			this.preview.Panel.ResumeLayout(false);
			((ISupportInitialize)this.preview.PictureBox).EndInit();
			base.ResumeLayout(false);
		}

		[SecuritySafeCritical]
		internal static object GetSelectedItem<T0>(T0 comboBox, int key, short check) where T0 : ComboBox
		{
			// Example: key 80 with check 4 gives 80 ^ 4 = 84, so the selected item is returned;
			// any other pair yields null.
			if ((check ^ key) - 84 != 0)
			{
				return null;
			}
			return comboBox.SelectedItem;
		}

		[SecuritySafeCritical]
		internal static object InvokeControl<T0, T1>(T1 control, T0 method, short key, char check) where T0 : Delegate where T1 : Control
		{
			if ((key ^ check) - 44 != 0)
			{
				return null;
			}
			return control.Invoke(method);
		}

		[SecuritySafeCritical]
		internal static void SetComboBoxStyle<T0>(T0 comboBox, eDotNetBarStyle style, int key, int check) where T0 : ComboBoxEx
		{
			if ((key ^ check) - 54 == 0)
			{
				comboBox.Style = style;
			}
		}

		[SecuritySafeCritical]
		internal static string GetListItemText<T0>(T0 item, char key, short check) where T0 : ListViewItem
		{
			if ((key ^ check) - 94 != 0)
			{
				return null;
			}
			return item.Text;
		}

		[SecuritySafeCritical]
		internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, char key, short selector) where T0 : GridPanel
		{
			// The XOR result minus 62 selects the property. For example, a result of 64 gives case
			// 2, ShowTreeButtons. Results outside 62–66 change nothing.
			switch ((key ^ selector) - 62)
			{
			case 0:
				panel.ShowColumnHeader = value;
				break;
			case 1:
				panel.EnableRowFiltering = value;
				break;
			case 2:
				panel.ShowTreeButtons = value;
				break;
			case 3:
				panel.EnableFiltering = value;
				break;
			case 4:
				panel.FilterIgnoreMatchCase = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void ApplyGridPanelEditOptions<T0>(T0 panel, bool value, char key, char selector) where T0 : GridPanel
		{
			// Works like ApplyGridPanelOptions but offset by 29, so only XOR results 29–31 set a
			// property.
			switch ((selector ^ key) - 29)
			{
			case 0:
				panel.AllowEdit = value;
				break;
			case 1:
				panel.EnterKeySelectsNextRow = value;
				break;
			case 2:
				panel.ShowColumnHeader = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void RunForm<T0>(T0 form, int key, char check) where T0 : Form
		{
			if ((key ^ check) - 120 == 0)
			{
				Application.Run(form);
			}
		}

		[SecuritySafeCritical]
		internal static void SetFirstDayOfWeek<T0>(T0 item, DayOfWeek day, char key, int check) where T0 : MonthCalendarItem
		{
			if ((key ^ check) - 1 == 0)
			{
				item.FirstDayOfWeek = day;
			}
		}

		[SecuritySafeCritical]
		internal static bool GetLockUpdateChecked<T0>(T0 input, int key, char check) where T0 : DateTimeInput
		{
			// A failed check returns true, not false.
			if ((check ^ key) - 100 != 0)
			{
				return true;
			}
			return input.LockUpdateChecked;
		}
	}
}
