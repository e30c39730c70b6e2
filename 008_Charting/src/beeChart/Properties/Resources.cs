namespace beeChart.Properties
{
    /// <summary>
    /// Call wrappers the chart code names in this class (the class was not in the source).
    /// </summary>
    internal static partial class Resources
    {
        internal static void SetThreadSafeValue(calneVo.ThreadSafeDouble target, double value, char key1, int key2)
        {
            target.Value = value;
        }

        internal static string[] SplitText<T0>(T0 text, char[] separators, int key1, int key2) where T0 : class
        {
            return (text as string).Split(separators);
        }

        internal static object ReplaceText<T0, T1, T2>(T0 regex, T1 input, T2 replacement, int key1, char key2) where T0 : System.Text.RegularExpressions.Regex where T1 : class where T2 : class
        {
            return regex.Replace(input as string, replacement as string);
        }

        internal static void AddCheckedChangedHandler<T0, T1>(T0 checkBox, T1 handler, int key1, char key2) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX where T1 : System.Delegate
        {
            checkBox.CheckedChanged += handler as System.EventHandler;
        }

        internal static string FormatText<T0, T1, T2, T3>(T1 format, T0 first, T2 second, T3 third, int key1, char key2) where T1 : class
        {
            return string.Format(format as string, first, second, third);
        }
    }

    /// <summary>
    /// A type callers pass only as a string-decoder key (the class was not in the source).
    /// </summary>
    internal sealed class Settings
    {
    }
}
