// Call wrappers used by the start (MainForm.Constructor.cs); the trailing key arguments are obfuscation.
using System.Drawing;
using System.Security;
using System.Windows.Forms;

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyTrades
    {
        [SecuritySafeCritical]
        internal static void SetIcon<T0, T1>(T1 form, T0 icon, int key, int salt) where T0 : class where T1 : Form
        {
            form.Icon = icon as Icon;
        }
    }
}
