// Proxy wrappers the payoff controls call on ctlChartsCompound (missing from the tree); each does what its name and
// arguments say, the trailing char/int arguments are obfuscation. GetLookupColor picks a colour from a key table
// that is not in the source: it gives Color.Empty.
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using zalneBex;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlChartsCompound
    {
        internal static int GetPriceDecimalDigits(galdaLio.Security security, int a, int b) { return security.PriceDecimalDigits; }

        internal static void SetStripLineOffset<T0>(T0 stripLine, double offset, char a, char b) where T0 : StripLine { stripLine.IntervalOffset = offset; }

        internal static string ConcatToString<T0, T1>(T0 first, T1 second, char a, int b) { return string.Concat(first, second); }

        internal static MetroColorGeneratorParameters GetMetroColorParameters(char a, int b) { return StyleManager.MetroColorGeneratorParameters; }

        internal static Logger GetLogger(int a, char b) { return Logger.Iceberg; }

        internal static Color GetLookupColor(char a, char b) { return Color.Empty; }

        // The other version's copy of these lines (IxroLio/Payoff/ctlComparisonPayoff.13.cs) calls Math.Round here.
        internal static double ComputeRoundedLog(double value, int a, char b) { return System.Math.Round(value); }
    }
}
