// Proxy wrapper of DpdCalculator that its callers name; no file of the part holds the class. The trailing arguments are
// obfuscation and are ignored.
using zalneBex;

namespace IxroLio.Tools
{
    public partial class DpdCalculator
    {
        internal static Logger GetLogger(int key1, char key2)
        {
            return Logger.Iceberg;
        }
    }
}
