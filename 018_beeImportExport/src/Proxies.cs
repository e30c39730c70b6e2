// The proxy wrappers and obfuscation arrays the Exporter calls that no file holds, written from their calls;
// the trailing char/int arguments are obfuscation and are ignored unless their XOR picks the action.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace beeImportExport
{
    internal static class ႠႰ
    {
        internal static class ႼႰ
        {
            // Shows or hides a control.
            internal static void SetVisible<T>(T control, bool visible, int a, char b) where T : Control { control.Visible = visible; }

            // Hooks a handler to the form's Load.
            internal static void Ⴃ<T0, T1>(T0 form, T1 handler, int a, char b) where T0 : Form where T1 : class { form.Load += handler as EventHandler; }

            // Sets a file dialog's FileName (63), InitialDirectory (64), Filter (65), Title (66) or DefaultExt (67).
            internal static void ႨႤ<T0, T1>(T1 dialog, T0 value, char a, int b) where T0 : class where T1 : FileDialog
            {
                string text = value as string;
                switch (a ^ b)
                {
                    case 63: dialog.FileName = text; break;
                    case 64: dialog.InitialDirectory = text; break;
                    case 65: dialog.Filter = text; break;
                    case 66: dialog.Title = text; break;
                    case 67: dialog.DefaultExt = text; break;
                }
            }
        }
    }

    public partial class MyPropertygridFormAdvanced
    {
        internal static int[] Ⴈ = new int[256];
    }
}

namespace beeImportExport.My.Resources
{
    internal static class Resources
    {
        internal static char[] i = new char[256];
    }

    internal static class Icone
    {
        internal static Image LargeIcon1 { get { return null; } }
        internal static Image LargeIcon2 { get { return null; } }

        // The marker colour of a script file: valid (111) or not (112).
        internal static object Ⴈ(int a, int b) { return (a ^ b) == 111 ? Color.LimeGreen : Color.Red; }

        // Joins two texts.
        internal static string Concat<T0, T1>(T0 first, T1 second, char a, int b) where T0 : class where T1 : class { return string.Concat(first as string, second as string); }
    }
}
