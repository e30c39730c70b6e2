namespace PortfolioCharts
{
    // The decoder-key types the portfolio window's files take (typeof) on
    // AlertsPartControl, whose pieces are another version of StrategyPartControl and stay out; they carry nothing.
    internal sealed partial class AlertsPartControl
    {
        internal sealed class CellActionHandler { }
        internal sealed class CellElement { }
        internal sealed class ColumnLayoutCache { }
        internal sealed class LambdaCache { }

        internal sealed partial class AlertGridPanel
        {
            internal sealed class AlertItemContext { }
            internal sealed class ItemHolder3 { }
            internal sealed class ItemHolder5 { }
            internal sealed class ItemHolder11 { }
            internal sealed class ItemHolder13 { }
            internal sealed class ItemHolder14 { }
        }
    }
}
