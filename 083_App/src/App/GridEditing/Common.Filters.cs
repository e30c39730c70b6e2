/*
 * Writes filter rows through AppSettings.ConnectionPrimary and clears per-id working files.
 * InsertRecord builds a filters row from the dialog's inputs. SaveSelectedIds sets Done to "done"
 * for the ids that SecurityGridPanel.LoadIds returns for AccountId. CleanupExportFiles deletes
 * each id's files in the filter_works and atwork folders, then starts a DownloadState for that id
 * on a background task. Each command is disposed in a finally block.
 */
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;

namespace App.GridEditing
{
	internal sealed partial class BrokerTransactionDialog : MetroForm
	{
		private void InsertRecord(object Name, object SELECT_VALUE, object respectCombining)
		{
			double multiplier = dataInputs.multiplierInput.Value;
			double price = dataInputs.priceInput.Value;
			// When CheckValidPrice rejects a value, 1.0 is stored instead, so a rejected
			// multiplier is saved as A = 1.0.
			if (!FormWizardCommissioni.CheckValidPrice(multiplier, 115, '#'))
			{
				multiplier = 1.0;
			}
			if (!FormWizardCommissioni.CheckValidPrice(price, 832, '\u0310'))
			{
				price = 1.0;
			}
			MySqlCommand mySqlCommand = new MySqlCommand("INSERT INTO `filters` (`name`, `SELECT_VALUE`, `respectIBCombining`, filterType, A, B) VALUES  (@Name, @SELECT_VALUE,@respectIBCombining, @filterType,@A, @B);", AppSettings.ConnectionPrimary);
			try
			{
				mySqlCommand.Parameters.Add(new MySqlParameter("@downloadMode", MySqlDbType.Int32)
				{
					Value = get_DownloadMode()
				});
				mySqlCommand.Parameters.Add(new MySqlParameter("@symbol", MySqlDbType.String)
				{
					Value = dataInputs.symbolBox.Text
				});
				mySqlCommand.Parameters.Add(new MySqlParameter("@Name", MySqlDbType.String)
				{
					Value = Name
				});
				mySqlCommand.Parameters.Add(new MySqlParameter("@SELECT_VALUE", MySqlDbType.String)
				{
					Value = SELECT_VALUE
				});
				mySqlCommand.Parameters.Add(new MySqlParameter("@A", MySqlDbType.Double)
				{
					Value = multiplier
				});
				mySqlCommand.Parameters.Add(new MySqlParameter("@combining", MySqlDbType.String)
				{
					Value = respectCombining
				});
				mySqlCommand.Parameters.Add(new MySqlParameter("@B", MySqlDbType.Double)
				{
					Value = price
				});
				mySqlCommand.Parameters.Add(new MySqlParameter("@category", MySqlDbType.Int32)
				{
					Value = ComboBoxHelpers.GetSelectedValue(dataInputs.categoryCombo)
				});
				// A combo with nothing selected gives SelectedIndex -1, which is stored as
				// filterType.
				mySqlCommand.Parameters.Add(new MySqlParameter("@filterType", MySqlDbType.Int32)
				{
					Value = brokerComboBox.SelectedIndex
				});
				// This column takes its value from activeCheckBox, not from the respectCombining
				// argument.
				mySqlCommand.Parameters.Add(new MySqlParameter("@respectIBCombining", MySqlDbType.Int32)
				{
					Value = dataInputs.activeCheckBox.Checked ? 1 : 0
				});
				mySqlCommand.ExecuteNonQuery();
			}
			finally
			{
				mySqlCommand?.Dispose();
			}
		}
		private void SaveSelectedIds()
		{
			// A result that is not a HashSet<int>, including null, or an empty set, leaves the
			// method without running any query.
			object target = SecurityGridPanel.LoadIds(AccountId);
			if (!(target is HashSet<int>))
			{
				return;
			}
			if (!(((HashSet<int>)target).Count < 1))
			{
				MySqlCommand mySqlCommand = new MySqlCommand("update filters set Done=@Done where id=@id", AppSettings.ConnectionPrimary);
				try
				{
					// One @id parameter is reused and its value is set again on each pass, so the
					// set {3, 7} runs the same update twice, once per id.
					MySqlParameter parameter = new MySqlParameter("@id", MySqlDbType.Int32);
					mySqlCommand.Parameters.Add(new MySqlParameter("@Done", MySqlDbType.String)
					{
						Value = "done"
					});
					mySqlCommand.Parameters.Add(new MySqlParameter("@State", MySqlDbType.String)
					{
						Value = "idle"
					});
					mySqlCommand.Parameters.Add(new MySqlParameter("@Updated", MySqlDbType.DateTime)
					{
						Value = ItemGridForm.GetUtcTimestamp(556, '\u0205')
					});
					mySqlCommand.Parameters.Add(parameter);
					foreach (int current in (HashSet<int>)target)
					{
						parameter.Value = current;
						mySqlCommand.ExecuteNonQuery();
					}
				}
				finally
				{
					mySqlCommand?.Dispose();
				}
			}
		}
		internal static void CleanupExportFiles(int id, bool singleOnly = false)
		{
			// Ids below 1, or a connection that is missing or not open, do nothing.
			if (id < 1)
			{
				return;
			}
			if (AppSettings.ConnectionPrimary != null && AppSettings.ConnectionPrimary.State == ConnectionState.Open)
			{
				string worksPath = Path.Combine(SymbolManager2.Editors.FormIBContractID.GetDataFolder(61, 89), "LogPathTelegram");
				string atworkPath = Path.Combine(worksPath, "atwork");
				worksPath = Path.Combine(worksPath, "filter_works");
				Directory.CreateDirectory(worksPath);
				Directory.CreateDirectory(atworkPath);
				HashSet<int> hashSet = new HashSet<int>();
				// With singleOnly, only this id is handled; otherwise the id set comes from
				// LoadIds(id), and a null result ends the method.
				if (singleOnly)
				{
					hashSet.Add(id);
				}
				else
				{
					hashSet = (HashSet<int>)SecurityGridPanel.LoadIds(id);
				}
				if (hashSet == null)
				{
					return;
				}
				foreach (int current in hashSet)
				{
					DownloadState state = new DownloadState();
					state.retryCount = current;
					// Files are named by the bare id, so id 42 removes filter_works/42 and
					// atwork/42.
					string file = Path.Combine(worksPath, state.retryCount.ToString());
					if (File.Exists(file))
					{
						File.Delete(file);
					}
					file = Path.Combine(atworkPath, state.retryCount.ToString());
					if (File.Exists(file))
					{
						File.Delete(file);
					}
					// Each task gets its own DownloadState with retryCount set to the id. The
					// tasks are not awaited, so the method returns while they still run.
					Task.Run(new Action(state.StartDownload));
				}
			}
		}
		private void CleanupRecordFiles()
		{
			// Runs the cleanup over the full id set for AccountId rather than a single id.
			CleanupExportFiles(AccountId, false);
		}
	}
}
