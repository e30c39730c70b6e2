// Proxy members of StrategySettingsForm that ctlStrategy and its pieces call and
// no file holds. The show proxy's keys are pinned by its callers: the key XOR 24 shows a form just created, 25 brings an
// existing one forward (ctlStrategy.WindowCommands: "a second request brings the existing one forward").
using System.ComponentModel;
using System.Windows.Forms;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsForm
    {
        internal static void ShowAndFocus<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            switch (key1 ^ key2)
            {
                case 24:
                    control.Show();
                    break;
                case 25:
                    control.BringToFront();
                    break;
            }
        }

        internal static void SetCancelled<T0>(T0 e, bool value, int key1, char key2) where T0 : CancelEventArgs
        {
            e.Cancel = value;
        }
    }
}
