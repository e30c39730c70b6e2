using System;
using DevComponents.DotNetBar.Metro;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using zalneBex;
using SymbolManagerConnector;
using System.Data;
using SymbolManager2.Resources.Forms;

namespace App.Forms
{
	internal sealed partial class ContractEditorForm2 : MetroForm
	{
		/// <summary>
		/// Runs one command with two Int32 parameters inside a transaction, and returns true only
		/// if it commits and affects at least one row; any failure returns false without throwing.
		/// </summary>
		public static bool ExecuteInTransaction(int id, int code = -1)
		{
			// Ids below 1 are rejected before any database work.
			if (id < 1)
			{
				return false;
			}
			if (ConnectionHolder.Connection2 == null)
			{
				return false;
			}
			// A closed connection is not reopened; the call simply fails.
			if (ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return false;
			}
			bool flag = false;
			int num = 0;
			int num2 = code;
			// The default -1, or any code below 1, is replaced by a computed value.
			if (num2 < 1)
			{
				num2 = DataGridForm.ComputeCode('/', 66);
			}
			IDisposable disposable = new POTransaction(ConnectionHolder.Connection2);
			try
			{
				MySqlCommand command = new MySqlCommand(OptionsPanel.LookupText(12L, 224316445, null, 0), ConnectionHolder.Connection2);
				try
				{
					MySqlParameter value = new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 3, 7L, '<'), MySqlDbType.Int32);
					value.Value = id;
					command.Parameters.Add(value);
					MySqlParameter value2 = new MySqlParameter(StringLookup.GetText(961373804, null, 5, 1L), MySqlDbType.Int32);
					value2.Value = num2;
					command.Parameters.Add(value2);
					num = command.ExecuteNonQuery();
				}
				finally
				{
					command.Dispose();
				}
				((POTransaction)disposable).Commit();
				flag = true;
			}
			catch (Exception ex)
			{
				// Any exception is rolled back and logged, so the flag stays false.
				object obj = ex;
				((POTransaction)disposable).Rollback();
				Logger.SymbolManager.Error((Exception)obj);
			}
			finally
			{
				if (disposable != null)
				{
					((IDisposable)disposable).Dispose();
				}
			}
			if (!flag)
			{
				return false;
			}
			// A committed update that matched no rows still returns false.
			return num > 0;
		}

		protected override void Dispose(bool bool_0)
		{
			if (bool_0 && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(bool_0);
		}
	}
}
