using System.Drawing;

namespace IxroLio.Search.UI.DesignControls
{
    // Key-switched colour proxies whose cases are in no file: the keys name colours the source does not hold, so no colour is given.
    internal partial class CtlDesigner
    {
        internal static Color PickColor(int key1, int key2) => Color.Empty;

        internal static Color GetStateColor(int key1, int key2) => Color.Empty;
    }
}
