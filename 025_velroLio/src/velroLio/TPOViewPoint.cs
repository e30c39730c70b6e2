using Nevron.GraphicsCore;
using DataFeed;
using System.Windows.Forms;
using Nevron.Chart;
using DevComponents.DotNetBar;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.DotNetBar.Rendering;
using Nevron.Presentation;
using Nevron.Chart.WinForm;

namespace velroLio
{
    /// <summary>
    /// Plain data holder with public fields and no checks; Price and NPointF are set independently,
    /// so callers must keep them describing the same grid cell.
    /// </summary>
    public partial class TPOViewPoint
    {
        /// <summary>
        /// 格子中间的价格
        /// </summary>
        public double Price;

        /// <summary>
        /// 像素定位
        /// </summary>
        public NPointF NPointF;
    }
}
