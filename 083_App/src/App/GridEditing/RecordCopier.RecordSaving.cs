/*
 * Saves a SecurityRecord by running a fixed sequence of parameterized MySQL statements on the
 * primary connection inside one POTransaction, committing only if every statement succeeds. The
 * record's Order and a depth value are bound as Int32 parameters that the statements share, while
 * the SQL text and parameter names come from helper calls on other classes. On commit the record's
 * Depth is updated and true is returned; any exception rolls the whole sequence back, is logged
 * and yields false.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using zalneBex;
using FormWizardCommissioni = SymbolManager2.Resources.Forms.FormWizardCommissioni;

namespace App.GridEditing
{
	internal static partial class RecordCopier
	{
		/// <summary>
		/// Returns true only after a successful commit; each guard failure or caught exception
		/// returns false without changing m. A depth below 1, including the default -1 and 0, makes
		/// the statements use a helper-computed value instead of the argument.
		/// </summary>
		public static bool SaveRecord(SecurityRecord m, int depth = -1)
		{
			// The primary connection must already exist and be open; this method never opens it
			// and simply returns false otherwise.
			if (AppSettings.ConnectionPrimary == null)
			{
				return false;
			}
			if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
			{
				return false;
			}
			// m is checked before Order is read, so a null record returns false instead of
			// throwing.
			if (m == null)
			{
				return false;
			}
			// Order is read once and bound to every statement that uses orderParameter.
			int order = m.Order;
			// The permission check runs before any transaction is started, so a denied caller
			// causes no database work.
			if (!BrokerAssignmentForm.IsAccessAllowed(911, 910))
			{
				return false;
			}

			bool result = false;
			// Created outside the try, so an exception while starting the transaction reaches the
			// caller instead of producing false.
			SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary);
			try
			{
				MySqlParameter depthParameter;
				// Example: depth 3 binds 3, while depth 0 or -1 binds the result of
				// ComboBoxHelpers.ComputeChecksum(254, 222), not the caller's value.
				if (depth < 1)
				{
					depthParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219363, 'u', 6), MySqlDbType.Int32);
					depthParameter.Value = ComboBoxHelpers.ComputeChecksum(254, 222);
				}
				else
				{
					depthParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219367, '\u0007', 2), MySqlDbType.Int32);
					depthParameter.Value = depth;
				}
				// The same parameter objects are added to many of the commands below, so every
				// statement sees the same Order and depth values.
				MySqlParameter orderParameter = new MySqlParameter(DataFeedForm.DecodeString(7, 7L, 1083098739), MySqlDbType.Int32);
				orderParameter.Value = order;

				// Statements run strictly in this order; an exception from any of them skips all
				// later ones and goes to the rollback. This first statement, like the last two,
				// binds no parameters.
				using (MySqlCommand command = new MySqlCommand(ComboBoxHelpers.GetCachedString('\u0080', 2, 1185772864, null), AppSettings.ConnectionPrimary))
				{
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(DataFeedForm.DecodeString(6, 8L, 1083102958), AppSettings.ConnectionPrimary))
				{
					command.ExecuteNonQuery();
				}
				// From here on each statement binds orderParameter, depthParameter or both,
				// according to which values its SQL text uses.
				using (MySqlCommand command = new MySqlCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069680392, 24, 28, 4), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(orderParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329791785, '³', 6), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(orderParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(DataFeedForm.DecodeString(5, 13L, 1083102877), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.Parameters.Add(orderParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(FormWizardCommissioni.DecodeString(235218503, 'Ò', 6), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.Parameters.Add(orderParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(ComboBoxHelpers.GetCachedString('H', 2, 1185772976, null), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.Parameters.Add(orderParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(MainForm2.DecodeString(null, 15, 1025422781, 1), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.Parameters.Add(orderParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(SymbolManager2.DataManagerExt.ResolveText(5, 0, null, 62025750), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.Parameters.Add(orderParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069680629, 24, 16, 5), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.Parameters.Add(orderParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329791686, 'r', 5), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(SymbolManager2.DataManagerExt.ResolveText(8, 9, null, 62025957), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(ComboBoxHelpers.GetCachedString('u', 8, 1185773046, null), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.Parameters.Add(orderParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(MainForm2.DecodeString(null, 11, 1025422664, 8), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(FormWizardCommissioni.DecodeString(235223436, 'ó', 7), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329791642, 'Q', 6), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.Parameters.Add(orderParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(DataFeedForm.DecodeString(8, 12L, 1083102813), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069680516, 20, 16, 0), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(MainForm2.DecodeString(null, 17, 1025422619, 4), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.Parameters.Add(orderParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(SymbolManager2.DataManagerExt.ResolveText(8, 0, null, 62025868), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(ComboBoxHelpers.GetCachedString('¤', 4, 1185772078, null), AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(depthParameter);
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(DataFeedForm.DecodeString(5, 2L, 1083102764), AppSettings.ConnectionPrimary))
				{
					command.ExecuteNonQuery();
				}
				using (MySqlCommand command = new MySqlCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069680229, 1, 16, 5), AppSettings.ConnectionPrimary))
				{
					command.ExecuteNonQuery();
				}

				// Commit happens only after the last statement has run, so the changes of the
				// whole sequence take effect together.
				transaction.Commit();
				result = true;
				// Depth receives the argument as passed, so a call using the default stores -1 on
				// the record even though the statements used the computed value.
				m.Depth = depth;
			}
			catch (Exception ex)
			{
				// Rollback undoes every statement already run, also when Commit itself threw;
				// result stays false and the error is only logged, not rethrown.
				transaction.Rollback();
				Logger.SymbolManager.Error(ex);
			}
			finally
			{
				// Disposal runs on both the success and the failure path.
				if (transaction != null)
				{
					((IDisposable)transaction).Dispose();
				}
			}
			return result;
		}
	}
}
