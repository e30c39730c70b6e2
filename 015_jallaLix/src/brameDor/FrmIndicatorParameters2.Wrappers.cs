// The submit delegate and the proxy wrappers the obfuscated files call on FrmIndicatorParameters2: not in the source, written from
// their calls (trailing char/int arguments are obfuscation and are ignored, except where a key pair
// selects which bar setting is set, as the ConfigureBar wrapper beside them does).
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace brameDor
{
    public partial class FrmIndicatorParameters2
    {
        /// <summary>Raised when the parameters are applied: the form and the key of the indicator.</summary>
        public delegate void OnSubmitDelegate(object sender, object source);

        internal static void WriteValue<T0>(T0 writer, int value, int key1, int key2) where T0 : BinaryWriter => writer.Write(value);

        internal static string ConvertCase<T0>(T0 text, int key1, int key2) where T0 : class => (text as string).ToLowerInvariant();

        internal static Assembly GetAssembly(Type type, int key1, int key2) => type.Assembly;

        /// <summary>Logs a failure of the named step.</summary>
        private static void log(string source, Exception ex) => zalneBex.Logger.Main.Error(source, ex);

        /// <summary>Gives the form's track bars the background of their container, so they blend with a dark theme.</summary>
        private static void SetDarkTrackbar(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is TrackBar) child.BackColor = control.BackColor;
                SetDarkTrackbar(child);
            }
        }

        /// <summary>Sets one of the dock bar's switches, chosen by the key pair.</summary>
        internal static void ApplyBarOptions<T0>(T0 bar, bool value, int key1, int key2) where T0 : Bar
        {
            switch ((key1 ^ key2) - 13)
            {
                case 0: bar.CanCustomize = value; break;
                case 1: bar.CloseSingleTab = value; break;
                default: bar.Stretch = value; break;
            }
        }
    }
}
