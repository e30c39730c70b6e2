/*
 * Runs a fixed sequence of SQL statements for the record whose id is stored in a grid row's Tag,
 * inside a POTransaction opened on the shared ConnectionHolder.Connection, and reports success as
 * a bool. SaveGridCellTransaction first checks that the connection is open and that the cell, its
 * row and a looked-up grid element all exist. It then reads the row id and consults a guard that
 * can stop the save early. Two int parameters, one for a key and one for the row id, are built
 * once and attached to most of the commands. Any exception rolls back, is logged and yields false,
 * and only a run where every statement succeeds commits and returns true.
 */
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using System;
using System.Data;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;

namespace ComboEditing
{
	internal static partial class RecordLoader
	{
		/// <summary>
		/// A referenceId of 1 or more is bound directly, while the default -1 or any value below 1
		/// takes the key from BrokerEditForm.ComputeKey instead. Every failed precondition returns
		/// false without executing any command.
		/// </summary>
		public static bool SaveGridCellTransaction(GridCell cell, int referenceId = -1)
		{
			// Both parameter objects are built once and then attached to many of the commands
			// below, so each command sees the same values.
			IDataParameter dataParameter = null;
			IDbDataParameter dbDataParameter = null;
			// All five conditions must hold, or control falls through to the final return false.
			// The && chain short-circuits, so cell.GridRow is only read once cell is known to be
			// non-null.
			if (ConnectionHolder.Connection != null && ConnectionHolder.Connection.State == ConnectionState.Open && cell != null && cell.GridRow != null && GridElementLookup.Ⴈ<GridElement>(cell, 933, 974) != null)
			{
				int num = -1;
				try
				{
					// The cast unboxes Tag as an int. A null Tag, or one holding another type such
					// as a boxed long 5, throws, and the catch turns that into -1 so the row is
					// rejected below.
					num = (int)cell.GridRow.Tag;
				}
				catch
				{
					num = -1;
				}
				// An id of 0 or less, including the -1 from a failed cast, stops here with no
				// database work.
				if (num < 1)
				{
					return false;
				}
				// When this call returns true the save is reported as failed, before any
				// transaction is opened.
				if (SymbolManager2.Resources.Forms.FormWizardCommissioni.Ⴃ(285, 316))
				{
					return false;
				}
				bool result = false;
				// Created before the try so that the catch can roll it back and the finally can
				// dispose it.
				SymbolManagerConnector.POTransaction potransaction = new POTransaction(ConnectionHolder.Connection);
				try
				{
					// Both the parameter's name and its value depend on referenceId. For example,
					// referenceId 42 binds 42, while referenceId 0 binds the value computed by
					// ComputeKey.
					if (referenceId < 1)
					{
						dataParameter = new MySqlParameter(ParameterNames.Ⴗ(3, 376851570, null), MySqlDbType.Int32);
						dataParameter.Value = BrokerEditForm.ComputeKey(435, 496);
					}
					else
					{
						dataParameter = new MySqlParameter(ParameterNames.Ⴗ(1, 376851568, null), MySqlDbType.Int32);
						dataParameter.Value = referenceId;
					}
					// Carries the row id read from Tag and is bound to most of the following
					// commands, often alongside the key parameter.
					dbDataParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193025, referenceId, typeof(SecurityGridPanel2.ႭႭႭ), 0), MySqlDbType.Int32);
					dbDataParameter.Value = num;
					// The statements run strictly in this order on the shared connection. The
					// first one that throws skips every later statement and jumps to the rollback.
					using (MySqlCommand mySqlCommand = new MySqlCommand(ParameterNames.Ⴗ(4, 376850244, null), ConnectionHolder.Connection))
					{
						// Runs with no parameters, as do the second command and the last two.
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(BrokerCostForm.DecodeString(2, 9L, 1351607921), ConnectionHolder.Connection))
					{
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(ComboItemLookup.ႠႭ(0, 1083012259, 26), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add((MySqlParameter)dbDataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857194616, referenceId, typeof(FuturesSymbolForm.LoadContext), 5), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add((MySqlParameter)dbDataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(BrokerCostForm.DecodeString(2, 3L, 1351608225), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.Parameters.Add((MySqlParameter)dbDataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(2, 7L, null, 539268836), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.Parameters.Add((MySqlParameter)dbDataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(ParameterNames.Ⴗ(0, 376850288, null), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.Parameters.Add((MySqlParameter)dbDataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(ColumnMappingWizard.DecodeString(7, null, 1188772357), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.Parameters.Add((MySqlParameter)dbDataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(SymbolManager2.Properties.Resources.Ⴍ(2042839834, null, 3), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.Parameters.Add((MySqlParameter)dbDataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(ComboItemLookup.ႠႭ(0, 1083009871, 24), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.Parameters.Add((MySqlParameter)dbDataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					// From here on, several commands bind only the key parameter and not the row
					// id.
					using (MySqlCommand mySqlCommand = new MySqlCommand(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857194534, 12, typeof(OptionChainForm), 7), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(SymbolManager2.Properties.Resources.Ⴍ(2042840011, null, 8), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(ParameterNames.Ⴗ(2, 376850230, null), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.Parameters.Add((MySqlParameter)dbDataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(ColumnMappingWizard.DecodeString(2, null, 1188772828), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(SymbolManager2.Resources.Forms.FormLegend.Ⴃ(4, 15L, null, 539268908), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857194700, referenceId, typeof(RecordLoader.DerivedInstrumentRecord), 4), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.Parameters.Add((MySqlParameter)dbDataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(BrokerCostForm.DecodeString(2, 11L, 1351608210), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(ComboItemLookup.ႠႭ(2, 1083009849, 23), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(ColumnMappingWizard.DecodeString(3, null, 1188772710), ConnectionHolder.Connection))
					{
						mySqlCommand.Parameters.Add(dataParameter);
						mySqlCommand.Parameters.Add(dbDataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(SymbolManager2.Properties.Resources.Ⴍ(2042839145, null, 5), ConnectionHolder.Connection))
					{
						(mySqlCommand as MySqlCommand).Parameters.Add(dataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(ParameterNames.Ⴗ(4, 376850412, null), ConnectionHolder.Connection))
					{
						(mySqlCommand as MySqlCommand).Parameters.Add(dataParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(BrokerCostForm.DecodeString(0, 7L, 1351608116), ConnectionHolder.Connection))
					{
						mySqlCommand.ExecuteNonQuery();
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(ComboItemLookup.ႠႭ(2, 1083010013, 28), ConnectionHolder.Connection))
					{
						mySqlCommand.ExecuteNonQuery();
					}
					// Commit is reached only after all 23 commands complete, and on every other
					// path result stays false.
					potransaction.Commit();
					result = true;
				}
				catch (Exception ex)
				{
					Exception ex2 = ex;
					// The rollback comes before logging, and the exception is not rethrown, so
					// callers see only the false return.
					potransaction.Rollback();
					Logger.SymbolManager.Error(ex2);
				}
				finally
				{
					POTransaction potransaction2 = potransaction;
					if (potransaction2 != null)
					{
						potransaction2.Dispose();
					}
				}
				return result;
			}
			// Reached when the connection is missing or not open, or when the cell, its row or the
			// looked-up element is null.
			return false;
		}
	}
}
