using calneVo;

/// <summary>
/// Proxy wrappers the part's code calls under this name, written from their calls; the trailing
/// char/int arguments are obfuscation and are ignored.
/// </summary>
internal static partial class ControlHelper
{
    internal static bool ValidatePrice(double price, int key1, int key2) => price.IsValidPrice();

    internal static bool ValidatePrice(double price) => price.IsValidPrice();

    /// <summary>The display symbol of an ISO currency code, from the cultures that use it.</summary>
    internal static bool TryGetSymbol(string currencyCode, ref string displaySymbol, int key1, char key2)
    {
        foreach (var culture in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures))
        {
            try
            {
                var region = new System.Globalization.RegionInfo(culture.Name);
                if (region.ISOCurrencySymbol == currencyCode)
                {
                    displaySymbol = region.CurrencySymbol;
                    return true;
                }
            }
            catch (System.ArgumentException)
            {
            }
        }
        return false;
    }

    internal static string FormatText<T0, T1>(T0 format, T1 argument, char key1, int key2) => string.Format(format as string, argument);
}
