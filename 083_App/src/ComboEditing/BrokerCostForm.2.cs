/*
 * Saves the broker cost settings shown on this form to the MySQL database and reports success as a
 * bool. It first checks that the shared ConnectionHolder connection exists and is open, and that
 * there is a record to update or HasCostRecords allows a new one. It then reads the checkboxes and
 * inputs into plain values. Next it runs one UPDATE or one INSERT inside a POTransaction. A commit
 * returns true; any exception rolls back, is logged, is shown in an error dialog, and returns
 * false.
 */
using calneVo;
using beeUI;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;
using System;
using System.Data;

namespace ComboEditing
{
    internal sealed partial class BrokerCostForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        //false = errore, la finestra non si chiude
        public bool SaveSymbolChanges()
        {
            // These early exits show the user nothing; only the exception path below displays an
            // error.
            if (ConnectionHolder.Connection == null)
            {
                return false;
            }

            // A connection that exists but is not open also fails here, before any transaction is
            // created.
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return false;
            }

            // If recordCount is positive, HasCostRecords is never called. If recordCount is zero
            // or negative and HasCostRecords returns false, nothing is written. Otherwise
            // execution continues into the INSERT branch.
            if (recordCount <= 0 && !HasCostRecords())
            {
                return false;
            }

            // Checkboxes are stored as 0 or 1 integers.
            int minChecked = checkMin.Checked ? 1 : 0;
            int valueBased = checkValueBased.Checked ? 1 : 0;
            // An input whose LockUpdateChecked is off is stored as 0 whatever it shows; for
            // example, minInput showing 2.5 while unlocked writes 0.
            double minValue = minInput.LockUpdateChecked ? minInput.Value : 0d;
            double firstValue = firstValueInput.LockUpdateChecked ? firstValueInput.Value : 0d;

