using System.Drawing;
using calneVo;

namespace StrategyPanels
{
    // Proxy member of the strategy dividends panel StrategyEditorControl (StrategyEditorControl.cs, ctlStrategy.Static.cs; not static); only the called member.
    internal sealed partial class StrategyEditorControl
    {
        // The colour's luminance, the value frmStrategySettings reads through Luminance() for the same light/dark choice.
        internal static int GetLuminance(Color color)
        {
            return color.Luminance();
        }
    }
}
