using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace IxroLio.Portfolio.Resources
{
    // The code test and the message owner BloombergStrategyImporter calls:
    // a code matches a pattern as a regular expression; the message shows over the active window.
    internal sealed partial class Import
    {
        internal static bool IsMatch<T0, T1>(T0 input, T1 pattern, char key1, int key2) where T0 : class where T1 : class
        {
            return Regex.IsMatch((string)(object)input, (string)(object)pattern);
        }

        internal static IWin32Window GetOwnerWindow(string text, int key1, int key2, object key3)
        {
            return Form.ActiveForm;
        }
    }
}
