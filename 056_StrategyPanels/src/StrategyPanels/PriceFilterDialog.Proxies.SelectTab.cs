// More proxy members of PriceFilterDialog that ctlStrategy and its pieces call
// and no file holds, each what its name and arguments say: the tab selection, Guid's != operator (the stale-session
// check), a colour from its three components and the control's form (Control.FindForm).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace StrategyPanels
{
    internal sealed partial class PriceFilterDialog
    {
        internal static void SelectTab<T0, T1>(T0 tabControl, T1 tab, char key1, char key2) where T0 : SuperTabControl where T1 : SuperTabItem
        {
            tabControl.SelectedTab = tab;
        }

        internal static bool AreGuidsDifferent(Guid first, Guid second, char key1, char key2)
        {
            return first != second;
        }

        internal static Color MakeColor(int red, int green, int blue, int key1, char key2)
        {
            return Color.FromArgb(red, green, blue);
        }

        internal static ContainerControl FindParentForm(Control control, int key1, char key2)
        {
            return control.FindForm();
        }
    }
}
