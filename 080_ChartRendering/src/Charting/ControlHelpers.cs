/*
 * Holds a PriceHelpers reference and returns a control's parent, which is null for a top-level
 * control.
 */
using System.Windows.Forms;

namespace Charting
{
    internal sealed class ControlHelpers
    {
        public PriceHelpers Helpers;

        [System.Security.SecuritySafeCritical]
        internal static Control GetParentControl<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Parent;
        }
    }
}
