// The resource class of the indicator parameter dialog: its .resx (the strings) is not in the source, so each
// getter returns no text.
namespace jallaLix.Resources.Forms
{
    internal sealed class frmIndicatorParameters2
    {
        internal static string GetResourceString() => "";

        internal static string GetIndicatorString() => "";

        internal static string GetExpertString() => "";
    }
}
