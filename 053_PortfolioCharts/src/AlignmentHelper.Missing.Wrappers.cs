using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    // The obfuscated helper class the portfolio's charts, grids and importers call as AlignmentHelper; no file holds
    // it. Written from its callers: the decoders' table is not in the source, so they give no text; the colour proxies'
    // colours are not in the source either, so they give none; the rest do what their names say. The trailing int/char
    // arguments are obfuscation and are ignored.
    internal static partial class AlignmentHelper
    {
        internal static string DecodeString(Type owner, long length, int index, int seed) => string.Empty;

        internal static string DecodeText(Type owner, long length, int index, int seed) => string.Empty;

        internal static string DecodeName(Type owner, long length, int index, int seed) => string.Empty;

        internal static string GetString(Type owner, long length, int index, int seed) => string.Empty;

        internal static string GetText(Type owner, long length, int index, int seed) => string.Empty;

        internal static bool AreEqual<T0, T1>(T0 first, T1 second, int key1, int key2) => object.Equals(first, second);

        internal static string Concat<T0, T1>(T0 first, T1 second, int key1, int key2) => string.Concat(first, second);

        internal static Color GetColor(char key1, int key2) => Color.Empty;

        internal static Color GetLineColor(char key1, int key2) => Color.Empty;

        internal static Color GetGridLineColor(char key1, int key2) => Color.Empty;

        internal static Color GetSecondaryColor(char key1, int key2) => Color.Empty;

        internal static Color CreateColor(char key1, int key2) => Color.Empty;

        internal static MouseButtons GetMouseButton<T0>(T0 e, char key1, int key2) where T0 : MouseEventArgs => e.Button;

        /// <summary>Makes the range column read-only (the histogram grid's columns take no input).</summary>
        internal static void SetColumnFlag(GridColumn column, bool value, int key1, int key2) => column.ReadOnly = value;
    }
}
