// A type that decoder calls name on this class only as a key (typeof) and that no file holds.
namespace App.Charting
{
    internal sealed partial class CointegrationResultForm
    {
        internal sealed class StatusTextClosure
        {
        }
    }
}
