using DevComponents.DotNetBar;
using IxroLio.UI;

namespace IxroLio.StrategyEvolution
{
    public partial class ctlStrategyEvolutionSegment : AbstractPartControl
    {
        [System.Security.SecuritySafeCritical]
        internal static Bars GetBars<T0>(T0 manager, short selector1, char selector2) where T0 : DotNetBarManager
        {
            if ((selector1 ^ selector2) == 101)
            {
                return manager.Bars;
            }
            return null;
        }
    }
}
