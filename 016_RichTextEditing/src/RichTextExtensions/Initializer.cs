// Missing class of this part: the resource hook its static constructors call; the embedded resources it served are not in the source.
namespace RichTextExtensions
{
    internal static class Initializer
    {
        internal static void Ⴓ()
        {
        }
    }
}
