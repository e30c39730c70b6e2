using System.Drawing;
using calneVo;

namespace IxroLio.UI.Resources
{
    // Holds proxy wrappers of this part that no file of the tree declares. The string table DecodeString reads is not in
    // the source, so it gives no text.
    internal static partial class ctlEditUnderlyingOtherSettings
    {
        internal static string DecodeString(int id, long key1, int key2, int key3)
        {
            return "";
        }

        internal static string Ⴈ(int id, long key1, int key2, int key3)
        {
            return "";
        }

        internal static int GetColorLuminance(Color color, int key1, int key2)
        {
            return color.Luminance();
        }

        internal static void SetExpandButtonType(DevComponents.DotNetBar.SuperGrid.SuperGridControl grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType type, int key1, int key2)
        {
            grid.ExpandButtonType = type;
        }

        // key1 XOR key2 is 122, as at every call of this class's CanTrade, IsTradable and IsOrderable (the same
        // security check under other names): the security can be traded.
        internal static bool GetCanTrade<T0>(T0 security, int key1, char key2) where T0 : galdaLio.Security
        {
            return security.CanTrade;
        }
    }
}
