/*
 * Runs a fixed, ordered batch of database commands against the open connection held in
 * ConnectionHolder.Connection2, all inside one POTransaction, on behalf of a single grid row. The
 * row is reached from a grid cell, and its integer tag becomes the row parameter. A second scope
 * parameter is filled from the caller's targetId, or from the manager id when no target is given.
 * The two parameter objects are built once and added to whichever commands need them. The method
 * reports success only when every command ran and the transaction was committed; any failure rolls
 * the work back, logs it and returns false.
 */
using System;
using System.Data;
using System.Data.Common;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManager2.Resources.NewSecurities;
using SymbolManagerConnector;

namespace SecurityGrid
{
    internal static partial class LegendLoader
    {
        /// <summary>
        /// Returns true only after a commit. Every early exit and every caught exception yields
        /// false, and exceptions are logged here rather than passed to the caller. The default
        /// targetId of -1 selects the manager-id scope.
        /// </summary>
        public static bool SaveTransactionCommands(GridCell cell, int targetId = -1)
        {
            // Nothing is sent to the database unless Connection2 exists and is Open. The
            // transaction below is created only after this check, so a closed connection never
            // reaches Commit or Rollback.
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return false;
            }
            // The cell and the grid objects reached from it must all be present. The tag read
            // below depends on the row, so a missing row ends the call here instead of failing
            // inside the try.
            if (cell == null || Common.GetGridRow<GridCell>(cell, 737, 761) == null || BrokersForm.GetGridPanel<GridElement>(cell, 281, 313) == null)
            {
                return false;
            }

            // Starting at -1 means any path that yields no id falls into the rejection below.
            int rowId = -1;
            try
            {
                // The cast is unboxing to int, so a null tag or a tag of another type throws. The
                // catch maps that throw to -1, so a row without a numeric tag simply makes the
                // method return false.
                rowId = (int)ControlUtilities.GetTag<GridElement>(Common.GetGridRow<GridCell>(cell, 402, 394), 429, 'Ǭ');
            }
            catch
            {
                rowId = -1;
            }
            // Only positive ids are accepted. A tag of 0 or a negative number is treated the same
            // as a missing tag.
            if (rowId < 1)
            {
                return false;
            }

