/*
 * Static helpers that forward single calls to WinForms, DotNetBar, SuperGrid, stream and resource
 * members, so callers reach them through one set of generic methods. Every helper takes two extra
 * key parameters. Most helpers ignore them. The selector helpers combine them with XOR and
 * subtract a constant, and the result picks which property is read or written.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using TweetSharp;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Resources;
using DevComponents.DotNetBar;
namespace garraTra
{
    public partial class ctlTwitterStatus : UserControl
    {
        /// <summary>
        /// The name is cast with as, so a T1 that is not a string reaches GetString as null.
        /// </summary>
        internal static string ReadResourceString<T0, T1>(T0 resourceManager, T1 name, int key1, int key2) where T0 : ResourceManager where T1 : class
        {
            return resourceManager.GetString(name as string);
        }

        /// <summary>
        /// Both arguments are viewed as TwitterStatus first, so the == used is the one available
        /// for TwitterStatus rather than for the generic types.
        /// </summary>
        internal static bool AreStatusesEqual<T0, T1>(T1 left, T0 right, short key1, char key2) where T0 : TwitterStatus where T1 : TwitterStatus
        {
            TwitterStatus first = left;
            TwitterStatus second = right;
            return first == second;
        }

        internal static void ApplyColorSchemeStyle<T0>(T0 panel, eDotNetBarStyle style, short key1, int key2) where T0 : PanelEx
        {
            panel.ColorSchemeStyle = style;
        }

        internal static Assembly GetRequestingAssembly<T0>(T0 args, short key1, char key2) where T0 : ResolveEventArgs
        {
            return args.RequestingAssembly;
        }

        internal static void SetMinimumSize<T0>(T0 control, Size size, int key1, char key2) where T0 : Control
        {
            control.MinimumSize = size;
        }

        internal static void ApplyAlignment<T0>(T0 style, StringAlignment alignment, int key1, short key2) where T0 : ItemStyle
        {
            style.Alignment = alignment;
        }

        internal static ColorEx GetItemColor<T0>(T0 style, short key1, int key2) where T0 : ItemStyle
        {
            // The key pair picks the colour. With key1 = 100 and key2 = 3, 100 ^ 3 is 103, giving
            // case 0 and BackColor1. An XOR of 104 gives BorderColor, and any other result returns
            // null.
            switch ((key1 ^ key2) - 103)
            {
                case 0:
                    return style.BackColor1;
                case 1:
                    return style.BorderColor;
                default:
                    return null;
            }
        }

        internal static void ApplyColorSchemeParts<T0>(T0 style, eColorSchemePart part, short key1, char key2) where T0 : ElementStyle
        {
            // XOR results of 58, 59 and 60 set the back, border and text scheme parts. Any other
            // pair leaves the style unchanged.
            switch ((key1 ^ key2) - 58)
            {
                case 0:
                    style.BackColorSchemePart = part;
                    break;
                case 1:
                    style.BorderColorSchemePart = part;
                    break;
                case 2:
                    style.TextColorSchemePart = part;
                    break;
            }
        }

        /// <summary>
        /// The position that Seek returns is passed back, so callers can use the new offset.
        /// </summary>
        internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, short key1, char key2) where T0 : Stream
        {
            return stream.Seek(offset, origin);
        }

        internal static string ReadStringValue<T0>(T0 reader, int key1, short key2) where T0 : BinaryReader
        {
            return reader.ReadString();
        }

        internal static SuperGridControl GetSuperGridControl<T0>(T0 element, short key1, char key2) where T0 : GridElement
        {
            return element.SuperGrid;
        }

        internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, char key1, int key2) where T0 : GridPanel
        {
            // Results 0 to 5 choose one of six panel flags, and other results change nothing. For
            // example, key1 = (char)50 and key2 = 7 give 53, which is case 1 and sets MultiSelect.
            switch ((key2 ^ key1) - 52)
            {
                case 0:
                    panel.AllowEdit = value;
                    break;
                case 1:
                    panel.MultiSelect = value;
                    break;
                case 2:
                    panel.ShowRowDirtyMarker = value;
                    break;
                case 3:
                    panel.ShowTreeButtons = value;
                    break;
                case 4:
                    panel.ShowTreeLines = value;
                    break;
                case 5:
                    panel.AllowRowResize = value;
                    break;
            }
        }

        internal static void SetRowHeaderVisibility<T0>(T0 row, RowHeaderVisibility visibility, short key1, short key2) where T0 : GridTextRow
        {
            row.RowHeaderVisibility = visibility;
        }

        internal static string FormatText<T0, T1, T2>(T0 format, T1 arg0, T2 arg1, char key1, short key2) where T0 : class
        {
            // The format is cast with as, so a T0 that is not a string is passed to string.Format
            // as null.
            return string.Format(format as string, arg0, arg1);
        }

        internal static DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles GetDefaultVisualStyles<T0>(T0 grid, int key1, int key2) where T0 : SuperGridControl
        {
            return grid.DefaultVisualStyles;
        }

        internal static void SetFileName<T0, T1>(T0 dialog, T1 fileName, int key1, short key2) where T0 : FileDialog where T1 : class
        {
            // A fileName that is not a string is assigned as null.
            dialog.FileName = fileName as string;
        }

        internal static DirectoryInfo EnsureDirectory<T0>(T0 path, short key1, char key2) where T0 : class
        {
            // Directory.CreateDirectory also succeeds when the directory already exists and
            // returns its DirectoryInfo, so this can be called repeatedly for the same path.
            return Directory.CreateDirectory(path as string);
        }
    }
}
