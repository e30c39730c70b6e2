// The colour proxy the flatten dialog SecuritySelectionForm takes its
// positive and negative colours from on a light canvas. The table that gives its colour is not in the source, so it gives no
// colour, as the other colour proxies of this part (FuturesOptionsWarningForm.PickStatusColor, StrategyEditorControl.PickColor).
// The trailing keys are obfuscation and are ignored.
using System.Drawing;

namespace StrategyPanels
{
    partial class StrategySettingsPanel
    {
        internal static Color PickColor(int key1, char key2)
        {
            return Color.Empty;
        }
    }
}
