/*
 * Writes one SecurityRecord to the shared MySQL connection as a fixed sequence of SQL commands
 * inside a single POTransaction, and reports true only when every command has run and the
 * transaction has committed. SavePurchaseOrder builds two parameters, the record id and an
 * optional quarter, and adds those same parameter objects to each command that uses them. The
 * command texts come at run time from several lookup helpers, two of which also receive
 * dateQuarter. Any exception rolls the transaction back, is logged and yields false; on success
 * the record's PointValue takes the dateQuarter argument.
 */
using SymbolManagerConnector;
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace App.Forms
{
    static internal partial class DividendWriter
    {
        /// <summary>
        /// Returns false without touching the database when the shared connection is null, is not
        /// open, or m is null; a dateQuarter below 1, including the default -1, is written as SQL
        /// NULL.
        /// </summary>
        public static Boolean SavePurchaseOrder(SecurityRecord m, Int32 dateQuarter = -1)
        {
            // Checked before State is read, because reading State on a null connection would throw
            // outside the try block.
            if (ConnectionHolder.cn == null) return false;

            // Only an Open connection goes on; any other state falls through to the final return
            // false, so this method never opens the connection itself.
            if (ConnectionHolder.cn.State == System.Data.ConnectionState.Open)
            {
                // Checked only after the connection checks, so a null record returns false before
                // any transaction is created.
                if (m == null) return false;

                // The id is read once, so every command that binds @DE_ID gets the same value.
                Int32 deId = m.Id;

                // Stays false unless the try block gets past Commit; the catch path leaves it
                // false.
                Boolean success = false;
                // The using block disposes the transaction on every path, after either Commit or
                // Rollback.
                using (var transaction = new POTransaction(ConnectionHolder.cn))
                {
                    try
                    {
                        MySqlParameter quarterParam;

                        // For example, dateQuarter 3 binds @DateQuarter to 3, while 0 or the
                        // default -1 binds DBNull, so no quarter below 1 reaches the database as a
                        // number.
                        if (dateQuarter >= 1)
                            quarterParam = new MySqlParameter("@DateQuarter", MySqlDbType.Int32) { Value = dateQuarter };
                        else
                            quarterParam = new MySqlParameter("@DateQuarter", MySqlDbType.Int32) { Value = System.DBNull.Value };

                        // Created once and added to every command below that binds @DE_ID.
                        MySqlParameter idParam = new MySqlParameter("@DE_ID", MySqlDbType.Int32) { Value = deId };

                        // The commands run strictly in the order written, and an exception from
                        // any one skips all later commands and goes straight to the rollback; this
                        // first pair binds no parameters.
                        using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(10L, 3, 851697224), ConnectionHolder.cn))
                        {
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(12L, 224318706, null, 3), ConnectionHolder.cn))
                        {
                            command.ExecuteNonQuery();
                        }

                        // These two commands bind only the record id.
                        using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(9L, 0, 851697307), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(idParam);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(8L, 5, 851697346), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(idParam);
                            command.ExecuteNonQuery();
                        }

                        // From here on many commands bind both the quarter and the id, and all of
                        // them share the same two parameter objects built above.
                        using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(9L, 5, 851689782), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.Parameters.Add(idParam);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(DataFeedForm2.DecodeText(26, 1071700098, 8), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.Parameters.Add(idParam);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(StringLookup.GetText(961374235, null, 3, 12L), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.Parameters.Add(idParam);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(3L, 7, 851689849), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.Parameters.Add(idParam);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(DataFeedForm2.DecodeText(30, 1071700812, 8), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.Parameters.Add(idParam);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(StringLookup.GetText(961374297, null, 5, 10L), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.Parameters.Add(idParam);
                            command.ExecuteNonQuery();
                        }

                        // This command and several below bind only @DateQuarter and not the id.
                        using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(3L, 2, 851689912), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.ExecuteNonQuery();
                        }

                        // The command text comes from a call that also receives dateQuarter, so
                        // the statement text itself can differ by quarter as well as the bound
                        // value.
                        using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('Ò', dateQuarter, 1455502794, 4), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(StringLookup.GetText(961374368, null, 0, 5L), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.Parameters.Add(idParam);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(10L, 0, 851689955), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.ExecuteNonQuery();
                        }

                        // Unlike the similar calls at 105 and 143, this text call is given the
                        // fixed value 1 rather than dateQuarter.
                        using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('\u008F', 1, 1455502690, 5), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(StringLookup.GetText(961374448, null, 4, 11L), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.Parameters.Add(idParam);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(12L, 4, 851689548), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('V', dateQuarter, 1455502524, 0), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(StringLookup.GetText(961374523, null, 6, 7L), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.Parameters.Add(idParam);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(5L, 0, 851689644), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('þ', 13, 1455502550, 6), ConnectionHolder.cn))
                        {
                            command.Parameters.Add(quarterParam);
                            command.ExecuteNonQuery();
                        }

                        // The last two commands again bind no parameters.
                        using (MySqlCommand command = new MySqlCommand(StringLookup.GetText(961374468, null, 5, 1L), ConnectionHolder.cn))
                        {
                            command.ExecuteNonQuery();
                        }

                        using (MySqlCommand command = new MySqlCommand(SymbolComboHelper.DecryptString(1814568866, 2, 13L, '6'), ConnectionHolder.cn))
                        {
                            command.ExecuteNonQuery();
                        }

                        // Reached only after every command above has run without an exception; if
                        // Commit itself throws, the catch block rolls back and success stays
                        // false.
                        transaction.Commit();

                        success = true;

                        // Set only after the commit, so the in-memory record changes only when the
                        // database write succeeded; it stores the raw argument, so -1 or 0 are
                        // kept here even though NULL was written.
                        m.PointValue = dateQuarter;
                    }
                    catch (Exception ex)
                    {
                        // The exception is not rethrown, so callers see only the false return
                        // value.
                        transaction.Rollback();

                        // The exception is passed to zalneBex.Logger.SymbolManager.Error.
                        zalneBex.Logger.SymbolManager.Error(ex);
                    }

                }

                // True only when the transaction committed.
                return success;
            }

            // Reached when the connection exists but is not open.
            return false;
        }
    }
}
