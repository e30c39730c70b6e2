// Written from its uses: members of ctlComparison that its pieces call and no file held (the labels its
// handlers push to PushDebug, ctlComparison.8; the window-message post its redraw requests use, .16).
using System;
using System.Runtime.InteropServices;

namespace IxroLio.Chain.Controls
{
    public partial class ctlComparison
    {
        protected enum DebugType
        {
            Full,
            ControlResize,
            UserInputLeave,
            ChainBasicInfoEvent,
            ReadLimitedForeground,
            ReadLimitedBackground
        }

        [DllImport("user32.dll")]
        private static extern bool PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);
    }
}
