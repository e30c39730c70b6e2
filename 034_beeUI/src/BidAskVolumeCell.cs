/*
 * Keeps the latest bid and ask volumes for one grid cell and shows bid minus ask as the cell's
 * value, drawn by VolumeCellRenderer.
 */
using System.Windows.Forms;

namespace beeUI
{
    /// <summary>
    /// Grid cell showing the difference between bid and ask volume.
    /// </summary>
    public partial class BidAskVolumeCell : DevComponents.DotNetBar.SuperGrid.GridCell
    {
        private double _askVolume = 0;
        private double _bidVolume = 0;
        public double BidVolume
        {
            get
            {
                return _bidVolume;
            }
            set
            {
                _bidVolume = value;
                // Recomputed on every set, so the shown value follows whichever side changed last;
                // bid 500 with ask 320 gives 180.
                double diff = _bidVolume - _askVolume;
                this.SetValue(diff);
            }
        }
        public double AskVolume
        {
            get
            {
                return _askVolume;
            }
            set
            {
                _askVolume = value;
                // Same bid-minus-ask order as BidVolume, so a larger ask gives a negative value.
                double diff = _bidVolume - _askVolume;
                this.SetValue(diff);
            }
        }

        public BidAskVolumeCell() : base()
        {
            AutoDispose = true;
            RenderType = (typeof(VolumeCellRenderer));
        }

        /// <summary>
        /// Both volumes start at 0 here, so the first volume set replaces the passed value with a
        /// difference.
        /// </summary>
        public BidAskVolumeCell(object value) : base(value)
        {
            AutoDispose = true;
            RenderType = (typeof(VolumeCellRenderer));
        }
    }
}
