// The delegate types of ctlChart2's static events (no file holds them); signatures from the handlers
// the main form registers (033 MainForm.Events.cs / MainForm.WindowForwarding.cs) and from the Invoke sites.
using System;
using DevComponents.DotNetBar;

namespace beeChart
{
    public partial class ctlChart2 : System.Windows.Forms.UserControl
    {
        public delegate ctlChart2 OnGetActiveChartDelegate();
        public delegate bool OnGetCrosshairStatusDelegate();
        public delegate bool OnGetTwitterStatusDelegate();
        public delegate bool OnGetSpeechStatusDelegate();
        public delegate void OnReloadIndicatorButtonDelegate(ButtonItem button, EventHandler handler);
    }
}
