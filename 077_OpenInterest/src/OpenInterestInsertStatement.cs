/*
 * Writes option quote and Greek rows into a SQLite table through one prepared, reusable
 * parameterized command. The constructor builds an INSERT OR REPLACE statement for the given table
 * and creates one typed parameter per column, which callers reach through the public properties. A
 * caller sets each property's Value and then calls Execute, once per row, and finally calls
 * Dispose to release the command. All rows share the same parameter objects, so a value stays
 * bound until it is assigned again.
 */
namespace OpenInterest {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;

    public class OpenInterestInsertStatement : IDisposable {
        #region Public Properties
        /// <summary>
        /// Each property holds the live parameter object bound to the command, so assigning its
        /// Value changes what the next Execute writes; the properties are only assigned when the
        /// constructor gets a non-null connection.
        /// </summary>
        public SQLiteParameter TradingClass { get; }
        public SQLiteParameter Expiry { get; }
        public SQLiteParameter Strike { get; }
        public SQLiteParameter Series { get; }
        public SQLiteParameter Multiplier { get; }
        public SQLiteParameter Bid { get; }
        public SQLiteParameter Ask { get; }
        public SQLiteParameter Last { get; }
        public SQLiteParameter AcquisitionDateTime { get; }
        public SQLiteParameter UnderlyingNetPrice { get; }
        public SQLiteParameter OpenInterest { get; }
        public SQLiteParameter ImpliedVolatility { get; }
        public SQLiteParameter Delta { get; }
        public SQLiteParameter Theta { get; }
        public SQLiteParameter Vega { get; }
        public SQLiteParameter Rho { get; }
        public SQLiteParameter Gamma { get; }
        public SQLiteParameter Vanna { get; }
        public SQLiteParameter Charm { get; }
        public SQLiteParameter Speed { get; }
        public SQLiteParameter Zomma { get; }
        public SQLiteParameter Color { get; }
        public SQLiteParameter Veta { get; }
        public SQLiteParameter Vomma { get; }
        public SQLiteParameter Ultima { get; }
        public SQLiteParameter DeltaPercent { get; }
        public SQLiteParameter ThetaPercent { get; }
        public SQLiteParameter VegaPercent { get; }
        public SQLiteParameter RhoPercent { get; }
        public SQLiteParameter GammaPercent { get; }
        public SQLiteParameter BaseVolatility { get; }
        public SQLiteParameter Volume { get; }
        #endregion Public Properties

