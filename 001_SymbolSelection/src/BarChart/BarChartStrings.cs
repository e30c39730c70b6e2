// The BarChart feed's fixed texts and file locations, written from their callers (BarChart.MultiLeg.cs): the class is
// not in the tree.
using System;
using System.IO;

namespace BarChart
{
    internal static class BarChartStrings
    {
        public const string DATAFEED_NAME = "BarChart";

        public const string ERROR = "Error: ";

        public const string FEATURE_NOT_SUPPORTED = "Feature not supported";

        public const string FILE_Symbols = "BarChartSymbols.xml";

        public static readonly string PATH_All_Users_AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), DATAFEED_NAME);
    }
}
