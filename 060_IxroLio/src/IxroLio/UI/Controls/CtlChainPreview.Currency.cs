using galdaLio.Underlyings;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlChainPreview
    {
        internal static string GetCurrencySymbol(Underlying underlying, char key1, int key2)
        {
            return underlying.CurrencySymbol;
        }
    }
}
