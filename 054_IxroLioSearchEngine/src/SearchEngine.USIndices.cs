using System;
using IxroLio.UI;
using zalneBex;
using System.Threading.Tasks;
using System.Dynamic;
using System.Linq;
using SymbolManagerConnector2;
using calneVo;
using beeTheoreticals;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Underlyings;
using elbeRen;
using beeUserFunctionManager;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using System.Collections.Generic;
using System.Collections.Concurrent;
using renlaVel;
using beeHistoricalData;
using EasyScript;
using System.Threading;
using System.Windows;
using System.Data;
using System.Data.SQLite;
using System.IO.Compression;

namespace IxroLio.Search.Engine
{
    /// <summary>
    /// Moved here from SearchEngine.FuturesPrices.cs: another version of SaveChainToDB, which stores US index regression rows
    /// (USStockIndex, OptionModelAdmin, MetricType: in no file) instead of the chain the search reads back.
    /// </summary>
    public partial class SearchEngine : IDisposable
    {
        protected virtual void SaveChainToDB( Underlying underlying )
        {
            if ( underlying == null ) return;
            if ( db == null ) return;
            // Nothing is saved unless the connection is already open; the method never opens it
            // itself.
            if ( db.State != ConnectionState.Open ) return;

            if ( SearchEnginePreview.ႨႰ<Underlying>( underlying, 'Ú', '\u009E' ) == null )
                return;

            SQLiteTransaction sqlTran = db.BeginTransaction();
            try
            {
                // Old rows for this underlying are deleted inside the same transaction as the
                // inserts, so a failure or timeout leaves the previous rows in place.
                using ( SQLiteCommand command = new SQLiteCommand( "DELETE FROM usindices WHERE underlyingSymbol = @Symbol", db ) )
                {
                    SQLiteParameterCollection paramCollection = command.Parameters;
                    var p = new SQLiteParameter( "@Symbol" );
                    p.DbType = System.Data.DbType.String;
                    p.Value = SearchResultLeg.Ⴜ<SymbolSelection>( Extensions.Ⴍ<Security>( underlying, 168, '\u008D' ), 677, 689 );
                    paramCollection.Add( p );

                    command.ExecuteNonQuery();
                }

                // The chain is copied to a list first so Parallel.ForEach iterates a snapshot
                // rather than the live chain.
                List<OptionChainElement> chain = underlying.OptionsChain.GetElementsAsList(); // copy of the list so no locks needed later

                DateTime cx = DateTime.Now;
                Parallel.ForEach( chain, ochain =>
                {
                    // Each element checks the elapsed time since the start of the save; after 300
                    // seconds it throws, Parallel.ForEach surfaces this as an AggregateException,
                    // and the catch below rolls back all rows, including the delete.
                    if ( ( DateTime.Now - cx ).Duration() > TimeSpan.FromSeconds( 300 ) )
                    {
                        throw new TimeoutException( $"{SearchResultLeg.Ⴜ<SymbolSelection>( Extensions.Ⴍ<Security>( underlying, 168, '\u008D' ), 677, 689 )}: RefreshUSIndices: save timeout" );
                    }
                    // For every chain element, each USStockIndex is paired with every Security
                    // among the tradables, so the row count is elements × indices × securities.
                    foreach ( var us in underlying.Tradables )
                    {
                        if ( !( us is USStockIndex ) )
                            continue;

                        var usIndex = us as USStockIndex;
                        foreach ( SymbolSelection ut in underlying.Tradables )
                        {
                            if ( !( ut is Security ) )
                                continue;

                            double alpha, beta, r2, coeff;

                            double MAPE = OptionModelAdmin.Ⴜ<USStockIndex, OptionChainElement>( usIndex, ochain,
                                out alpha, out beta, out r2, out coeff, SearchResultLeg.Ⴜ<SymbolSelection>( Extensions.Ⴍ<Security>( underlying, 168, '\u008D' ), 677, 689 ), underlying.ႼႥ<Security>( '͗', 813 ), MetricType.MetricTypeMAPE, PriceType.TickPrice, 800, (int)PriceOptionThreshold.ThresholdAsk );

                            // The same fit is run twice, once for MAPE and once for MAE; alpha,
                            // beta, r2 and coeff are overwritten by the second call and not
                            // stored.
                            double MAE = OptionModelAdmin.Ⴜ<USStockIndex, OptionChainElement>( usIndex, ochain,
                                out alpha, out beta, out r2, out coeff, SearchResultLeg.Ⴜ<SymbolSelection>( Extensions.Ⴍ<Security>( underlying, 168, '\u008D' ), 677, 689 ), underlying.ႼႥ<Security>( '͗', 813 ), MetricType.MetricTypeMAE, PriceType.TickPrice, 800, (int)PriceOptionThreshold.ThresholdAsk );

                            String sql = @"insert into 
                                usindices(underlyingSymbol,indexSymbol,tickerSymbol,MAPE,MAE) 
                                values(@underlyingSymbol, @indexSymbol, @tickerSymbol, @MAPE,@MAE);";

                            // Commands are created on the shared connection from several parallel
                            // workers; they join the open transaction because it is bound to this
                            // connection.
                            using ( SQLiteCommand command = new SQLiteCommand( sql, db ) )
                            {
                                SQLiteParameterCollection paramCollection = command.Parameters;

                                var p0 = new SQLiteParameter( "@underlyingSymbol" );
                                p0.DbType = System.Data.DbType.String;
                                p0.Value = SearchResultLeg.Ⴜ<SymbolSelection>( Extensions.Ⴍ<Security>( underlying, 168, '\u008D' ), 677, 689 );
                                paramCollection.Add( p0 );

                                var p1 = new SQLiteParameter( "@indexSymbol" );
                                p1.DbType = System.Data.DbType.String;
                                p1.Value = SearchResultLeg.Ⴜ<SymbolSelection>( Extensions.Ⴍ<Security>( usIndex, 168, '\u008D' ), 677, 689 );
                                paramCollection.Add( p1 );

                                var p2 = new SQLiteParameter( "@tickerSymbol" );
                                p2.DbType = System.Data.DbType.String;
                                p2.Value = SearchResultLeg.Ⴜ<SymbolSelection>( Extensions.Ⴍ<Security>( (Security)ut, 168, '\u008D' ), 677, 689 );
                                paramCollection.Add( p2 );

                                var p3 = new SQLiteParameter( "@MAPE" );
                                p3.DbType = System.Data.DbType.Double;
                                p3.Value = MAPE;
                                paramCollection.Add( p3 );

                                var p4 = new SQLiteParameter( "@MAE" );
                                p4.DbType = System.Data.DbType.Double;
                                p4.Value = MAE;
                                paramCollection.Add( p4 );

                                command.ExecuteNonQuery();
                            }
                        }
                    }
                } );

                // Commit only runs after every parallel insert has finished, so either all rows
                // for the underlying are replaced or none are.
                sqlTran.Commit();
            }
            catch ( Exception e )
            {
                // Rollback undoes both the delete and any inserts, and the exception is only
                // logged, so callers cannot tell the save failed.
                sqlTran.Rollback();
                Logger.Iceberg.Error( e );
            }
        }
    }
}
