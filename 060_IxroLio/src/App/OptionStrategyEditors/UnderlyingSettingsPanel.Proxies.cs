using System.Windows.Forms;
using galdaLio.Underlyings;

namespace App.OptionStrategyEditors
{
    internal sealed partial class UnderlyingSettingsPanel : UserControl
    {
        internal static object GetOptionChain(Underlying underlying)
        {
            return underlying.OptionsChain;
        }
    }
}
