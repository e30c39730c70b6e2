/*
 * Converts between "AxB" text and Point or Size values, and hands out DotNetBar's predefined Metro
 * color themes. ToSize reuses ToPoint's parsing, and the two formatters write the same form the
 * parsers read back.
 */
using System;
using System.Drawing;

namespace brameDor
{
    public static partial class MethodExtensions
    {
        public static Point? ToPoint(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }

            // "640x480" yields two parts and a point; "x5" or "1x2x3" yields the wrong count and
            // null. Only lowercase 'x' separates.
            string[] values = str.Split(new char[] { 'x' }, StringSplitOptions.RemoveEmptyEntries);

            if (values is string[] && values.Length == 2)
            {
                if (int.TryParse(values[0], out int x) && int.TryParse(values[1], out int y))
                {
                    return new Point(x, y);
                }
            }

            return null;
        }
        public static Size? ToSize(this string str)
        {
            Point? p = ToPoint(str);

            // Size(Point) maps X to Width and Y to Height.
            return p.HasValue ? new Size(p.Value) : null;
        }

        public static string PointToString(Point p)
        {
            return String.Format("{0}x{1}", p.X, p.Y);
        }
        public static string SizeToString(Size sz)
        {
            return string.Format("{0}x{1}", sz.Width, sz.Height);
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters[] GetPredefinedThemes(char key, int salt)
        {
            // Returns every predefined theme DotNetBar supplies.
            return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.GetAllPredefinedThemes();
        }
    }
}
