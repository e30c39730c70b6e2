/*
 * Saves the broker-cost wizard's result to MySQL in one transaction when Finish is clicked. The
 * handler builds a description from either the rate or the name input. It then writes a header
 * record: it creates one when RecordId is not positive, or otherwise runs one of two
 * RecordId-keyed commands picked by IsSharedScope. Next it runs a second RecordId-keyed command,
 * then writes the rate and the grid rows, depending on which check boxes are ticked. All commands
 * share ConnectionHolder.Connection, so a failure anywhere rolls all of them back. On success the
 * form closes with DialogResult.OK; on failure it stays open for another try.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace ComboEditing
{
	internal sealed partial class BrokerCostsWizardForm : MetroForm
	{
		private void Wizard_FinishButtonClick(object sender, CancelEventArgs e)
		{
			// With no open connection the handler returns at once: nothing is written, no message
			// is shown and the form stays open.
			if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
			{
				return;
			}
			// The description stays empty when neither check box is ticked. When both are ticked
			// the rate wins, because it is tested first.
			string description = string.Empty;
			if (activeCheckBox.Checked)
			{
				double rate = rateInput.Value;
				// The rate is formatted with a decoded format string and culture, and then the
				// characters of a decoded string are trimmed from its end only.
				description = rate.ToString(ColumnMappingWizard.DecodeString(4, null, 1188766886), (IFormatProvider)SymbolManager2.DataManagerExt.GetCulture(542, 610))
					.TrimEnd(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857197755, 12, typeof(RecordLoader.ItemRecord), 4).ToCharArray());
			}
			else if (brokerCosts.CostsCheckBox.Checked)
			{
				description = nameTextBox.Text;
			}
			// The catch block uses this value to put RecordId back. For example, with 0 saved here
			// and 57 assigned by the insert, a later failure resets RecordId to 0.
			int savedRecordId = RecordId;
			using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection))
			{
				try
				{
					if (RecordId <= 0)
					{
						using (MySqlCommand command = new MySqlCommand(ColumnMappingWizard.DecodeString(6, null, 1188766906), ConnectionHolder.Connection))
						{
							command.Parameters.Add(ParameterNames.GetName(5, 376851572, null), MySqlDbType.Int32).Value = UserInfo.SymbolManagerID;
							command.Parameters.Add(BrokerCostForm.DecodeString(3, 11L, 1351606877), MySqlDbType.String).Value = description;
							command.ExecuteNonQuery();
							// RecordId is set here and restored if the transaction later rolls
							// back, so a retry after a failure inserts again.
							RecordId = (int)command.LastInsertedId;
						}
					}
					else if (SymbolManager2.Resources.Forms.FormWizardCommissioni.IsSharedScope(802, 771))
					{
						// For an existing record, IsSharedScope alone decides which command runs.
						// The other branch also passes the user's SymbolManagerID.
						using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857197745, 2, typeof(BrokerGridPanel.BrokersColumns), 2), ConnectionHolder.Connection))
						{
							command.Parameters.Add(BrokerCostForm.DecodeString(8, 12L, 1351606870), MySqlDbType.String).Value = description;
							command.Parameters.Add(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193026, 7, typeof(RecordLoader.CodeRecord), 3), MySqlDbType.Int32).Value = RecordId;
							command.ExecuteNonQuery();
						}
					}
					else
					{
						using (MySqlCommand command = new MySqlCommand(SymbolManager2.Properties.Resources.DecodeString(2042840336, null, 0), ConnectionHolder.Connection))
						{
							command.Parameters.Add(BrokerCostForm.DecodeString(2, 13L, 1351606876), MySqlDbType.String).Value = description;
							command.Parameters.Add(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193030, 14, typeof(SymbolManager2.Forms.FormLegend), 7), MySqlDbType.Int32).Value = RecordId;
							command.Parameters.Add(ParameterNames.GetName(6, 376851575, null), MySqlDbType.Int32).Value = UserInfo.SymbolManagerID;
							command.ExecuteNonQuery();
						}
					}

					// This is reached when the insert reported no id. Everything is rolled back
					// and the handler returns with the form still open and no message shown.
					if (RecordId <= 0)
					{
						transaction.Rollback();
						return;
					}

					// This step runs on every save, new or existing, before the rate and the grid
					// rows. A separate IsSharedScope call chooses between a command taking only
					// RecordId and one that also passes SymbolManagerID.
					if (SymbolManager2.Resources.Forms.FormWizardCommissioni.IsSharedScope(367, 334))
					{
						using (MySqlCommand command = new MySqlCommand(ColumnMappingWizard.DecodeString(5, null, 1188766823), ConnectionHolder.Connection))
						{
							command.Parameters.Add(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193025, 15, typeof(DataFeedForm), 0), MySqlDbType.Int32).Value = RecordId;
							command.ExecuteNonQuery();
						}
					}
					else
					{
						using (MySqlCommand command = new MySqlCommand(SymbolManager2.Properties.Resources.DecodeString(2042840538, null, 7), ConnectionHolder.Connection))
						{
							command.Parameters.Add(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193024, 14, typeof(ComboCellEditor), 1), MySqlDbType.Int32).Value = RecordId;
							command.Parameters.Add(ParameterNames.GetName(4, 376851573, null), MySqlDbType.Int32).Value = UserInfo.SymbolManagerID;
							command.ExecuteNonQuery();
						}
					}

					// The rate goes in as a Double taken from rateInput.Value, tied to RecordId
					// and the current user.
					if (activeCheckBox.Checked)
					{
						using (MySqlCommand command = new MySqlCommand(SymbolManager2.Properties.Resources.DecodeString(2042840477, null, 7), ConnectionHolder.Connection))
						{
							command.Parameters.Add(ParameterNames.GetName(6, 376851575, null), MySqlDbType.Int32).Value = UserInfo.SymbolManagerID;
							command.Parameters.Add(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193027, 12, typeof(SecurityGridPanel), 2), MySqlDbType.Int32).Value = RecordId;
							command.Parameters.Add(SymbolManager2.Resources.Forms.FormLegend.DecodeString(1, 7L, null, 539268856), MySqlDbType.Double).Value = rateInput.Value;
							command.ExecuteNonQuery();
						}
					}

					// Each complete grid row produces one command carrying that row's value,
					// minimum and maximum.
					if (brokerCosts.CostsCheckBox.Checked)
					{
						foreach (GridElement element in dataGrid.PrimaryGrid.Rows)
						{
							GridRow row = element as GridRow;
							if (row == null)
							{
								continue;
							}
							bool incomplete = false;
							foreach (GridCell cell in row.Cells)
							{
								// A row with any empty cell is skipped, and the loop goes on with
								// the following rows.
								if (cell != null && cell.Value == null)
								{
									incomplete = true;
									break;
								}
							}
							if (incomplete)
							{
								continue;
							}
							string commandText = SymbolManager2.Resources.Forms.FormLegend.DecodeString(2, 8L, null, 539267239);
							double value;
							double minimum;
							double maximum;
							// A direct cast throws unless the cell holds a boxed double. For
							// example, a cell holding the int 5 raises InvalidCastException, and
							// only that row is skipped.
							try
							{
								value = (double)row.Cells[dataColumn].Value;
								minimum = (double)row.Cells[brokerCosts.MinimumColumn].Value;
								maximum = (double)row.Cells[brokerCosts.MaximumColumn].Value;
							}
							catch
							{
								continue;
							}
							using (MySqlCommand command = new MySqlCommand(commandText, ConnectionHolder.Connection))
							{
								command.Parameters.Add(ParameterNames.GetName(6, 376851575, null), MySqlDbType.Int32).Value = UserInfo.SymbolManagerID;
								command.Parameters.Add(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193024, 2, typeof(global::App.GridEditing.AppSettings.FixedCategories), 1), MySqlDbType.Int32).Value = RecordId;
								command.Parameters.Add(SymbolManager2.Resources.Forms.FormLegend.DecodeString(7, 7L, null, 539267389), MySqlDbType.Double).Value = value;
								command.Parameters.Add(ColumnMappingWizard.DecodeString(8, null, 1188766814), MySqlDbType.Double).Value = minimum;
								command.Parameters.Add(SymbolManager2.Resources.Forms.FormLegend.DecodeString(4, 2L, null, 539268861), MySqlDbType.Double).Value = maximum;
								command.ExecuteNonQuery();
							}
						}
					}

					// The commit runs before DataChanged is set and the form closes, so the flag
					// is raised only after every write has been committed.
					transaction.Commit();
					ConnectionHolder.DataChanged = true;
					base.DialogResult = DialogResult.OK;
					base.Close();
				}
				catch (Exception ex)
				{
					// An exception from any command or from the commit ends up here. The form
					// stays open so the user can correct the input and press Finish again.
					transaction.Rollback();
					RecordId = savedRecordId;
					Logger.SymbolManager.Error(ex);
					beeDialogs.ShowTaskMessage(SymbolManager2.Resources.Forms.Common.GetAppTitle(), calneVo.Extensions.ExtendedMessage(ex, -1), true, null);
				}
			}
		}
	}
}
