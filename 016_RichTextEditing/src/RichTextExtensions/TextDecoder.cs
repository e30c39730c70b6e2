// Missing decoder of this part and the marker type its callers pass, written from their calls; the decoder's
// string table is not in the source.
namespace RichTextExtensions
{
    internal static class TextDecoder
    {
        internal static string ႥႰ(int id, int key, char a, char b) => "";
    }

    internal static class TypeHolder
    {
        internal sealed class Marker { }
    }
}
