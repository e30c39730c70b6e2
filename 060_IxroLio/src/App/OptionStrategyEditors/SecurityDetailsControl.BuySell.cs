// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
namespace App.OptionStrategyEditors
{
    internal sealed partial class SecurityDetailsControl
    {
        // (same as the one in the left-out SecurityDetailsControl.cs: drop this copy when that file comes in)
        internal static string FormatText<T0, T1>(T1 format, T0 value, int key1, int key2) where T1 : class
        {
            if ((key1 ^ key2) != 29)
                return null;
            return string.Format((string)(object)format, (object)value);
        }
    }
}
