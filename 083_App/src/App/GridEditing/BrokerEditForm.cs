/*
 * Edits one entry tied to a misc id in a modal dialog that uses the primary MySQL connection. The
 * constructor loads the entry's text and broker selection through LoadCommission.
 * ApplyButton_Click writes changes back inside a POTransaction. On the normal path it inserts the
 * entry if needed, updates it and writes a change-info row; on the derived path it only relinks
 * the broker. The shared parts object carries the loaded broker value in index and the entry id in
 * total, where -1 means none. Static helpers run standalone commands and report success as a bool.
 */
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.GridEditing
{
	internal sealed partial class BrokerEditForm : MetroForm
	{
		/// <summary>
		/// When true, the text box is locked and Apply only relinks the broker chosen in the combo.
		/// </summary>
		private readonly bool isDerived;

		/// <summary>
		/// Replaced by the constructor argument; Apply does nothing while it is below 1.
		/// </summary>
		private readonly int miscId = -1;

		private IContainer components;

		private PanelEx panel;

		private beeTableLayoutPanel tableLayout;

		private System.Windows.Forms.Label brokerLabel;

		private ComboBoxEx brokerComboBox;

		private ButtonX applyButton;

		private ButtonX cancelButton;

		/// <summary>
		/// Shared state for the whole form: index holds the broker value loaded from the database
		/// and total holds the id of the entry being edited, each -1 when absent.
		/// </summary>
		private ProgressDialog.ProgressParts parts = new ProgressDialog.ProgressParts();

		/// <summary>
		/// Order matters here. miscId must be stored and the combo filled before LoadCommission,
		/// because its first query reads miscId and its last step selects a combo item. brokerId
		/// becomes the entry id kept in parts.total.
		/// </summary>
		public BrokerEditForm(int brokerId, int miscId, string title, bool derived)
		{
			// Both slots start at -1, meaning no broker value loaded and no existing entry, until
			// LoadCommission or a save sets them.
			parts.index = -1;
			parts.total = -1;
			InitializeComponent();
			Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFeedForm.DecodeString(8, 14L, 1083098831), FormWizardCommissioni.DecodeString(235219371, 'w', 1)));
			parts.titleLabel.Text = title;
			SetSelectedCount(brokerId);
			this.miscId = miscId;
			parts.inputBox.Text = string.Empty;
			ComboBoxHelpers.FillComboBox(brokerComboBox);
			LoadCommission();
			isDerived = derived;
			// Derived forms keep the text read-only, so only the broker selection can change.
			parts.inputBox.Enabled = !derived;
			// Hands the two inputs and both buttons to KeyHandlerBinder; the instance is not kept
			// in a field.
			new KeyHandlerBinder(new List<Control> { parts.inputBox, brokerComboBox }, applyButton, cancelButton);
		}

		/// <summary>
		/// Returns the id of the entry being edited, stored in parts.total, despite its name; a
		/// value below 1 means the entry does not exist yet.
		/// </summary>
		public int GetSelectedCount()
		{
			return parts.total;
		}

		private void SetSelectedCount(int value)
		{
			parts.total = value;
		}

		/// <summary>
		/// Fills the form from two queries. The first, keyed by miscId, sets parts.index. The
		/// second, keyed by the entry id, fills the text box and supplies the broker value only if
		/// the first found no row, so the first query wins. Example: the first returns 7 and the
		/// second returns ("x", 3); the text becomes "x" and the combo selects 7. Does nothing for
		/// a new entry or a closed connection.
		/// </summary>
		private void LoadCommission()
		{
			if (GetSelectedCount() < 1 || AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
			{
				return;
			}
			// Reset before reading, so a miss leaves -1 and the fallback in the second query
			// applies.
			parts.index = -1;
			MySqlCommand command = new MySqlCommand(DataFeedForm.DecodeString(7, 7L, 1083098625), AppSettings.ConnectionPrimary);
			try
			{
				command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(0, 1L, 1083098797), MySqlDbType.Int32)
				{
					Value = miscId
				});
				command.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219361, '\u0005', 4), MySqlDbType.Int32)
				{
					Value = ComboBoxHelpers.ComputeChecksum(708, 740)
				});
				MySqlDataReader reader = command.ExecuteReader();
				try
				{
					// Only the first row is read; any further rows are ignored.
					if (reader.Read())
					{
						parts.index = reader.GetInt32(0);
					}
					reader.Close();
				}
				finally
				{
					reader?.Dispose();
				}
			}
			finally
			{
				command?.Dispose();
			}
			command = new MySqlCommand(DataFeedForm.DecodeString(1, 3L, 1083099110), AppSettings.ConnectionPrimary);
			try
			{
				command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(0, 9L, 1083098740), MySqlDbType.Int32)
				{
					Value = GetSelectedCount()
				});
				MySqlDataReader reader = command.ExecuteReader();
				try
				{
					if (reader.Read())
					{
						parts.inputBox.Text = reader.GetString(0);
						if (parts.index < 0)
						{
							parts.index = reader.GetInt32(1);
						}
						// The combo is only touched when the second query returns a row; otherwise
						// it keeps whatever FillComboBox left.
						ComboBoxHelpers.SelectItemByValue(brokerComboBox, parts.index);
					}
					reader.Close();
				}
				finally
				{
					reader?.Dispose();
				}
			}
			finally
			{
				command?.Dispose();
			}
		}

		/// <summary>
		/// Has two paths chosen by isDerived. The dialog closes with OK only after a successful
		/// save, or on the derived path when the broker did not change. After a failure it stays
		/// open.
		/// </summary>
		private void ApplyButton_Click(object sender, EventArgs e)
		{
			// With miscId below 1 or no open connection, the click does nothing and the dialog
			// stays open.
			if (miscId < 1 || AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
			{
				return;
			}
			if (!isDerived)
			{
				// Blank text keeps the dialog open with focus on the text box; no message is
				// shown.
				if (string.IsNullOrWhiteSpace(parts.inputBox.Text))
				{
					parts.inputBox.Focus();
					return;
				}
				bool flag = false;
				// Kept so a rolled-back insert can restore the old id, and so the success step can
				// tell whether this save created the entry.
				int previousId = GetSelectedCount();
				POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary);
				try
				{
					// A new entry is inserted first. The update below runs in both cases, so a
					// fresh row is written again with the same values.
					if (GetSelectedCount() < 1)
					{
						InsertCommission();
					}
					UpdateCommission();
					UpdateMiscChangeInfo();
					transaction.Commit();
					flag = true;
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					// InsertCommission already swapped in LastInsertedId. Restoring the old id
					// points the form back at no entry after the rollback, so a retry inserts
					// again.
					SetSelectedCount(previousId);
					Logger.SymbolManager.Error(ex);
					beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
				}
				finally
				{
					transaction?.Dispose();
				}
				if (flag)
				{
					// previousId below 1 means this save created the entry, so the grid panel gets
					// a new entry with miscId and the new id.
					if (previousId < 1)
					{
						BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.IW, miscId, GetSelectedCount());
					}
					// These follow-up calls run with miscId only after the commit succeeded, and
					// before the dialog closes.
					BrokerAssignmentForm.DeleteFilesByIds(miscId, true);
					ConvertHelpers.ႨႭ(miscId, true);
					DialogResult = DialogResult.OK;
					Close();
				}
				return;
			}
			// Derived path: an empty selection or an id below 1 is ignored and the dialog stays
			// open.
			int getSelectedBrokerId = ComboBoxHelpers.GetSelectedValue(brokerComboBox);
			if (getSelectedBrokerId < 1)
			{
				return;
			}
			// If the choice equals the loaded value, nothing is written and the dialog closes with
			// OK directly.
			if (getSelectedBrokerId != parts.index)
			{
				bool updated = false;
				POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary);
				try
				{
					// Both commands share one transaction, so they commit or roll back together.
					// The first uses miscId and a computed value. The second uses miscId, the
					// current user id and the chosen broker.
					MySqlCommand command = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329795938, 'Ü', 5), AppSettings.ConnectionPrimary);
					try
					{
						command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(6, 2L, 1083098795), MySqlDbType.Int32)
						{
							Value = miscId
						});
						command.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219365, 'ã', 0), MySqlDbType.Int32)
						{
							Value = ComboBoxHelpers.ComputeChecksum(320, 352)
						});
						command.ExecuteNonQuery();
					}
					finally
					{
						command?.Dispose();
					}
					command = new MySqlCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683525, 4, 25, 1), AppSettings.ConnectionPrimary);
					try
					{
						command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 10L, 1083098799), MySqlDbType.Int32)
						{
							Value = miscId
						});
						command.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219373, 'N', 8), MySqlDbType.Int32)
						{
							Value = UserInfo.SymbolManagerID
						});
						command.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 2, 1025423543, 6), MySqlDbType.Int32)
						{
							Value = getSelectedBrokerId
						});
						command.ExecuteNonQuery();
					}
					finally
					{
						command?.Dispose();
					}
					transaction.Commit();
					updated = true;
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.SymbolManager.Error(ex);
					beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
				}
				finally
				{
					transaction?.Dispose();
				}
				// After a failure, the error dialog has already been shown and the form stays
				// open.
				if (!updated)
				{
					return;
				}
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Runs inside the caller's transaction. Writes a computed value, miscId, the text and the
		/// chosen broker, then replaces the entry id with LastInsertedId cast to int.
		/// UpdateCommission relies on that id next.
		/// </summary>
		private void InsertCommission()
		{
			MySqlCommand command = new MySqlCommand(MainForm2.DecodeString(null, 1, 1025423808, 2), AppSettings.ConnectionPrimary);
			try
			{
				command.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219362, 'Ô', 7), MySqlDbType.Int32)
				{
					Value = ComboBoxHelpers.ComputeChecksum(596, 628)
				});
				command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(3, 5L, 1083098798), MySqlDbType.Int32)
				{
					Value = miscId
				});
				command.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(4, 15, null, 62028839), MySqlDbType.String)
				{
					Value = parts.inputBox.Text
				});
				command.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 15, 1025423537, 0), MySqlDbType.Int32)
				{
					Value = ComboBoxHelpers.GetSelectedValue(brokerComboBox)
				});
				command.ExecuteNonQuery();
				SetSelectedCount((int)command.LastInsertedId);
			}
			finally
			{
				command?.Dispose();
			}
		}

		/// <summary>
		/// Keyed by the current entry id, so for a new entry it must follow InsertCommission.
		/// Writes the text and the selected broker.
		/// </summary>
		private void UpdateCommission()
		{
			MySqlCommand command = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329795895, '\u0093', 1), AppSettings.ConnectionPrimary);
			try
			{
				command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(8, 8L, 1083098748), MySqlDbType.Int32)
				{
					Value = GetSelectedCount()
				});
				command.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(4, 5, null, 62028839), MySqlDbType.String)
				{
					Value = parts.inputBox.Text
				});
				command.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 0, 1025423541, 4), MySqlDbType.Int32)
				{
					Value = ComboBoxHelpers.GetSelectedValue(brokerComboBox)
				});
				command.ExecuteNonQuery();
			}
			finally
			{
				command?.Dispose();
			}
		}

		/// <summary>
		/// Writes two fixed strings, miscId and the current UTC time. Called only from the
		/// non-derived Apply path, after the update.
		/// </summary>
		private void UpdateMiscChangeInfo()
		{
			MySqlCommand command = new MySqlCommand(ComboBoxHelpers.GetCachedString('×', 5, 1185775195, null), AppSettings.ConnectionPrimary);
			try
			{
				command.Parameters.Add(new MySqlParameter(ComboBoxHelpers.GetCachedString('ê', 5, 1185775340, null), MySqlDbType.String)
				{
					Value = FormWizardCommissioni.DecodeString(235219293, '\u0087', 3)
				});
				command.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796021, '%', 7), MySqlDbType.String)
				{
					Value = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683548, 2, 28, 6)
				});
				command.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 29, 1025423365, 7), MySqlDbType.Int32)
				{
					Value = miscId
				});
				command.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796030, 'X', 1), MySqlDbType.DateTime)
				{
					Value = DateTime.UtcNow
				});
				command.ExecuteNonQuery();
			}
			finally
			{
				command?.Dispose();
			}
		}

		/// <summary>
		/// Runs one of two command texts for the given id inside its own transaction; an access
		/// check picks which one. Returns true only when the commit succeeded and at least one row
		/// changed. Errors are logged and return false without a dialog.
		/// </summary>
		public static bool SaveCommissionRecord(int InsertedBrokerID)
		{
			if (InsertedBrokerID < 1 || AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
			{
				return false;
			}
			string text = string.Empty;
			MySqlParameter mySqlParameter = null;
			bool flag = false;
			int affected = 0;
			if (BrokerAssignmentForm.IsAccessAllowed(140, 141))
			{
				text = FormWizardCommissioni.DecodeString(235219313, '1', 0);
			}
			else
			{
				text = FormWizardCommissioni.DecodeString(235219096, 'Y', 8);
			}
			mySqlParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219366, '\u009E', 3), MySqlDbType.Int32)
			{
				Value = ComboBoxHelpers.ComputeChecksum(147, 179)
			};
			POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary);
			try
			{
				MySqlCommand command = new MySqlCommand(text, AppSettings.ConnectionPrimary);
				try
				{
					command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 1L, 1083098742), MySqlDbType.Int32)
					{
						Value = InsertedBrokerID
					});
					if (mySqlParameter != null)
					{
						command.Parameters.Add(mySqlParameter);
					}
					affected = command.ExecuteNonQuery();
				}
				finally
				{
					command?.Dispose();
				}
				transaction.Commit();
				flag = true;
			}
			catch (Exception ex)
			{
				transaction.Rollback();
				Logger.SymbolManager.Error(ex);
			}
			finally
			{
				transaction?.Dispose();
			}
			return flag && affected > 0;
		}

		/// <summary>
		/// Returns false without an open connection. Returns true for ids below 1 or when the
		/// access check passes. Otherwise it reads the owner column and compares it with the
		/// current user id. If several rows come back the last one read counts; if none come back,
		/// num stays -1.
		/// </summary>
		public static bool IsOwnedByCurrentUser(int id)
		{
			if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
			{
				return false;
			}
			if (id < 1 || BrokerAssignmentForm.IsAccessAllowed(265, 264))
			{
				return true;
			}
			int num = -1;
			MySqlCommand mySqlCommand = new MySqlCommand(ComboBoxHelpers.GetCachedString('\u009B', 7, 1185775396, null), AppSettings.ConnectionPrimary);
			try
			{
				mySqlCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 12L, 1083098737), MySqlDbType.Int32)
				{
					Value = id
				});
				MySqlDataReader reader = mySqlCommand.ExecuteReader();
				try
				{
					while (reader.Read())
					{
						num = reader.GetInt32(0);
					}
					reader.Close();
				}
				finally
				{
					reader?.Dispose();
				}
			}
			finally
			{
				mySqlCommand?.Dispose();
			}
			return num == UserInfo.SymbolManagerID;
		}

		/// <summary>
		/// Needs both an open connection and a passing access check. The owner value is
		/// updatedBrokerId when it is 1 or more, otherwise a computed value. For example,
		/// SaveBrokerLink(5) uses the computed value while SaveBrokerLink(5, 9) uses 9. Returns
		/// true only if the commit succeeded and rows changed.
		/// </summary>
		public static bool SaveBrokerLink(int brokerId, int updatedBrokerId = -1)
		{
			if (brokerId < 1 || AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
			{
				return false;
			}
			if (!BrokerAssignmentForm.IsAccessAllowed(854, 855))
			{
				return false;
			}
			bool flag = false;
			int affected = 0;
			int ownerId = updatedBrokerId >= 1 ? updatedBrokerId : ComboBoxHelpers.ComputeChecksum(954, 922);
			POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary);
			try
			{
				MySqlCommand mySqlCommand = new MySqlCommand(MainForm2.DecodeString(null, 9, 1025423739, 2), AppSettings.ConnectionPrimary);
				try
				{
					mySqlCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 4L, 1083098737), MySqlDbType.Int32)
					{
						Value = brokerId
					});
					mySqlCommand.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219373, '#', 8), MySqlDbType.Int32)
					{
						Value = ownerId
					});
					affected = mySqlCommand.ExecuteNonQuery();
				}
				finally
				{
					mySqlCommand?.Dispose();
				}
				transaction.Commit();
				flag = true;
			}
			catch (Exception ex)
			{
				transaction.Rollback();
				Logger.SymbolManager.Error(ex);
			}
			finally
			{
				transaction?.Dispose();
			}
			return flag && affected > 0;
		}

		/// <summary>
		/// Releases the designer components before the base form disposes itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. The title spans three columns of row 1, the text box and combo take
		/// columns 2 and 3 of rows 2 and 3, and both buttons sit in row 5. The combo is a drop-down
		/// list, so only filled items can be picked. Cancel closes the form through its
		/// DialogResult alone; only Apply has a click handler.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(BrokerEditForm));
			this.panel = new DevComponents.DotNetBar.PanelEx();
			this.tableLayout = new beeUI.beeTableLayoutPanel();
			this.parts.titleLabel = new System.Windows.Forms.Label();
			this.parts.statusLabel = new System.Windows.Forms.Label();
			this.brokerLabel = new System.Windows.Forms.Label();
			this.parts.inputBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.brokerComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.applyButton = new DevComponents.DotNetBar.ButtonX();
			this.cancelButton = new DevComponents.DotNetBar.ButtonX();
			this.panel.SuspendLayout();
			this.tableLayout.SuspendLayout();
			this.SuspendLayout();
			this.panel.CanvasColor = Color.Empty;
			this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panel.Controls.Add(this.tableLayout);
			this.panel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.panel, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683545, 23, 26, 8));
			this.panel.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683541, 11, 19, 4);
			this.panel.Style.Alignment = StringAlignment.Center;
			this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panel.Style.Border = eBorderType.SingleLine;
			this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panel.Style.GradientAngle = 90;
			resources.ApplyResources(this.tableLayout, ComboBoxHelpers.GetCachedString('\u0002', 2, 1185775374, null));
			this.tableLayout.Controls.Add(this.parts.titleLabel, 1, 1);
			this.tableLayout.Controls.Add(this.parts.statusLabel, 1, 2);
			this.tableLayout.Controls.Add(this.brokerLabel, 1, 3);
			this.tableLayout.Controls.Add(this.parts.inputBox, 2, 2);
			this.tableLayout.Controls.Add(this.brokerComboBox, 2, 3);
			this.tableLayout.Controls.Add(this.applyButton, 2, 5);
			this.tableLayout.Controls.Add(this.cancelButton, 3, 5);
			this.tableLayout.Name = ComboBoxHelpers.GetCachedString('\u008B', 2, 1185775374, null);
			resources.ApplyResources(this.parts.titleLabel, ComboBoxHelpers.GetCachedString('\u001B', 4, 1185775372, null));
			this.tableLayout.SetColumnSpan(this.parts.titleLabel, 3);
			this.parts.titleLabel.Name = ComboBoxHelpers.GetCachedString('\u0090', 2, 1185775370, null);
			resources.ApplyResources(this.parts.statusLabel, MainForm2.DecodeString(null, 7, 1025423870, 0));
			this.parts.statusLabel.Name = MainForm2.DecodeString(null, 10, 1025423865, 7);
			resources.ApplyResources(this.brokerLabel, BrokerCostsWizardForm.DecodeString(1329795977, '\0', 4));
			this.brokerLabel.Name = BrokerCostsWizardForm.DecodeString(1329795981, 'b', 0);
			this.parts.inputBox.Border.Class = BrokerCostsWizardForm.DecodeString(1329795987, '¸', 2);
			this.parts.inputBox.Border.CornerType = eCornerType.Square;
			this.tableLayout.SetColumnSpan(this.parts.inputBox, 2);
			resources.ApplyResources(this.parts.inputBox, SymbolManager2.DataManagerExt.ResolveText(6, 4, null, 62028823));
			this.parts.inputBox.Name = SymbolManager2.DataManagerExt.ResolveText(7, 11, null, 62028822);
			this.parts.inputBox.PreventEnterBeep = true;
			this.tableLayout.SetColumnSpan(this.brokerComboBox, 2);
			this.brokerComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219246, '×', 4);
			resources.ApplyResources(this.brokerComboBox, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683656, 25, 31, 1));
			this.brokerComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this.brokerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.brokerComboBox.FormattingEnabled = true;
			this.brokerComboBox.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683663, 0, 13, 6);
			this.brokerComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this.applyButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.applyButton, FormWizardCommissioni.DecodeString(235219108, '\u008F', 4));
			this.applyButton.Name = FormWizardCommissioni.DecodeString(235219111, 'Z', 7);
			this.applyButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.applyButton.Click += new System.EventHandler(ApplyButton_Click);
			this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683650, 12, 10, 0));
			this.cancelButton.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683652, 21, 24, 6);
			this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this, DataFeedForm.DecodeString(3, 1L, 1083098749));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = BrokerCostsWizardForm.DecodeString(1329795779, '\u0016', 6);
			this.panel.ResumeLayout(false);
			this.tableLayout.ResumeLayout(false);
			this.tableLayout.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Plain holder for a timestamp, text, a flag and a set of controls; it has fields only and
		/// an empty constructor.
		/// </summary>
		internal sealed class FormControls
		{
			internal DateTime timestamp;

			internal string text;

			internal bool flag;

			internal IContainer components;

			internal System.Windows.Forms.Label titleLabel;

			internal System.Windows.Forms.Label messageLabel;

			internal System.Windows.Forms.Label infoLabel;

			internal PictureBox pictureBox;

			internal PanelEx panel;

			internal TextBoxX textBox;

			internal ButtonX button;

			internal FormControls()
			{
			}
		}

		/// <summary>
		/// Plain holder for a grid, a timer, a status event and context-menu items; it has fields
		/// only and no behavior.
		/// </summary>
		internal sealed class GridMenuControls
		{
			internal EventHandler StatusChanged;

			internal System.Threading.Timer RefreshTimer;

			internal IContainer Components;

			internal beeSuperGrid SuperGrid;

			internal ToolStripMenuItem MenuItem1;

			internal ToolStripMenuItem MenuItem2;

			internal ToolStripSeparator MenuSeparator;

			internal ToolStripMenuItem MenuItem3;

			internal ToolStripMenuItem MultiSelectMenuItem;

			internal ToolStripMenuItem MenuItem4;

			internal ToolStripMenuItem MenuItem5;

			internal GridMenuControls()
			{
			}
		}
	}
}
