/*
 * Polls cached prices for a set of futures selections until every one holds a valid Tick price or
 * the timeout passes, sleeping 200 ms between rounds. On timeout each selection still lacking a
 * valid price is appended to the caller's list, and the method still returns true; false comes
 * only from null inputs or a caught exception.
 */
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

#pragma warning disable 1591

namespace IxroLio.Search.Engine
{
    public partial class SearchEngine : IDisposable
    {
        /// <summary>
        /// The invalid list may be passed in as null and is created only on timeout; entries
        /// already in it are kept, not cleared.
        /// </summary>
        protected virtual bool WaitForFuturesPrices( IDataFeed df, IList<SymbolSelection> symbols, ref List<SymbolSelection> invalidFutures )
        {
            try
            {
                if ( df == null ) return false;
                if ( symbols == null ) return false;

                // no futures to wait for
                if ( symbols.Count < 1 ) return true;

                int start = SearchResultsUserDefinedLimits.GetTickCount( 980, 998 );
                while ( true )
                {
                    // The first selection without a valid price breaks the inner loop, so the rest
                    // of that round is skipped.
                    bool allValid = true;
                    foreach ( var s in symbols )
                    {
                        var price = SearchResultStrategyInfo.GetCacheDataByKey<SymbolSelection>( s, 195, '\u008B' );
                        allValid &= price is Tick;
                        if ( !allValid )
                            break;
                        double d = SearchStrategyAdminParameters.ႰႣ<Tick>( (Tick)price, 577, 579 );
                        allValid &= SearchResultsUserDefinedLimits.IsValidPrice( d, 980, 921 );
                        if ( !allValid )
                            break;
                    }
                    if ( allValid )
                        break;
                    // The start count is taken once before the loop, so the limit covers all
                    // rounds together.
                    if ( SearchResultsUserDefinedLimits.GetTickCount( 30, 44 ) - start > 10000 ) // 10 sec
                    {
                        if ( invalidFutures == null ) invalidFutures = new List<SymbolSelection>();

                        // The cache is read again here, so a price that arrived after the last
                        // round is not reported as invalid.
                        foreach ( var s in symbols )
                        {
                            var price = SearchResultStrategyInfo.GetCacheDataByKey<SymbolSelection>( s, 841, '́' );
                            if ( !(price is Tick) )
                                invalidFutures.Add( s );
                            else if ( !SearchResultsUserDefinedLimits.IsValidPrice( SearchStrategyAdminParameters.ႰႣ<Tick>( (Tick)price, 751, 749 ), 251, 182 ) )
                                invalidFutures.Add( s );
                        }

                        break;
                    }
                    System.Threading.Thread.Sleep( 200 );
                }
                // True covers both success and timeout; callers must check the invalid list to
                // tell them apart.
                return true;
            }
            catch ( Exception exc )
            {
                // After a logged exception the invalid list may be partly filled.
                Logger.Iceberg.Error( exc );

                return false;
            }
        }

    }
}
