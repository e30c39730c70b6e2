// Written from its uses: members of ctlComparison that its pieces call and no file held (the labels its
// handlers push to PushDebug, ctlComparison.ChainCallbacks; the window-message post its redraw requests use, .Nested), and the event
// over strategyChangedHandler, which .StrategyFiles and .ChainCallbacks raise and no member let a listener join (056's ctlStrategy subscribes
// it as OnStrategySubmitEvent).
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

        public event EventHandler OnStrategySubmitEvent
        {
            add { strategyChangedHandler += value; }
            remove { strategyChangedHandler -= value; }
        }

        [DllImport("user32.dll")]
        private static extern bool PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);
    }
}
