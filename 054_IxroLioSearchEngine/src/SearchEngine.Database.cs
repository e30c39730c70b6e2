// Not in the source: the engine's option-row database. The schema is the plainest one that the engine's own
// writers (WriteOptionToDB of the engine and of the preview, SaveChainToDB) and readers (ApplyFilters' strike ladder
// query on option_contracts and its step query m_stepQuery, SetUnderlying's stored-price query on Chains) agree on:
// the two row tables as their INSERTs name them, and two views that give both in the column order the readers expect.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using DataFeed;
using galdaLio.Underlyings;
using zalneBex;

namespace IxroLio.Search.Engine
{
    public partial class SearchEngine
    {
        const string SCHEMA = @"
CREATE TABLE A_Results (Symbol TEXT, AnalysisDate DATETIME, IVOL REAL, DELTA REAL, GAMMA REAL, THETA REAL, VEGA REAL, RHO REAL, DTE REAL,
    TRADINGCLASS TEXT, TIMEVALUE REAL, EXPIRATIONDATE DATETIME, EXPIRYSERIES INTEGER, STRIKE REAL, LAST REAL, BID REAL, ASK REAL, UNDERLYING REAL, Symbol_Data BLOB);
CREATE TABLE ChainOptions (Symbol TEXT, ExpiryDate DATETIME, Strike REAL, Price REAL, AnalysisDate DATETIME, DaysToExpiry REAL,
    ContractYearsToExpiry REAL, Series INTEGER, Delta REAL, Gamma REAL, Theta REAL, Vega REAL, Rho REAL, TimeValue REAL, Lob BLOB);
CREATE TABLE Chains (Underlying TEXT PRIMARY KEY, UnderlyingPrice REAL, AnalysisDate DATETIME);
CREATE VIEW tick AS
    SELECT Symbol AS underlying, UNDERLYING AS underlying_price, DELTA AS delta, IVOL AS volatility, TRADINGCLASS AS trading_class,
        EXPIRATIONDATE AS expiration, STRIKE AS strike, BID AS bid, ASK AS ask, LAST AS last, GAMMA AS gamma, THETA AS theta, VEGA AS vega,
        RHO AS rho, TIMEVALUE AS time_value, DTE AS days_to_expiry, EXPIRYSERIES AS option_series, AnalysisDate AS analysis_date, Symbol_Data AS contract
    FROM A_Results
    UNION ALL
    SELECT o.Symbol, c.UnderlyingPrice, o.Delta, o.ContractYearsToExpiry, '', o.ExpiryDate, o.Strike, o.Price, o.Price, o.Price, o.Gamma, o.Theta, o.Vega,
        o.Rho, o.TimeValue, o.DaysToExpiry, o.Series, o.AnalysisDate, o.Lob
    FROM ChainOptions o JOIN Chains c ON c.Underlying = o.Symbol;
CREATE VIEW option_contracts AS
    SELECT DISTINCT underlying, trading_class, expiration, strike, option_series FROM tick;";

        /// <summary>
        /// Rows of one underlying and series, not expired (days to expiry above :min_value). Columns: 0 underlying,
        /// 1 reference (underlying) price, 2 delta, 3 volatility, 4 trading class, 5 expiry, 6 strike, 7 bid, 8 ask,
        /// 9 last, ..., 18 the stored contract. ApplyFilters appends its delta and price conditions.
        /// </summary>
        protected string m_stepQuery = @"SELECT underlying, underlying_price, delta, volatility, trading_class, expiration, strike, bid, ask, last,
    gamma, theta, vega, rho, time_value, days_to_expiry, option_series, analysis_date, contract
FROM tick WHERE underlying = :underlying AND option_series = :option_series AND days_to_expiry > :min_value";

        /// <summary>An in-memory database with the schema above, open for the engine's life.</summary>
        protected virtual SQLiteConnection OpenDatabase()
        {
            var connection = new SQLiteConnection("Data Source=:memory:");
            connection.Open();
            using (var cmd = new SQLiteCommand(SCHEMA, connection))
                cmd.ExecuteNonQuery();
            return connection;
        }

        /// <summary>
        /// Stores the underlying's chain for the search: the underlying price (Chains) and one row per chain element
        /// (WriteOptionToDB), replacing what was stored for the underlying before.
        /// </summary>
        protected virtual void SaveChainToDB(Underlying underlying)
        {
            if (underlying?.Symbol == null || underlying.OptionsChain == null || db == null || db.State != ConnectionState.Open)
                return;
            string key = underlying.Symbol.Symbol;
            DateTime analysisDate = DateTime.Now;
            using (SQLiteTransaction tran = db.BeginTransaction())
            {
                try
                {
                    foreach (string sql in new[] { "DELETE FROM A_Results WHERE Symbol = @underlying", "DELETE FROM ChainOptions WHERE Symbol = @underlying", "DELETE FROM Chains WHERE Underlying = @underlying" })
                        using (var cmd = new SQLiteCommand(sql, db))
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@underlying") { DbType = DbType.String, Value = key });
                            cmd.ExecuteNonQuery();
                        }
                    using (var cmd = new SQLiteCommand("INSERT INTO Chains (Underlying, UnderlyingPrice, AnalysisDate) VALUES (@underlying, @price, @date)", db))
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@underlying") { DbType = DbType.String, Value = key });
                        cmd.Parameters.Add(new SQLiteParameter("@price") { DbType = DbType.Double, Value = m_underlyingPrice });
                        cmd.Parameters.Add(new SQLiteParameter("@date") { DbType = DbType.DateTime, Value = analysisDate });
                        cmd.ExecuteNonQuery();
                    }
                    OptionChain chain = underlying.OptionsChain;
                    foreach (string tradingClass in chain.GetTradingClasses())
                        foreach (DateTime expiry in chain.GetExpiries(tradingClass))
                            foreach (double strike in chain.GetStrikes(tradingClass, expiry))
                            {
                                chain.GetElements(tradingClass, expiry, strike, out OptionChainElement call, out OptionChainElement put);
                                WriteOptionToDB(underlying, call, analysisDate);
                                WriteOptionToDB(underlying, put, analysisDate);
                            }
                    tran.Commit();
                }
                catch (Exception e)
                {
                    tran.Rollback();
                    Logger.Iceberg.Error(e);
                }
            }
        }

        /// <summary>The blob in the given column, or null.</summary>
        protected static object ReadBlob(DbDataReader reader, int ordinal)
        {
            if (reader == null || reader.IsDBNull(ordinal))
                return null;
            return reader.GetValue(ordinal) as byte[];
        }
    }
}
