// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix.Resources.Controls
{
    internal partial class ctlSpreadViewTechnical
    {
        internal static System.TimeSpan GetTimeSpanBetween(System.DateTime value, System.DateTime start, int key1, int key2)
        {
            return value - start;
        }

        internal static double TransformValue(double value, int key1, int key2)
        {
            return System.Math.Log(value);
        }
    }
}
