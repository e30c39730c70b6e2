// Proxy members of ctlGeneral that ctlStrategy and its pieces call and no file
// holds, doing what their names and arguments say (the Iceberg log the pieces write to, the current thread, an empty-text test).
using System.Threading;

namespace IxroLio.Strategy.Resources
{
    internal sealed partial class ctlGeneral
    {
        internal static zalneBex.Logger GetIcebergLogger(char key1, int key2)
        {
            return zalneBex.Logger.Iceberg;
        }

        internal static Thread GetCurrentThread(int key1, int key2)
        {
            return Thread.CurrentThread;
        }

        internal static bool IsNullOrEmptyText<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return string.IsNullOrEmpty(text as string);
        }
    }
}
