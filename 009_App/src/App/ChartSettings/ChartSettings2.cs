/*
 * Holds chart display settings as public, mutable fields on this part of a partial class: a font,
 * visibility switches for chart elements, colors, the price element, bar spacing and Y axis
 * scaling. There are no initializers or checks here.
 */
using StockChartDX;
using lorreRia;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using System.Drawing;
using System.Windows.Forms;
using SuperGridControl = DevComponents.DotNetBar.SuperGrid.SuperGridControl;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.ChartSettings
{
    internal sealed partial class ChartSettings2
    {
        public ChartFont Font;
        public bool ShowVolume;
        public bool ShowGrid;
        public bool ShowLegend;
        public bool ShowTitle;
        public Color BackgroundColor;
        public Color GridColor;
        public Color TextColor;
        public Color AxisColor;
        public bool ShowCrosshair;
        public bool ShowTooltip;
        public bool ShowMarkers;
        public Color SeriesColor;
        public ChartPriceElement PriceElement;
        /// <summary>
        /// Any int is accepted; this part applies no range check.
        /// </summary>
        public int BarSpacing;
        public YAxisScaleType YAxisScale;
        public bool AutoScale;
        public bool ShowLabels;
        public bool EnableZoom;
        public bool ShowLastValue;
        public bool ShowHighLow;
        /// <summary>
        /// Kept apart from ShowVolume; nothing here links the two flags.
        /// </summary>
        public bool ShowVolumeBars;
        public bool ShowPriceLine;
    }
}
