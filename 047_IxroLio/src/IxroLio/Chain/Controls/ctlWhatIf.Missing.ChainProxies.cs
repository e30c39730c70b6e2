// Members ctlWhatIf's pieces call and no file holds, from their callers and
// twins: the proxies it names on the chain classes, and the payoff label text its constructor
// hands the payoff chart.
using System;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using PrinoTec.EasyScript;

namespace IxroLio.Chain.Controls
{
    internal static partial class ChainHelpers
    {
        // The theoretical volatility of one option of the underlying at a date (ctlWhatIf.ChainVolatility takes
        // the typed volatility's offset from it; ctlWhatIf.OptionCalculation prices the option with it).
        internal static double CalculateOptionVolatility<T0, T1>(T0 underlying, OptionSeries series, T1 tradingClass, DateTime expiry, DateTime analysisDate, double strike, int key, int salt) where T0 : Underlying where T1 : class
        {
            return underlying.GetOptionVolatility(series, (string)(object)tradingClass, expiry, analysisDate, strike);
        }
    }

    public partial class WhatIfSettings
    {
        // Set on the context before its what-if copy is saved, cleared after, and set on the copy
        // loaded back (as 061's ImpliedVolatilityChart2 marks its strategy's settings WhatIf).
        internal static void SetVerifyingBackup(StrategySettings settings, bool value)
        {
            settings.WHATIF = value;
        }
    }

    public partial class ctlQuickComparison
    {
        internal static void CreateMergedSurfaces<T0>(T0 surfaces, int key, char salt) where T0 : TheoreticalSurfacesCollection
        {
            surfaces.CreatedMergedSurfaces();
        }

        // The merged surface of the underlying's surfaces for the series (call, else put).
        internal static TheoreticalSurface GetMergedSurface<T0>(T0 underlying, OptionSeries series, int key, int salt) where T0 : Underlying
        {
            TheoreticalSurfacesCollection surfaces = underlying.VolatilitySurfaces;
            if (surfaces == null)
            {
                return null;
            }
            return series == OptionSeries.CALL ? surfaces.MergedCall : surfaces.MergedPut;
        }
    }

    // The payoff chart's label texts: the resource table is not in the source, so no text.
    internal static class PayoffLabels
    {
        internal static string What_if => "";
    }
}

namespace IxroLio.Chain.Forms
{
    internal sealed partial class frmQuickComparison
    {
        internal static object GetHistoricalBars(Underlying underlying)
        {
            return underlying.HistoricalData;
        }

        // A price set for the symbol, on its tick grid.
        internal static double ConvertUnderlyingPrice<T0>(T0 symbol, double price, int key, int salt) where T0 : SymbolSelection
        {
            return symbol.RoundTick(price);
        }
    }
}

namespace IxroLio.Chain.Resources
{
    internal sealed partial class ctlChain
    {
        internal static object CalculateHistoricalVolatility(TaSdkField source, int periods, int barHistory, double standardDeviations)
        {
            return TechnicalAnalysis.HistoricalVolatility(source, periods, barHistory, standardDeviations);
        }
    }
}

namespace OptionChainGrid
{
    public partial class WhatIfPlannerForm
    {
        internal static object CalculatePriceRoc(TaSdkField source, int periods)
        {
            return TechnicalAnalysis.PriceROC(source, periods);
        }
    }

    internal sealed partial class PropertyGridCell
    {
        // ctlWhatIf keeps using the context after this call (it suspends it, hooks its trade
        // events, saves it): the context's live updates are stopped, as SetStrategy stops the
        // copy it loads.
        internal static void StopAndDisposeContext(StrategyContext context)
        {
            context.StopRealTime();
        }

        internal static void StopAndDisposeContext<T0>(T0 context, char key, char salt) where T0 : StrategyContext
        {
            context.StopRealTime();
        }
    }
}
