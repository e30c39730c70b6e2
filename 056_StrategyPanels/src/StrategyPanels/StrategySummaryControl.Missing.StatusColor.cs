// The colour proxy the flatten dialog SecuritySelectionForm takes its
// negative-quantity colour from. The table that gives its colour is not in the source, so it gives no colour, as the other
// colour proxies of this part (FuturesOptionsWarningForm.PickStatusColor, StrategyEditorControl.PickColor). The trailing keys
// are obfuscation and are ignored.
using System.Drawing;

namespace StrategyPanels
{
    partial class StrategySummaryControl
    {
        internal static Color GetStatusColor(char key1, int key2)
        {
            return Color.Empty;
        }
    }
}
