using System;

namespace IxroLio.Portfolio.Views
{
    /// <summary>String decoder proxy the obfuscated files call; the decoder's table is not in the source, so it gives no text.</summary>
    public partial class ctlViewHistoryMesh
    {
        internal static string ResolveCachedText(int length, int index, Type key)
        {
            return string.Empty;
        }
    }
}
