/*
 * Entry point that takes up to five optional positional command-line arguments and opens the main
 * window with them. The first argument is a string; when it is absent, a resource string is used
 * instead. The next four are parsed as integers, and int.MinValue stands for any that are missing
 * or fail to parse.
 */
using System;
using System.Security;
using System.Windows.Forms;
using Forms.Styling;

namespace Startup
{
    internal static class Launcher
    {
        [SecuritySafeCritical]
        [STAThread]
        private static void Main(string[] e)
        {
            ControlSettingsHelper.StyleHelpers.RegisterResourceResolver();
            // This is only the default; it is replaced by e[0] when a first argument exists.
            IConvertible f = ControlSettingsHelper.StyleApplier.ResourceStrings.GetString(1598805617, null, 6);
            // int.MinValue marks a value that was not supplied or could not be parsed.
            int g = int.MinValue;
            int h = int.MinValue;
            int i = int.MinValue;
            int j = int.MinValue;

            // With two arguments, for example, only g is parsed, and h, i and j keep int.MinValue.
            if (e != null)
            {
                if (e.Length > 0)
                {
                    f = e[0];
                }

                if (e.Length > 1)
                {
                    if (!MainForm.TryParseInt<string>(e[1], ref g, '\u000F', 10))
                    {
                        // Restores the marker on failure, whatever the call may have written
                        // through ref.
                        g = int.MinValue;
                    }
                }

                if (e.Length > 2)
                {
                    if (!MainForm.TryParseInt<string>(e[2], ref h, '\u0016', 19))
                    {
                        h = int.MinValue;
                    }
                }

                if (e.Length > 3)
                {
                    if (!MainForm.TryParseInt<string>(e[3], ref i, 'Ϭ', 1001))
                    {
                        i = int.MinValue;
                    }
                }

                if (e.Length > 4)
                {
                    if (!MainForm.TryParseInt<string>(e[4], ref j, '\u0378', 893))
                    {
                        j = int.MinValue;
                    }
                }
            }

            // Both settings must be applied before any window is created, because
            // SetCompatibleTextRenderingDefault throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Application.Run blocks until the form closes. The cast works because f holds either
            // the resource string or e[0].
            Application.Run(new MainForm((string)f, g, h, i, j));
        }
    }
}
