// Obfuscation proxy helpers that callers name on this class and that no file of the tree holds; the trailing key arguments are ignored.
namespace lorriTix
{
    public partial class ctlSpreadViewComplete
    {
        internal static System.DateTime OffsetTime(ref System.DateTime origin, double seconds, int key1, int key2)
        {
            return origin.AddSeconds(seconds);
        }
    }
}
