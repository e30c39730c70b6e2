using System.Collections.Generic;

namespace ChartRendering
{
    /// <summary>
    /// Holds the data of a single chart.
    /// </summary>
    internal sealed class ChartData
    {
        public int Rank;

        /// <summary>
        /// Points and Axis start out null until a caller assigns them.
        /// </summary>
        public List<ChartClipState> Points;

        public TpoLevelCalculator Axis;

        /// <summary>
        /// The value -1 stands until an index is assigned.
        /// </summary>
        public int Index = -1;

        /// <summary>
        /// Charts starts as an empty list, so it is never null after construction.
        /// </summary>
        public List<ChartHelpers> Charts = new List<ChartHelpers>();
    }
}
