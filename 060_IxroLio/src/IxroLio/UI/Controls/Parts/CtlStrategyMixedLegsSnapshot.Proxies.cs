using galdaLio.Options;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegsSnapshot
    {
        /// <summary>The strategy's main underlying.</summary>
        internal static galdaLio.Underlyings.Underlying GetStrategyUnderlying(galdaLio.Strategies.StrategyContext strategy, int key1, char key2)
        {
            return strategy.MainUnderlying;
        }

        internal static bool IsHidden(Option option, int key1, int key2)
        {
            return option.Hidden;
        }

        // An option the strategy already shows is not added again (as frmSelectOptions' add handler does).
        internal static bool CanAddOption(Option option, int key1, int key2)
        {
            return option.Hidden;
        }
    }
}
