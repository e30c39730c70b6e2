namespace App.Charting
{
    /// <summary>
    /// The dialog ctlChart opens to cancel the chart's orders (no file held the class; its form is
    /// not written yet). Here only the proxy wrappers the chart code calls on it with one meaning;
    /// the trailing key arguments are obfuscation and are ignored.
    /// </summary>
    internal partial class CancelOrderDialog : System.Windows.Forms.Form
    {
        internal static string ConcatFourStrings<T0, T1, T2, T3>(T0 first, T1 second, T2 third, T3 fourth, char key1, int key2) where T0 : class where T1 : class where T2 : class where T3 : class
        {
            return string.Concat(first, second, third, fourth);
        }
    }
}
