// calneVo's localized texts (Localization), the member 047's what-if control reads: the resource is
// not in the source, so the text is empty.
namespace calneVo
{
    public static partial class Localization
    {
        public static string NAME => "";
    }
}
