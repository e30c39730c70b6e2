using System;
using galdaLio.Options;
using galdaLio.Strategies;

namespace IxroLio.Tools
{
    // Proxy wrappers of ctlOptionEvaluator that its callers name and no file holds; the trailing arguments are obfuscation.
    public partial class ctlOptionEvaluator
    {
        /// <summary>Whether the option receives real-time prices (its feed subscription is on).</summary>
        internal static bool IsRealTimeActive<T0>(T0 option, char key1, int key2) where T0 : Option
        {
            return option.Connected;
        }

        internal static DateTime GetEvaluationDate(StrategyContext strategy, int key1, int key2)
        {
            return strategy.AnalysisDate;
        }
    }
}
