// Proxy wrappers of SerializationSupport that the strategy evaluator's pieces (PayoffChartPanel, AnalysisExportControl,
// AnalysisGridPanel) calls and no file holds. The trailing char/int arguments are obfuscation; where one
// name stands for several behaviours the keys (key1 ^ key2) choose, each case saying what pins it.
using System.Security;
using galdaLio.Analysis;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public static partial class SerializationSupport
    {
        // 12 of its 15 calls give key1 ^ key2 = 18, pinned by PayoffChartPanel.AnalysisValues/.ValueRendering's input switch, which under
        // InputParameterType.Volatility sets the difference between the chosen value and the point's own input through
        // it, as its other cases read the point's RiskFreeRate and AnalysisDate. The other three (19: PayoffChartPanel.PointSelection's
        // StatusLabel2 and .AnalysisValues's StatusLabel4; 802: AnalysisExportControl.Nested's ComputeProfit) are pinned by nothing: the same.
        [SecuritySafeCritical]
        internal static double GetAnalysisValue<T0>(T0 point, char key1, int key2) where T0 : AnalysisPointData
        {
            return point.Volatility;
        }

        // Key-switched: AnalysisExportControl.AnalysisExport sets each vertical range first from its input's GetMinimum (key1 ^ key2 = 29)
        // and then from its GetMaximumValue (28).
        [SecuritySafeCritical]
        internal static void SetPayoffRange<T0>(T0 range, double value, char key1, int key2) where T0 : PayoffRange
        {
            switch (key1 ^ key2)
            {
                case 29:
                    range.MinValue = value;
                    break;
                case 28:
                    range.MaxValue = value;
                    break;
            }
        }
    }
}
