// Proxy wrappers that the LannoVia files call and that are not in the tree; each does what its
// name and arguments say, and the trailing key arguments are ignored.
namespace Trading.Ui
{
    internal sealed partial class PropertyGridControl
    {
        internal static string GetResourceString<T0, T1, T2>(T0 manager, T2 name, T1 culture, int key1, int key2) where T0 : System.Resources.ResourceManager where T1 : System.Globalization.CultureInfo where T2 : class
        {
            return manager.GetString((string)(object)name, culture);
        }
    }

    internal sealed partial class SymbolSelectionForm
    {
        internal static System.Reflection.Assembly GetAssembly<T0>(T0 type, int key1, char key2) where T0 : System.Type
        {
            return type.Assembly;
        }
    }
}
