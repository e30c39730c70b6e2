/*
 * Creates a new currency record for an exchange after asking the user for a code through a
 * login-style dialog, then returns the reloaded record. All database work runs on the shared
 * connection in ConnectionHolder inside one POTransaction, so any exception rolls back every
 * insert, replace and update. The new currency's id is read back through max(id) and then drives
 * the id and row maps, the optional steps chosen by StyleApplier flags, and the final LoadSession
 * call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace ComboEditing
{
    internal static partial class RecordLoader
    {
        /// <summary>
        /// Returns null when the connection is missing or not open, when data is null or has no
        /// positive ExchangeID, or when the dialog gives no code. Otherwise it returns a tuple
        /// whose flag tells whether the transaction committed and whose record is the reloaded
        /// session, or null if reloading failed.
        /// </summary>
        public static Tuple<Boolean, PurchaseOrder> SaveSymbolRecord(PurchaseOrder data, Control ctl)
        {
            var result = default(PurchaseOrder);

            if (ConnectionHolder.Connection == null) return null;
            if (ConnectionHolder.Connection.State != ConnectionState.Open) return null;
            if (data == null) return null;
            if (data.ExchangeID < 1) return null;

            var isOK = false;
            var res = -1;
            var code = string.Empty;
            var options = default(StyleApplier);

            // The dialog is disposed at the end of the using block, so its input text and
            // loginData must be copied out first.
            using (var ff = new DataLoginForm(true) as Form)
            {
                if (ff.ShowDialog() == DialogResult.OK)
                {
                    code    = (ff as DataLoginForm).GetInputText();
                    options = (ff as DataLoginForm).loginData as StyleApplier;
                }
            }

            // A cancelled dialog leaves code empty, which ends the method here before any database
            // work.
            if (string.IsNullOrEmpty(code)) return null;
            // A missing StyleApplier is replaced by a default instance, so the flag checks further
            // down never meet null.
            if (options == null) options = new StyleApplier();

            using (var po = new POTransaction(ConnectionHolder.Connection))
            {
                if (ctl != null) ctl.Cursor = Cursors.WaitCursor;
                try
                {

                    var Param001 = new MySqlParameter("@exchangeid", MySqlDbType.Int32);
                    Param001.Value = data.ExchangeID;

                    var Param002 = new MySqlParameter("@currencyid", MySqlDbType.Int32);
                    Param002.Value = BrokerEditForm.ComputeKey(303, 364);


                    // Inserting null into id leaves the key to the database, and every later
                    // statement finds this new row again as max(id) of securities_currency.
                    using (var Comm = new MySqlCommand(
                           @"insert into securities_currency (id         ) values                         (null) ",
                           ConnectionHolder.Connection)) Comm.ExecuteNonQuery();

                    // Stores the exchange id from @exchangeid together with the new currency id.
                    using (var Comm = new MySqlCommand(
                           @"replace     securities_currency_info   (idfierId, info ) values (@exchangeid, (select max(id) from securities_currency))  ",
                           ConnectionHolder.Connection))
                    {
                        Comm.Parameters.Add(Param001);
                        Comm.ExecuteNonQuery();
                    }

                    // The two statements in one command link the exchange to the new currency and
                    // add a language row holding the code typed in the dialog.
                    using (var Comm = new MySqlCommand($@"
              insert        securities_exchange_currency    (exchangeID , currencyID )
              select                             @exchangeID, max(id) from securities_currency 
              ;
              insert            securities_currency_language       (id          , iso_code, currencyID )
              select                                                                null, @iso_code , max(id) from securities_currency;", ConnectionHolder.Connection))
                    {
                        Comm.Parameters.Add(Param001);
                        var Param003 = new MySqlParameter("@iso_code", MySqlDbType.String);
                        Param003.Value = code as String;
                        Comm.Parameters.Add(Param003);
                        Comm.ExecuteNonQuery();
                    }

                    // Reads the new currency id back into res; every later step that needs the id
                    // uses this value.
                    using (var Comm = new MySqlCommand("select max(id) from securities_currency", ConnectionHolder.Connection))
                    {
                        Comm.ExecuteNonQuery();
                        res = (int)Comm.ExecuteScalar();
                    }
                    // The loop body runs at most once and acts as a guard: if res is below 1, the
                    // transaction is rolled back and null is returned.
                    while (true)
                    {
                        if (res >= 1) break;
                        po.Rollback();
                        return null;
                    }

                    // The language key and res are formatted into the SQL text instead of being
                    // bound as parameters.
                    using (var Comm = new MySqlCommand(
                           string.Format(@" insert            securities_currency_language       (languageID, currencyID) values ({0}, {1}) ", BrokerEditForm.ComputeKey(58, 121).ToString(), res.ToString()),
                           ConnectionHolder.Connection))
                    {
                        Comm.Parameters.Add(Param001);
                        Comm.ExecuteNonQuery();
                    }

                    // Every securities_exchange_type row with no currency so far is given the new
                    // currency.
                    using (var Comm = new MySqlCommand(
                           @"   update securities_exchange_type set currencyID = (select max(id) from securities_currency) where currencyID is null",
                           ConnectionHolder.Connection))
                    {
                        Comm.ExecuteNonQuery();
                    }

                    // The map built here from the exchange id and the new id is passed to the Load
                    // and Sync calls inside the option branches below.
                    var idMap = BuildIdMap(data.ExchangeID, res);

                    using (var Comm = new MySqlCommand("/* query 6 */", ConnectionHolder.Connection))
                    {
                        Comm.ExecuteNonQuery();
                    }

                    // The row map is built after the command above has run, and later option
                    // branches consume it.
                    var rowMap = InsertRowsMappingIds(data.ExchangeID, res);

                    // Each option flag runs on its own, so any mix of the five blocks may execute,
                    // always in this fixed order.
                    if (options.IsActive)
                    {
                        using (var Comm = new MySqlCommand(
                               string.Format("/* query 7: {0}, {1} */", BrokerEditForm.ComputeKey(839, 772).ToString(), res.ToString()),
                               ConnectionHolder.Connection))
                        {
                            Comm.Parameters.Add(Param001);
                            Comm.ExecuteNonQuery();
                        }
                    }

                    // When visible, the command runs first, then both maps are handed on, idMap
                    // before rowMap.
                    if (options.IsVisible)
                    {
                        using (var Comm = new MySqlCommand(
                               string.Format("/* query 8: {0}, {1} */", BrokerEditForm.ComputeKey(293, 358).ToString(), res.ToString()),
                               ConnectionHolder.Connection))
                        {
                            Comm.Parameters.Add(Param001);
                            Comm.ExecuteNonQuery();
                        }
                        LoadRecords(idMap);
                        SyncRecords(rowMap);
                    }

                    // When ready, the same pattern applies: the command first, then record codes
                    // from idMap and fills from rowMap.
                    if (options.IsReady)
                    {
                        using (var Comm = new MySqlCommand(
                               string.Format("/* query 9: {0}, {1} */", BrokerEditForm.ComputeKey(1007, 940).ToString(), res.ToString()),
                               ConnectionHolder.Connection))
                        {
                            Comm.Parameters.Add(Param001);
                            Comm.ExecuteNonQuery();
                        }
                        SyncRecordCodes(idMap);
                        FillRecords(rowMap);
                    }

                    // When enabled, the keys are synced from idMap and then updated from rowMap.
                    if (options.IsEnabled)
                    {
                        using (var Comm = new MySqlCommand(
                               string.Format("/* query 10: {0}, {1} */", BrokerEditForm.ComputeKey(128, 195).ToString(), res.ToString()),
                               ConnectionHolder.Connection))
                        {
                            Comm.Parameters.Add(Param001);
                            Comm.ExecuteNonQuery();
                        }
                        SyncRecordKeys(idMap);
                        UpdateRecordKeys(rowMap);
                    }

                    // This block formats the user's SymbolManagerID into the command instead of a
                    // ComputeKey value.
                    if (options.IsLoaded)
                    {
                        using (var Comm = new MySqlCommand(
                               string.Format("/* query 11: {0}, {1} */", calneVo.UserInfo.SymbolManagerID.ToString(), res.ToString()),
                               ConnectionHolder.Connection))
                        {
                            Comm.Parameters.Add(Param001);
                            Comm.ExecuteNonQuery();
                        }
                        LoadRecords2(idMap);
                        UpdateRecords2(rowMap);
                    }

                    using (var Comm = new MySqlCommand("/* query 12 */", ConnectionHolder.Connection))
                    {
                        Comm.ExecuteNonQuery();
                    }

                    using (var Comm = new MySqlCommand("/* query 13 */", ConnectionHolder.Connection))
                    {
                        Comm.ExecuteNonQuery();
                    }

                    // Commit happens only after every step above has succeeded, and only then is
                    // isOK set.
                    po.Commit();


                    isOK = true;
                }
                catch (Exception error)
                {
                    po.Rollback();
                    zalneBex.Logger.SymbolManager.Error(error);
                }
            }

            try
            {
                // Reloading runs outside the transaction, so a failure here is logged but does not
                // undo the committed data, and result stays null.
                if (isOK) result = LoadSession(res) as PurchaseOrder;
            }
            catch (Exception error)
            {
                zalneBex.Logger.SymbolManager.Error(error);
            }
            finally
            {
                // Puts back the default cursor after the reload attempt, whether it succeeded or
                // failed.
                if (ctl != null) ctl.Cursor = Cursors.Default;
            }

            // The flag and the record are separate, so a caller can get true together with a null
            // record when the commit worked but the reload failed.
            return new Tuple<Boolean, PurchaseOrder>(isOK, result);
        }
    }
}
