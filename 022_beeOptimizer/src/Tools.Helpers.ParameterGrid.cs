using System.Drawing;
using beeScripts;
using DevComponents.DotNetBar.SuperGrid;

namespace beeOptimizer
{
    // Members .Surface3D's parameter grid, .ChartButtons's histogram callout and Tools.cs call that no
    // file holds, each from its callers.
    public partial class Tools
    {
        // .Surface3D shows it in the row's range cell and passes it to the gauge renderer beside the parameter's start and end
        // values: the span the optimization runs over.
        public static double GetOptimizationRange(Param prm)
        {
            return prm.EndValue - prm.StartValue;
        }

        // Not pinned by any caller (what the row's optimization cell holds): returns the empty value of its type.
        public static object GetParametersParamOptimization(Param prm, bool value)
        {
            return null;
        }

        // Not pinned by any caller (which image the row gets): does nothing.
        public static void SetRowImage(ref GridRow row, Param prm)
        {
        }
    }

    public partial class ResultAnalyzer
    {
        public partial class TagPerPoints
        {
            // Not pinned by any caller (what .Surface3D's grid cells and gauge render parameters take from the parameter):
            // returns the empty value of its type.
            public static object NoCheckNoKalkoNoHist(Param prm)
            {
                return null;
            }
        }
    }

    // The pattern Tools.cs matches a script's parameters with. Its twin (035 Tools.GetMatchCollectionListOfParamInScript)
    // reads it from the obfuscated string table, which is not in the source: no text.
    internal static class CostStorageClass
    {
        public static string MatchParameters => string.Empty;
    }

    public partial class beeOptimizerBruteForce
    {
        // The texts of .ChartButtons's histogram callout; the table they come from is not in the source: no text.
        internal static class coverChartWorstCase
        {
            internal static string Histogram => string.Empty;
        }
    }
}

namespace beeOptimizer.My
{
    internal sealed partial class MyApplication
    {
        // Optimizer_Chart_Settings reads the light canvas colour of the main form's panel colours; no file holds them:
        // the empty colour.
        internal static MainFormPanelCustomColors Get_MainFormPanelCustom_Colors()
        {
            return new MainFormPanelCustomColors();
        }

        internal sealed class MainFormPanelCustomColors
        {
            public Color CanvasColorLight;
        }
    }
}
