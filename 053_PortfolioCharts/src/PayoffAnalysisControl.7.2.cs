/*
 * Sets up chart axes for payoff analysis. ConfigureAxis picks a scale configurator from the input
 * parameter type, applies font styling through ConfigureScaleStyle, and sets a looked-up title.
 * UpdateAxisTitle rewrites the title of the first chart's primary Y axis from an analysis measure
 * and restyles that axis.
 */
using galdaLio;
using beeUI;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using System.Windows.Forms;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        /// <summary>
        /// Does nothing for a null axis, and swaps a null font for a default FontData so
        /// ConfigureScaleStyle always gets an object. Input types with no case here leave the axis
        /// unchanged.
        /// </summary>
        private static void ConfigureAxis(NAxis m, InputParameterType n, FontData @as)
        {
            if (m == null)
                return;
            if (@as == null)
                @as = new FontData();
            switch (n)
            {
                case InputParameterType.Compound:
                    // Assigning a new configurator discards the old one, so styling and the title
                    // are set after this line.
                    m.ScaleConfigurator = new NLinearScaleConfigurator();
                    ConfigureScaleStyle(m.ScaleConfigurator, @as);
                    m.ScaleConfigurator.Title.Text = ctlGreeksHistogram.Ⴈ(3, 205945258, 13);
                    m.ScaleConfigurator.Invert = false;
                    break;
                case InputParameterType.Currency:
                    // Currency is the only case that uses a date-time scale; the others use linear
                    // scales.
                    m.ScaleConfigurator = new NDateTimeScaleConfigurator();
                    ConfigureScaleStyle(m.ScaleConfigurator, @as);
                    m.ScaleConfigurator.Title.Text = ctlGreeksHistogram.ႳႨ(1085295216, null, 3, typeof(FontFactory.ႠႤႼႣ));
                    m.ScaleConfigurator.Invert = false;
                    break;
                case InputParameterType.Decimal:
                    m.ScaleConfigurator = new NLinearScaleConfigurator();
                    ConfigureScaleStyle(m.ScaleConfigurator, @as);
                    m.ScaleConfigurator.Title.Text = PortfolioTabView2.LookupString(1879563544, typeof(FontFactory), 0, 's');
                    m.ScaleConfigurator.Invert = false;
                    break;
                case InputParameterType.Percentage:
                    m.ScaleConfigurator = new NLinearScaleConfigurator();
                    ConfigureScaleStyle(m.ScaleConfigurator, @as);
                    m.ScaleConfigurator.Title.Text = TextBuilder.ႨႨ(4, 14L, 7, 1133357783);
                    m.ScaleConfigurator.Invert = false;
                    break;
                case InputParameterType.RiskFreeRate:
                    // Keeps the existing configurator and only resets its inversion.
                    m.ScaleConfigurator.Invert = false;
                    break;
            }
        }
        /// <summary>
        /// Returns silently if the first chart is not an NChart or has no primary Y axis.
        /// </summary>
        private void UpdateAxisTitle(AnalysisMeasureType m)
        {
            string n = ctlGreeksHistogram.Ⴈ(6, 205945302, 6);
            NChart by = settings.ႥႠ.Charts[0] as NChart;
            if (by == null)
                return;
            NAxis @do = by.Axis(StandardAxis.PrimaryY);
            if (@do == null)
                return;
            @do.ScaleConfigurator.Title.Text = string.Format(ctlGreeksHistogram.ႳႨ(1085295232, null, 3, typeof(StrategyHedgeForm.NameSortCache)), AnalysisPointData.GetAnalysisMeasureString(m), n);
            // Reapplies the font settings from settings.ႥႣ to the configurator whose title was
            // just changed.
            ConfigureScaleStyle(@do.ScaleConfigurator, settings.ႥႣ);
        }
    }
}
