// Members ctlWhatIf's pieces call and no file holds, from their callers:
// the closures its strategy hand-offs create (as ctlComparison.Nested's StrategyHolder and
// WorkingStrategyInitializer) and the proxies it names on the chain classes (as their twins
// in 027, 033 and 061).
using System;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using zalneBex;

namespace IxroLio.Chain.Controls
{
    public partial class ctlWhatIf
    {
        private sealed class DisposeStrategyClosure
        {
            public StrategyContext Strategy4;

            internal void Run()
            {
                Strategy4.Dispose();
            }
        }

        private sealed class CleanupStrategyClosure
        {
            public StrategyContext Strategy5;

            internal void Run()
            {
                Strategy5.Dispose();
            }
        }

        private sealed class ReleaseStrategyClosure
        {
            public StrategyContext Strategy6;

            internal void Run()
            {
                Strategy6.Dispose();
            }
        }

        private sealed class InitWorkingStrategyClosure
        {
            public ctlWhatIf Owner;

            public object Parameter;

            public string StrategyName;

            internal void Apply(int index)
            {
                Owner.InitWorkingStrategy(StrategyName, index, Owner.m_autoSuspend, Parameter);
            }
        }
    }
}

namespace IxroLio.Chain.Controls
{
    public partial class WhatIfSettings
    {
        // ctlWhatIf.ChainCallbacks hands the option itself: its theoretical quotation's price (as GetTheoreticalPrice on a quotation)
        internal static double GetTheoreticalPrice<T0>(T0 option, int key, int salt) where T0 : galdaLio.Options.Option
        {
            return option.TheoreticalQuote.Price;
        }
    }

    public partial class CtlSimpleChain
    {
        // ctlWhatIf.StrategyReloading puts one handler on both trade events; ctlWhatIf.OptionCalculation takes it off with two key pairs.
        internal static void UpdateTradeHandler<T0, T1>(T0 context, T1 handler, char key, char salt) where T0 : StrategyContext where T1 : Delegate
        {
            switch ((key ^ salt) - 120)
            {
                case 0:
                    context.OnAddTrade -= (Security.OnAddRemoveTradeDelegate)(object)handler;
                    break;
                case 1:
                    context.OnRemoveTrade -= (Security.OnAddRemoveTradeDelegate)(object)handler;
                    break;
            }
        }
    }
}

namespace IxroLio.Chain.Forms
{
    internal sealed partial class frmQuickComparison
    {
        internal static void WriteLog<T0, T1, T2>(T2 logger, T0 format, T1 argument, int key, char salt) where T0 : class where T2 : Logger
        {
            logger.InfoFormat((string)(object)format, argument);
        }

        internal static object FindUnderlying<T0>(T0 context, Guid id, int key, int salt) where T0 : StrategyContext
        {
            return context.FindSecurity(id);
        }

        internal static object GetRandomUnderlying(StrategyContext context, Guid id)
        {
            return context.FindSecurity(id);
        }

        internal static string GetTempStrategyFile()
        {
            return System.IO.Path.GetTempFileName();
        }
    }
}

namespace OptionChainGrid
{
    public partial class WhatIfPlannerForm
    {
        internal static TheoreticalSurface GetMergedSurface<T0>(T0 surfaces, char key, char salt) where T0 : TheoreticalSurfacesCollection
        {
            return surfaces.MergedCall;
        }
    }

    internal sealed partial class PropertyGridCell
    {
        internal static void CalculateSecurity<T0>(T0 security, DateTime date, bool flag, int key1, int key2) where T0 : Security
        {
            security.Calculate(date, flag);
        }
    }
}
