/*
 * Looks up a price for a symbol in a SQLite database through the class's shared connection, and
 * sets up the class's static delimiter and trim characters. GetSettlementPrice splits the symbol
 * into two parts, checks that the connection is open, then queries end-of-day fair values and
 * falls back to the newest end-of-day settlement. A nested row type exposes an Amount that passes
 * straight through to a wrapped field.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using DataFeed;
using calneVo;

namespace DataImport
{
    internal sealed partial class FileImporter : IDisposable
    {
        /// <summary>
        /// Runs once, before FileImporter is first used, filling the shared Delimiters and
        /// TrimChars arrays with one character each.
        /// </summary>
        static FileImporter()
        {
            Delimiters = new char[] { ';' };
            TrimChars = new char[] { '~' };
        }

        /// <summary>
        /// Returns the Fair Value for a given symbol. If the
        /// Fair Value is not found returns the last settlement from the
        /// settlements table. If neither are found, returns NaN.
        /// </summary>
        /// <param name="symbol">The symbol to be checked.</param>
        private double GetSettlementPrice( SymbolSelection symbol )
        {
            // Each guard returns NaN instead of throwing, so callers must test the result with
            // double.IsNaN, because NaN never compares equal to anything, itself included.
            if( symbol == null )
                return double.NaN;
            if( String.IsNullOrEmpty( symbol.Symbol ) )
                return double.NaN;
            String productName;
            String product;
            OblaRel.OblaRel.ExtractSymbol( symbol.Symbol,
                out productName, out product );
            if( String.IsNullOrEmpty( productName ) )
                return double.NaN;
            if( String.IsNullOrEmpty( product ) )
                return double.NaN;
            if( connection == null )
                return double.NaN;
            if( connection.State != ConnectionState.Open )
                return double.NaN;

            // The out value productName is matched against SYMBOLPRODUCT and product against
            // SYMBOLNAME, in both this query and the settlement query.
            const string fvCmdTxt =
"SELECT VALUE FROM EODFAIRVALUES WHERE " +
"SYMBOLPRODUCT = :productName AND SYMBOLNAME = :product LIMIT 1;";

            using( var fvCmd = new SQLiteCommand( fvCmdTxt, connection ) )
            {
                fvCmd.Parameters.Add(
                    new SQLiteParameter( ":productName", DbType.String ) { Value = productName } );
                fvCmd.Parameters.Add(
                    new SQLiteParameter( ":product", DbType.String ) { Value = product } );
                using( var reader = fvCmd.ExecuteReader() )
                {
                    // A missing row and a NULL VALUE both fall through to the settlement query
                    // instead of returning NaN.
                    if( reader.Read() )
                    {
                        if( reader.IsDBNull( 0 ) == false )
                            return reader.GetDouble( 0 );
                    }
                }
            }

            // Sorting by SETTLEMENTDATE descending with LIMIT 1 picks only the latest settlement
            // for the pair.
            const string stCmdTxt =
@"SELECT SETTLEMENT FROM EODSETTLEMENTS " +
@"WHERE SYMBOLPRODUCT = :productName AND SYMBOLNAME = :product " +
@"ORDER BY SETTLEMENTDATE DESC LIMIT 1;";

            using( var stCmd = new SQLiteCommand( stCmdTxt, connection ) )
            {
                stCmd.Parameters.Add(
                    new SQLiteParameter( ":productName",
                        DbType.String ) { Value = productName } );
                stCmd.Parameters.Add(
                    new SQLiteParameter( ":product",
                        DbType.String ) { Value = product } );
                using( var reader = stCmd.ExecuteReader() )
                {
                    if( reader.Read() == false )
                        return double.NaN;
                    if( reader.IsDBNull( 0 ) )
                        return double.NaN;
                    return reader.GetDouble( 0 );
                }

            }

        }

        private sealed class OptionCalcRow : DataFeed.OptionChainElement
        {
            private StrategyOrderEditor.Amount data;

            /// <summary>
            /// Reads and writes go directly to data.Value, with no checks or conversion.
            /// </summary>
            public double Amount
            {
                get { return data.Value; }
                set { data.Value = value; }
            }
        }
    }
}
