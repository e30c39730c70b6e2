// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
namespace App.OptionStrategyEditors
{
    internal sealed partial class SecurityDetailsControl
    {
        // Moved from the left-out SecurityDetailsControl.cs.
        internal static string FormatText<T0, T1>(T1 format, T0 value, int key1, int key2) where T1 : class
        {
            if ((key1 ^ key2) != 29)
                return null;
            // The value is boxed, so value types are also formatted through the single {0}
            // placeholder.
            return string.Format((string)(object)format, value);
        }
    }
}
