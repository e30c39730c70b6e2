using System.Windows.Forms;
using calneVo;

using DevComponents.DotNetBar.Controls;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using DevComponents.DotNetBar.SuperGrid.Style;

using System.Runtime.CompilerServices;
using MessageBox = System.Windows.Forms.MessageBox;

using System.Windows.Forms.DataVisualization.Charting;
using Newtonsoft.Json;

namespace galdaLio.Strategies
{
    /// <summary>
    /// класс, хранящий границы диапазона X при построении графика пэйоффа
    /// </summary>
    public partial class PayoffData
    {
        /// <summary>
        /// озвращает или задает левую границу диапазона X при построении графика
        /// </summary>
        public double XMin
        {
            get { return pd.LowerBound; }
            set { pd.LowerBound = value; }
        }

        /// <summary>
        /// озвращает или задает правую границу диапазона X при построении графика
        /// </summary>
        public double XMax
        {
            get { return pd.UpperBound; }
            set { pd.UpperBound = value; }
        }

        /// <summary>
        /// возвращает центральную точку графика
        /// </summary>
        public double XCenter
        {
            // The midpoint is taken from the stored bounds with no ordering check, so 90 and 110
            // give 100, and swapped bounds still give 100.
            get { return (XMax + XMin) / 2.0; }
        }

        /// <summary>
        /// количество точек, отображаемых на графике
        /// </summary>
        public static int NUM_POINTS
        {
            get { return 250; }
        }

        /// <summary>
        /// количество точек в границах графика при построении сплайна
        /// </summary>
        public static int NUM_POINTS_SPLINE
        {
            get { return 100; }
        }


        /// <summary>
        /// XMin and XMax live in this block, not in fields of their own, so both bounds are read
        /// and written through it and any code that holds the block sees the same range.
        /// </summary>
        private Loader.TradePosition.HedgeSettingsBlock pd = new Loader.TradePosition.HedgeSettingsBlock();

        /// <summary>
        /// конструктор по умолчанию
        /// </summary>
        public PayoffData()
        {
            XMin = 0.0;
            XMax = 0.0;
        }

        /// <summary>
        /// конструктор копии
        /// </summary>
        /// <param name="rhs"></param>
        public PayoffData(PayoffData rhs)
        {
            // A null source gives the same zero range as the default constructor instead of
            // throwing.
            if (rhs == null)
            {
                XMin = 0.0;
                XMax = 0.0;
            }
            else
            {
                // Only the two bounds are copied into this object's own block, so a later change
                // to rhs does not move this range.
                XMin = rhs.XMin;
                XMax = rhs.XMax;
            }
        }

        /// <summary>
        /// очистка данных пэйоффа
        /// </summary>
        public virtual void Clear()
        {
            // Clear is virtual, so a derived class that holds more state can extend the reset.
            XMin = XMax = 0.0;
        }
    }
}
