// Static proxy of ctlVolatilityCone that no file of the part holds, written from its caller (TVolatilityViewData stages the
// view data in a temporary file); the trailing key arguments are obfuscation.
using System.IO;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlVolatilityCone
    {
        internal static string GetTempFileName(char key1, char key2) => Path.GetTempFileName();
    }
}
