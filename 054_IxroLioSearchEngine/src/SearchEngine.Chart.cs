using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DataFeed;
using calneVo;
using beeHistoricalData;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using SymbolManagerConnector2;

namespace IxroLio.Search.Engine
{
    /// <summary>
    /// Moved here from SearchEngine.StrategySetup.cs: ClearCurrentStrategy, which nothing calls, clears a chart synchronizer that
    /// StrategyContext does not have.
    /// </summary>
    public partial class SearchEngine : IDisposable
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected virtual void ClearCurrentStrategy()
        {
            m_dummyStrategy?.ChartSynchronizer.ClearPositionsCache();
        }
    }
}
