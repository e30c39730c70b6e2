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

        internal static void SetInputValue<T0>(T0 input, double value, int key1, char key2) where T0 : DevComponents.Editors.DoubleInput
        {
            input.Value = value;
        }
    }
}
