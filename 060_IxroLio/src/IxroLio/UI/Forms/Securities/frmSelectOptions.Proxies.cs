using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmSelectOptions
    {
        internal static Underlying GetUnderlying(StrategyContext strategy, char key1 = '\0', int key2 = 0)
        {
            return strategy.MainUnderlying;
        }
    }
}
