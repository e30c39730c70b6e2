/*
 * Small static helpers convert an integer to an enum value, set a form's topmost flag and set a
 * strip line's text line alignment, beside a plain holder of four colors and two integers.
 */
using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace galdaLio
{
    public partial class GammaScalpingCall : GammaScalpingSeries
    {
        [SecuritySafeCritical]
        internal static object EnumFromValue<T0>(T0 a, int b, short d, short e) where T0 : Type
        {
            // Enum.ToObject still returns an integer with no named member, and throws
            // ArgumentException when a is not an enum type.
            return Enum.ToObject(a, b);
        }

        [SecuritySafeCritical]
        internal static void SetTopMost<T0>(T0 a, bool b, short d, int e) where T0 : Form
        {
            a.TopMost = b;
        }

        [SecuritySafeCritical]
        internal static void SetTextAlignment<T0>(T0 a, StringAlignment b, char d, short e) where T0 : StripLine
        {
            a.TextLineAlignment = b;
        }

        /// <summary>
        /// Holds only fields, with no checks.
        /// </summary>
        internal sealed class ColorTheme
        {
            internal Color Background;

            internal Color Foreground;

            internal Color Border;

            internal Color Highlight;

            internal int Level;

            internal int Offset;
        }
    }
}
