// calneVo's localized texts (Localization), which 033's GlobalWorkspace.cs reads: the resource is not in the source,
// so the texts are empty; only the members called.
namespace calneVo
{
    public static partial class Localization
    {
        public static string Workspaces => "";
        public static string Workspace => "";
        public static string Settings => "";
        public static string Strategy => "";
        public static string Open => "";
        public static string Continue => "";
        public static string CannotConnect => "";

        // A format text with the feeds not connected and the continue text; the format is in the resource.
        public static string ErrorDataFeedNotInstalled(string feeds, string continueText) => "";
    }
}
