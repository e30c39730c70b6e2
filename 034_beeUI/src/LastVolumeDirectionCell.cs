/*
 * A SuperGrid cell that holds a trade's direction, price, volume and time and is drawn by
 * LastVolumeDirectionCellRenderer. Price, Volume and Time all read and write one shared
 * VolumeDirectionPriceTime holder, while Direction has its own field. Only the Volume setter also
 * pushes its value into the cell through SetValue.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.ComponentModel.DataAnnotations;
using calneVo;
using zalneBex;

namespace beeUI
{
    public partial class LastVolumeDirectionCell : GridCell
    {
        public LastVolumeDirectionCell()
        {
            this.Direction = TimeAndSalesDirection.UNDEFINED;
            this.Time = DateTime.MinValue;
            // The backing holder is written directly so SetValue is not called.
            _VolumeDirectionPriceTime.Volume = double.NaN;
            this.Price = double.NaN;
            this.RenderType = typeof(LastVolumeDirectionCellRenderer);
        }
        public LastVolumeDirectionCell(object value)
            : base(value)
        {
            this.Direction = TimeAndSalesDirection.UNDEFINED;
            this.Time = DateTime.MinValue;
            // Writing the holder directly keeps the value passed to the base constructor instead
            // of replacing it with NaN.
            _VolumeDirectionPriceTime.Volume = double.NaN;
            this.Price = double.NaN;
            this.RenderType = typeof(LastVolumeDirectionCellRenderer);
        }

        TimeAndSalesDirection _Direction;
        public TimeAndSalesDirection Direction
        {
            get
            {
                return _Direction;
            }
            set
            {
                _Direction = value;
            }
        }

        private BaseItems.VolumeDirectionPriceTime _VolumeDirectionPriceTime = new BaseItems.VolumeDirectionPriceTime();

        public double Price
        {
            get { return _VolumeDirectionPriceTime.Price; }
            set { _VolumeDirectionPriceTime.Price = value; }
        }


        public double Volume
        {
            get { return _VolumeDirectionPriceTime.Volume; }
            // Each volume assignment also becomes the cell's value via SetValue.
            set { _VolumeDirectionPriceTime.Volume = value; SetValue(value); }
        }

        /// <summary>
        /// Price-to-text delegate; null until a caller assigns one.
        /// </summary>
        public Func<double, string> OnGetPriceString;

        public DateTime Time
        {
            get { return _VolumeDirectionPriceTime.Time; }
            set { _VolumeDirectionPriceTime.Time = value; }
        }


    }
}
