// Missing decoders of this part, written from their callers; their string tables are not in the source.
namespace RichTextControls
{
    internal static class NameResolver
    {
        internal static string ႤႰ(int id, object owner, int a, int b) => "";
    }

    internal static class WindowClassNames
    {
        internal static string ႤႠ(global::System.Type owner, int id, object state, int a) => "";
    }
}
