/*
 * Creates and upgrades the SQLite tables that store contract details, active futures and options,
 * migration records, and price and type data, on a connection the caller has already opened. It
 * runs in three stages, each in its own transaction: create the base tables, then add missing
 * columns together with the price and type tables and indexes, then copy existing contracts into
 * active_futures once. A failed stage is rolled back and logged, and the method goes on to the
 * next stage instead of throwing. The stages must run in this order, because the later ones query
 * tables made by the first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

using IBApi;
using DataFeed;
using zalneBex;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {

        /// <summary>
        /// Takes a connection the caller owns and leaves it open. It can run on every start: later
        /// runs skip tables that already exist, and the copy step only runs while active_futures is
        /// empty.
        /// </summary>
        private static void CreateContractsDbStructure(SQLiteConnection db)
        {
            // A null or unopened connection returns at once, so no table is created and no error
            // is logged.
            if (db == null || db.State != ConnectionState.Open)
                return;

            // The same list is reused for the upgrade batch after it is cleared.
            List<string> statements = new List<string>
            {
                "create table if not exists contract_details (id integer primary key autoincrement, conId int, symbol text, localSymbol text, trading_class text, startDate datetime, expiryDate datetime, timeZoneId text, primary_exchange text, primary_exch_id text, primary_exch_names text, orderTypes text, sec_type text,con_id int, expired boolean, multiplier float, exchange text, currency text, "
                    + "frequency text, long_description text, market_data_availability text, market_data_type text, min_tick float, notes text, price_magnifier int, product_type text, sector text, "
                    + "security_id_type1 text, security_id1 text, security_id_type2 text, security_id2 text, "
                    + "security_id_type3 text, security_id3 text, secType text, stock_ratio float, "
                    + "strike float, subcat text, underconid int, unique(symbol, localSymbol, secType, exchange, primary_exchange, currency, multiplier, trading_class, strike))",
                "create table if not exists active_futures (id integer primary key autoincrement, symbol_name text, con_id int, symbol text, expiry date, primary_exchange text)",
                "create table if not exists active_options (id integer primary key autoincrement, symbol_name text, con_id int, symbol text, expiry date, primary_exchange text)",
                "create table if not exists migration_info (migrationDateTime datetime, migratedTo text, migratedFrom text)"
            };

            // Every create statement runs in one transaction, so the batch is all-or-nothing.
            // Tables that already exist are skipped, so the missing ones are still created.
            SQLiteTransaction transaction = db.BeginTransaction();
            // If any statement fails, the catch rolls back the batch and logs the error, and the
            // method then goes on to check the columns.
            try
            {
                foreach (string statement in statements)
                {
                    using (SQLiteCommand command = new SQLiteCommand(statement, db))
                        command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
            catch (Exception e)
            {
                transaction.Rollback();
                Logger.DFIB.Error(e);
            }
            finally
            {
                if (transaction != null)
                    transaction.Dispose();
            }

            bool alreadyHasConidColumn = false;
            bool alreadyHasUnderconidColumn = false;

            using (SQLiteCommand command = new SQLiteCommand("select name, sql from sqlite_master where name='contract_details'", db))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {

                    while(reader.Read())
                    {
                        // A null stored statement counts as empty text, which leaves both flags
                        // false and so queues both column additions.
                        string CreateTableSQL = reader.IsDBNull(1) ? String.Empty : reader.GetString(1);

                        // Lowercasing makes the match ignore case, so the declared "conId" matches
                        // "conid".
                        if (CreateTableSQL.Trim().ToLower().Contains("conid"))
                        {
                            alreadyHasConidColumn = true;
                        }

                        if (CreateTableSQL.Trim().ToLower().Contains("underconid"))
                        {
                            alreadyHasUnderconidColumn = true;
                        }
                    }

                    reader.Close();
                }
            }

            // The statements from the first stage have already run, so clearing the list leaves
            // only the upgrade statements.
            statements.Clear();

            // add missing columns
            if (!alreadyHasConidColumn)
                statements.Add("alter table contract_details add column conId int");

            // With both flags false, this batch has two alter statements, two create table
            // statements and four create index statements.
            if (!alreadyHasUnderconidColumn)
                statements.Add("alter table contract_details add column underconid int");

            statements.Add("create table price_data (" +
                        "id integer primary key autoincrement, " +
                        "type_id int, " +
                        "number int, " +
                        "dt datetime, " +
                        "open real, " +
                        "high real, " +
                        "low real, " +
                        "close real, " +
                        "volume real" +
                    ")");
            statements.Add("create table type_data (id integer primary key autoincrement, symbol text, market_data_type text, unique(symbol, market_data_type))");
            statements.Add("create index idx_symbol_type on contract_details(symbol, sec_type)");
            statements.Add("create index idx_type_symbol_market_data_type on type_data(symbol, market_data_type)");
            statements.Add("create index idx_type_id on price_data(type_id)");
            statements.Add("create unique index idx_number on price_data(number)");

            // The column additions, the new tables and the indexes commit or roll back together.
            // If any one of them fails, none of them are kept, including the added columns.
            SQLiteTransaction upgradeTransaction = db.BeginTransaction();
            try
            {
                foreach (string statement in statements)
                {
                    using (SQLiteCommand command = new SQLiteCommand(statement, db))
                        command.ExecuteNonQuery();
                }
                upgradeTransaction.Commit();
            }
            catch (Exception e)
            {
                upgradeTransaction.Rollback();
                Logger.DFIB.Error(e);
            }
            finally
            {
                if (upgradeTransaction != null)
                    upgradeTransaction.Dispose();
            }

            // count(*) always returns exactly one row, so each loop below runs once. The zero
            // start value is only a default.
            int numContractDetails = 0;
            int numActiveFutures = 0;

            using (SQLiteCommand command = new SQLiteCommand("select count(*) from contract_details", db))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        numContractDetails = reader.GetInt32(0);

                    reader.Close();
                }
            }

            using (SQLiteCommand command = new SQLiteCommand("select count(*) from active_futures", db))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        numActiveFutures = reader.GetInt32(0);

                    reader.Close();
                }
            }

            // copy the existing contracts once into the futures table
            if (numContractDetails > 0 && numActiveFutures <= 0)
            {
                SQLiteTransaction migrationTransaction = db.BeginTransaction();
                try
                {
                    // One insert command is built with its four parameters and reused for every
                    // row, only their values changing. primary_exchange is not in the column list,
                    // so copied rows leave it null.
                    using (SQLiteCommand insertCommand = new SQLiteCommand("insert into active_futures (symbol_name, con_id, symbol, expiry) values (@symbol_name, @con_id, @symbol, @expiry)", db))
                    {
                        SQLiteParameter symbolNameParameter = new SQLiteParameter("@symbol_name", DbType.String);
                        SQLiteParameter conIdParameter = new SQLiteParameter("@con_id", DbType.Int32);
                        SQLiteParameter symbolParameter = new SQLiteParameter("@symbol", DbType.String);
                        SQLiteParameter expiryParameter = new SQLiteParameter("@expiry", DbType.DateTime);

                        insertCommand.Parameters.Add(symbolNameParameter);
                        insertCommand.Parameters.Add(conIdParameter);
                        insertCommand.Parameters.Add(symbolParameter);
                        insertCommand.Parameters.Add(expiryParameter);

                        // The select runs on the same connection as the insert, so every copied
                        // row belongs to migrationTransaction.
                        using (SQLiteCommand selectCommand = new SQLiteCommand("select symbol, conId, localSymbol, expiryDate from contract_details", db))
                        {
                            using (SQLiteDataReader reader = selectCommand.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // A null symbol makes the typed getter throw, which
                                    // rolls back every row copied so far. Only conId, localSymbol
                                    // and expiryDate are allowed to be null.
                                    symbolNameParameter.Value = reader.GetString(0);
                                    // A database NULL is passed on as DBNull.Value, so the copied
                                    // column is stored as NULL rather than throwing in the typed
                                    // getter.
                                    conIdParameter.Value = reader.IsDBNull(1) ? DBNull.Value : reader.GetInt32(1);
                                    symbolParameter.Value = reader.IsDBNull(2) ? DBNull.Value : reader.GetString(2);
                                    expiryParameter.Value = reader.IsDBNull(3) ? DBNull.Value : reader.GetDateTime(3);

                                    insertCommand.ExecuteNonQuery();
                                }

                                reader.Close();
                            }
                        }
                    }

                    // The commit is reached only after every row has been read without an
                    // exception. Otherwise the catch removes all the rows inserted so far, and
                    // active_futures stays empty, so the next call will try the copy again.
                    migrationTransaction.Commit();
                }
                catch (Exception e)
                {
                    migrationTransaction.Rollback();
                    Logger.DFIB.Error(e);
                }
                finally
                {
                    if (migrationTransaction != null)
                        migrationTransaction.Dispose();
                }
            }
        }
    }
}
