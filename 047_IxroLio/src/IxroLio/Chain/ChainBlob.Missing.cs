// Members the chain controls (ctlChain.FullRedraw/.Redraw, ctlComparison.Construction/.WorkingStrategies/.StrategyLoading/.QuickComparison) call and no
// file holds, from their calls. Texts of resource and settings tables that are not in the source return no text.
using System;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;

namespace IxroLio.Chain.Properties
{
    internal sealed partial class Resources
    {
        // The resource file is not in the source: no text.
        internal static string MethodName => "";
    }

    // The settings file with the comparison's texts is not in the source: no text.
    internal sealed class Settings
    {
        internal static Settings Default { get; } = new Settings();

        internal string LoadStrategies => "";
        internal string StrategyLoadingError => "";
        internal string StrategyLoadingErrorMessage => "";
    }
}

namespace IxroLio.Chain.Resources
{
    // The resource table is not in the source: no text.
    internal static class Strings
    {
        internal static string sample => "";
    }

    internal sealed partial class ctlComparison
    {
        internal static string ctlComparison_InitWorkingStrategy_Init => "";
    }
}

namespace IxroLio.Chain.Controls
{
    internal static class ColorGroupExtensions
    {
        // The colour group (back, text, selected back, selected text) ctlComparison's constructor makes from a palette
        // colour; no file holds it and nothing pins its colours: not pinned by any caller, so no group (every reader
        // of ColorGroups skips a missing one).
        internal static System.Drawing.Color[] Darker(this System.Drawing.Color color, double amount)
        {
            return null;
        }
    }

    // Runs an action at a given time on the delayed-actions thread (calneVo.DelayedActions).
    internal static class DelayedActionsController
    {
        internal static void Schedule(DateTime when, Action action)
        {
            calneVo.DelayedActions.AddAction((int)(when - DateTime.Now).TotalMilliseconds, action);
        }
    }

    public partial class ctlChain
    {
        // The simple chain view SetChainData hands the chain to instead of the grid. No file holds it and nothing
        // sets it: these bodies are not pinned by any caller; with none set the grid shows the chain.
        private SimpleChainView m_chainSimple;

        private bool ShowSimpleChain => m_chainSimple != null;

        private sealed class SimpleChainView
        {
            internal void UpdateOptionChain(Underlying u, OptionChain chain) { }
        }
    }
}

namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl
    {
        internal static void ApplyVolatilityOffset<T0, T1, T2>(T0 strategy, T1 symbol, OptionSeries series, double strike, DateTime expiry, T2 tradingClass, double offset, int key1, char key2) where T0 : StrategyContext where T1 : class where T2 : class
        {
            strategy.SetOptionVolatilityTheoreticalOffset(symbol as string, series, strike, expiry, tradingClass as string, offset);
        }
    }
}
