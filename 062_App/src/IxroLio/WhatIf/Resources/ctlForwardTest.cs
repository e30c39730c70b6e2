// Stand-in: the resource class the forward test files name (IxroLio.WhatIf.Resources.ctlForwardTest)
// is not in the source; these are the wrappers its callers use, the trailing key arguments are obfuscation and ignored
// (GetChartAxis's keys pick the axis).
using System.IO;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;

namespace IxroLio.WhatIf.Resources
{
    internal static partial class ctlForwardTest
    {
        internal static void ReadLoadSave<T0, T1>(T0 reader, T1 stream, int key1, int key2) where T0 : BinaryReader where T1 : MemoryStream => calneVo.LoadSave.Read(reader, stream);

        internal static Periodicity GetPeriodicity<T0>(T0 timeframe, char key1, int key2) where T0 : PeriodicityPair => timeframe.Periodicity;

        internal static void SetSeriesEnabled<T0>(T0 series, bool enabled, int key1, int key2) where T0 : Series => series.Enabled = enabled;

        internal static int GetManagedThreadId<T0>(T0 thread, char key1, char key2) => (thread as Thread).ManagedThreadId;

        internal static TitleCollection GetChartTitles<T0>(T0 chart, int key1, int key2) where T0 : Chart => chart.Titles;

        internal static void SetAxisMinimum<T0>(T0 axis, double value, int key1, char key2) where T0 : Axis => axis.Minimum = value;

        // Key-switched: the callers ask 101 for the X axis and 102 for the Y axis (the callouts set AxisX and AxisY with them).
        internal static Axis GetChartAxis<T0>(T0 area, char key1, char key2) where T0 : ChartArea => (key1 ^ key2) switch { 101 => area.AxisX, 102 => area.AxisY, _ => null };
    }
}
