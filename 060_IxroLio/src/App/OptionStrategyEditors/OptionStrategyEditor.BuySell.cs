// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
namespace App.OptionStrategyEditors
{
    internal partial class OptionStrategyEditor
    {
        internal static bool IsBlank<T0>(T0 text, int key1, char key2) where T0 : class
        {
            return string.IsNullOrEmpty(text as string);
        }
    }
}
