using System.Drawing;

// The proxies the report classes call and no file holds. Colours: only keys are passed, which colour each key
// gives can't be pinned, so each returns Color.Empty.
namespace beeAnalyzer
{
    public partial class MyNTreeNode_RootSignal
    {
        internal static Color Ⴀ(int key1, int key2) => Color.Empty;
    }

    public partial class BackTestReport_Analysis
    {
        internal static Color ႣႤ(char key1, char key2) => Color.Empty;
    }

    public partial class BackTestReport_Params
    {
        internal static Color ႳႰ(char key1, char key2) => Color.Empty;
    }

    public partial class TagPerLegendChart
    {
        internal static Color Ⴗ(int key1, int key2) => Color.Empty;
    }
}

namespace beeAnalyzer.My.Resources
{
    internal sealed partial class AggregateComparisonColumns
    {
        internal static Color Ⴄ(char key1, int key2) => Color.Empty;
    }
}

namespace beeAnalyzer.My
{
    internal partial class MyComputer
    {
        internal static Color Ⴗ(int key1, char key2) => Color.Empty;
    }
}

namespace ႷႷ
{
    internal sealed partial class ႼႥ
    {
        // a value rounded to the report's number of digits (numdig)
        internal static double Round(double value, int digits) => System.Math.Round(value, digits);
    }
}
