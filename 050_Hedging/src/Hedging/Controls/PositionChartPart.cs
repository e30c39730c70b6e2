using galdaLio;
using IxroLio.UI;

namespace Hedging.Controls
{
    /// <summary>
    /// The gamma chart part of the hedging charts subview. No file of the tree holds this class; it is written from its
    /// callers (ctlSubviewCharts and the resource lookups of the hedging controls): a part control that follows the
    /// strategy and the contracts leg it is given.
    /// </summary>
    public partial class PositionChartPart : AbstractPartControl
    {
        /// <summary>
        /// The contracts leg the chart shows.
        /// </summary>
        public Security Security { get; set; }

        internal sealed class AxisRangeUpdater { }

        internal sealed class AxisMaxUpdater { }

        internal sealed class TradeFilters { }
    }
}
