// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
// A colour proxy whose keys select different colours at its call sites: the keys can't be pinned, so it returns Color.Empty.
namespace lorriTix.Resources.Forms
{
    internal sealed partial class FrmRealMarketSettingsHeaders
    {
        internal static System.Drawing.Color PickColor(char key1, char key2)
        {
            return System.Drawing.Color.Empty;
        }
    }
}
