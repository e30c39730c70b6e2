using System;

namespace beeChart.Resources
{
    /// <summary>
    /// String decoders, resource texts and call wrappers the chart code calls (the class was not in
    /// the source); the string table and resources are not in the source, so the texts are empty.
    /// </summary>
    internal static partial class frmEditData
    {
        internal static DataFeed.OrdersFeatures GetOrdersFeatures<T0>(T0 source, int key1, int key2) where T0 : DataFeed.IChartSource
        {
            return source.GetSupportedOrdersFeatures();
        }

        internal static string DecodeString(Type keyType, int id, int salt)
        {
            return string.Empty;
        }

        internal static string ႤႣ()
        {
            return string.Empty;
        }

        internal static string ႠႰ()
        {
            return string.Empty;
        }

        internal static string ႤႭ()
        {
            return string.Empty;
        }

        internal static string ႠႳ()
        {
            return string.Empty;
        }

        internal static string ႤႷ()
        {
            return string.Empty;
        }

        internal static string ႠႨ()
        {
            return string.Empty;
        }

        internal static string ႠႠ()
        {
            return string.Empty;
        }

        /// <summary>
        /// Designer inputs of DataEditorControl.
        /// </summary>
        internal sealed class LayoutInputs
        {
            internal beeUI.beeTableLayoutPanel TableLayout;
            internal beeUI.beeDoubleInput DoubleInput;
        }
    }
}
