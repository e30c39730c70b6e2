using System;
using System.Windows.Forms;

namespace App.Charting
{
    /// <summary>
    /// Proxy wrappers the chart code calls on KagiStyleForm (no file held the class); only those
    /// with one meaning. The trailing key arguments are obfuscation and are ignored.
    /// </summary>
    internal static partial class KagiStyleForm
    {
        internal static object InvokeDelegate<T0, T1>(T0 control, T1 method, int key1, int key2) where T0 : Control where T1 : Delegate
        {
            return control.Invoke(method);
        }

        internal static bool IsEarlier(DateTime first, DateTime second, char key1, int key2)
        {
            return first < second;
        }
    }
}
