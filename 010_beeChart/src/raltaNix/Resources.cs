// The resources class of namespace raltaNix.Resources: its resource table is not in the source, so its strings are empty.
namespace raltaNix.Resources
{
    internal sealed class Common
    {
        // The culture the resources are read in (null: the current UI culture), also used to format prices.
        internal static System.Globalization.CultureInfo Instance { get; set; }

        // The number format of that culture (ChartTemplate.ToString prints its price style parameters with it).
        internal static System.Globalization.NumberFormatInfo NumberFormatInfo => (Instance ?? System.Globalization.CultureInfo.CurrentCulture).NumberFormat;

        internal static string ErrorCaptionTemplate => "";

        internal static string ChartTemplateSaveErrorMessage => "";
    }
}
