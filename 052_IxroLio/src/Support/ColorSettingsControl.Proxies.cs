// Proxy wrappers the payoff controls call on ColorSettingsControl (missing from the tree); each does what its name
// and arguments say, the trailing char/int arguments are obfuscation. ResolveColor and ResolveSeriesColor pick a
// colour from a key table that is not in the source: they give Color.Empty.
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Rendering;

namespace Support
{
    internal sealed partial class ColorSettingsControl
    {
        internal static bool IsSecurityDisposed<T0>(T0 security, int a, int b) where T0 : galdaLio.Security { return security.IsDisposed; }

        internal static void SetSeriesEnabled<T0>(T0 series, bool enabled, int a, int b) where T0 : Series { series.Enabled = enabled; }

        internal static void SetLabelForeColor(LabelStyle style, Color color, char a, char b) { style.ForeColor = color; }

        internal static bool IsDifferentString(string first, string second, char a, char b) { return first != second; }

        internal static double ComputeMinimum(double first, double second, int a, int b) { return Math.Min(first, second); }

        internal static SuperTabLinearGradientColorTable GetSuperTabBackgroundTable<T0>(T0 table, char a, char b) where T0 : SuperTabColorTable { return table.Background; }

        internal static Color ResolveColor(char a, int b) { return Color.Empty; }

        internal static Color ResolveSeriesColor(int a, int b) { return Color.Empty; }

        internal static void SetThreadSafeValue(calneVo.ThreadSafeBool flag, bool value, int a, int b) { flag.Value = value; }
    }
}
