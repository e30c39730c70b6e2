/*
 * Looks up a number for a selected option symbol through the class's SQLite connection, which must
 * already be open. GetPrice2 splits the symbol into a root and an expiry, then queries optiondata
 * rows for that pair with security 0, 1 and 2 in turn, and returns the first non-null value it
 * reads. Bad input, a closed connection or no usable row gives NaN.
 */
using System;
using DataFeed;
using System.Data.SQLite;
using System.Data.Common;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.IO.Compression;

namespace AccountsDetails
{
    internal sealed partial class FileImporter:IDisposable
    {
        /// <summary>
        /// Returns NaN instead of throwing on every failure, so callers must test the result with
        /// double.IsNaN.
        /// </summary>
        double GetPrice2(DataFeed.SymbolSelection sel)
        {
            if (sel == null)
                return double.NaN;

            if (string.IsNullOrEmpty(sel.Symbol))
                return double.NaN;

            if( connection == null)
                return double.NaN;
            
            // The connection is never opened here, so callers must open it before calling.
            if (connection.State != System.Data.ConnectionState.Open)
                return double.NaN;
            
                // Get the underlying symbol
            string root;
            string expiry;
            // Both outputs must be non-empty for any query to run.
            OblaRel.OblaRel.ExtractSymbol(sel.Symbol, out root, out expiry);

            if (string.IsNullOrEmpty(root))
                return double.NaN;

            if (string.IsNullOrEmpty(expiry))
                return double.NaN;


            // SELECT * returns the table's first column as index 0, so the value read depends on
            // the column order in optiondata.
            using (var r = new SQLiteCommand("SELECT * FROM optiondata WHERE security = 0 AND root = @root AND expiration = @expiry", connection))
            {
                r.Parameters.Add(new SQLiteParameter("@root", System.Data.DbType.String) { Value = root });
                r.Parameters.Add(new SQLiteParameter("@expiry", System.Data.DbType.String ) { Value = expiry });

                using (var dr = r.ExecuteReader())
                    if (dr != null)
                    {
                        // Only the first row is read, and with no ORDER BY, which matching row
                        // comes first is not fixed.
                        if (dr.Read() && !dr.IsDBNull(0))
                            return dr.GetDouble(0);

                        dr.Close();
                    }
            }

            using (var r = new SQLiteCommand("SELECT * FROM optiondata WHERE security = 1 AND root = @root AND expiration = @expiry", connection))
            {
                r.Parameters.Add(new SQLiteParameter("@root", System.Data.DbType.String) { Value = root });
                r.Parameters.Add(new SQLiteParameter("@expiry", System.Data.DbType.String) { Value = expiry });

                using (var dr = r.ExecuteReader())
                    if (dr != null)
                    {
                        if (dr.Read() && !dr.IsDBNull(0))
                            return dr.GetDouble(0);

                        dr.Close();
                    }
            }

            // This query names openint, so unlike the two above it returns that column.
            using (var r = new SQLiteCommand("SELECT openint FROM optiondata WHERE security = 2 AND root = @root AND expiration = @expiry", connection))
            {
                r.Parameters.Add(new SQLiteParameter("@root", System.Data.DbType.String) { Value = root });
                r.Parameters.Add(new SQLiteParameter("@expiry", System.Data.DbType.String) { Value = expiry });

                using (var dr = r.ExecuteReader())
                    if (dr != null )
                    {
                        if (dr.Read() && !dr.IsDBNull(0))
                            return dr.GetDouble(0);

                        dr.Close();
                    }
            }


            return double.NaN;
        }

        /// <summary>
        /// Adds a settable Price to OptionChainElement.
        /// </summary>
        internal sealed class ElementPrice : DataFeed.OptionChainElement
        {
            private double price;

            public double Price
            {
                get { return price; }
                set { price = value; }
            }

        }
    }
}
