using System.Drawing;

namespace IxroLio.UI.Properties
{
    // The part's named resources: the resource table is not in the source, so each gives no object.
    internal static class Resources
    {
        internal static Bitmap LocalizedBitmap()
        {
            return null;
        }
    }
}
