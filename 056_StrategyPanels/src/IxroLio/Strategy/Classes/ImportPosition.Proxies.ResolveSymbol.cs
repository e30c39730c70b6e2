// The proxy members of ImportPosition that ctlStrategy and its pieces call and
// no file holds, doing what their names and arguments say (the designer's resource step as designers write it).
using System.ComponentModel;
using DataFeed;
using galdaLio;

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static SymbolSelection ResolveSymbol<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            return security.Symbol;
        }

        internal static bool IsNotANumber(double value, int key1, int key2)
        {
            return double.IsNaN(value);
        }

        internal static void ApplyResources<T0, T1, T2>(T2 resources, T1 control, T0 name, int key1, char key2) where T0 : class where T1 : class where T2 : ComponentResourceManager
        {
            resources.ApplyResources(control, name as string);
        }
    }
}
