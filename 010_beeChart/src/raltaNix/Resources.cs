// The resources class of namespace raltaNix.Resources: its resource table is not in the source, so its strings are empty.
namespace raltaNix.Resources
{
    internal sealed class Common
    {
        // The culture the resources are read in (null: the current UI culture), also used to format prices.
        internal static System.Globalization.CultureInfo Instance { get; set; }

        internal static string ErrorCaptionTemplate => "";

        internal static string ChartTemplateSaveErrorMessage => "";
    }
}
