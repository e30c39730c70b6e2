/*
 * Static helpers for the wizard form, plus a small holder class for a grid and its menu items.
 * Each helper makes one UI, network or database call only when its two integer or character keys,
 * combined by XOR, match a fixed value. On a mismatch a helper does nothing, or returns a fallback
 * value instead.
 */
namespace SecurityGrid
{
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro;
    using DevComponents.DotNetBar.SuperGrid;
    using System;
    using System.Data.Common;
    using System.Drawing;
    using System.Net;
    using System.Security;
    using System.Windows.Forms;
    using SymbolManager2.Resources.Forms;

    internal sealed partial class WizardForm : MetroForm
    {
        [SecuritySafeCritical]
        static WizardForm()
        {
            FormLegend.Ⴓ();
        }

        [SecuritySafeCritical]
        internal static Color ResolveColor(int code, char key)
        {
            // The key pair picks the colour. For example, code 5 with key 'p' (112) gives 5 ^ 112
            // = 117, and 117 - 118 = -1, so the empty default Color is returned. An XOR of 118,
            // 119 or 120 selects White, Transparent or DarkRed.
            switch ((code ^ key) - 118)
            {
                case 0:
                    return Color.White;
                case 1:
                    return Color.Transparent;
                case 2:
                    return Color.DarkRed;
                default:
                    return default(Color);
            }
        }

        [SecuritySafeCritical]
        internal static void SetGroupWatermark<T0, T1>(T0 row, T1 text, int key1, int key2) where T0 : GridGroupByRow where T1 : class
        {
            if (((key1 ^ key2) - 2) == 0)
            {
                // The cast succeeds only when text is a string or null; any other reference type
                // throws InvalidCastException.
                row.WatermarkText = (string)(object)text;
            }
        }

        [SecuritySafeCritical]
        internal static void StartDownload<T0, T1>(T0 client, T1 address, int key1, short key2) where T0 : WebClient where T1 : Uri
        {
            if (((key2 ^ key1) - 23) == 0)
            {
                // Starts the download without waiting for it; the result arrives through the
                // client's own completion event.
                client.DownloadStringAsync(address);
            }
        }

        [SecuritySafeCritical]
        internal static object InvokeOnControl<T0, T1>(T1 control, T0 method, char key1, char key2) where T0 : Delegate where T1 : Control
        {
            if (((key1 ^ key2) - 92) == 0)
            {
                // Control.Invoke runs the delegate on the control's UI thread, blocks until it
                // finishes and returns its result.
                return control.Invoke(method);
            }
            // On a key mismatch the delegate is never called.
            return null;
        }

        [SecuritySafeCritical]
        internal static int ReadValues<T0>(T0 reader, object[] values, int key1, int key2) where T0 : DbDataReader
        {
            if (((key2 ^ key1) - 21) == 0)
            {
                // GetValues copies the current row's columns into values and returns how many it
                // copied, at most the array length.
                return reader.GetValues(values);
            }
            // On a mismatch the caller gets key2 back instead of a count.
            return key2;
        }

        [SecuritySafeCritical]
        internal static void SetHelpButtonVisible<T0>(T0 wizardControl, bool visible, char key1, int key2) where T0 : Wizard
        {
            if (((key1 ^ key2) - 122) == 0)
            {
                wizardControl.HelpButtonVisible = visible;
            }
        }

        [SecuritySafeCritical]
        internal static void SetPickerFormat<T0>(T0 picker, DateTimePickerFormat format, char key1, int key2) where T0 : DateTimePicker
        {
            if (((key1 ^ key2) - 61) == 0)
            {
                picker.Format = format;
            }
        }

        /// <summary>
        /// Bundles a grid, an index and four menu items so they can be passed around as one object.
        /// </summary>
        internal sealed class GridContext
        {
            internal int Index;
            internal beeSuperGrid grid;
            internal ToolStripMenuItem FirstMenuItem;
            internal ToolStripMenuItem SecondMenuItem;
            internal ToolStripMenuItem ThirdMenuItem;
            internal ToolStripMenuItem FourthMenuItem;
        }
    }
}
