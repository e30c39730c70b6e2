using System;
using System.Drawing;
using System.Security;
using DevComponents.DotNetBar;

namespace brameDor.Resources.Forms
{
    /// <summary>
    /// Call wrappers; no file held the class.
    /// </summary>
    internal static partial class Aphorisms
    {
        [SecuritySafeCritical]
        internal static SubItemsCollection GetSubItems<T0>(T0 item, int key, char salt) where T0 : BaseItem
        {
            return item.SubItems;
        }

        [SecuritySafeCritical]
        internal static void SetItemName<T0, T1>(T1 item, T0 name, int key, int salt) where T0 : class where T1 : BaseItem
        {
            item.Name = name as string;
        }

        [SecuritySafeCritical]
        internal static void SetTextAlignment<T0>(T0 label, StringAlignment alignment, int key, int salt) where T0 : LabelItem
        {
            label.TextAlignment = alignment;
        }

        [SecuritySafeCritical]
        internal static void SetItemText<T0, T1>(T0 item, T1 text, int key, int salt) where T0 : Nevron.UI.NImageAndTextItem where T1 : class
        {
            item.Text = text as string;
        }

        [SecuritySafeCritical]
        internal static object GetContainerControl<T0>(T0 item, char key, char salt) where T0 : BaseItem
        {
            return item.ContainerControl;
        }

        /// <summary>
        /// The colour's luminance on a 0-255 scale (the callers pick dark or light images above 127).
        /// </summary>
        [SecuritySafeCritical]
        internal static int GetLuminanceIndex(Color color, int key, int salt)
        {
            return (int)(0.299 * color.R + 0.587 * color.G + 0.114 * color.B);
        }

        [SecuritySafeCritical]
        internal static void LogDebug<T0, T1, T2>(T0 logger, T1 format, T2 arg, char key, int salt) where T0 : zalneBex.Logger where T1 : class
        {
            logger.DebugFormat(format as string, arg);
        }

        [SecuritySafeCritical]
        internal static void Ⴓ(System.Windows.Forms.Control control, Size size, int key, int salt)
        {
            control.Size = size;
        }

        [SecuritySafeCritical]
        internal static void SaveSymbolList2(IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison comparison, int key, int salt)
        {
            comparison.SaveSymbolList();
        }
    }
}
