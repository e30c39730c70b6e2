// Written from its uses: the window-message call ctlChain.FullRedraw makes to hand a chain update to the UI thread
// (no file held its declaration).
using System;
using System.Runtime.InteropServices;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain
    {
        [DllImport("user32.dll")]
        private static extern bool SendNotifyMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);
    }
}
