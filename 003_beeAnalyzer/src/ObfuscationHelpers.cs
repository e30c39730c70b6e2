// Obfuscation proxies that the report pieces call and that no file in the tree holds. Their
// trailing int/char arguments are obfuscation and are ignored.
using System;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
    {
        public partial class TagPerLegendAggregateChart
        {
            // the not-a-number placeholder a statistic holds until it is computed
            internal static double GetValue(int key1, int key2) => fenviLin.Tools.GetNotANumberDouble();

            internal static double GetNotANumberDouble(int key1, int key2) => fenviLin.Tools.GetNotANumberDouble();
        }
    }

    public partial class FORM_AggregateChart_GANTT_Settings
    {
        // the "no date" placeholder a date statistic holds until it is computed
        internal static DateTime GetNotANumberDATETIME(int key1, char key2) => fenviLin.Tools.GetNotANumberDATETIME();
    }

    public partial class BackTestReport_ChartDotNet
    {
        public partial class TagPerPoints
        {
            internal static string Concat<T0, T1, T2>(T0 first, T1 second, T2 third, char key1, char key2) => string.Concat(first, second, third);
        }
    }

    // The string table of this decoder is not in the source.
    public partial class BackTestresult_Example
    {
        internal static string Ⴀ(int key1, int key2, int key3, int key4) => "";
    }

    public partial class Tools
    {
        internal static class GridPanel
        {
            // joins the left text, the break and the right text
            internal static string Left_RightTagPerPoindBreak(string left, string separator, string right) => left + separator + right;
        }
    }
}
