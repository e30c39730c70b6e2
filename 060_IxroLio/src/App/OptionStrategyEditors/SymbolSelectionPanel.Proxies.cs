using System;
using galdaLio.Strategies;

namespace App.OptionStrategyEditors
{
    // Proxy wrappers of this part that no file of the tree declares (the class itself is not in the source).
    internal sealed partial class SymbolSelectionPanel
    {
        internal static DateTime GetAnalysisDate(StrategyContext strategy)
        {
            return strategy.AnalysisDate;
        }
    }
}
