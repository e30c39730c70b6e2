using galdaLio.Options;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegsSnapshot
    {
        internal static bool IsHidden(Option option, int key1, int key2)
        {
            return option.Hidden;
        }

        // An option the strategy already shows is not added again (as frmSelectOptions' add handler does).
        internal static bool CanAddOption(Option option, int key1, int key2)
        {
            return option.Hidden;
        }

        internal static void SetBackColor<T0>(T0 control, System.Drawing.Color color, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            control.BackColor = color;
        }
    }
}
