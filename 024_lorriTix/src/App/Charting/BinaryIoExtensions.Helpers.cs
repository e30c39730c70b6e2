// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
// A colour proxy whose keys select different colours at its call sites (SpreadViewTemplate.cs:327 picks one of two by brightness): the keys can't be pinned, so it returns Color.Empty.
namespace App.Charting;

internal static partial class BinaryIoExtensions
{
    internal static System.Drawing.Color GetAlertColor(int key1, char key2)
    {
        return System.Drawing.Color.Empty;
    }
}
