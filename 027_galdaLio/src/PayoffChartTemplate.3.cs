/*
 * Fills a payoff chart template with default colors and display options chosen by whether the
 * DotNetBar Metro style is Office2016Dark, then copies the chart-wide subset of those colors onto
 * a WinForms Chart. ApplyDefaultStyle writes every property. ApplyToChart only reads the
 * background, area, foreground, grid and cursor colors, so it shows defaults only if
 * ApplyDefaultStyle or another setter has run first. Series, Greek, open-interest and GEX colors
 * are set here but never pushed by ApplyToChart.
 */
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace galdaLio
{
    public partial class PayoffChartTemplate
    {
        private void ApplyDefaultStyle()
        {

            // The dark branch is taken only when Metro is active and its generator parameters
            // equal the Office2016Dark preset. Any other Metro scheme, or no Metro at all, gets
            // the light colors.
            bool vIsDarkTheme = DevComponents.DotNetBar.StyleManager.IsMetro && DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters == DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Office2016Dark;


            // Top and bottom take the same canvas color, so the chart background gradient comes
            // out flat.
            BackgroundColorTop = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            BackgroundColorBottom = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // The plot area goes from black to white whatever the theme.
            AreaBackgroundTop = Color.Black;
            AreaBackgroundBottom = Color.White;
            ForegroundColor = vIsDarkTheme ? Color.White : Color.FromArgb(127, 127, 127);
            GridColor = vIsDarkTheme ? Color.FromArgb(127, 127, 127) : Color.FromArgb(44, 44, 44);
            AtExpirySeriesColor = StyleManager.MetroColorGeneratorParameters.BaseColor;

            AtNowSeriesColor = vIsDarkTheme ? Color.FromArgb(146, 250, 48) : Color.Blue;
            PaperTradingAtExpirySeriesColor = vIsDarkTheme ? Color.Aqua : Color.DarkBlue;
            RealMarketAtExpirySeriesColor = vIsDarkTheme ? Color.White : Color.Aqua;
            // The following lines copy colors assigned above, so they must stay after their
            // sources. Color is a value type, so each one keeps the value at the time of copying
            // and does not follow later changes to its source.
            PointsColor = AtNowSeriesColor;
            CursorLinesColor = ForegroundColor;
            UnderlyingDividendsColor = RealMarketAtExpirySeriesColor;
            ZeroColor = ForegroundColor;
            GreekColor = PaperTradingAtExpirySeriesColor;
            BepColor = vIsDarkTheme ? Color.Aqua : Color.DarkCyan;
            StddevColor = RealMarketAtExpirySeriesColor;
            ProbabilityMapColor = RealMarketAtExpirySeriesColor;

            // In the dark theme the Monte Carlo color is plain black, the same as
            // AreaBackgroundTop.
            MontecarloColor = vIsDarkTheme ? Color.Black : Color.FromArgb(192, 192, 255);
            DisabledColor = GridColor;

            GreeksDeltaColor = vIsDarkTheme ? Color.SkyBlue : Color.DodgerBlue;
            GreeksGammaColor = vIsDarkTheme ? Color.FromArgb(103, 4, 4) : Color.FromArgb(251, 152, 152);
            GreeksThetaColor = vIsDarkTheme ? Color.DarkViolet : Color.MediumOrchid;
            GreeksVegaColor = vIsDarkTheme ? Color.MediumOrchid : Color.FromArgb(152, 152, 251);
            GreeksRhoColor = vIsDarkTheme ? Color.FromArgb(103, 103, 4) : Color.FromArgb(251, 251, 152);
            CrossedUpBarColor = GreeksDeltaColor;
            CrossedDownBarColor = vIsDarkTheme ? Color.DarkOrange : Color.Orange;
            // The first argument of four-argument FromArgb is alpha. 192 of 255 makes these bars
            // about 75% opaque.
            Crossed_DPD_OI_PutColor = vIsDarkTheme ? Color.FromArgb(192, 255, 106, 0) : Color.FromArgb(192, 255, 165, 0);
            Crossed_DPD_OI_CallColor = vIsDarkTheme ? Color.FromArgb(192, 72, 0, 255) : Color.FromArgb(192, 255, 255, 255);
            GreeksNegativeNumbersColor = CrossedDownBarColor;
            UnderlyingExcursionColor = vIsDarkTheme ? Color.LightPink : Color.Purple;

            UnderlyingColor = UnderlyingExcursionColor;
            InitialExposureLineColor = UnderlyingExcursionColor;
            // Alpha 0 makes this gray fully transparent.
            CrosshairBackground = Color.FromArgb(0, 128, 128, 128);

            // 21 periods is stored even though the excursion is hidden by default.
            TheoreticalExcursionPeriods = 21;
            ShowTheoreticalExcursion = false;
            TheoreticalExcursionLineColor = vIsDarkTheme ? Color.Yellow : Color.Goldenrod;

            OpenInterestCallColor = vIsDarkTheme ? Color.FromArgb(192, 36, 0, 128) : Color.FromArgb(192, 128, 128, 128);
            OpenInterestPutColor = vIsDarkTheme ? Color.FromArgb(192, 160, 53, 32) : Color.FromArgb(192, 160, 82, 45);
            // The secondary open-interest colors repeat the Crossed_DPD_OI values set above for
            // each theme.
            OpenInterestCallSecondaryColor = vIsDarkTheme ? Color.FromArgb(192, 72, 0, 255) : Color.FromArgb(192, 255, 255, 255);
            OpenInterestPutSecondaryColor = vIsDarkTheme ? Color.FromArgb(192, 255, 106, 0) : Color.FromArgb(192, 255, 165, 0);
            InfoBarDataSelection = InfoBarData.AtExpiry_AtNow;
            XAxisInPercentage = false;
            SyncAtNow = false;

            ShowTriggerLevels = false;
            TriggerLevelsUseVWAP = false;
            TriggerLevelsRounding = double.NaN;

            GammaScalpingLevelsColor = Color.CadetBlue;
            GammaScalpingEnabled = true;
            GammaScalpingPayoffLineColor = vIsDarkTheme ? Color.FromArgb(103, 152, 103) : Color.FromArgb(251, 152, 251);

            GexCallColor = vIsDarkTheme ? Color.FromArgb(192, 36, 0, 128) : Color.FromArgb(192, 128, 128, 128);
            GexPutColor = vIsDarkTheme ? Color.FromArgb(192, 160, 53, 32) : Color.FromArgb(192, 160, 82, 45);
            GexCallSecondaryColor = vIsDarkTheme ? Color.FromArgb(192, 72, 0, 255) : Color.FromArgb(192, 255, 255, 255);
            GexPutSecondaryColor = vIsDarkTheme ? Color.FromArgb(192, 255, 106, 0) : Color.FromArgb(192, 255, 165, 0);

            // The two-argument FromArgb keeps the RGB of the Metro base color and sets its alpha
            // to 192.
            GexNetColor = Color.FromArgb(192, StyleManager.MetroColorGeneratorParameters.BaseColor);
            // Whatever alpha Lighten returns is replaced by 192, so the secondary stays as
            // translucent as its primary.
            GexNetSecondaryColor = Color.FromArgb(192, GexNetColor.Lighten(1.5));
            GexAbsColor = vIsDarkTheme ? Color.FromArgb(192, Color.DarkGreen) : Color.FromArgb(192, Color.ForestGreen);
            GexAbsSecondaryColor = Color.FromArgb(192, GexAbsColor.Lighten(1.5));
            // The aggregate GEX colors use alpha 128, about half opaque, making them lighter than
            // the net and absolute bars at 192.
            GexAggColor = vIsDarkTheme ? Color.FromArgb(128, Color.DarkGreen) : Color.FromArgb(128, Color.ForestGreen);
            GexAggSecondaryColor = Color.FromArgb(128, GexAggColor.Lighten(1.5));
            // The underlying markers in the GEX and open-interest views reuse the two underlying
            // colors set earlier.
            GexUnderlyingLast = UnderlyingColor;
            GexUnderlyingNetPrice = UnderlyingDividendsColor;
            OpenInterestUnderlyingLast = UnderlyingColor;
            OpenInterestUnderlyingNetPrice = UnderlyingDividendsColor;
        }
        public void ApplyToChart(Chart chart)
        {
            // A null chart is ignored silently, with no exception.
            if (chart == null)
                return;

            chart.BackColor = BackgroundColorTop;
            chart.BackSecondaryColor = BackgroundColorBottom;

            // Titles and legends already on the chart are recolored. Ones added afterward keep
            // their own colors until this is called again.
            foreach (Title titleParameters in chart.Titles)
                titleParameters.ForeColor = ForegroundColor;

            foreach (Legend legendDisplay in chart.Legends)
                legendDisplay.ForeColor = ForegroundColor;

            // Each chart area gets the same treatment, and primary and secondary axes (X, X2, Y,
            // Y2) all receive identical colors.
            foreach (ChartArea chartArea in chart.ChartAreas)
            {
                chartArea.BackColor = AreaBackgroundTop;
                chartArea.BackSecondaryColor = AreaBackgroundBottom;

                chartArea.AxisX.LabelStyle.ForeColor = ForegroundColor;
                chartArea.AxisX2.LabelStyle.ForeColor = ForegroundColor;
                chartArea.AxisY.LabelStyle.ForeColor = ForegroundColor;
                chartArea.AxisY2.LabelStyle.ForeColor = ForegroundColor;

                chartArea.AxisX.MajorTickMark.LineColor = ForegroundColor;
                chartArea.AxisX2.MajorTickMark.LineColor = ForegroundColor;
                chartArea.AxisY.MajorTickMark.LineColor = ForegroundColor;
                chartArea.AxisY2.MajorTickMark.LineColor = ForegroundColor;

                chartArea.AxisX.TitleForeColor = ForegroundColor;
                chartArea.AxisX2.TitleForeColor = ForegroundColor;
                chartArea.AxisY.TitleForeColor = ForegroundColor;
                chartArea.AxisY2.TitleForeColor = ForegroundColor;


                chartArea.AxisX.LineColor = ForegroundColor;
                chartArea.AxisX2.LineColor = ForegroundColor;
                chartArea.AxisY.LineColor = ForegroundColor;
                chartArea.AxisY2.LineColor = ForegroundColor;

                // Grid lines use GridColor instead of ForegroundColor so they stay less prominent
                // than the axis lines and labels.
                chartArea.AxisX.MajorGrid.LineColor = GridColor;
                chartArea.AxisX2.MajorGrid.LineColor = GridColor;
                chartArea.AxisY.MajorGrid.LineColor = GridColor;
                chartArea.AxisY2.MajorGrid.LineColor = GridColor;

                // Cursor lines take CursorLinesColor, which by default equals ForegroundColor.
                chartArea.CursorX.LineColor = CursorLinesColor;
                chartArea.CursorY.LineColor = CursorLinesColor;
            }
        }
    }
}
