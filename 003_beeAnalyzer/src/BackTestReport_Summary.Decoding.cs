/*
 * Decodes text stored as XOR-masked characters inside char tables and caches each result by slot,
 * so later calls skip decoding. The two decoders do the same steps over different table and key
 * fields. The remaining methods are generic one-line forwarders to a property, setter or
 * conversion, and their key parameters are never read.
 */
using System;
using System.Drawing;
using System.Security;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
    public partial class BackTestReport_Summary : BackTestReportBase_Signal
    {
        internal static string DecodeString(int key1, int key2, long unused)
        {
            // XOR is commutative, so swapping key1 and key2 gives the same offset; the third
            // argument is ignored.
            int offset = key1 ^ 531608501 ^ key2;
            char[] data = (char[])ႳႭ;
            int index = data[offset];
            // The cache slot is the XOR of the characters at offset and offset+2, so the stored
            // mask does not reveal it alone.
            index = data[offset + 2] ^ index;
            string[] cache = (string[])ႳႰ;
            string result = cache[index];
            // A null slot means the string has not been decoded yet; a hit returns the same string
            // instance as earlier calls.
            if (result != null)
            {
                return result;
            }
            char[] key = (char[])ႳႨ;
            int position = offset;
            StringBuilder builder = new StringBuilder();
            char mask = data[position];
            // Layout at offset: the mask character, then the header XORed with that mask, then the
            // slot character, then the payload.
            int header = data[position + 1] ^ mask;
            position += 3;
            // Bits 0–4 and 6–15 form the length, with bit 5 left out; header 71 gives 7 | (64 >>
            // 1) = 39, with no extension.
            int length = header & 31 | (header & 65472) >> 1;
            if ((header & 32) != 0)
            {
                // With bit 5 set, one more masked character adds 15 low bits: header 37 gives 5,
                // then 5 << 15 | next.
                length = length << 15 | data[position++] ^ mask;
            }
            int keyLength = key.Length;
            for (int i = 1; i <= length; i++)
            {
                // Payload characters are read from last to first, so i = 1 takes the final one;
                // each is unmasked with the mask and a key character chosen by the position after
                // any extension.
                builder.Append((char)(mask ^ data[position + length - i] ^ key[(i + position + 17) % keyLength]));
            }
            result = builder.ToString();
            cache[index] = result;
            return result;
        }

        /// <summary>
        /// Same decoding as DecodeString with a different constant and other table and cache
        /// fields; the Type argument is ignored.
        /// </summary>
        internal static string DecodeStringForType(int key1, int key2, Type unused)
        {
            int offset = key2 ^ 1568489970 ^ key1;
            char[] data = (char[])ႳႤ;
            int index = data[offset];
            index = data[offset + 2] ^ index;
            string[] cache = (string[])ႳႼ;
            string result = cache[index];
            if (result != null)
            {
                return result;
            }
            char[] key = (char[])ႳႣ;
            int position = offset;
            StringBuilder builder = new StringBuilder();
            char mask = data[position];
            int header = data[position + 1] ^ mask;
            position += 3;
            int length = header & 31 | (header & 65472) >> 1;
            if ((header & 32) != 0)
            {
                length = length << 15 | data[position++] ^ mask;
            }
            int keyLength = key.Length;
            for (int i = 1; i <= length; i++)
            {
                builder.Append((char)(mask ^ data[position + length - i] ^ key[(i + position + 17) % keyLength]));
            }
            result = builder.ToString();
            cache[index] = result;
            return result;
        }

        [SecuritySafeCritical]
        internal static string ToLowerText<T>(T value, int key1, char key2) where T : class
        {
            // A value whose runtime type is not string throws InvalidCastException; ToLower uses
            // the current culture.
            return ((string)(object)value).ToLower();
        }

        [SecuritySafeCritical]
        internal static Nevron.UI.WinForm.Controls.NTreeNodeCollection GetNodes<T>(T treeView, char key1, short key2) where T : Nevron.UI.WinForm.Controls.NTreeViewEx
        {
            return treeView.Nodes;
        }

        [SecuritySafeCritical]
        internal static double ToDoubleValue<T>(T value, char key1, short key2)
        {
            // Visual Basic conversion rules apply, so strings are parsed as numbers and
            // unconvertible values throw.
            return Conversions.ToDouble(value);
        }

        [SecuritySafeCritical]
        internal static void SetPalette<T>(T chart, System.Windows.Forms.DataVisualization.Charting.ChartColorPalette palette, short key1, char key2) where T : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            chart.Palette = palette;
        }

        [SecuritySafeCritical]
        internal static void SetCursorPosition<T>(T cursor, PointF point, bool roundToBoundary, short key1, int key2) where T : System.Windows.Forms.DataVisualization.Charting.Cursor
        {
            cursor.SetCursorPixelPosition(point, roundToBoundary);
        }

        [SecuritySafeCritical]
        internal static void SetX(ref PointF point, float x, char key1, short key2)
        {
            // The point is passed by reference so the caller's struct changes; a by-value PointF
            // would be altered only as a copy.
            point.X = x;
        }

        [SecuritySafeCritical]
        internal static void SetAnchorDataPoint<TPoint, TAnnotation>(TAnnotation annotation, TPoint dataPoint, char key1, short key2)
            where TPoint : System.Windows.Forms.DataVisualization.Charting.DataPoint
            where TAnnotation : System.Windows.Forms.DataVisualization.Charting.Annotation
        {
            annotation.AnchorDataPoint = dataPoint;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ElementStyle GetBackgroundMouseOverStyle<T>(T ribbonBar, int key1, int key2) where T : DevComponents.DotNetBar.RibbonBar
        {
            return ribbonBar.BackgroundMouseOverStyle;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridColumnCollection GetColumns<T>(T panel, char key1, int key2) where T : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            return panel.Columns;
        }

        [SecuritySafeCritical]
        internal static string GetDeclarationName<T>(T param, short key1, int key2) where T : beeScripts.Param
        {
            return param.DeclarationName;
        }
    }
}
