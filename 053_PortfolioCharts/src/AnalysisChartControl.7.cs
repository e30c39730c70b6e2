/*
 * Sets up the value axes of an analysis chart. ConfigureAxis gives an axis a new scale
 * configurator chosen by the input parameter type, styles it through ConfigureScale and sets its
 * title and non-inverted direction. SetMeasureTitle finds the primary Y axis of the first chart in
 * chartControl, writes a title built from the measure type, and restyles that scale with the
 * fontSettings field.
 */
namespace PortfolioCharts
{
    internal sealed partial class AnalysisChartControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Static and free of instance state, so the caller supplies the axis, the parameter type
        /// that picks the scale kind, and the fonts used for styling.
        /// </summary>
        private static void ConfigureAxis(Nevron.Chart.NAxis axis, galdaLio.InputParameterType parameterType, beeUI.FontData fontData)
        {
            // A null axis is ignored with no error, so callers need not check first.
            if (axis == null)
            {
                return;
            }

            // A null fontData is replaced with a default FontData, so every case below passes a
            // non-null object to ConfigureScale.
            if (fontData == null)
            {
                fontData = new beeUI.FontData();
            }

            // There is no default case, so any other parameter type leaves the axis's current
            // scale, title and direction as they were.
            switch (parameterType)
            {
                case galdaLio.InputParameterType.UnderlyingPrice:
                    // The new configurator is installed before ConfigureScale, so styling lands on
                    // the scale the axis keeps; done in the other order, the styling would go to
                    // the discarded configurator.
                    PortfolioHistoryForm.SetScaleConfigurator<Nevron.Chart.NAxisBase, Nevron.Chart.NScaleConfigurator>(axis, new Nevron.Chart.NLinearScaleConfigurator(), 472, 385);
                    ConfigureScale(IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetScaleConfigurator<Nevron.Chart.NAxisBase>(axis, 41, 4), fontData);
                    PayloadAttribute.SetTitleText<string, Nevron.Chart.NScaleTitleStyle>(HedgeHistoryChartPart.GetScaleTitleStyle<Nevron.Chart.NScaleConfigurator>(IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetScaleConfigurator<Nevron.Chart.NAxisBase>(axis, 575, 530), 'ĳ', 302), AlignmentHelper.GetString(typeof(ConventionKind), 3L, 5, 785071072), 167, 'Ê');
                    ControlExtensions.SetInvert<Nevron.Chart.NScaleConfigurator>(IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetScaleConfigurator<Nevron.Chart.NAxisBase>(axis, 740, 713), false, '͵', 800);
                    break;

                case galdaLio.InputParameterType.AnalisysDate:
                    // Only the analysis date case uses a date-time scale; the other three listed
                    // cases use linear scales.
                    PortfolioHistoryForm.SetScaleConfigurator<Nevron.Chart.NAxisBase, Nevron.Chart.NScaleConfigurator>(axis, new Nevron.Chart.NDateTimeScaleConfigurator(), 321, 280);
                    ConfigureScale(IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetScaleConfigurator<Nevron.Chart.NAxisBase>(axis, 471, 506), fontData);
                    PayloadAttribute.SetTitleText<string, Nevron.Chart.NScaleTitleStyle>(HedgeHistoryChartPart.GetScaleTitleStyle<Nevron.Chart.NScaleConfigurator>(IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetScaleConfigurator<Nevron.Chart.NAxisBase>(axis, 524, 545), 'Ƨ', 442), ColorReader.GetString(512694698, 14L, 21, 8), 124, '\u0011');
                    ControlExtensions.SetInvert<Nevron.Chart.NScaleConfigurator>(IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetScaleConfigurator<Nevron.Chart.NAxisBase>(axis, 267, 294), false, 'ǫ', 446);
                    break;

                case galdaLio.InputParameterType.Volatility:
                    PortfolioHistoryForm.SetScaleConfigurator<Nevron.Chart.NAxisBase, Nevron.Chart.NScaleConfigurator>(axis, new Nevron.Chart.NLinearScaleConfigurator(), 71, 30);
                    // Here the same steps use the axis's ScaleConfigurator property directly
                    // rather than helper calls.
                    ConfigureScale(((Nevron.Chart.NAxisBase)axis).ScaleConfigurator, fontData);
                    ((Nevron.Chart.NAxisBase)axis).ScaleConfigurator.Title.Text = ResourceLookup.GetString('\u008D', 8, typeof(PortfolioAnalysisControl), 1188598817);
                    ((Nevron.Chart.NAxisBase)axis).ScaleConfigurator.Invert = false;
                    break;

                case galdaLio.InputParameterType.RiskFreeRate:
                    ((Nevron.Chart.NAxisBase)axis).ScaleConfigurator = new Nevron.Chart.NLinearScaleConfigurator();
                    ConfigureScale(((Nevron.Chart.NAxisBase)axis).ScaleConfigurator, fontData);
                    ((Nevron.Chart.NAxisBase)axis).ScaleConfigurator.Title.Text = ColorReader.GetText(typeof(IxroLio.Portfolio.Import.GallalorImport.ImportRecord), 5, 2, 1164518808);
                    ((Nevron.Chart.NAxisBase)axis).ScaleConfigurator.Invert = false;
                    break;
            }
        }

        /// <summary>
        /// Works on the control's own chartControl and fontSettings fields and returns quietly if
        /// the chart or axis is missing.
        /// </summary>
        private void SetMeasureTitle(galdaLio.AnalysisMeasureType measureType)
        {
            string suffix = ResourceLookup.GetString('Ó', 6, typeof(ChartPanel.RefreshPhase), 1188598841);
            // The as-cast gives null when the first entry is not an NChart, which ends the method
            // below.
            Nevron.Chart.NChart chart = HedgeHistoryChartPart.GetChartAt<Nevron.Chart.NChartCollection>(SuspendedStrategy.ResolveCharts<Nevron.Chart.WinForm.NChartControl>(chartControl, '\u0011', 31), 0, 'Ȉ', 621) as Nevron.Chart.NChart;
            if (chart == null)
            {
                return;
            }

            // Only the primary Y axis is retitled.
            Nevron.Chart.NAxis axis = PortfolioSettingsPanel2.GetChartAxis<Nevron.Chart.NChart>(chart, Nevron.Chart.StandardAxis.PrimaryY, 18, 99) as Nevron.Chart.NAxis;
            if (axis == null)
            {
                return;
            }

            // The looked-up format pattern gets the measure's display string as its first argument
            // and the suffix from above as its second.
            HedgeHistoryChartPart.GetScaleTitleStyle<Nevron.Chart.NScaleConfigurator>(IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetScaleConfigurator<Nevron.Chart.NAxisBase>(axis, 697, 660), 'Ż', 358).Text = string.Format(AlignmentHelper.GetString(typeof(IxroLio.Portfolio.Forms.HedgeSettings.FrmHedgeSettings), 6L, 1, 785070993), (object)galdaLio.AnalysisPointData.GetAnalysisMeasureString(measureType), (object)suffix);
            // Styling is applied again after the title is set, using the fontSettings field rather
            // than a passed-in FontData.
            ConfigureScale(((Nevron.Chart.NAxisBase)axis).ScaleConfigurator, fontSettings);
        }
    }
}
