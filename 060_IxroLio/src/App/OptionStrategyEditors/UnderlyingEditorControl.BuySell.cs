// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
namespace App.OptionStrategyEditors
{
    internal partial class UnderlyingEditorControl
    {
        internal static System.Reflection.Assembly GetAssembly<T0>(T0 type, char key1, int key2) where T0 : System.Type
        {
            return type.Assembly;
        }
    }
}
