// Types that decoder calls name only as keys (typeof) and that no file holds.
namespace App.Charting
{
    internal sealed class KeyTable
    {
    }

    internal sealed class ChartState
    {
    }
}
