using System;
using System.Drawing;

namespace beeChart
{
    /// <summary>
    /// Call wrappers the chart code names in the chart-group dialog's class (only these wrappers are
    /// written here; the dialog itself is 010's beeChart.frmSelectChartGroup, moved there from 009, and a
    /// partial class can't span assemblies, so inside 008 this class hides it).
    /// </summary>
    internal sealed partial class frmSelectChartGroup
    {
        internal static DataFeed.PeriodicityPair GetTimeFrame(DataFeed.IChartSource source, int key1, int key2)
        {
            return source.GetTimeFrame();
        }

        internal static string GetBaseDirectory<T0>(T0 domain, int key1, int key2) where T0 : class
        {
            return (domain as AppDomain).BaseDirectory;
        }

        internal static bool HasEnumFlag<T0, T1>(T0 value, T1 flag, int key1, int key2) where T0 : Enum where T1 : Enum
        {
            return value.HasFlag(flag);
        }

        internal static DevComponents.DotNetBar.ElementStyle GetVisualBackgroundStyle<T0>(T0 input, int key1, int key2) where T0 : DevComponents.Editors.VisualControlBase
        {
            return input.BackgroundStyle;
        }

        internal static void SetPanelCanvasColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : DevComponents.DotNetBar.PanelEx
        {
            panel.CanvasColor = color;
        }

        internal static void SetStrategyQuantityMode(calneVo.StrategySettings settings, calneVo.QuantityAmountMode mode, char key1, int key2)
        {
            settings.QuantityAmountMode = mode;
        }

        internal static ChartTemplate LoadChartTemplate<T0>(T0 fileName, int key1 = 0, int key2 = 0) where T0 : class
        {
            return ChartTemplate.Load(fileName as string);
        }
    }
}
