/*
 * Stores the open interest of an option chain in one SQLite file per underlying symbol and reads
 * it back. SaveOpenInterest deletes that file, then writes one acquisition row plus one row for
 * each element with positive open interest. LoadOpenInterest copies stored values onto elements
 * that already exist in the chain, GetOpenInterestGeneralInformations reads the acquisition row,
 * and ClearData empties the tables. Every static method finds the file through ToSubDirectory,
 * runs VACUUM, then does its work in one transaction that is rolled back, with the exception
 * swallowed, on any failure. GetAvailableExpiries works only on the chain given to the constructor
 * and never touches the database.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

#endregion

namespace DataFeed {
    public abstract partial class OpenInterest {
        /// <summary>
        /// Joins the characters that are invalid in file names and in paths; ToSubDirectory puts
        /// them in a regex character class, so a character listed twice does no harm.
        /// </summary>
        readonly static string invalidFileCharsRegex = new string( Path.GetInvalidFileNameChars() ) + new string( Path.GetInvalidPathChars() );
        /// <summary>
        /// Chain scanned by GetAvailableExpiries; when it is null that method returns an empty
        /// list.
        /// </summary>
        protected OptionChain m_chain;

        public OpenInterest( OptionChain chain ) {
            m_chain = chain;
        }

        /// <summary>
        /// Returns silently if either argument is null, before the file is touched. Otherwise the
        /// previous file is deleted first, so its contents are gone before any new row is written.
        /// </summary>
        public static void SaveOpenInterest( SymbolSelection underlyingSymbol, OptionChain chain, DateTime acquistionDateTime, double acquisitionLast ) {
            if( underlyingSymbol == null )
                return;
            if( chain == null )
                return;

            // The path is built twice more below; each ToSubDirectory call also creates the
            // open_interest folder if it is missing.
            var connectionString = $"Data Source={ToSubDirectory( underlyingSymbol )};Version=3;";
            if( System.IO.File.Exists( ToSubDirectory( underlyingSymbol ) ) )
                System.IO.File.Delete( ToSubDirectory( underlyingSymbol ) );

            // Opening a connection to a path that does not exist makes SQLite create an empty
            // database file there.
            using( var connection = new SQLiteConnection( connectionString ) ) {
                connection.Open();

                if( connection.State != ConnectionState.Open )
                    return;

                // VACUUM runs before BeginTransaction because SQLite refuses to VACUUM inside an
                // open transaction.
                using( var command = new SQLiteCommand( "VACUUM;", connection ) )
                    command.ExecuteNonQuery();

                // One transaction around every CREATE and INSERT means a failure anywhere leaves
                // none of them committed, and it avoids one commit per row.
                var transaction = connection.BeginTransaction();

                try {
                    // The composite key allows one row per trading class, expiry, strike and
                    // position, so INSERT OR REPLACE overwrites a repeated tuple instead of
                    // failing.
                    using( var command = new SQLiteCommand( "CREATE TABLE IF NOT EXISTS `tblIndividualOpenInterest` ( " +
                                                                "`fldTradingClass` VARCHAR(32) NOT NULL, " +
                                                                "`fldExpiry` DATETIME NOT NULL, " +
                                                                "`fldStrike` DECIMAL(8,2) NOT NULL, " +
                                                                "`fldPosition` INTEGER NOT NULL, " +
                                                                "`fldOpenInterest` INTEGER NOT NULL, " +
                                                                "PRIMARY KEY(`fldTradingClass`,`fldExpiry`,`fldStrike`,`fldPosition`) );", connection ) )
                        command.ExecuteNonQuery();

                    // Keyed by acquisition time; because the file was deleted just above, it ends
                    // this method with exactly one row.
                    using( var command = new SQLiteCommand( "CREATE TABLE IF NOT EXISTS `tblOpenInterestOptions` ( " +
                                                                "`fldAcquisitionDateTime` INTEGER NOT NULL, " +
                                                                "`fldAcquisitionLast` REAL NOT NULL, " +
                                                                "PRIMARY KEY(`fldAcquisitionDateTime`) );", connection ) )
                        command.ExecuteNonQuery();

                    using( var command = new SQLiteCommand( "INSERT OR REPLACE INTO `tblOpenInterestOptions` ( " +
                                                                "`fldAcquisitionDateTime`, " +
                                                                "`fldAcquisitionLast` ) " +
                                                            "VALUES ( " +
                                                                "@fldAcquisitionDateTime, " +
                                                                "@fldAcquisitionLast )", connection ) )
                    {
                        // The provider turns the DateTime into a value according to the
                        // connection's date format; GetOpenInterestGeneralInformations reads it
                        // back with GetDateTime.
                        command.Parameters.Add( "@fldAcquisitionDateTime", DbType.DateTime ).Value = acquistionDateTime;
                        command.Parameters.Add( "@fldAcquisitionLast", DbType.Double ).Value = acquisitionLast;

                        command.ExecuteNonQuery();
                    }

                    using( var command = new SQLiteCommand( "INSERT OR REPLACE INTO `tblIndividualOpenInterest` ( " +
                                                                "`fldTradingClass`, " +
                                                                "`fldExpiry`, " +
                                                                "`fldStrike`, " +
                                                                "`fldPosition`, " +
                                                                "`fldOpenInterest` ) " +
                                                            "VALUES ( " +
                                                                "@fldTradingClass, " +
                                                                "@fldExpiry, " +
                                                                "@fldStrike, " +
                                                                "@fldPosition, " +
                                                                "@fldOpenInterest )", connection ) )
                    {
                        // The five parameters are created and attached once; inside the loops only
                        // their values change before each ExecuteNonQuery.
                        var tradingClassParameter = new SQLiteParameter( "@fldTradingClass", DbType.String );
                        var expiryParameter = new SQLiteParameter( "@fldExpiry", DbType.DateTime );
                        var strikeParameter = new SQLiteParameter( "@fldStrike", DbType.Double );
                        var positionParameter = new SQLiteParameter( "@fldPosition", DbType.Int32 );
                        var openInterestParameter = new SQLiteParameter( "@fldOpenInterest", DbType.Double );

                        command.Parameters.Add( tradingClassParameter );
                        command.Parameters.Add( expiryParameter );
                        command.Parameters.Add( strikeParameter );
                        command.Parameters.Add( positionParameter );
                        command.Parameters.Add( openInterestParameter );

                        // A null list skips all detail rows, but the acquisition row above still
                        // gets committed.
                        var tradingClassesAndExpiries = chain.GetTradingClassesAndExpiries();
                        if( tradingClassesAndExpiries != null )
                            foreach( var tradingClassAndExpiry in tradingClassesAndExpiries ) {
                                // The type test also fails for a null entry, so null items are
                                // skipped.
                                if( !(tradingClassAndExpiry is OptionChainTradingClassExpirySelection) )
                                    continue;

                                var tradingClass = tradingClassAndExpiry.TradingClass;
                                // A null trading class is stored as an empty string to satisfy NOT
                                // NULL; LoadOpenInterest normalises it the same way on read. The
                                // chain lookups below still pass the raw TradingClass value.
                                if( string.IsNullOrEmpty( tradingClass ) )
                                    tradingClass = string.Empty;

                                tradingClassParameter.Value = tradingClass;
                                expiryParameter.Value = tradingClassAndExpiry.Expiry;

                                var strikes = chain.GetStrikes( tradingClassAndExpiry.TradingClass, tradingClassAndExpiry.Expiry );
                                // Only a non-null List<double> is iterated; a null result or any
                                // other collection type writes nothing for this trading class and
                                // expiry.
                                if( strikes is List<double> )
                                    foreach( var strike in strikes ) {
                                        strikeParameter.Value = strike;
                                        // GetElements yields two elements for the strike, lhs and
                                        // rhs; either may be null and each is checked on its own.
                                        chain.GetElements( tradingClassAndExpiry.TradingClass, tradingClassAndExpiry.Expiry, strike, out OptionChainElement lhs, out OptionChainElement rhs );
                                        if( lhs != null )
                                            if( lhs.OpenInterest > double.Epsilon ) {
                                                // The OptionSeries value goes in as its integer;
                                                // LoadOpenInterest casts it back.
                                                positionParameter.Value = (int)lhs.Series;
                                                openInterestParameter.Value = lhs.OpenInterest;

                                                command.ExecuteNonQuery();
                                            }
                                        if( rhs != null )
                                            if( rhs.OpenInterest > double.Epsilon ) {
                                                positionParameter.Value = (int)rhs.Series;
                                                openInterestParameter.Value = rhs.OpenInterest;

                                                command.ExecuteNonQuery();
                                            }
                                    }
                            }
                    }

                    transaction.Commit();
                }
                catch {
                    // Any exception from the statements above is swallowed here; the caller gets
                    // no sign that the save failed.
                    transaction.Rollback();
                }
                finally {
                    // The transaction is disposed after either commit or rollback, before the
                    // connection is closed by its using block.
                    if( transaction is SQLiteTransaction )
                        transaction.Dispose();
                }
            }
        }

        /// <summary>
        /// Does nothing if an argument is null or the file does not exist, so loading never creates
        /// a file. Rows whose element is not in the chain are ignored, and elements with no row
        /// keep their current open interest.
        /// </summary>
        public static void LoadOpenInterest( SymbolSelection underlyingSymbol, OptionChain chain ) {
            if( underlyingSymbol == null )
                return;
            if( chain == null )
                return;

            var connectionString = $"Data Source={ToSubDirectory( underlyingSymbol )};Version=3;";
            if( !System.IO.File.Exists( ToSubDirectory( underlyingSymbol ) ) )
                return;

            using( var connection = new SQLiteConnection( connectionString ) ) {
                connection.Open();

                if( connection.State != ConnectionState.Open )
                    return;

                // VACUUM rewrites the database file even though this method only reads.
                using( var command = new SQLiteCommand( "VACUUM;", connection ) )
                    command.ExecuteNonQuery();

                var transaction = connection.BeginTransaction();

                try {
                    // Creating the table if needed keeps the SELECT below from throwing on a file
                    // that lacks it.
                    using( var command = new SQLiteCommand( "CREATE TABLE IF NOT EXISTS `tblIndividualOpenInterest` ( " +
                                                                "`fldTradingClass` VARCHAR(32) NOT NULL, " +
                                                                "`fldExpiry` DATETIME NOT NULL, " +
                                                                "`fldStrike` DECIMAL(8,2) NOT NULL, " +
                                                                "`fldPosition` INTEGER NOT NULL, " +
                                                                "`fldOpenInterest` INTEGER NOT NULL, " +
                                                                "PRIMARY KEY(`fldTradingClass`,`fldExpiry`,`fldStrike`,`fldPosition`) );", connection ) )
                        command.ExecuteNonQuery();

                    using( var command = new SQLiteCommand( "SELECT `t1`.`fldTradingClass`, " +
                                                            "`t1`.`fldExpiry`, " +
                                                            "`t1`.`fldStrike`, " +
                                                            "`t1`.`fldPosition`, " +
                                                            "`t1`.`fldOpenInterest` " +
                                                        "FROM `tblIndividualOpenInterest` `t1`", connection ) ) {
                        using( var reader = command.ExecuteReader() ) {
                            while( reader.Read() ) {
                                // Columns are read by position, so they must stay in the order of
                                // the SELECT list.
                                string fldTradingClass = reader.GetString( 0 );
                                if( string.IsNullOrEmpty( fldTradingClass ) )
                                    fldTradingClass = string.Empty;

                                DateTime fldExpiry = reader.GetDateTime( 1 );
                                double fldStrike = reader.GetDouble( 2 );
                                // Turns the stored integer back into an OptionSeries, reversing
                                // the cast in SaveOpenInterest.
                                var fldPosition = (OptionSeries)reader.GetInt32( 3 );
                                var fldOpenInterest = reader.GetDouble( 4 );

                                // Rows with no positive open interest are skipped, matching the
                                // filter applied when saving.
                                if( fldOpenInterest < double.Epsilon )
                                    continue;

                                // The key (trading class, expiry, strike, series) must match the
                                // chain exactly; a strike stored with different precision finds no
                                // element and the row has no effect.
                                var element = chain.GetElement( fldTradingClass, fldExpiry, fldStrike, fldPosition );
                                if( element != null )
                                    element.OpenInterest = fldOpenInterest;
                            }

                            reader.Close();
                        }
                    }

                    // Committing here only ends the read transaction; no data is changed.
                    transaction.Commit();
                }
                catch {
                    transaction.Rollback();
                }
                finally {
                    if( transaction is SQLiteTransaction )
                        transaction.Dispose();
                }
            }
        }

        /// <summary>
        /// Both outputs start at their defaults, DateTime.MinValue and 0, and keep them if the
        /// symbol is null, the file is missing, the table is empty or any exception is thrown.
        /// </summary>
        public static void GetOpenInterestGeneralInformations( SymbolSelection underlyingSymbol, out DateTime acquistionDateTime, out double acquisitionLast ) {
            acquistionDateTime = default;
            acquisitionLast = default;

            if( underlyingSymbol == null )
                return;

            var connectionString = $"Data Source={ToSubDirectory( underlyingSymbol )};Version=3;";
            if( !System.IO.File.Exists( ToSubDirectory( underlyingSymbol ) ) )
                return;

            using( var connection = new SQLiteConnection( connectionString ) ) {
                connection.Open();

                if( connection.State != ConnectionState.Open )
                    return;

                using( var command = new SQLiteCommand( "VACUUM;", connection ) )
                    command.ExecuteNonQuery();

                var transaction = connection.BeginTransaction();

                try {
                    // Creating the table if missing means an older file without it yields defaults
                    // instead of an exception.
                    using( var command = new SQLiteCommand( "CREATE TABLE IF NOT EXISTS `tblOpenInterestOptions` ( " +
                                                                "`fldAcquisitionDateTime` INTEGER NOT NULL, " +
                                                                "`fldAcquisitionLast` REAL NOT NULL, " +
                                                                "PRIMARY KEY(`fldAcquisitionDateTime`) );", connection ) )
                        command.ExecuteNonQuery();

                    using( var command = new SQLiteCommand( "SELECT `t1`.`fldAcquisitionDateTime`, " +
                                                                "`t1`.`fldAcquisitionLast` " +
                                                            "FROM `tblOpenInterestOptions` `t1`", connection ) ) {
                        using( var reader = command.ExecuteReader() ) {
                            // Only the first row is read and the query has no ORDER BY; after
                            // SaveOpenInterest the table holds a single row.
                            if( reader.Read() ) {
                                // Each column is checked for NULL on its own, so one missing value
                                // does not prevent reading the other.
                                if( !reader.IsDBNull( 0 ) )
                                    acquistionDateTime = reader.GetDateTime( 0 );

                                if( !reader.IsDBNull( 1 ) )
                                    acquisitionLast = reader.GetDouble( 1 );
                            }

                            reader.Close();
                        }
                    }

                    transaction.Commit();
                }
                catch {
                    transaction.Rollback();
                }
                finally {
                    if( transaction is SQLiteTransaction )
                        transaction.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds UserAppDataPath\open_interest\&lt;identifier&gt;.sqlite, creating the folder as a
        /// side effect. For example, an identifier of "ES/H5" becomes "ESH5.sqlite" because '/' is
        /// an invalid file name character. Identifiers that differ only in removed characters map
        /// to the same file.
        /// </summary>
        private static string ToSubDirectory( SymbolSelection underlyingSymbol ) {
            string subDirectory = Application.UserAppDataPath;
            subDirectory = Path.Combine( subDirectory, "open_interest" );
            if( !Directory.Exists( subDirectory ) )
                Directory.CreateDirectory( subDirectory );
            // Regex.Escape keeps characters such as '\' and '|' literal inside the brackets; the
            // regex is rebuilt on every call.
            subDirectory = Path.Combine( subDirectory, new Regex( $"[{Regex.Escape( invalidFileCharsRegex )}]" ).Replace( underlyingSymbol.Identifier, string.Empty ) );
            subDirectory = string.Format( "{0}.sqlite", subDirectory );
            return subDirectory;
        }

        /// <summary>
        /// Sums open interest across all strikes and both elements of each trading class and
        /// expiry, then returns the pairs whose total is positive. For example, strike 100 with lhs
        /// 50 and rhs 0 plus strike 105 with lhs 0 and rhs 20 gives a total of 70, so that pair is
        /// included; a pair whose elements are all zero never gets a dictionary entry.
        /// </summary>
        public List<OptionChainTradingClassExpirySelection> GetAvailableExpiries() {
            if( m_chain == null )
                return new List<OptionChainTradingClassExpirySelection>();

            // Every value added to this dictionary is positive, so a pair that gets an entry
            // always has a positive total.
            var openInterestByTradingClassAndExpiry = new ConcurrentDictionary<OptionChainTradingClassExpirySelection, double>();

            var tradingClassesAndExpiries = m_chain.GetTradingClassesAndExpiries();
            if( tradingClassesAndExpiries == null )
                return new List<OptionChainTradingClassExpirySelection>();

            foreach( var tradingClassAndExpiry in tradingClassesAndExpiries ) {
                // The type test also skips null entries.
                if( !(tradingClassAndExpiry is OptionChainTradingClassExpirySelection) )
                    continue;

                var strikes = m_chain.GetStrikes( tradingClassAndExpiry.TradingClass, tradingClassAndExpiry.Expiry );
                if( strikes != null )
                    foreach( var strike in strikes ) {
                        m_chain.GetElements( tradingClassAndExpiry.TradingClass, tradingClassAndExpiry.Expiry, strike, out OptionChainElement lhs, out OptionChainElement rhs );
                        // AddOrUpdate puts in the first value, or adds this element's open
                        // interest to the running total already stored for the pair.
                        if( lhs != null )
                            if( lhs.OpenInterest > double.Epsilon )
                                openInterestByTradingClassAndExpiry.AddOrUpdate( tradingClassAndExpiry, lhs.OpenInterest, ( expiry, aggregateOpenInterest ) => aggregateOpenInterest + lhs.OpenInterest );
                        if( rhs != null )
                            if( rhs.OpenInterest > double.Epsilon )
                                openInterestByTradingClassAndExpiry.AddOrUpdate( tradingClassAndExpiry, rhs.OpenInterest, ( expiry, aggregateOpenInterest ) => aggregateOpenInterest + rhs.OpenInterest );
                    }
            }

            // The Where repeats the positivity check on the totals; the keys are copied into a new
            // list.
            var dateTimeExpiries = openInterestByTradingClassAndExpiry
                .Where( tradingClassAndExpiry => tradingClassAndExpiry.Value > double.Epsilon )
                .Select( tradingClassAndExpiry => tradingClassAndExpiry.Key ).ToList();

            if( dateTimeExpiries != null ) {
                // Sorts with the default comparer of OptionChainTradingClassExpirySelection, so
                // the order of the result depends on that type's comparison.
                dateTimeExpiries.Sort();

                return dateTimeExpiries;
            }
            else
                return new List<OptionChainTradingClassExpirySelection>();
        }

        /// <summary>
        /// Empties both tables but keeps the file; does nothing if the symbol is null or the file
        /// does not exist.
        /// </summary>
        public static void ClearData( SymbolSelection underlyingSymbol ) {
            if( underlyingSymbol == null )
                return;

            var connectionString = $"Data Source={ToSubDirectory( underlyingSymbol )};Version=3;";
            if( !System.IO.File.Exists( ToSubDirectory( underlyingSymbol ) ) )
                return;

            using( var connection = new SQLiteConnection( connectionString ) ) {
                connection.Open();

                if( connection.State != ConnectionState.Open )
                    return;

                using( var command = new SQLiteCommand( "VACUUM;", connection ) )
                    command.ExecuteNonQuery();

                var transaction = connection.BeginTransaction();

                try {
                    // Ensures the detail table exists before the DELETE runs.
                    using( var command = new SQLiteCommand( "CREATE TABLE IF NOT EXISTS `tblIndividualOpenInterest` ( " +
                                                                "`fldTradingClass` VARCHAR(32) NOT NULL, " +
                                                                "`fldExpiry` DATETIME NOT NULL, " +
                                                                "`fldStrike` DECIMAL(8,2) NOT NULL, " +
                                                                "`fldPosition` INTEGER NOT NULL, " +
                                                                "`fldOpenInterest` INTEGER NOT NULL, " +
                                                                "PRIMARY KEY(`fldTradingClass`,`fldExpiry`,`fldStrike`,`fldPosition`) );", connection ) )
                        command.ExecuteNonQuery();

                    // Both DELETE statements run as one command inside the transaction, so a
                    // failure in either undoes both.
                    using( var command = new SQLiteCommand( "DELETE FROM `tblIndividualOpenInterest`; " +
                                                                "DELETE FROM `tblOpenInterestOptions`;", connection ) )
                        command.ExecuteNonQuery();

                    transaction.Commit();
                }
                catch {
                    transaction.Rollback();
                }
                finally {
                    if( transaction is SQLiteTransaction )
                        transaction.Dispose();
                }
            }
        }
    }
}
