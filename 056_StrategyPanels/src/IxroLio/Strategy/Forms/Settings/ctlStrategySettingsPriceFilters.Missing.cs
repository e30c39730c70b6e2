// The proxy the basket's price-type menu (ctlBasket.OpenPositions) checks its commands with:
// the command's Checked, as the plain line beside the calls sets it. The trailing keys are obfuscation and are ignored.
using Nevron.UI.WinForm.Controls;

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class ctlStrategySettingsPriceFilters
    {
        internal static void SetCommandChecked<T0>(T0 command, bool value, char key1, int key2) where T0 : NCommand
        {
            command.Checked = value;
        }
    }
}
