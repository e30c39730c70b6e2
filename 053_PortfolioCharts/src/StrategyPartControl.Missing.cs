namespace PortfolioCharts
{
    // The fields the strategy part's pieces use and no file declares:
    // the super tooltip .16's designer creates and .2/.5/.10 show and hide, the strategy .5 remembers as shown, the toggle
    // .7's partial redraw flips (.3 reads it), and a decoder-key type .5 takes (typeof; the key carries nothing).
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
