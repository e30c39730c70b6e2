// The My.MyProject module of this part is not in the source: its Computer, which the files use
// for file reads and writes.
namespace beeOptimizer.My
{
    internal static class MyProject
    {
        internal static readonly Microsoft.VisualBasic.Devices.Computer Computer = new Microsoft.VisualBasic.Devices.Computer();
    }
}
