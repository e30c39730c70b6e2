using System.Threading;

namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl
    {
        internal static void ChangeTimer<T0>(Timer timer, int dueTime, int period, char salt, int key)
        {
            timer.Change(dueTime, period);
        }
    }
}
