// The event delegate types of the chain controls (signatures from their Invoke sites and the handlers the
// callers attach: ctlChain.Properties/.Events/.EventFiring/.Redraw, ctlComparison.ChainCallbacks/.PayoffCommands/.StrategiesGrid, ctlWhatIf.VolatilitySurfaces, FrmExtendedChain).
using System;
using System.Collections.Generic;
using DataFeed;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain
    {
        public delegate void OnStrategyChangedDelegate(object sender, StrategyContext oldStrategy, StrategyContext newStrategy);

        public delegate Option OnAddOptionDelegate(Underlying underlying, string tradingClass, OptionSeries type, double strike, DateTime expiry);

        public delegate List<Trade> OnSetOptionQuantityDelegate(Option option, double quantity);

        public delegate void OnLegColorChangedDelegate(Option option);

        public delegate void OnEditOptionVolatilityAdjustmentDelegate(object sender, string column, OptionSeries series, double strike, DateTime expiry, string columnHeader, double value);

        public delegate void OnGetDownloadStatusDelegate(object sender, ref bool isDownloading, ref string status, ref string statusTitle);
    }

    public partial class ctlComparison
    {
        public delegate void OnSelectComparisonStrategyDelegate(object sender, int strategyIndex);
    }
}
