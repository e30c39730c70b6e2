using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmSelectOptions
    {
        internal static Underlying GetStrategyUnderlying<T0>(T0 context, char key1, int key2) where T0 : StrategyContext
        {
            return context.MainUnderlying;
        }
    }
}
