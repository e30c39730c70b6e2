/*
 * Sets up the axis scales of the payoff analysis chart. ConfigureAxisScale gives an axis a linear
 * or date-time scale, depending on the input parameter, then styles it and sets its title.
 * ApplyMeasureTitle retitles the primary Y axis of the first chart, using the measure name and a
 * suffix.
 */
namespace PortfolioCharts
{
    using System.Windows.Forms;

    using galdaLio;
    using beeUI;
    using Nevron.Chart;

    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        #region Private Methods

        /// <summary>
        /// Replaces the axis's scale configurator with a new object, so any earlier settings on
        /// that scale are dropped; parameter types not in the switch leave the axis unchanged.
        /// </summary>
        private static void ConfigureAxisScale(NAxis axis, InputParameterType parameterType, FontData font)
        {
            // A null axis is ignored without error.
            if (axis == null)
                return;
            // A null font falls back to a default FontData, so ApplyScaleStyles always receives a
            // value.
            if (font == null)
                font = new FontData();
            switch (parameterType)
            {
                case InputParameterType.InitialAssetPrice:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    // Styles go on the new configurator, after the assignment, because the old
                    // configurator has been discarded.
                    ApplyScaleStyles(axis.ScaleConfigurator, font);
                    axis.ScaleConfigurator.Title.Text = ReflectionHelper.DecodeString(12, 7, typeof(SimulationChartPanel.ConstantFilter), 27350616);
                    axis.ScaleConfigurator.Invert = false;
                    break;
                case InputParameterType.Volatility:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ApplyScaleStyles(axis.ScaleConfigurator, font);
                    axis.ScaleConfigurator.Title.Text = ChartPartControl2.DecodeString(0, 1813050353, typeof(IxroLio.Portfolio.Resources.Controls.ctlPortfolio), 9L);
                    axis.ScaleConfigurator.Invert = false;
                    break;
                case InputParameterType.RiskFreeRate:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ApplyScaleStyles(axis.ScaleConfigurator, font);
                    axis.ScaleConfigurator.Title.Text = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(null, 1713409925, 3, 6);
                    axis.ScaleConfigurator.Invert = false;
                    break;
                case InputParameterType.PaymentDate:
                    // Payment dates are date values, so this case uses a date-time scale rather
                    // than a linear one.
                    axis.ScaleConfigurator = new NDateTimeScaleConfigurator();
                    ApplyScaleStyles(axis.ScaleConfigurator, font);
                    axis.ScaleConfigurator.Title.Text = ChartPartControl3.DecodeString(1, typeof(CashFlowChartPart.ChartState), typeof(IxroLio.Portfolio.Import.GallalorImportPhysical.GallalorPhysicalKeys), 1105044126);
                    axis.ScaleConfigurator.Invert = false;
                    break;
            }
        }

        private void ApplyMeasureTitle(AnalysisMeasureType measureType)
        {
            string suffix = ReflectionHelper.DecodeString(0, 3, typeof(ChartPartControl), 27350583);
            // Indexes Charts[0], so the host must already hold at least one chart.
            NChartBase chartBase = chartHost.ChartControl.Charts[0];
            // If the first chart is not an NChart, the method returns and no title changes.
            if (!(chartBase is NChart chart))
                return;
            NAxis axis = chart.Axis(StandardAxis.PrimaryY) as NAxis;
            if (axis == null)
                return;
            // The decoded format string is filled with the measure's display string and the suffix
            // decoded above.
            axis.ScaleConfigurator.Title.Text = string.Format(ChartPartControl3.DecodeString(3, typeof(IxroLio.Portfolio.Views.ctlViewHistoryMesh.MeshState), typeof(OptionPanelState), 1105044076), AnalysisPointData.GetAnalysisMeasureString(measureType), suffix);
            // Restyles the scale with the control's axisFont field after the title is set.
            ApplyScaleStyles(axis.ScaleConfigurator, axisFont);
        }

        #endregion
    }
}