            // Every statement below runs inside this transaction, and it is disposed on leaving
            // the using block whether it was committed or rolled back.
            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection))
            {
                try
                {
                    // A positive recordCount is used directly as the ID of an existing row to
                    // update.
                    if (recordCount > 0)
                    {
                        // The result of this call picks the target. True updates
                        // SM_FI_Finance_Settle_Date matched by ID alone. False updates SM_FI_TWS
                        // matched by both ID and UserID.
                        if (FormWizardCommissioni.Ⴃ(244, 213))
                        {
                            // Table and column names are formatted into the SQL text, while values
                            // travel only as parameters whose names match the @[name]
                            // placeholders.
                            using (MySqlCommand command = new MySqlCommand(string.Format(@"
UPDATE {0} set 
[{1}] = @[{1}],
[{2}] = @[{2}],
[{3}] = @[{3}],
[{4}] = @[{4}],
[{5}] = @[{5}],
[{6}] = @[{6}] where
[{7}] = @[{7}] ;
"
                                , "[SM_FI_Finance_Settle_Date]" //0
                                , "IBConfigIDInfo" //1
                                , "ServerImmediateDeal" //2
                                , "OrderRouteRule" //3
                                , "PriceModeMultiplier" //4
                                , "PriceModeMultiplier2" //5
                                , "PriceModeMultiplier1" //6
                                , "ID" //7
                                ), ConnectionHolder.Connection))
                            {
                                // The text goes through NormalizeValue before it is stored,
                                // whereas the INSERT branch stores pageOptions.Ⴍ.Text unchanged.
                                command.Parameters.Add(new MySqlParameter("[IBConfigIDInfo]", MySqlDbType.String) { Value = SecurityGridPanel2.NormalizeValue(pageOptions.Ⴍ.Text, 'Ü', 'û') });
                                command.Parameters.Add(new MySqlParameter("[ServerImmediateDeal]", MySqlDbType.Int32) { Value = minChecked });
                                command.Parameters.Add(new MySqlParameter("[OrderRouteRule]", MySqlDbType.Int32) { Value = valueBased });
                                command.Parameters.Add(new MySqlParameter("[PriceModeMultiplier]", MySqlDbType.Double) { Value = pageOptions.Ⴃ.Value });
                                command.Parameters.Add(new MySqlParameter("[PriceModeMultiplier2]", MySqlDbType.Double) { Value = firstValue });
                                command.Parameters.Add(new MySqlParameter("[PriceModeMultiplier1]", MySqlDbType.Double) { Value = minValue });
                                command.Parameters.Add(new MySqlParameter("[ID]", MySqlDbType.Int32) { Value = recordCount });
                                command.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            using (MySqlCommand command = new MySqlCommand(string.Format(@"
UPDATE {0} set 
[{1}] = @[{1}],
[{2}] = @[{2}],
[{3}] = @[{3}],
[{4}] = @[{4}],
[{5}] = @[{5}],
[{6}] = @[{6}] where
[{7}] = @[{7}] and
[{8}] = @[{8}] ;
"
                                , "[SM_FI_TWS]" //0
                                , "IBConfigIDInfo" //1
                                , "ServerImmediateDeal" //2
                                , "OrderRouteRule" //3
                                , "PriceModeMultiplier" //4
                                , "PriceModeMultiplier2" //5
                                , "PriceModeMultiplier1" //6
                                , "ID" //7
                                , "UserID" //8
                                ), ConnectionHolder.Connection))
                            {
                                command.Parameters.Add(new MySqlParameter("[IBConfigIDInfo]", MySqlDbType.String) { Value = SecurityGridPanel2.NormalizeValue(pageOptions.Ⴍ.Text, 'ȣ', 'Ȅ') });
                                command.Parameters.Add(new MySqlParameter("[ServerImmediateDeal]", MySqlDbType.Int32) { Value = minChecked });
                                command.Parameters.Add(new MySqlParameter("[OrderRouteRule]", MySqlDbType.Int32) { Value = valueBased });
                                command.Parameters.Add(new MySqlParameter("[PriceModeMultiplier]", MySqlDbType.Double) { Value = pageOptions.Ⴃ.Value });
                                command.Parameters.Add(new MySqlParameter("[PriceModeMultiplier2]", MySqlDbType.Double) { Value = firstValue });
                                command.Parameters.Add(new MySqlParameter("[PriceModeMultiplier1]", MySqlDbType.Double) { Value = minValue });
                                command.Parameters.Add(new MySqlParameter("[ID]", MySqlDbType.Int32) { Value = recordCount });
                                // If no row matches both ID and this UserID, ExecuteNonQuery
                                // changes nothing, yet the method still commits and returns true.
                                command.Parameters.Add(new MySqlParameter("[UserID]", MySqlDbType.Int32) { Value = BrokerEditForm.ComputeKey(796, 863) });
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                    else
                    {
                        // ID is not in the column list, so the new row gets whatever ID value the
                        // table itself assigns.
                        using (MySqlCommand command = new MySqlCommand(string.Format(@"
INSERT INTO {0} 
([{1}], [{2}], [{3}], [{4}], [{5}], [{6}], [{7}]) values
(@[{1}], @[{2}], @[{3}], @[{4}], @[{5}], @[{6}], @[{7}]) ;
"
                            , "[SM_FI_Finance_Settle_Date]" //0
                            , "UserID" //1
                            , "IBConfigIDInfo" //2
                            , "ServerImmediateDeal" //3
                            , "OrderRouteRule" //4
                            , "PriceModeMultiplier" //5
                            , "PriceModeMultiplier2" //6
                            , "PriceModeMultiplier1" //7
                            ), ConnectionHolder.Connection))
                        {
                            command.CommandType = CommandType.Text;
                            // The new row's UserID comes from UserInfo.SymbolManagerID, not from
                            // the ComputeKey value used by the SM_FI_TWS update.
                            command.Parameters.Add(new MySqlParameter("[UserID]", MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                            command.Parameters.Add(new MySqlParameter("[IBConfigIDInfo]", MySqlDbType.String) { Value = pageOptions.Ⴍ.Text });
                            command.Parameters.Add(new MySqlParameter("[ServerImmediateDeal]", MySqlDbType.Int32) { Value = minChecked });
                            command.Parameters.Add(new MySqlParameter("[OrderRouteRule]", MySqlDbType.Int32) { Value = valueBased });
                            command.Parameters.Add(new MySqlParameter("[PriceModeMultiplier]", MySqlDbType.Double) { Value = pageOptions.Ⴃ.Value });
                            command.Parameters.Add(new MySqlParameter("[PriceModeMultiplier2]", MySqlDbType.Double) { Value = firstValue });
                            command.Parameters.Add(new MySqlParameter("[PriceModeMultiplier1]", MySqlDbType.Double) { Value = minValue });
                            command.ExecuteNonQuery();
                        }
                    }

                    // Commit is reached only after the single statement ran without throwing;
                    // returning true lets the caller close the window.
                    transaction.Commit();
                    return true;
                }
                catch (System.Exception e)
                {
                    // Rolling back discards any partial write before the error is logged and shown
                    // with the exception's ExtendedMessage, so the database keeps its previous
                    // values.
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(e);

                    beeUI.beeDialogs.ShowTaskError(Common.ႭႠ(), e.ExtendedMessage(), true);
                    return false;
                }
            }
        }
    }
}
