/*
 * Executes one parameterized MySQL command for a record id and an owner id inside a transaction on
 * the shared Connection2, returning true only if it commits and changes a row; it also disposes
 * the form's components.
 */
using System;
using System.Data;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;
using zalneBex;

namespace SecurityGrid
{
	internal sealed partial class CommissionEditorForm : MetroForm
	{
		public static bool SaveRecord(int recordId, int managerId = -1)
		{
			bool saved = false;
			int affectedRows = 0;
			if (recordId < 1)
			{
				return false;
			}
			if (ConnectionHolder.Connection2 == null)
			{
				return false;
			}
			if (ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return false;
			}
			if (!FlagHelper.IsEnabled(583, 639))
			{
				return false;
			}
			// A managerId below 1, like the default -1, makes the owner id come from a lookup.
			int ownerId = (managerId < 1) ? CommissionEditor.GetManagerId(658, 760) : managerId;
			using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
			{
				try
				{
					using (MySqlCommand command = new MySqlCommand(FormSectors.GetText(3, null, typeof(CommissionWizardForm), 1750128374), ConnectionHolder.Connection2))
					{
						MySqlParameter recordParameter = new MySqlParameter(FormSectors.GetText(4, null, typeof(SymbolEditForm), 1750130644), MySqlDbType.Int32);
						recordParameter.Value = recordId;
						command.Parameters.Add(recordParameter);
						MySqlParameter managerParameter = new MySqlParameter(LegendForm.DecodeString(174625494, 2, null), MySqlDbType.Int32);
						managerParameter.Value = ownerId;
						command.Parameters.Add(managerParameter);
						// Kept so a committed command that matches no row still returns false.
						affectedRows = command.ExecuteNonQuery();
					}
					transaction.Commit();
					saved = true;
				}
				catch (Exception ex)
				{
					// Failures are rolled back and logged, not rethrown, so callers only see
					// false.
					transaction.Rollback();
					Logger.SymbolManager.Error(ex);
				}
			}
			if (!saved)
			{
				return false;
			}
			return affectedRows > 0;
		}

		protected override void Dispose(bool disposing)
		{
			// Components are released only when disposing is true; the base always runs.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
