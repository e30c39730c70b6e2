using System;

namespace beeChart.Resources
{
    /// <summary>
    /// String decoders, resource texts and call wrappers the chart code calls (the class was not in
    /// the source); the string table and resources are not in the source, so the texts are empty.
    /// </summary>
    internal static partial class frmSelectChart
    {
        internal static double ReadQuantityAmount<T0>(T0 settings, char key1, int key2) where T0 : calneVo.StrategySettings
        {
            return settings.QuantityAmount;
        }

        internal static string LocalizedLabel()
        {
            return string.Empty;
        }

        internal static string LocalizedTitle()
        {
            return string.Empty;
        }

        /// <summary>
        /// Designer controls of SelectChartControl.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ChartControlSet
        {
            internal beeUI.beeTableLayoutPanel TableLayout;
            internal System.Windows.Forms.Label CaptionLabel;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal beeUI.beeDoubleInput Input;
        }
    }
}
