// The texts of the option pain chart's titles that its pieces read from CtlStrikes: the resource table is not in the source,
// so each gives no text.
namespace IxroLio.OpenInterest.Resources
{
    internal sealed partial class CtlStrikes
    {
        internal static string LastTitleEnabledText() { return string.Empty; }

        internal static string LastTitleDisabledText() { return string.Empty; }

        internal static string LastTitleFormat() { return string.Empty; }

        internal static string DateTimeTitleFormat() { return string.Empty; }
    }
}
