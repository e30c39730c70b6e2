namespace PortfolioCharts
{
    // The fields the strategy part's pieces use and no file declares:
    // the super tooltip .16's designer creates and .2/.CellToolTips/.StrategyOpening show and hide, the strategy .CellToolTips remembers as shown, the toggle
    // .Redraw's partial redraw flips (.3 reads it), and a decoder-key type .CellToolTips takes (typeof; the key carries nothing).
    internal sealed partial class StrategyPartControl
    {
        private DevComponents.DotNetBar.SuperTooltip superTooltip;
        private readonly System.Runtime.CompilerServices.StrongBox<SuspendedStrategyPair> selectedStrategy = new System.Runtime.CompilerServices.StrongBox<SuspendedStrategyPair>();
        private bool isReady;

        internal sealed partial class WorkflowGridPanel
        {
            internal sealed class ConditionHolder2 { }
        }
    }
}
