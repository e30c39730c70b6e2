/*
 * Sets up a chart control and rebuilds its legend. The constructor creates the shared state
 * (cursor position, per-expiry request states and a thread-safe holder for per-expiry gamma data
 * that starts as null), builds the chart, sets axis formats, titles and series, and wires the
 * chart's mouse, paint and legend events and the menu and range-slider handlers. It also creates a
 * refresh timer that does not run yet. OnCustomizeLegend runs when the chart raises
 * CustomizeLegend and replaces the default legend with one item per series, colored from the
 * strategy's payoff template.
 */
using System;
using System.Drawing;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using IxroLio.UI;

using DataFeed;

using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

using DevComponents.DotNetBar;

using calneVo;
using galdaLio;
using zalneBex;

using beeSettings;
using beeUI;

using IxroLio.GammaExposure.Classes;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl : AbstractPartControl
    {
        private void OnCustomizeLegend(object sender, CustomizeLegendEventArgs e)
        {
            try
            {
                // If either guard returns early, the chart keeps its default legend items, because
                // nothing has been cleared yet.
                if (e == null || e.LegendItems == null)
                    return;

                if (strategy == null || strategy.PayoffTemplate == null)
                    return;

                // Clearing first means the legend holds exactly one rebuilt item per series, in
                // chart.Series order.
                e.LegendItems.Clear();
                foreach (Series series in chart.Series)
                {
                    string legendText = series.LegendText;

                    LegendItem item = new LegendItem();
                    item.BackGradientStyle = series.BackGradientStyle;
                    item.BackHatchStyle = series.BackHatchStyle;
                    item.BackSecondaryColor = series.BackSecondaryColor;
                    item.BorderColor = series.BorderColor;
                    item.BorderDashStyle = series.BorderDashStyle;
                    item.BorderWidth = series.BorderWidth;
                    // Rebuilding the color from R, G and B alone drops the alpha channel, so the
                    // swatch is opaque even when the series color is translucent.
                    item.Color = Color.FromArgb(series.Color.R, series.Color.G, series.Color.B);
                    item.ImageStyle = LegendImageStyle.Rectangle;
                    item.MarkerBorderColor = series.MarkerBorderColor;
                    item.MarkerBorderWidth = series.MarkerBorderWidth;
                    item.MarkerColor = series.MarkerColor;
                    item.MarkerImageTransparentColor = series.MarkerImageTransparentColor;
                    item.MarkerSize = series.MarkerSize;
                    item.MarkerStyle = series.MarkerStyle;
                    item.SeriesName = series.Name;
                    item.ToolTip = legendText;
                    item.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleCenter);

                    LegendCell cell = new LegendCell
                    {
                        Alignment = ContentAlignment.MiddleLeft,
                        BackColor = Color.Transparent,
                        CellType = LegendCellType.Text,
                        Font = this.Font
                    };

                    // Disabled series get their legend text in the template's grid color, so they
                    // stand out from enabled series, which use the foreground color.
                    if (series.Enabled)
                        cell.ForeColor = strategy.PayoffTemplate.ForegroundColor;
                    else
                        cell.ForeColor = strategy.PayoffTemplate.GridColor;

                    cell.Text = legendText;
                    item.Cells.Add(cell);

                    e.LegendItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a failure while building the legend
                // does not escape the chart's event.
                Logger.Iceberg.Error(ex);
            }
        }

        public GammaExposureChartControl()
        {
            this.view = new IxroLio.GammaExposure.Views.CtlViewGammaExposure.ViewControls();

            this.cursorPosition = new ThreadSafeObject<Point>(ChartOrigin);
            this.expiryStates = new ConcurrentDictionary<OptionChainTradingClassExpirySelection, ExpiryRequestState>();
            this.gammaDataByExpiry = new ThreadSafeObject<ConcurrentDictionary<OptionChainTradingClassExpirySelection, GammaExposureData>>(null);

            this.lastRefreshTime = DateTime.MinValue;
            this.statusText = string.Empty;
            this.Label = string.Empty;

            this.view.Offset = -1;
            this.view.IsLoading = true;
            this.view.Index = -1;
            this.selectedIndex = -1;
            this.IsRunning = true;
            // Every access to chart in this constructor comes after this call.
            this.InitializeComponent();

            chart.ApplyPaletteColors();

            // In the .NET three-section format (positive;negative;zero), the negative section has
            // no minus sign and the zero section is "#". So 105 shows as "105", -5 as "5", and 0
            // as an empty label.
            chart.ChartAreas[0].AxisX.LabelStyle.Format = "0;0;#";
            // A section format uses the absolute value, so the signs are written as literals. For
            // example, 2.5 shows as +2.5M, -3 shows as -3M and zero shows as 0, with the spaces in
            // each section kept as written.
            chart.ChartAreas[0].AxisY.LabelStyle.Format = "+#0.#M ; -#0.#M ; 0";
            chart.ChartAreas[1].AxisY.LabelStyle.Format = "+#0.#M ; -#0.#M ; 0";

            this.SetChartProperties();
            this.InitializeChart();

            chart.Titles[1].Text = string.Empty;

            chart.Titles[2].Text = string.Empty;

            chart.Titles[3].Text = string.Empty;

            chart.Titles[4].Text = string.Empty;

            chart.ChartAreas[1].AxisY.Title = IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.GetResourceString();

            // Titles 2 and 3 were just emptied; only their visibility comes from the chart
            // settings.
            chart.Titles[2].Visible = Iceberg.Charts.ShowLast;

            chart.Titles[3].Visible = Iceberg.Charts.ShowDateTime;

            chart.ParentChanged += new EventHandler(OnParentActivated);
            chart.DoubleClick += new EventHandler(ResetView);
            chart.MouseWheel += new MouseEventHandler(OnMouseWheelZoom);
            chart.MouseMove += new MouseEventHandler(OnChartMouseMove);
            chart.MouseDown += new MouseEventHandler(HandleChartMouseDown);
            chart.MouseUp += new MouseEventHandler(HandleChartMouseUp);
            chart.PrePaint += new EventHandler<ChartPaintEventArgs>(HandleChartPaint);
            chart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(OnCustomizeLegend);

            // The legend handler reads Enabled to choose the text color, so turning these on here
            // makes all four legend entries start in the foreground color.
            chart.Series[0].Enabled = true;
            chart.Series[1].Enabled = true;
            chart.Series[2].Enabled = true;
            chart.Series[3].Enabled = true;

            // Due time and period are both Timeout.Infinite, so the timer never fires until it is
            // changed with new times.
            System.Threading.Timer timer = new System.Threading.Timer(new TimerCallback(OnTimerTick), null, Timeout.Infinite, Timeout.Infinite);
            this.view.RefreshTimer = timer;
            // The luminance of the canvas color picks the pair. Above 0x7F the stronger Green/Red
            // pair is used; otherwise the paler PaleGreen/Coral pair is used.
            if (calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 0x7F)
            {
                this.view.PositiveColor = Color.Green;
                this.view.NegativeColor = Color.Red;
            }
            else
            {
                this.view.PositiveColor = Color.PaleGreen;
                this.view.NegativeColor = Color.Coral;
            }

            this.contextMenuItem.Click += new EventHandler(OnViewEventFired);
            this.view.SignalsMenuItem.Click += new EventHandler(OnViewSecondaryEventFired);
            this.view.SignalsMenuItem.Enabled = false;
            this.resetMenuItem.Click += new EventHandler(OnChangedNotified);
            this.view.StrikesMenuItem.Click += new EventHandler(OnSecondaryEventFired);
            // The strikes menu item is shown only to users who hold permission 340.
            this.view.StrikesMenuItem.Visible = UserInfo.HasPermission((UserPermissions)340);

            UIStyler.SetMetroStyle(this.view.StrikeRangeSlider);
            this.view.StrikeRangeSlider.Minimum = 0.0;
            this.view.StrikeRangeSlider.Maximum = 100.0;
            // Range spans the full 0 to 100 scale. The RangeChanged handler is attached only
            // afterwards, so setting these values does not call OnRangeSliderChanged.
            this.view.StrikeRangeSlider.Range = new NRange1DD(this.view.StrikeRangeSlider.Minimum, this.view.StrikeRangeSlider.Maximum);
            this.view.StrikeRangeSlider.RangeChanged += new RangeSliderEventHandler(OnRangeSliderChanged);
        }
    }
}
