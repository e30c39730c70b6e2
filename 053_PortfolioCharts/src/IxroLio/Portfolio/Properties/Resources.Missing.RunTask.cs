using System;
using System.Threading.Tasks;

namespace IxroLio.Portfolio.Properties
{
    // The task start its recalculation makes, which no file holds.
    internal sealed partial class Resources
    {
        internal static Task RunTask<T0>(T0 action, char key1, int key2) where T0 : Delegate
        {
            return Task.Run((Action)(object)action);
        }
    }
}
