// Call wrappers used by the start (MainForm.Constructor.cs, MainRibbonForm.Constructor.cs); the trailing key arguments are obfuscation.
using System.Security;
using System.Threading;
using System.Windows.Forms;

namespace brameDor.Resources.UserControls
{
    internal static partial class ctlWeb
    {
        [SecuritySafeCritical]
        internal static Thread GetCurrentThread(int key, int salt)
        {
            return Thread.CurrentThread;
        }

        [SecuritySafeCritical]
        internal static void AddFormClosedHandler<T0, T1>(T0 form, T1 handler, int key, int salt) where T0 : Form where T1 : class
        {
            form.FormClosed += handler as FormClosedEventHandler;
        }
    }
}