            // This stays false unless the line right after Commit is reached, so it records
            // whether the whole batch was committed.
            bool done = false;
            POTransaction transaction = new POTransaction(ConnectionHolder.Connection2);
            try
            {
                MySqlParameter scopeParameter;
                // Only a targetId of 1 or more counts as a real target. A targetId of 0 or -1
                // falls to the else branch and scopes the batch by the manager id, so passing 0
                // does not mean target zero.
                if (targetId >= 1)
                {
                    scopeParameter = new MySqlParameter(LegendForm.DecodeString(174625488, 4, null), MySqlDbType.Int32);
                    PurchaseOrderForm.SetParameterValue<object, DbParameter>(scopeParameter, targetId, 38, '\u0007');
                }
                else
                {
                    // The parameter name comes from a different helper call than in the target
                    // branch. The statements that bind scopeParameter therefore see whichever name
                    // the chosen branch produced.
                    scopeParameter = new MySqlParameter(LegendForm.DecodeString(174625492, 0, null), MySqlDbType.Int32);
                    PurchaseOrderForm.SetParameterValue<object, DbParameter>(scopeParameter, CommissionEditor.GetManagerId(993, 907), 922, 'λ');
                }

                // This parameter carries the row id checked above. The same object is bound to
                // many of the commands below instead of a new one being made for each.
                MySqlParameter rowParameter = new MySqlParameter(FormSectors.DecodeString(5, null, typeof(OptionChainForm2.DownloadWorker), 1750130645), MySqlDbType.Int32);
                PurchaseOrderForm.SetParameterValue<object, DbParameter>(rowParameter, rowId, 314, 'ě');

                // The commands run strictly in the order written. If one throws, the ones after it
                // never run and control goes straight to the rollback. Each command is disposed by
                // its using block right after it executes.
                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeStringAlt(8L, 15, 3, 1476785590), ConnectionHolder.Connection2))
                {
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 208, '\u008C');
                }

                using (MySqlCommand command = new MySqlCommand(FormSectors.DecodeString(8, null, typeof(CommissionWizardForm), 1750125060), ConnectionHolder.Connection2))
                {
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 354, 'ľ');
                }

                // This and the next command take only the row id. The commands after them bind
                // both the scope and the row parameters.
                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeStringAlt(2L, 2, 1, 1476785476), ConnectionHolder.Connection2))
                {
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, 'Y', 125), rowParameter, 'ť', 328);
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 429, 'Ǳ');
                }

                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeStringAlt(14L, 26, 3, 1476785450), ConnectionHolder.Connection2))
                {
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, 'ƽ', 409), rowParameter, 'İ', 285);
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 405, 'ǉ');
                }

                // The scope parameter is added before the row parameter here and in the following
                // commands. It holds either targetId or the manager id, depending on the branch
                // taken above.
                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeStringAlt(15L, 14, 8, 1476785301), ConnectionHolder.Connection2))
                {
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, '\u008A', 174), scopeParameter, 'ļ', 273);
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, '\u000F', 43), rowParameter, 'Ĺ', 276);
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 812, 'Ͱ');
                }

                // The command text at this step is built by a call that receives targetId itself.
                // The statement text, and not only the bound value, can therefore depend on the
                // caller's argument.
                using (MySqlCommand command = new MySqlCommand(PurchaseOrderPanel.ReadTableString(targetId, 1, typeof(LegendLoader.CacheUpdater), 1009693983), ConnectionHolder.Connection2))
                {
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, '\u001B', 63), scopeParameter, 'Å', 232);
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, 'ǐ', 500), rowParameter, 'Ʒ', 410);
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 730, 'ʆ');
                }

                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeString(174622354, 2, null), ConnectionHolder.Connection2))
                {
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, 'Ϝ', 1016), scopeParameter, 'ʎ', 675);
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, '˙', 765), rowParameter, 'ʿ', 658);
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 536, 'Ʉ');
                }

                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeStringAlt(12L, 17, 2, 1476785324), ConnectionHolder.Connection2))
                {
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, 'r', 86), scopeParameter, '͢', 847);
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, 'ʣ', 647), rowParameter, 'ū', 326);
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 86, '\n');
                }

                using (MySqlCommand command = new MySqlCommand(PurchaseOrderPanel.ReadTableString(targetId, 4, typeof(LookupEntry), 1009694176), ConnectionHolder.Connection2))
                {
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, '̦', 770), scopeParameter, 'Ć', 299);
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, 'á', 197), rowParameter, '_', 114);
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 317, 'š');
                }

                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeString(174622427, 7, null), ConnectionHolder.Connection2))
                {
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, 'Ě', 318), scopeParameter, 'ʞ', 691);
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, 'ȇ', 547), rowParameter, '˞', 755);
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 404, 'ǈ');
                }

                // From here, several commands bind only the scope parameter, so they act on the
                // whole target or manager scope and are not limited to this row.
                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeStringAlt(8L, 9, 8, 1476785258), ConnectionHolder.Connection2))
                {
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, '!', 5), scopeParameter, 'Ƨ', 394);
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 462, 'ƒ');
                }

                using (MySqlCommand command = new MySqlCommand(BrokersForm.DecodeLookupString(5, 510001055, null), ConnectionHolder.Connection2))
                {
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, 'š', 325), scopeParameter, '˙', 756);
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 376, 'Ĥ');
                }

                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeString(174622218, 2, null), ConnectionHolder.Connection2))
                {
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, '\u0098', 188), scopeParameter, '(', 5);
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, 'ε', 913), rowParameter, 'İ', 285);
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 169, 'õ');
                }

                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeStringAlt(9L, 10, 0, 1476787149), ConnectionHolder.Connection2))
                {
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, 'ϝ', 1017), scopeParameter, 'ĵ', 280);
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 263, 'ś');
                }

                using (MySqlCommand command = new MySqlCommand(BrokersForm.DecodeLookupString(1, 510001090, null), ConnectionHolder.Connection2))
                {
                    BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, 'Ϟ', 1018), scopeParameter, 'ŉ', 356);
                    SymbolEditorForm.ExecuteCommand<DbCommand>(command, 578, 'Ȟ');
                }

                // The remaining commands add the shared parameters and execute directly on the
                // MySqlCommand instead of going through the helper methods. They still run inside
                // the same transaction and in the same sequence.
                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeString(174622277, 1, null), ConnectionHolder.Connection2))
                {
                    command.Parameters.Add(scopeParameter);
                    command.Parameters.Add(rowParameter);
                    command.ExecuteNonQuery();
                }

                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeStringAlt(10L, 0, 7, 1476787123), ConnectionHolder.Connection2))
                {
                    command.Parameters.Add(scopeParameter);
                    command.ExecuteNonQuery();
                }

                using (MySqlCommand command = new MySqlCommand(BrokersForm.DecodeLookupString(2, 510001002, null), ConnectionHolder.Connection2))
                {
                    command.Parameters.Add(scopeParameter);
                    command.ExecuteNonQuery();
                }

                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeString(174622330, 5, null), ConnectionHolder.Connection2))
                {
                    command.Parameters.Add(scopeParameter);
                    command.Parameters.Add(rowParameter);
                    command.ExecuteNonQuery();
                }

                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeStringAlt(6L, 16, 7, 1476786967), ConnectionHolder.Connection2))
                {
                    command.Parameters.Add(scopeParameter);
                    command.ExecuteNonQuery();
                }

                using (MySqlCommand command = new MySqlCommand(BrokersForm.DecodeLookupString(1, 510000781, null), ConnectionHolder.Connection2))
                {
                    command.Parameters.Add(scopeParameter);
                    command.ExecuteNonQuery();
                }

                // This command and the next bind no parameters at all, so neither the row nor the
                // scope value reaches them.
                using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeString(174622635, 0, null), ConnectionHolder.Connection2))
                {
                    command.ExecuteNonQuery();
                }

                using (MySqlCommand command = new MySqlCommand(CommissionForm.DecodeString(25, 'G', 659074757, 5), ConnectionHolder.Connection2))
                {
                    command.ExecuteNonQuery();
                }

                // Commit is reached only after every command above has executed without throwing.
                // Setting done afterwards means a failure in Commit itself leaves the result false
                // and is handled by the catch.
                transaction.Commit();
                done = true;
            }
            catch (Exception ex)
            {
                // Rolling back here discards every command already run in this batch, so the
                // database is not left with only part of the sequence applied. The exception is
                // logged and swallowed, and the caller sees only the false return value.
                transaction.Rollback();
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                // The transaction is disposed on both the success path and the failure path, after
                // either Commit or Rollback has run.
                if (transaction != null)
                {
                    transaction.Dispose();
                }
            }
            // True means all commands ran and were committed. False covers a closed connection, a
            // missing cell or grid object, an invalid row id, or any exception raised during the
            // batch.
            return done;
        }
    }
}
