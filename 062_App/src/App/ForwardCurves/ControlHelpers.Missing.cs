// Not in the source: the forward curve editor's string decoder; its table is not in the source, so it gives "".
namespace App.ForwardCurves
{
    internal sealed partial class ControlHelpers
    {
        internal static string DecodeString(int id, object assembly, int key1, long key2) => "";
    }
}
