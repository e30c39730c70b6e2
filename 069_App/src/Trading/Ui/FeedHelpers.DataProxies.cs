/*
 * Static wrappers that each forward one call, cast or property access to a framework or DataFeed
 * member through a generic method. The methods constrained only to class receive a string typed as
 * T and cast it back through object, so any other reference type throws InvalidCastException at
 * that cast. No state is shared, so each call stands alone.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using System;
using System.Drawing;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace Trading.Ui {
    internal sealed partial class FeedHelpers {

        [SecuritySafeCritical]
        internal static OptionChain LoadOptionChain<T>(T b, int f, int k) where T : class
        {
            // The double cast compiles for any class T, but only a string or null gets past it at
            // run time.
            return OptionChain.LoadFromFile((string)(object)b);
        }

        [SecuritySafeCritical]
        internal static char[] ConvertToCharArray<T>(T b, char f, char k) where T : class
        {
            // A null b passes the cast and then throws NullReferenceException when ToCharArray is
            // called on it.
            return ((string)(object)b).ToCharArray();
        }

        [SecuritySafeCritical]
        internal static int GetYear(ref DateTime b, char f, short k)
        {
            return b.Year;
        }

        [SecuritySafeCritical]
        internal static void SetBarDate<T>(T b, DateTime f, char k, int o) where T : BarInterface
        {
            b.Date = f;
        }

        [SecuritySafeCritical]
        internal static void SetMinValue<T>(T b, double f, char k, short o) where T : DoubleInput
        {
            ((DoubleInput)b).MinValue = f;
        }

        [SecuritySafeCritical]
        internal static int GetControlHeight<T>(T b, short f, char k) where T : Control
        {
            return b.Height;
        }

        [SecuritySafeCritical]
        internal static void SetExpandedBounds<T>(T b, Rectangle f, short k, char l) where T : ExpandablePanel
        {
            ((ExpandablePanel)b).ExpandedBounds = f;
        }

        [SecuritySafeCritical]
        internal static bool TryParseAddress<T>(T b, ref IPAddress f, char k, char m) where T : class
        {
            // When parsing fails, TryParse writes null into f, so the caller's variable is
            // overwritten whether or not parsing succeeds.
            return IPAddress.TryParse((string)(object)b, out f);
        }

        [SecuritySafeCritical]
        internal static void BeginGridUpdate<T>(T b, short f, char k) where T : GridPanel
        {
            ((GridPanel)b).BeginDataUpdate();
        }

        [SecuritySafeCritical]
        internal static void SetBorderEdges<T>(T b, LinePattern f, char k, int o) where T : BorderPattern
        {
            // Only the Top edge is assigned, so the pattern's other edges keep their current
            // values.
            b.Top = f;
        }

        [SecuritySafeCritical]
        internal static byte[] GetIntBytes(int b, int f, char k)
        {
            // The result always holds four bytes in the machine's byte order, so 1 becomes 01 00
            // 00 00 on a little-endian machine.
            return BitConverter.GetBytes(b);
        }

        /// <summary>
        /// Auto layout lets the runtime reorder these nineteen string fields, so the struct cannot
        /// be marshaled to unmanaged code and its declared order says nothing about memory layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct RecordFields
        {
            internal string Value01;

            internal string Value02;

            internal string Value03;

            internal string Value04;

            internal string Value05;

            internal string Value06;

            internal string Value07;

            internal string Value08;

            internal string Value09;

            internal string Value10;

            internal string Value11;

            internal string Value12;

            internal string Value13;

            internal string Value14;

            internal string Value15;

            internal string Value16;

            internal string Value17;

            internal string Value18;

            internal string Value19;
        }
    }
}
