/*
 * Holds nested helpers for the indicator: two classes that each keep a DepthLevel and return its
 * Size, and a struct grouping stroke settings that use the D2DLib dash style.
 */
using unvell.D2DLib;

namespace Charting
{
    internal sealed partial class AverageTrueRangeIndicator : ChartIndicator2
    {
        private sealed partial class DashAdvanceState
        {
        }

        private sealed class ScaleValueForwarder
        {
            public DepthLevel Series;

            /// <summary>
            /// Ignores x and y; the result depends only on the current Size of Series.
            /// </summary>
            internal double ForwardValue(double x, double y)
            {
                return Series.Size;
            }
        }

        private sealed class ScaleValueReader
        {
            public DepthLevel Series;

            internal double ReadValue(double x, double y)
            {
                return Series.Size;
            }
        }

        /// <summary>
        /// Auto layout lets the runtime reorder these fields, so code must not rely on their memory
        /// order.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct DashStrokeSettings
        {
            internal double Length;
            internal bool IsDashed;
            internal float Thickness;
            internal D2DDashStyle DashStyle;
        }
    }
}
