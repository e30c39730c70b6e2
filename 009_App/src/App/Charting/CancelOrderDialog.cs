namespace App.Charting
{
    /// <summary>
    /// Proxy wrappers the chart code calls on CancelOrderDialog (no file held the class); only
    /// those with one meaning. The trailing key arguments are obfuscation and are ignored.
    /// </summary>
    internal static partial class CancelOrderDialog
    {
        internal static string ConcatFourStrings<T0, T1, T2, T3>(T0 first, T1 second, T2 third, T3 fourth, char key1, int key2) where T0 : class where T1 : class where T2 : class where T3 : class
        {
            return string.Concat(first, second, third, fourth);
        }
    }
}
