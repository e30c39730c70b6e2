// Not in the source: proxy wrapper the obfuscated callers name on this class; its arguments are obfuscation
// and are ignored.
using zalneBex;

namespace IxroLio.Search.Engine
{
    public partial class SearchLeg
    {
        /// <summary>The search's logger.</summary>
        internal static Logger GetIceberg(int key, int check) => Logger.Iceberg;
    }
}
