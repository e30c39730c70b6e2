// Proxy wrappers ProbabilityMapCalculator.cs calls and no file holds; each does what its name and arguments say.
using DataFeed;
using PrinoTec.EasyScript;

namespace IxroLio.Tools
{
    public partial class DpdCalculator
    {
        internal static double GetLastPriceValue(BarSerie serie, int key1, int key2)
        {
            return serie.GetLastPrice();
        }
    }
}

namespace IxroLio.Tools.Resources
{
    internal sealed partial class ctlMontecarlo
    {
        internal static TaSdkField GetStandardDeviationField(TaSdkField source, int periods, double standardDeviations, int maType, int key1, int key2)
        {
            return TechnicalAnalysis.StandardDeviation(source, periods, standardDeviations, maType);
        }

        internal static TaSdkField GetSimpleMovingAverageField(TaSdkField source, int periods, char key1, int key2)
        {
            return TechnicalAnalysis.SimpleMovingAverage(source, periods);
        }
    }

    internal sealed partial class ctlStrategyEvaluator
    {
        internal static int GetDataLength(TaSdkField field, int key1, int key2)
        {
            return field.DataLength;
        }
    }
}
