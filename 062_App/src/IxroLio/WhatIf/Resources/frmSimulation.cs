// Stand-in: the resource class IxroLio.WhatIf.Resources.frmSimulation that the forward curve editor
// names is not in the source; these are the wrappers its callers use, the trailing key arguments are obfuscation and are
// ignored. The date picker colour and the panel value its keys pick are in no file: those two set nothing.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace IxroLio.WhatIf.Resources
{
    internal static partial class frmSimulation
    {
        internal static bool PostMessage(HandleRef hwnd, int message, IntPtr wParam, IntPtr lParam, int key1, char key2) => beeUI.UIExtensions.PostMessage(hwnd, (uint)message, wParam, lParam);

        internal static bool SendMessage(HandleRef hwnd, uint message, IntPtr wParam, IntPtr lParam) => beeUI.UIExtensions.SendMessage(hwnd, message, wParam, lParam);

        internal static void ႤႳ<T0>(T0 picker, Color color, int key1, char key2) where T0 : DateTimePicker { }

        internal static void SetPanelValue<T0>(T0 panel, int value, int key1, char key2) where T0 : GridPanel { }

        internal static GridTextRow GetTextRow<T0>(T0 panel, int key1, int key2) where T0 : GridPanel => panel.Footer;

        internal static VisualStyle GetStyle<T0>(T0 e, char key1, char key2) where T0 : GridGetCellStyleEventArgs => e.Style;
    }
}
