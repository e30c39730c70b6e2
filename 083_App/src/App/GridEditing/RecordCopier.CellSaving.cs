/*
 * Deletes, inside one transaction, the rows matching a pair of integer keys from a fixed series of
 * MySQL tables, and reports whether the whole series committed. The `idsettings` key comes from
 * the grid row's `Tag`. The `idvalue` key is `idValue` when it is positive, otherwise the value
 * returned by `ComboBoxHelpers.ComputeChecksum`. Guard checks on the connection, the cell, the tag
 * and `BrokerAssignmentForm.IsAccessAllowed` run first, and any failure among them returns false
 * before any command is created. A failure in any statement or in the commit rolls back, logs the
 * exception and returns false.
 */
using System;
using System.Data.Common;
using System.Data;
using MySql.Data.MySqlClient;
using zalneBex;

namespace App.GridEditing
{
    static partial class RecordCopier
    {
        /// <returns>true se la cancellazione è stata fatta, false in caso di errore</returns>
        public static bool SaveGridCell(DevComponents.DotNetBar.SuperGrid.GridCell cell, int idValue = -1)
        {
            // The primary connection is shared application state; a missing connection means
            // nothing can be deleted, so the method reports false instead of throwing.
            if (AppSettings.ConnectionPrimary == null)
                return false;

            // Commands are executed directly on this connection without opening it, so any state
            // other than `Open` is treated as failure.
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return false;

            // This check and the next two make sure the later `cell.GridRow.Tag` access cannot
            // throw on a null cell or row.
            if (cell == null)
                return false;

            if (cell.GridRow == null)
                return false;

            if (cell.GridPanel == null)
                return false;

            int value;

            // `Tag` is unboxed straight to `int`. A null tag throws `NullReferenceException`, and
            // a tag holding any other type, such as a boxed `long` 5L, throws
            // `InvalidCastException`.
            try
            {
                value = (int)cell.GridRow.Tag;
            }
            catch
            {
                // Either failure becomes -1, so it is rejected by the range check below rather
                // than escaping the method.
                value = -1;
            }

            // Only positive keys go on to the database; for example, a tag of 0 or -3 returns
            // false here.
            if (value < 1)
                return false;

            // The two numeric arguments are passed as they stand; a refused check returns false
            // before any transaction is created.
            if (!BrokerAssignmentForm.IsAccessAllowed(767, 766))
                return false;

            // `ret` stays false unless every statement and the commit finish; it is the single
            // value returned on the success and caught-exception paths.
            bool ret = false;

            // The `using` block disposes the transaction wrapper both after a commit and after a
            // rollback in the catch block.
            using (var tran = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    DbParameter param1 = null;
                    // `idValue` defaults to -1, so a call without it, or with 0 or a negative
                    // value, takes the fallback branch. With `idValue` = 7 and a tag of 42, the
                    // statements target `idvalue` 7 and `idsettings` 42.
                    if (idValue < 1)
                    {
                        param1 = new MySql.Data.MySqlClient.MySqlParameter("?row1", MySql.Data.MySqlClient.MySqlDbType.Int32);
                        // The fallback key is whatever `ComputeChecksum(329, 361)` returns. Its
                        // meaning is not shown here, so the fallback path deletes rows only for
                        // that computed key.
                        param1.Value = ComboBoxHelpers.ComputeChecksum(329, 361);
                    }
                    else
                    {
                        param1 = new MySql.Data.MySqlClient.MySqlParameter("?row1", MySql.Data.MySqlClient.MySqlDbType.Int32);
                        param1.Value = idValue;
                    }

                    // The row tag becomes `?row2`. These two parameter objects are added to every
                    // command below, so each statement filters on the same key pair.
                    DbParameter param2 = new MySql.Data.MySqlClient.MySqlParameter("?row2", MySql.Data.MySqlClient.MySqlDbType.Int32);
                    param2.Value = value;

                    // This first run of statements uses the single-table `DELETE FROM ... WHERE`
                    // form, one `MySqlCommand` per table, each disposed right after
                    // `ExecuteNonQuery`. A statement that matches no rows is not an error, so
                    // missing data never stops the sequence.
                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM srv_price_id_return_columns WHERE idvalue = ?row1 AND idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM srv_price_id_return_columns_profile WHERE idvalue = ?row1 AND idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    // This table names its settings column `id_srv_settings` rather than
                    // `idsettings`; the same value from `?row2` is bound to it.
                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM srv_prices_id_return_columns_performance_cache WHERE idvalue = ?row1 AND id_srv_settings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM price_id_return_columns_values WHERE idvalue = ?row1 AND idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM price_id_return_columns_values WHERE idvalue = ?row1 AND idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM price_id_return_columns_values_shared_proxy WHERE idvalue = ?row1 AND idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM new_sar_tb_id_return_columns_values_data_2_aws WHERE idvalue = ?row1 AND idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM new_srv_prices_id_return_columns_values_data WHERE idvalue = ?row1 AND idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM new_srv_prices_id_return_columns_values_data_2_aws WHERE idvalue = ?row1 AND idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM new_srv_prices_id_return_columns_values_data_manager WHERE idvalue = ?row1 AND idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM new_srv_prices_id_return_columns_values_data_manager_2_aws WHERE idvalue = ?row1 AND idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }
    
                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM new_srv_prices_id_return_columns_values_data_manager_2_async WHERE idvalue = ?row1 AND idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    // From here the statements use MySQL's aliased form `DELETE alias FROM table
                    // alias`, which deletes only from the aliased table. The filters are the same
                    // `idvalue`/settings pair bound from the shared parameters.
                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE id_ret_cols FROM `price_id_return_columns_values` id_ret_cols WHERE id_ret_cols.idvalue = ?row1 AND id_ret_cols.idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE id_ret_cols_prof FROM `srv_price_id_return_columns_profile` id_ret_cols_prof WHERE id_ret_cols_prof.idvalue = ?row1 AND id_ret_cols_prof.idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    // As in the first run, the performance cache table is filtered on
                    // `id_srv_settings`, not `idsettings`.
                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE srv_perf_cache FROM `srv_prices_id_return_columns_performance_cache` srv_perf_cache WHERE srv_perf_cache.idvalue = ?row1 AND srv_perf_cache.id_srv_settings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE srv_price_id_ret_cols FROM `srv_price_id_return_columns` srv_price_id_ret_cols WHERE srv_price_id_ret_cols.idvalue = ?row1 AND srv_price_id_ret_cols.idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE sar FROM `new_sar_tb_id_return_columns_values_data_2_aws` sar WHERE sar.idvalue = ?row1 AND sar.idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE srv FROM `new_srv_prices_id_return_columns_values_data` srv WHERE srv.idvalue = ?row1 AND srv.idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE srv_db FROM `new_srv_prices_id_return_columns_values_data_2_aws` srv_db WHERE srv_db.idvalue = ?row1 AND srv_db.idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE ret_man FROM `new_srv_prices_id_return_columns_values_data_manager` ret_man WHERE ret_man.idvalue = ?row1 AND ret_man.idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    // This statement targets the `_2_sync` table, a table name that does not occur
                    // among the statements above.
                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE ret_man_sync FROM `new_srv_prices_id_return_columns_values_data_manager_2_sync` ret_man_sync WHERE ret_man_sync.idvalue = ?row1 AND ret_man_sync.idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE ret_man_aws FROM `new_srv_prices_id_return_columns_values_data_manager_2_aws` ret_man_aws WHERE ret_man_aws.idvalue = ?row1 AND ret_man_aws.idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }
    
                    using (var cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE ret_man_async FROM `new_srv_prices_id_return_columns_values_data_manager_2_async` ret_man_async WHERE ret_man_async.idvalue = ?row1 AND ret_man_async.idsettings = ?row2", AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(param1);
                        cmd.Parameters.Add(param2);

                        cmd.ExecuteNonQuery();
                    }

                    // The commit runs only after every statement has executed without throwing.
                    // `ret` is set after it, so a commit that throws leaves `ret` false and lands
                    // in the catch block.
                    tran.Commit();
                    ret = true;
                }
                catch (Exception ex)
                {
                    // The exception is absorbed here: `Rollback` is called on the wrapper and the
                    // error is logged, so callers see false instead of an exception.
                    tran.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }

            // True means every statement ran and the commit returned normally; false covers both
            // the early guard exits and any caught failure.
            return ret;
        }
    }
}
