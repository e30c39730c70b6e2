/*
 * A WinForms panel with two required text fields and OK/Cancel buttons that writes the entered
 * pair through ConnectionHolder.Connection2 inside a POTransaction. Callers set ControlName and
 * DisplayText, call ApplyState to load them into the boxes, and listen for Completed or Cancelled.
 * OK validates both boxes, picks one of three parameterised commands depending on ItemCount and a
 * FormLegend flag, commits, and raises Completed only when nothing failed. Cancel just forwards to
 * the Cancelled handlers kept in controls.Ⴗ.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace App.Forms
{
	internal sealed class PurchaseOrderPanel : UserControl
	{
		/// <summary>
		/// Chooses the save path: any positive value is bound as an Int32 parameter to one of two
		/// commands, while zero or negative sends a command that binds the current SymbolManagerID
		/// instead.
		/// </summary>
		public int ItemCount;

		public string ControlName;

		public string DisplayText;

		private ButtonX cancelButton;

		private ButtonX okButton;

		private TextBoxX nameTextBox;

		private SymbolManager2.DataManagerExt.ControlContainer controls = new SymbolManager2.DataManagerExt.ControlContainer();

		public event EventHandler Completed;

		/// <summary>
		/// Handlers are stored in controls.Ⴗ rather than a compiler-generated field, so
		/// OnCancelClick must read that same field to raise the event.
		/// </summary>
		public event EventHandler Cancelled
		{
			add
			{
				controls.Ⴗ = (EventHandler)Delegate.Combine(controls.Ⴗ, value);
			}
			remove
			{
				controls.Ⴗ = (EventHandler)Delegate.Remove(controls.Ⴗ, value);
			}
		}

		public PurchaseOrderPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must run after ControlName and DisplayText are assigned; nothing copies them into the
		/// text boxes otherwise.
		/// </summary>
		public void ApplyState()
		{
			nameTextBox.Text = ControlName;
			controls.cp.Text = DisplayText;
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			bool saved = false;
			// A closed or absent connection exits silently, with no message and no Completed
			// event.
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			// Each empty box shows an error, gets focus and stops the save, so the name box is
			// checked before controls.cp.
			if (nameTextBox.Text.Length < 1)
			{
				beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ႳႨႳ(), SymbolManager2.Resources.Forms.FormCurrencies.ႤႣ(), true, null);
				nameTextBox.Focus();
				return;
			}
			if (controls.cp.Text.Length < 1)
			{
				beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ႳႨႳ(), SymbolManager2.Resources.Forms.FormCurrencies.ႤႭ(), true, null);
				controls.cp.Focus();
				return;
			}
			// Set before the database work so that only the catch blocks can clear it; validation
			// failures have already returned.
			saved = true;
			if (ItemCount > 0)
			{
				using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
				{
					try
					{
						// Both branches bind the same name, text and ItemCount values; the else
						// branch additionally binds DataGridForm.ComputeCode as a fourth Int32
						// parameter.
						if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('˛', 704))
						{
							using (MySqlCommand command = new MySqlCommand(StringDecoder.ႣႣ(';', 2, 1455501379, 0), ConnectionHolder.Connection2))
							{
								MySqlParameter nameParameter = new MySqlParameter(StringLookup.ႭႠ(961375551, null, 2, 12L), MySqlDbType.String);
								nameParameter.Value = nameTextBox.Text;
								command.Parameters.Add(nameParameter);
								MySqlParameter textParameter = new MySqlParameter(DataFeedForm.LookupText(8L, 2, 851693950), MySqlDbType.String);
								textParameter.Value = controls.cp.Text;
								command.Parameters.Add(textParameter);
								MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 3, 2L, '¸'), MySqlDbType.Int32);
								idParameter.Value = ItemCount;
								command.Parameters.Add(idParameter);
								command.ExecuteNonQuery();
							}
						}
						else
						{
							using (MySqlCommand command = new MySqlCommand(StringLookup.ႭႠ(961378107, null, 1, 8L), ConnectionHolder.Connection2))
							{
								MySqlParameter nameParameter = new MySqlParameter(StringLookup.ႭႠ(961375551, null, 2, 5L), MySqlDbType.String);
								nameParameter.Value = nameTextBox.Text;
								command.Parameters.Add(nameParameter);
								MySqlParameter textParameter = new MySqlParameter(DataFeedForm.LookupText(7L, 3, 851693951), MySqlDbType.String);
								textParameter.Value = controls.cp.Text;
								command.Parameters.Add(textParameter);
								MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 0, 10L, '\0'), MySqlDbType.Int32);
								idParameter.Value = ItemCount;
								command.Parameters.Add(idParameter);
								MySqlParameter codeParameter = new MySqlParameter(StringLookup.ႭႠ(961373804, null, 5, 1L), MySqlDbType.Int32);
								codeParameter.Value = DataGridForm.ComputeCode('ǵ', 408);
								command.Parameters.Add(codeParameter);
								command.ExecuteNonQuery();
							}
						}
						// Commit is reached only after ExecuteNonQuery succeeds; any exception
						// skips it and goes to the rollback below.
						transaction.Commit();
					}
					catch (Exception ex)
					{
						// On failure the transaction is rolled back, the error logged and shown,
						// and saved is cleared so Completed is not raised.
						transaction.Rollback();
						saved = false;
						zalneBex.Logger.SymbolManager.Error(ex);
						beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ႳႨႳ(), calneVo.Extensions.ExtendedMessage(ex, -1), true, null);
					}
				}
			}
			else
			{
				using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
				{
					try
					{
						using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(4L, 5, 851690757), ConnectionHolder.Connection2))
						{
							MySqlParameter userParameter = new MySqlParameter(StringLookup.ႭႠ(961373806, null, 7, 11L), MySqlDbType.Int32);
							userParameter.Value = calneVo.UserInfo.SymbolManagerID;
							command.Parameters.Add(userParameter);
							MySqlParameter nameParameter = new MySqlParameter(StringLookup.ႭႠ(961375544, null, 5, 3L), MySqlDbType.String);
							nameParameter.Value = nameTextBox.Text;
							command.Parameters.Add(nameParameter);
							MySqlParameter textParameter = new MySqlParameter(DataFeedForm.LookupText(6L, 7, 851693947), MySqlDbType.String);
							textParameter.Value = controls.cp.Text;
							command.Parameters.Add(textParameter);
							command.ExecuteNonQuery();
						}
						transaction.Commit();
					}
					catch (Exception ex)
					{
						transaction.Rollback();
						saved = false;
						zalneBex.Logger.SymbolManager.Error(ex);
						beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ႳႨႳ(), calneVo.Extensions.ExtendedMessage(ex, -1), true, null);
					}
				}
			}
			// Completed is raised only after a successful commit; the panel does not close or
			// clear itself.
			if (saved)
			{
				EventHandler handler = Completed;
				if (handler != null)
				{
					handler(this, EventArgs.Empty);
				}
			}
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			// Copying the delegate to a local first means the null check and the call act on the
			// same handler list.
			EventHandler handler = controls.Ⴗ;
			if (handler == null)
			{
				return;
			}
			handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Entering the panel always puts the caret in the name box.
		/// </summary>
		private void OnPanelEnter(object sender, EventArgs e)
		{
			nameTextBox.Focus();
		}

		protected override void Dispose(bool disposing)
		{
			// controls.Ⴅ is the container the ToolTip was created with, so disposing it releases
			// that ToolTip too.
			if (disposing && controls.Ⴅ != null)
			{
				controls.Ⴅ.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// All layout is suspended while the two labels, two text boxes and buttons are placed in
		/// the table controls.Ⴄ, which sits in panel controls.Ⴃ; labels go in column 1 rows 1–2,
		/// text boxes in column 2 spanning three columns, OK at (3,4) and Cancel at (4,4).
		/// </summary>
		private void InitializeComponent()
		{
			controls.Ⴅ = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PurchaseOrderPanel));
			cancelButton = new ButtonX();
			okButton = new ButtonX();
			controls.Ⴍ = new System.Windows.Forms.Label();
			controls.Ⴓ = new System.Windows.Forms.Label();
			controls.Ⴐ = new System.Windows.Forms.ToolTip(controls.Ⴅ);
			nameTextBox = new TextBoxX();
			controls.cp = new TextBoxX();
			controls.Ⴄ = new beeUI.beeTableLayoutPanel();
			controls.Ⴃ = new PanelEx();
			controls.Ⴄ.SuspendLayout();
			controls.Ⴃ.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(cancelButton, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(2L, 224313675, null, 0));
			cancelButton.AccessibleRole = AccessibleRole.PushButton;
			cancelButton.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(13L, 224313673, null, 2);
			cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			controls.Ⴐ.SetToolTip(cancelButton, resources.GetString(StringDecoder.ႣႣ('?', 5, 1455502209, 1)));
			cancelButton.Click += new EventHandler(OnCancelClick);
			resources.ApplyResources(okButton, DataFeedForm.LookupText(7L, 3, 851694384));
			okButton.AccessibleRole = AccessibleRole.PushButton;
			okButton.Name = DataFeedForm.LookupText(10L, 6, 851694389);
			okButton.Style = eDotNetBarStyle.StyleManagerControlled;
			controls.Ⴐ.SetToolTip(okButton, resources.GetString(SymbolComboHelper.DecryptString(1814567724, 7, 14L, '\u0086')));
			okButton.Click += new EventHandler(OnOkClick);
			resources.ApplyResources(controls.Ⴍ, StringLookup.ႭႠ(961374064, null, 2, 10L));
			controls.Ⴍ.Name = StringLookup.ႭႠ(961374066, null, 0, 12L);
			controls.Ⴐ.SetToolTip(controls.Ⴍ, resources.GetString(SymbolComboHelper.DecryptString(1814567713, 6, 14L, '\u0095')));
			resources.ApplyResources(controls.Ⴓ, SymbolComboHelper.DecryptString(1814564119, 4, 6L, '<'));
			controls.Ⴓ.Name = SymbolComboHelper.DecryptString(1814564119, 4, 4L, '\u0087');
			controls.Ⴐ.SetToolTip(controls.Ⴓ, resources.GetString(DataFeedForm2.DecodeText(10, 1071701296, 8)));
			resources.ApplyResources(nameTextBox, DataFeedForm.LookupText(1L, 5, 851690870));
			nameTextBox.Border.Class = DataFeedForm2.DecodeText(24, 1071696309, 0);
			nameTextBox.Border.CornerType = eCornerType.Square;
			nameTextBox.ButtonCustom.DisplayPosition = (int)resources.GetObject(StringLookup.ႭႠ(961378144, null, 8, 1L));
			nameTextBox.ButtonCustom.Image = (Image)resources.GetObject(DataFeedForm.LookupText(13L, 5, 851690857));
			nameTextBox.ButtonCustom.Text = resources.GetString(DataFeedForm2.DecodeText(3, 1071701258, 6));
			nameTextBox.ButtonCustom.Tooltip = resources.GetString(StringDecoder.ႣႣ('\u0006', 0, 1455502228, 0));
			nameTextBox.ButtonCustom2.DisplayPosition = (int)resources.GetObject(DataFeedForm2.DecodeText(27, 1071701266, 5));
			nameTextBox.ButtonCustom2.Image = (Image)resources.GetObject(StringLookup.ႭႠ(961378125, null, 3, 13L));
			nameTextBox.ButtonCustom2.Text = resources.GetString(DataFeedForm.LookupText(0L, 1, 851690901));
			nameTextBox.ButtonCustom2.Tooltip = resources.GetString(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224319182, null, 8));
			controls.Ⴄ.SetColumnSpan(nameTextBox, 3);
			nameTextBox.Name = DataFeedForm.LookupText(14L, 6, 851690869);
			nameTextBox.PreventEnterBeep = true;
			controls.Ⴐ.SetToolTip(nameTextBox, resources.GetString(StringLookup.ႭႠ(961378225, null, 4, 14L)));
			resources.ApplyResources(controls.cp, StringDecoder.ႣႣ('\u0096', 11, 1455498532, 7));
			controls.cp.Border.Class = DataFeedForm2.DecodeText(12, 1071696309, 0);
			controls.cp.Border.CornerType = eCornerType.Square;
			controls.cp.ButtonCustom.DisplayPosition = (int)resources.GetObject(DataFeedForm.LookupText(11L, 7, 851690939));
			controls.cp.ButtonCustom.Image = (Image)resources.GetObject(DataFeedForm2.DecodeText(3, 1071701489, 3));
			controls.cp.ButtonCustom.Text = resources.GetString(StringLookup.ႭႠ(961378216, null, 8, 10L));
			controls.cp.ButtonCustom.Tooltip = resources.GetString(SymbolComboHelper.DecryptString(1814567894, 5, 0L, 'ø'));
			controls.cp.ButtonCustom2.DisplayPosition = (int)resources.GetObject(StringLookup.ႭႠ(961378186, null, 3, 11L));
			controls.cp.ButtonCustom2.Image = (Image)resources.GetObject(DataFeedForm.LookupText(6L, 7, 851690973));
			controls.cp.ButtonCustom2.Text = resources.GetString(DataFeedForm2.DecodeText(21, 1071701471, 5));
			controls.cp.ButtonCustom2.Tooltip = resources.GetString(StringDecoder.ႣႣ('\u008A', 13, 1455502317, 7));
			controls.Ⴄ.SetColumnSpan(controls.cp, 3);
			controls.cp.Name = StringDecoder.ႣႣ('ç', 10, 1455498534, 5);
			controls.cp.PreventEnterBeep = true;
			controls.Ⴐ.SetToolTip(controls.cp, resources.GetString(DataFeedForm.LookupText(7L, 1, 851690946)));
			resources.ApplyResources(controls.Ⴄ, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(1L, 224315199, null, 8));
			controls.Ⴄ.BackColor = Color.Transparent;
			controls.Ⴄ.Controls.Add(cancelButton, 4, 4);
			controls.Ⴄ.Controls.Add(okButton, 3, 4);
			controls.Ⴄ.Controls.Add(controls.Ⴍ, 1, 2);
			controls.Ⴄ.Controls.Add(controls.Ⴓ, 1, 1);
			controls.Ⴄ.Controls.Add(nameTextBox, 2, 1);
			controls.Ⴄ.Controls.Add(controls.cp, 2, 2);
			controls.Ⴄ.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224315184, null, 7);
			controls.Ⴐ.SetToolTip(controls.Ⴄ, resources.GetString(DataFeedForm2.DecodeText(27, 1071701415, 5)));
			resources.ApplyResources(controls.Ⴃ, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(8L, 224316720, null, 1));
			controls.Ⴃ.CanvasColor = SystemColors.Control;
			controls.Ⴃ.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			controls.Ⴃ.Controls.Add(controls.Ⴄ);
			controls.Ⴃ.DisabledBackColor = Color.Empty;
			controls.Ⴃ.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(12L, 224316726, null, 7);
			controls.Ⴃ.Style.Alignment = StringAlignment.Center;
			controls.Ⴃ.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			controls.Ⴃ.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			controls.Ⴃ.Style.Border = eBorderType.SingleLine;
			controls.Ⴃ.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			controls.Ⴃ.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			controls.Ⴃ.Style.GradientAngle = 90;
			controls.Ⴐ.SetToolTip(controls.Ⴃ, resources.GetString(DataFeedForm.LookupText(3L, 2, 851690998)));
			resources.ApplyResources(this, StringLookup.ႭႠ(961374069, null, 3, 10L));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(controls.Ⴃ);
			Name = DataFeedForm2.DecodeText(23, 1071701439, 8);
			controls.Ⴐ.SetToolTip(this, resources.GetString(StringDecoder.ႣႣ('À', 12, 1455502275, 2)));
			Enter += new EventHandler(OnPanelEnter);
			controls.Ⴄ.ResumeLayout(false);
			controls.Ⴄ.PerformLayout();
			controls.Ⴃ.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// The key and check arguments in these static helpers are ignored; each helper only
		/// forwards to the wrapped member.
		/// </summary>
		internal static void SetVisible<T0>(T0 element, bool visible, int key, short check) where T0 : GridElement
		{
			element.Visible = visible;
		}

		internal static int GetIntegerValue<T0>(T0 input, int key, int check) where T0 : IntegerInput
		{
			return input.Value;
		}

		/// <summary>
		/// The cast throws InvalidCastException when the argument is not a SQLiteCommand.
		/// </summary>
		internal static SQLiteParameterCollection GetParameters<T0>(T0 command, short key, short check) where T0 : class
		{
			return ((SQLiteCommand)(object)command).Parameters;
		}

		internal static bool IsRunningAs64Bit(char key, int check)
		{
			return Environment.Is64BitProcess;
		}

		internal static GridColumn GetColumnAt<T0>(T0 columns, int index, int key, int check) where T0 : GridColumnCollection
		{
			return columns[index];
		}

		internal static void SetDateValue<T0>(T0 input, DateTime value, short key, short check) where T0 : DateTimeInput
		{
			input.Value = value;
		}
	}
}
