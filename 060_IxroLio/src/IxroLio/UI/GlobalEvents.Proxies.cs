namespace IxroLio.UI
{
    // String decoder: the table it reads is not in the source, so it returns no text.
    public static partial class GlobalEvents
    {
        internal static string Ⴈ(object key1, int id, int key2)
        {
            return "";
        }
    }
}
