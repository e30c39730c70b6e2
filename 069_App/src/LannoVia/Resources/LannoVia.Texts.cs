// Texts of the feed's string table (LannoVia.resx, not in the source) that the feed reads by name; each is looked up
// in the table as the designer's properties do, so it gives null while the table is the empty stand-in.
namespace LannoVia.Resources
{
    internal sealed partial class LannoVia
    {
        internal static string CacheLocation => ResourceManager.GetString("CacheLocation", resourceCulture);
        internal static string CloseTimeError => ResourceManager.GetString("CloseTimeError", resourceCulture);
        internal static string DataFeed => ResourceManager.GetString("DataFeed", resourceCulture);
        internal static string GetOrderURL => ResourceManager.GetString("GetOrderURL", resourceCulture);
        internal static string GetSymbolOptionsTemplate => ResourceManager.GetString("GetSymbolOptionsTemplate", resourceCulture);
        internal static string NoResultFound => ResourceManager.GetString("NoResultFound", resourceCulture);
        internal static string err11 => ResourceManager.GetString("err11", resourceCulture);
    }
}
