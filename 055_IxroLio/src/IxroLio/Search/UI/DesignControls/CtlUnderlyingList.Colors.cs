using System.Windows.Forms;

namespace IxroLio.Search.UI.DesignControls
{
    // Moved here from CtlUnderlyingList.6.cs (left out), so that the built designers can call it.
    public partial class CtlUnderlyingList : UserControl
    {
        /// <summary>
        /// Returns Color.Transparent whatever the keys are.
        /// </summary>
        internal static System.Drawing.Color ResolveTransparentColor(short key1, short key2)
        {
            return System.Drawing.Color.Transparent;
        }
    }
}
