// The editor's localized texts (Resources.Localization): the resource is not in the source, so the
// texts are empty.
namespace jallaLix.Resources
{
    internal static class Localization
    {
        internal static string Warning => "";
        internal static string Ok => "";
        internal static string Cancel => "";
        internal static string SystemReady => "";
    }
}