        #region Public Constructors
        public OpenInterestInsertStatement(SQLiteConnection db, string tableName) {
            // With a null connection the constructor returns before anything is built, leaving
            // Command and every parameter property null; Execute and Dispose then do nothing
            // because both use null-conditional calls, but setting a Value through a property
            // would throw.
            if (db == null) return;

            // There is no column list, so SQLite matches the 32 values to the table's columns by
            // position; the target table must have exactly 32 columns in this order. On a
            // uniqueness conflict, OR REPLACE deletes the existing row and inserts the new one
            // instead of failing.
            m_insertSql = "INSERT OR REPLACE INTO " + tableName + " VALUES (\n" +
                "\t@tradingClass,  \n" +
                "    @expiry, \n" +
                "\t@strike,  \n" +
                "\t@series,\n" +
                "    @multiplier,\n" +
                "\t@bid, \n" +
                "\t@ask, \n" +
                "\t@last, \n" +
                "\t@acquisitionDateTime, \n" +
                "\t@underlyingNetPrice, \n" +
                "\t@openInterest, \n" +
                "\t@impliedVolatility, \n" +
                "\t@delta, \n" +
                "\t@theta, \n" +
                "\t@vega, \n" +
                "\t@rho, \n" +
                "\t@gamma, \n" +
                "\t@vanna, \n" +
                "\t@charm, \n" +
                "\t@speed, \n" +
                "\t@zomma, \n" +
                "\t@color, \n" +
                "\t@veta, \n" +
                "\t@vomma, \n" +
                "\t@ultima,\n" +
                "    @deltaPercent, \n" +
                "    @thetaPercent,\n" +
                "    @vegaPercent, \n" +
                "    @rhoPercent, \n" +
                "    @gammaPercent,\n" +
                "    @baseVolatility,\n" +
                "    @volume);";

            Command = new SQLiteCommand(m_insertSql, db);

            TradingClass = new SQLiteParameter("@tradingClass", DbType.String);
            // Expiry, like AcquisitionDateTime, is bound as an unsigned 64-bit integer rather than
            // as a date type, so callers must supply an already converted integer value.
            Expiry = new SQLiteParameter("@expiry", DbType.UInt64);
            Strike = new SQLiteParameter("@strike", DbType.Double);
            Series = new SQLiteParameter("@series", DbType.Int32);
            Multiplier = new SQLiteParameter("@multiplier", DbType.Double);
            Bid = new SQLiteParameter("@bid", DbType.Double);
            Ask = new SQLiteParameter("@ask", DbType.Double);
            Last = new SQLiteParameter("@last", DbType.Double);
            AcquisitionDateTime = new SQLiteParameter("@acquisitionDateTime", DbType.UInt64);
            UnderlyingNetPrice = new SQLiteParameter("@underlyingNetPrice", DbType.Double);
            OpenInterest = new SQLiteParameter("@openInterest", DbType.Double);
            ImpliedVolatility = new SQLiteParameter("@impliedVolatility", DbType.Double);
            Delta = new SQLiteParameter("@delta", DbType.Double);
            Theta = new SQLiteParameter("@theta", DbType.Double);
            Vega = new SQLiteParameter("@vega", DbType.Double);
            Rho = new SQLiteParameter("@rho", DbType.Double);
            Gamma = new SQLiteParameter("@gamma", DbType.Double);
            Vanna = new SQLiteParameter("@vanna", DbType.Double);
            Charm = new SQLiteParameter("@charm", DbType.Double);
            Speed = new SQLiteParameter("@speed", DbType.Double);
            Zomma = new SQLiteParameter("@zomma", DbType.Double);
            Color = new SQLiteParameter("@color", DbType.Double);
            Veta = new SQLiteParameter("@veta", DbType.Double);
            Vomma = new SQLiteParameter("@vomma", DbType.Double);
            Ultima = new SQLiteParameter("@ultima", DbType.Double);
            DeltaPercent = new SQLiteParameter("@deltaPercent", DbType.Double);
            ThetaPercent = new SQLiteParameter("@thetaPercent", DbType.Double);
            VegaPercent = new SQLiteParameter("@vegaPercent", DbType.Double);
            RhoPercent = new SQLiteParameter("@rhoPercent", DbType.Double);
            GammaPercent = new SQLiteParameter("@gammaPercent", DbType.Double);
            BaseVolatility = new SQLiteParameter("@baseVolatility", DbType.Double);
            // Volume is the only parameter given a starting value, so rows whose caller never
            // assigns it are written with 0 rather than being left unset.
            Volume = new SQLiteParameter("@volume", DbType.Double) { Value = 0d };

            // Each parameter is added once here and reused for every later Execute; creating new
            // parameter objects per row would detach them from the public properties.
            Command.Parameters.Add(TradingClass);
            Command.Parameters.Add(Expiry);
            Command.Parameters.Add(Strike);
            Command.Parameters.Add(Series);
            Command.Parameters.Add(Multiplier);
            Command.Parameters.Add(Bid);
            Command.Parameters.Add(Ask);
            Command.Parameters.Add(Last);
            Command.Parameters.Add(AcquisitionDateTime);
            Command.Parameters.Add(UnderlyingNetPrice);
            Command.Parameters.Add(OpenInterest);
            Command.Parameters.Add(ImpliedVolatility);
            Command.Parameters.Add(Delta);
            Command.Parameters.Add(Theta);
            Command.Parameters.Add(Vega);
            Command.Parameters.Add(Rho);
            Command.Parameters.Add(Gamma);
            Command.Parameters.Add(Vanna);
            Command.Parameters.Add(Charm);
            Command.Parameters.Add(Speed);
            Command.Parameters.Add(Zomma);
            Command.Parameters.Add(Color);
            Command.Parameters.Add(Veta);
            Command.Parameters.Add(Vomma);
            Command.Parameters.Add(Ultima);
            Command.Parameters.Add(DeltaPercent);
            Command.Parameters.Add(ThetaPercent);
            Command.Parameters.Add(VegaPercent);
            Command.Parameters.Add(RhoPercent);
            Command.Parameters.Add(GammaPercent);
            Command.Parameters.Add(BaseVolatility);
            Command.Parameters.Add(Volume);
        }
        #endregion Public Constructors

        #region Public Methods
        /// <summary>
        /// Setting Command to null after disposal makes any later Execute a no-op rather than a
        /// call on a disposed command.
        /// </summary>
        public void Dispose() {
            ((Component)Command)?.Dispose();
            Command = null;
        }

        /// <summary>
        /// Runs the insert with whatever values the parameters currently hold; nothing is cleared
        /// afterwards, so two calls without changes write the same row twice, and the replace rule
        /// makes the second overwrite the first.
        /// </summary>
        public void Execute() {
            try {
                ((DbCommand)Command)?.ExecuteNonQuery();
            } catch (Exception ex) {
                // The exception is passed to the logger and not rethrown, so the caller gets no
                // signal that a row failed and will carry on with the next one.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
        #endregion Public Methods

        #region Private Fields
        /// <summary>
        /// Created once per instance in the constructor and owned by it; Dispose releases it.
        /// </summary>
        private SQLiteCommand Command { get; set; }
        /// <summary>
        /// Holds the generated SQL text, which the constructor uses to create Command and which
        /// stays unset when the connection is null.
        /// </summary>
        private readonly string m_insertSql;
        #endregion Private Fields
    }
}
