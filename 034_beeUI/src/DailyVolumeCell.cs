/*
 * A SuperGrid cell that keeps a volume and a maximum volume and is drawn by
 * DailyVolumeCellRenderer; setting Volume also pushes the number into the cell's grid value.
 */
using DevComponents.DotNetBar.SuperGrid;

namespace beeUI
{
    public partial class DailyVolumeCell : GridCell
    {
        private double influence;
        private RibbonAutoTooltips.Ⴗ maxVolumeHolder;
        public DailyVolumeCell()
        {
            this.influence = 0.0;
            this.maxVolumeHolder = new RibbonAutoTooltips.Ⴗ();
            beeNumericUpDown.SetReadOnly(this, true, 840, 0x33e);
            // Without this type the grid would draw the cell with the default GridCell rendering.
            base.RenderType = typeof(DailyVolumeCellRenderer);
        }

        public DailyVolumeCell(object value) : base(value)
        {
            this.influence = 0.0;
            this.maxVolumeHolder = new RibbonAutoTooltips.Ⴗ();
            beeNumericUpDown.SetReadOnly(this, true, 0x35f, 0x329);
            base.RenderType = typeof(DailyVolumeCellRenderer);
        }

        /// <summary>
        /// The value lives in the holder's Ⴀ member, not in the cell.
        /// </summary>
        public double MaxVolume
        {
            get => 
                this.maxVolumeHolder.Ⴀ;
            set => 
                this.maxVolumeHolder.Ⴀ = value;
        }

        public double Volume
        {
            get => 
                this.influence;
            set
            {
                this.influence = value;
                // Setting the cell value directly does not update influence, so Volume can then
                // differ from the shown value.
                this.SetValue(value);
            }
        }
    }
}
