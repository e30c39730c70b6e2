/*
 * Acts as a custom chart series for a TPO profile. It keeps a list of TPOPoint values, reports the
 * X and Y axis ranges the chart should show, and draws through the Paint2D callback, which hands
 * off to RenderProfile. Settings such as the open range duration live in a shared chartState
 * structure that the constructor seeds. The label helpers measure a cell as the chart's visible
 * scale times the price step for rows, or times the layout's time scale for columns, and compare
 * or fit fonts against that cell.
 */
using App.Formatting;
using DataFeed;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace velroLio
{
    public partial class TPOSeries: INCustomSeriesCallback
    {
        #region Public Members
        /// <summary>
        /// Backed by chartState.Index, which the constructor sets to 300.
        /// </summary>
        public int OpenRangeDuration
        {
            get { return chartState.Index; }
            set { chartState.Index = value; }
        }

        public List<TPOPoint> Points => points;

        public int TickID
        {
            get { return currentTickId; }
            set { currentTickId = value; }
        }
        #endregion

        #region Private Members
        private readonly TPOOptions options;
        private readonly List<TPOPoint> points;
        private readonly NChartControl chartControl;
        private double yMax;
        private double xMax;
        private static readonly string StyleName;
        private static readonly string LabelText;
        private int cachedIndex;
        private readonly NCustomValueLabel valueLabel;
        private List<TPOPointInfo> pointInfos;
        private static readonly Color[] seriesColors;
        private readonly ProfileLayout geometry;
        private readonly TPOChart chart;
        private int currentTickId;
        private ControlPropertyHelper.ChartState chartState;
        #endregion

        #region Constructor
        public TPOSeries(TPOChart tpoChart, TPOOptions tpoOptions)
        {
            points = new List<TPOPoint>();
            chartState.ValueMap = new Dictionary<double, float>();
            // Thirty minutes in TimeSpan ticks: 30 × 60 × 10,000,000 = 18,000,000,000.
            chartState.Timestamp = TimeSpan.FromMinutes(30.0).Ticks;
            geometry = new ProfileLayout();
            chartState.Index = 300;
            chartState.Ticks = new List<Tick>();
            chartState.Tag = new object();
            // Stays at -1 until a tick id is assigned through TickID.
            currentTickId = -1;
            chart = tpoChart;
            chartState.Chart = tpoChart.CartesianChart;
            chartControl = tpoChart.GetChartControl();
            options = tpoOptions;
            // A single label instance is made here and its style is set once: left-middle aligned
            // and kept inside the ruler.
            valueLabel = new NCustomValueLabel(0.0, string.Empty);
            valueLabel.Style.ZOrder = 1;
            valueLabel.Style.KeepInsideRuler = true;
            valueLabel.Style.ContentAlignment = ContentAlignment.MiddleLeft;
        }
        #endregion

        public void GetAxisRanges(out NRange1DD rangeX, out NRange1DD rangeY)
        {
            // With no points, both axes fall back to 0..1 so the chart still gets a non-empty
            // range.
            if (points.Count == 0)
            {
                rangeX = new NRange1DD(0.0, 1.0);
                rangeY = new NRange1DD(0.0, 1.0);
            }
            else
            {
                // The bounds come from chartState values and the xMax/yMax fields.
                rangeX = new NRange1DD(chartState.MaximumValue, xMax);
                rangeY = new NRange1DD(chartState.MinimumValue, yMax);
            }
        }

        private bool CanFitLabels(NChartRenderingContext2D context, NGraphics graphics, TPOProfitGroupInfo group, Font font)
        {
            float rowHeight = (float)ChartOptionsForm.AbsOrRound(chart.VisibleEnd * options.MinPriceStepReal, 960, 1014);
            float columnWidth = (float)ChartOptionsForm.AbsOrRound(chart.VisibleStart * geometry.timeScale, 275, 293);
            // Returns true once the font is taller than either a price row or a time column.
            if (font.Height > rowHeight)
            {
                return true;
            }
            return font.Height > columnWidth;
        }

        private Font FitLabelFont(NChartRenderingContext2D context, NGraphics graphics, Font font)
        {
            float rowHeight = (float)ChartOptionsForm.AbsOrRound(chart.VisibleEnd * options.MinPriceStepReal, 154, 172);
            float columnWidth = (float)ChartOptionsForm.AbsOrRound(chart.VisibleStart * geometry.timeScale, 963, 1013);
            // Dividing a pixel length by DPI/72 turns it into points. For example, a 12-pixel row
            // at 96 DPI gives 12 / 1.333 = 9 pt.
            float heightSize = rowHeight / (ChartOptionsForm.GetDpiY(graphics, (char)397, 470) / 72f);
            float widthSize = columnWidth / (TPOProfitGroupInfo.GetDpiScale(graphics, 816, 806) / 72f);
            // Takes the smaller size so the text fits both the row and the column.
            float size = Math.Min(heightSize, widthSize);
            // A zero size cannot make a valid Font, so the passed font is returned unchanged.
            if (Math.Abs(size) > double.Epsilon)
            {
                return new Font(font.FontFamily, size);
            }
            return font;
        }

        public void Paint2D(NChartRenderingContext2D context, NGraphics graphics)
        {
            // Exceptions during rendering are logged and swallowed, so a failed paint does not
            // escape the chart's drawing callback.
            try
            {
                RenderProfile(context, graphics);
            }
            catch (Exception item)
            {
                TPOChart.GetMainLogger(317, (char)264).Error(item);
            }
        }
    }
}
