using System.Threading;

namespace IxroLio.Chain.Resources
{
    internal sealed partial class ctlWhatIfPlanner
    {
        internal static int GetManagedThreadId<T0>(Thread thread, int key, int salt)
        {
            return thread.ManagedThreadId;
        }
    }
}
