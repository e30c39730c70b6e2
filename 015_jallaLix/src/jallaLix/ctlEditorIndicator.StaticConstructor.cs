/*
 * Sets up shared state for the indicator editor control when the type is first used. It registers
 * ScriptedIndicator's resource resolver, then fills the static indicatorColors table with eight
 * colors.
 */
using jallaLix.Resources.Indicators;
using System.Drawing;
using System.Windows.Forms;

namespace jallaLix
{
    public partial class ctlEditorIndicator : UserControl, IEditor
    {

        [System.Security.SecuritySafeCritical]
        static ctlEditorIndicator()
        {
            // Called first, so the resolver is registered before any MakeColor call below.
            ScriptedIndicator.RegisterResourceResolver();
            // Every instance of the control shares this one static array. The last two entries use
            // Color.FromArgb, which makes them fully opaque.
            indicatorColors = new Color[]
            {
                ScriptedIndicator.MakeColor(255, 153, 0, 742, 718),
                ScriptedIndicator.MakeColor(204, 255, 51, 161, 137),
                ScriptedIndicator.MakeColor(51, 204, 51, 437, 413),
                ScriptedIndicator.MakeColor(0, 204, 255, 377, 337),
                ScriptedIndicator.MakeColor(0, 102, 255, 86, 126),
                ScriptedIndicator.MakeColor(102, 0, 204, 972, 996),
                Color.FromArgb(255, 51, 153),
                Color.FromArgb(255, 0, 0)
            };
        }
    }
}
