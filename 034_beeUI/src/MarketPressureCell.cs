/*
 * A SuperGrid cell that keeps the latest bid and ask volumes and shows their difference. Setting
 * either size stores it in one shared volume record and resets the cell value to bid minus ask.
 */
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;

namespace beeUI
{
    public partial class MarketPressureCell : GridCell
    {
        public double BidSize 
        {
            get
            {
                return m_lastVolumeInfo.BidVolume;
            }
            set
            {
                m_lastVolumeInfo.BidVolume = value;
                // Uses both stored sides, so with bid 500 and ask 200 the cell value becomes 300.
                // A larger ask gives a negative value.
                double temp = m_lastVolumeInfo.BidVolume - m_lastVolumeInfo.AskVolume;
                SetValue(temp);
            }
        }

        public double AskSize
        {
            get
            {
                return m_lastVolumeInfo.AskVolume;
            }
            set
            {
                m_lastVolumeInfo.AskVolume = value;
                double temp = m_lastVolumeInfo.BidVolume - m_lastVolumeInfo.AskVolume;
                SetValue(temp);
            }
        }

        #region private members
        /// <summary>
        /// Holds both sides between setter calls, so either side can be updated on its own.
        /// </summary>
        private DailyVolumeCellRenderer.VolumeInfo m_lastVolumeInfo = new DailyVolumeCellRenderer.VolumeInfo();
        #endregion //private members

        public MarketPressureCell() : base()
        {
            base.AutoSizeEditControl = true;
            // Both constructors set the same edit sizing and renderer.
            RenderType = typeof(VolumeCellRenderer);
        }

        public MarketPressureCell(object value) : base(value)
        {
            base.AutoSizeEditControl = true;
            RenderType = typeof(VolumeCellRenderer);
        }
    }
}
