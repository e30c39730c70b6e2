using System;
using System.Windows.Forms;

namespace App.Charting
{
    /// <summary>
    /// Proxy wrappers the chart code calls on CandlesStyleEditor (no file held the class); only
    /// those with one meaning. The trailing key arguments are obfuscation and are ignored.
    /// </summary>
    internal static partial class CandlesStyleEditor
    {
        internal static void AddOpeningHandler<T0, T1>(T1 menu, T0 handler, int key1, int key2) where T0 : Delegate where T1 : ToolStripDropDown
        {
            menu.Opening += handler as System.ComponentModel.CancelEventHandler;
        }
    }
}
