// Written: the state holder ComparisonRunner keeps in its 'state' field (StringTable.ComparisonRunState); no file holds it.
// Its fields are typed from their uses in ComparisonRunner.
internal static partial class StringTable
{
    internal sealed class ComparisonRunState
    {
        internal galdaLio.Strategies.StrategyContext Context;
        internal System.EventHandler Completed;
        internal System.Collections.Concurrent.ConcurrentDictionary<IxroLio.Volatility.Controls.Comparison.ComparisonVolatilityPeriods, double> PeriodResults;
        internal IxroLio.Volatility.Controls.Comparison.RunStatus Status;
        internal int Slot;
        internal bool IsRunning;
    }
}
