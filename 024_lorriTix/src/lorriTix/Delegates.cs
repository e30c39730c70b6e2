using System;
using System.Collections.Generic;
using DataFeed;

namespace lorriTix
{
    // Delegate types that the events and handlers of these classes name and that no file holds;
    // each signature is the one its Fire method or invoker passes.
    public partial class CointegrationPair
    {
        public delegate void OnRedrawDelegate(CointegrationPair sender);

        public delegate void OnRealMarketUpdatedDelegate(CointegrationPair pair);
    }

    public partial class ctlCointegrationResult
    {
        public delegate void OnCalculateCompleteDelegate(ctlCointegrationResult sender);

        public delegate void OnCreateViewDelegate(CointegrationPair pair, TCointergationView view, SpreadViewTemplate template, Guid id);

        public delegate void OnRemovePairDelegate(CointegrationPair pair);

        public delegate void OnAddPairsToMonitorDelegate(List<CointegrationPair> pairs);

        public delegate void OnFiltersSaveDelegate(ctlCointegrationResult sender);

        public delegate void OnOpenAlertsSettingsDelegate(ctlCointegrationResult sender);

        public delegate void OnCreateChartDelegate(ChartSelection selection);

        public delegate void OnAddToWatchlistDelegate(ChartSelection selection);
    }

    public partial class Filters
    {
        public delegate void OnFilteredDelegate(List<CointegrationPair> filteredRows);
    }
}
