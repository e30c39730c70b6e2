using System.Drawing;
using calneVo;

namespace StrategyPanels
{
    // Proxy holder that no file of the source holds (056's panels call it under this name); only the called member.
    internal static partial class StrategyEditorControl
    {
        // The colour's luminance, the value frmStrategySettings reads through Luminance() for the same light/dark choice.
        internal static int GetLuminance(Color color)
        {
            return color.Luminance();
        }
    }
}
