/*
 * Sets up the axis scales and titles on the premium control's first chart. The depth axis is
 * configured according to which input parameter is varied. The primary Y axis title combines the
 * analysis measure name with a currency text. Both paths return early when the input, strategy,
 * chart or axis is null, and both apply the control's font settings to the scale configurator on
 * the axis.
 */
using System.Collections.Generic;
using galdaLio.Analysis;
using beeUI;
using IxroLio.Tools;
using IxroLio.Tools.LongShortPremiumIntelligence;
using IxroLio.UI;
using Nevron.Chart;

namespace PremiumIntelligenceUi
{
    internal sealed partial class AnalysisExportControl:AbstractPartControl
    {
        /// <summary>
        /// Only the depth axis is configured here, and the ref parameter is read but never
        /// reassigned.
        /// </summary>
        private void BuildChart (ref OptionEvaluatorInput input)
        {
            if (input == null)
                return;

            NChart chart = premiumControl.ChartControl.Charts[0];
            if (chart == null)
                return;

            ConfigureAxis(chart.Axis(StandardAxis.Depth), input.InputParameter, FontSettings);
        }

        private static void ConfigureAxis (NAxis  axis,
                                           InputParameterType parameterType,
                                           FontData    fontData)
        {
            if (axis == null) 
                return;

            // A parameter type outside these four cases leaves the axis's existing scale
            // configurator and title untouched.
            switch( parameterType)
            {
                case InputParameterType.UnderlyingPrice:
                    // Each case assigns a new configurator, which replaces the previous one, so
                    // the font and title must be set again on the new instance.
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ConfigureScaleFont(axis.ScaleConfigurator, fontData);
                    axis.ScaleConfigurator.Title.Text = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(ctlOptionEvaluatorChart3D.SeriesCapture), 3, 518044601);
                    axis.ScaleConfigurator.Invert = false;
                    break;
                case InputParameterType.AnalisysDate:
                    // Analysis dates use a date-time scale, while the other three cases use linear
                    // scales.
                    axis.ScaleConfigurator = new NDateTimeScaleConfigurator();
                    ConfigureScaleFont(axis.ScaleConfigurator,  fontData);
                    axis.ScaleConfigurator.Title.Text = ctlMontecarlo.GetCachedString(1, 15, 300328338);
                    axis.ScaleConfigurator.Invert = false;
                    break;
                case InputParameterType.Volatility:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ConfigureScaleFont(axis.ScaleConfigurator,  fontData);
                    axis.ScaleConfigurator.Title.Text = SymbolGridControl.DecodeString(151284147, 0, 4);
                    axis.ScaleConfigurator.Invert = false;
                    break;
                case  InputParameterType.RiskFreeRate:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ConfigureScaleFont(axis.ScaleConfigurator, fontData);
                    axis.ScaleConfigurator.Title.Text =  SymbolDefinitionList.DecodeString(3, null, 235150733);
                    axis.ScaleConfigurator.Invert = false;
                    break;
            }
        }

        private void ApplyMeasureTitle(AnalysisMeasureType measureType)
        {
            if (strategy        == null) return;
            IEnumerable<char>                 currencyText;

            // The context text is only a fallback, and it is replaced when the strategy has
            // exchange info.
            currencyText    = AnalysisGridPanel.ReadContextText(strategy, 765, 655);
            if (CtlPremiumIntelligence.GetMonetaryExchangeInfo(strategy, 62, '&') != null)
                currencyText = ctlMontecarlo.GetCurrencySymbol(CtlPremiumIntelligence.GetMonetaryExchangeInfo(strategy, 302, 'Ķ'), 291, 357);

            NChart chart = premiumControl.ChartControl.Charts[0];
            if (chart == null) return;
            NAxis axis = chart.Axis(StandardAxis.PrimaryY);
            if (axis == null) return;

            // If the currency text is a char sequence other than a string, "as string" yields null
            // and string.Format inserts nothing for it. The font is then reapplied to the
            // configurator.
            axis.ScaleConfigurator.Title.Text = string.Format(SymbolGridControl.DecodeString(151284108, 3, 6), AnalysisPointData.GetAnalysisMeasureString(measureType), currencyText as string);
            ConfigureScaleFont(axis.ScaleConfigurator, FontSettings);
        }
    }
}
