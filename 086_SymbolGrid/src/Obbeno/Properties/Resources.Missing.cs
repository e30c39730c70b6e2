using System;
using System.Windows.Forms;

namespace Obbeno.Properties
{
    // The part's resource and proxy class, which no file holds: written from its callers (the trailing
    // arguments are obfuscation and are ignored). Its resources (.resx) and string table are not in the
    // source: the texts and the symbol list's SQL read through it are empty.
    internal static partial class Resources
    {
        // the embedded resources this hook resolved are not in the source
        internal static void Ⴀ()
        {
        }

        internal static string Ⴓ(object table, int key, int salt) => string.Empty;

        internal static string Substring<T>(T text, int start, int length, int key1, int key2) where T : class => ((string)(object)text).Substring(start, length);

        internal static object InvokeOnControl(Control control, Delegate method, int key1, char key2) => control.Invoke(method);

        internal static bool TryParseInt<T>(T text, ref int value, char key1, int key2) where T : class
            => int.TryParse(text as string, out value);

        internal static string SL_GetMonthNames => string.Empty;
        internal static string SL_GetBrokerCosts => string.Empty;
        internal static string SL_GetMarketIDs => string.Empty;
        internal static string SL_GetCurrencyIDs => string.Empty;
        internal static string SL_GetCategoryIDs => string.Empty;
        internal static string SL_GetSymbolMap => string.Empty;
        internal static string SL_GetSymbolMapFiltered => string.Empty;
        internal static string SL_GetCustomOptionsData => string.Empty;
        internal static string SL_GetCustomFuturesData => string.Empty;
    }
}

namespace Obbeno.Resources
{
    // Resource and proxy classes the part's files name and no file holds: written from their callers.
    internal static partial class Obbeno
    {
    }

    internal static partial class Errors
    {
        // Unpinned proxy: its one call (SymbolSelectionForm.ReportErrors, which nothing calls) passes no readable context, so it does nothing.
        internal static void ႣႥ<T>(T control, int key1, int key2) where T : Control
        {
        }
    }
}
