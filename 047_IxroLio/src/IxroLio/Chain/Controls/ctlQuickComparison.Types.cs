using System;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.WhatIf;

namespace IxroLio.Chain.Controls
{
    public partial class ctlQuickComparison
    {
        /// <summary>Raised with the security a what-if edit changes and the action that books it.</summary>
        public delegate void ComparisonCallback(Security security, Action apply);

        /// <summary>State of a what-if comparison (ctlWhatIf keeps its strategy, settings and snapshots here).</summary>
        internal sealed class ComparisonState
        {
            internal StrategyContext Context;
            internal WhatIfSettings Settings;
            internal WhatIfPlanItemSnapshots Snapshots;
            internal EventHandler Handler;
            internal bool IsEnabled;
            internal bool IsVisible;
        }
    }
}
