/*
 * Restyles the payoff chart's axes from the panel's current settings. RefreshDisplay reads the
 * type of SecondEvaluatorInput, gives the depth axis a fresh linear or date-time scale, styles and
 * titles it, and writes the current analysis point's matching value into ResultLabel.
 * ApplyAxisStyle titles the primary Y axis from MeasureType and a unit taken from the strategy.
 * Both methods work on the first chart of analysisSource.ChartControl and pick their colors from
 * the luminance of the Metro canvas color.
 */
using galdaLio.Analysis;
using DevComponents.DotNetBar;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using IxroLio.UI;
using Nevron.Chart;
using System;
using System.Drawing;
using System.Globalization;

namespace PremiumIntelligenceUi;

internal sealed partial class PayoffChartPanel : AbstractPartControl
{
    /// <summary>
    /// Sets up the depth axis and ResultLabel for whichever input the second evaluator varies. Any
    /// missing prerequisite ends the method early and leaves the chart as it was.
    /// </summary>
    private void RefreshDisplay()
    {
        if (SecondEvaluatorInput == null || strategy == null)
        {
            return;
        }

        NChart chart = analysisSource.ChartControl.Charts[0] as NChart;
        if (chart == null)
        {
            return;
        }

        NAxis axis = chart.Axis(StandardAxis.Depth);
        if (axis == null)
        {
            return;
        }

        // A luminance above 127 selects the first color of each pair and 127 or below selects the
        // second, so the axis colors follow the canvas's light or dark theme.
        int luminance = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor);
        Color textColor = luminance > 127
            ? ctlVolatilityCalculator.BuildColor(306, 320)
            : CtlAnalysisChartSettingsAxis.PickColor('ĸ', 381);
        Color lineColor = luminance > 127
            ? ctlVolatilityCalculator.BuildColor(325, 304)
            : IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.ResolveStatusColor(642, 718);

        // Each case assigns a new ScaleConfigurator before calling ApplyScaleStyle, because the
        // new instance replaces the old one and would lose any style set earlier. Input types
        // without a case leave the axis, StatusLabel8 and ResultLabel unchanged.
        switch (IxroLio.Tools.Resources.ctlStrategyEvaluator.GetInputParameterType(SecondEvaluatorInput, 581, 'ɠ'))
        {
            case InputParameterType.UnderlyingPrice:
                {
                    analysisSource.StatusLabel8.Text = IxroLio.Tools.SerializationSupport.GetIsPercent(SecondEvaluatorInput, 733, 753)
                        ? frmVolatilityCalculator.LookupString(typeof(SkewCalculator.StrikeUpdateContext), 6, 518043825)
                        : frmVolatilityCalculator.LookupString(typeof(TriggerLevelsCalculator), 6, 518044604);
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ApplyScaleStyle(axis.ScaleConfigurator, textColor, lineColor, ChartFont);
                    axis.ScaleConfigurator.Title.Text = analysisSource.StatusLabel8.Text;
                    axis.ScaleConfigurator.Invert = false;
                    // With no analysis point, the axis keeps its new scale and only the result
                    // text is cleared.
                    if (analysisSource.analysisPoint == null)
                    {
                        ResultLabel.Text = string.Empty;
                        return;
                    }

                    // Three decimals is the fallback when the strategy has no main underlying.
                    // Otherwise the security's own decimal count is used.
                    int decimals = 3;
                    if (strategy != null && DpdChartControl.GetMainUnderlying(strategy, 101, 107) != null)
                    {
                        decimals = ctlVolatilityCalculator.GetSecurityDecimals(DpdChartControl.GetMainUnderlying(strategy, 255, 241), 758, 'ˤ');
                    }

                    double value = ctlOptionEvaluatorChart2D.GetPointValue(analysisSource.analysisPoint, 787, 861);
                    // The decimal count is appended to the decoded prefix to build the numeric
                    // format string, so the default gives that prefix followed by "3".
                    ResultLabel.Text = value.ToString(ProbabilityMapCalculator.DecodeString(438896263, null, 8, null) + decimals.ToString(), CultureInfo.InvariantCulture);
                    return;
                }
            case InputParameterType.AnalisysDate:
                {
                    analysisSource.StatusLabel8.Text = ctlMontecarlo.GetCachedString(4, 6, 300328343);
                    axis.ScaleConfigurator = new NDateTimeScaleConfigurator();
                    ApplyScaleStyle(axis.ScaleConfigurator, textColor, lineColor, ChartFont);
                    axis.ScaleConfigurator.Title.Text = analysisSource.StatusLabel8.Text;
                    if (analysisSource.analysisPoint == null)
                    {
                        ResultLabel.Text = string.Empty;
                        return;
                    }

                    // The point value is read as an OLE Automation date. Unlike the other cases,
                    // the date is formatted with the current culture because no culture is passed.
                    DateTime date = DateTime.FromOADate(ctlOptionEvaluatorChart2D.GetPointValue(analysisSource.analysisPoint, 609, 558));
                    ResultLabel.Text = date.ToString(frmVolatilityCalculator.LookupString(typeof(ChartSettingsPanel), 6, 518045366));
                    return;
                }
            case InputParameterType.Volatility:
                {
                    analysisSource.StatusLabel8.Text = SymbolGridControl.DecodeString(151284155, 8, 9);
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ApplyScaleStyle(axis.ScaleConfigurator, textColor, lineColor, ChartFont);
                    axis.ScaleConfigurator.Title.Text = analysisSource.StatusLabel8.Text;
                    axis.ScaleConfigurator.Invert = false;
                    if (analysisSource.analysisPoint == null)
                    {
                        ResultLabel.Text = string.Empty;
                        return;
                    }

                    // Volatility and risk-free rate are read straight from the analysis point and
                    // formatted with the invariant culture.
                    ResultLabel.Text = analysisSource.analysisPoint.Volatility.ToString(SymbolGridControl.DecodeString(151283932, 5, 7), CultureInfo.InvariantCulture);
                    return;
                }
            case InputParameterType.RiskFreeRate:
                {
                    analysisSource.StatusLabel8.Text = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(4, null, 235150730);
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    ApplyScaleStyle(axis.ScaleConfigurator, textColor, lineColor, ChartFont);
                    axis.ScaleConfigurator.Title.Text = analysisSource.StatusLabel8.Text;
                    axis.ScaleConfigurator.Invert = false;
                    if (analysisSource.analysisPoint == null)
                    {
                        ResultLabel.Text = string.Empty;
                        return;
                    }

                    ResultLabel.Text = analysisSource.analysisPoint.RiskFreeRate.ToString(SymbolGridControl.DecodeString(151283928, 1, 0), CultureInfo.InvariantCulture);
                    return;
                }
            default:
                return;
        }
    }

    /// <summary>
    /// Measure fonts are applied even when no strategy is set. The axis title and colors are
    /// updated only when a strategy and the chart's primary Y axis both exist.
    /// </summary>
    private void ApplyAxisStyle()
    {
        ApplyMeasureFonts(MeasureType);
        if (strategy == null)
        {
            return;
        }

        // The unit defaults to the strategy's context text and is replaced by a currency symbol
        // when monetary exchange info is present.
        string unit = AnalysisGridPanel.ReadContextText(strategy, 387, 497);
        if (IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.GetMonetaryExchangeInfo(strategy, 998, 'Ͼ') != null)
        {
            unit = ctlMontecarlo.GetCurrencySymbol(IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.GetMonetaryExchangeInfo(strategy, 420, 'Ƽ'), 327, 257);
        }

        NChart chart = analysisSource.ChartControl.Charts[0] as NChart;
        if (chart == null)
        {
            return;
        }

        NAxis axis = chart.Axis(StandardAxis.PrimaryY);
        if (axis == null)
        {
            return;
        }

        // The measure label and the unit are passed as the two arguments of the decoded format
        // string.
        axis.ScaleConfigurator.Title.Text = string.Format(SymbolGridControl.DecodeString(151284104, 7, 5), ctlMontecarlo.GetMeasureLabel(MeasureType, 350, 366), unit);

        int luminance = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor);
        // For example, a canvas luminance of 200 gives black text with silver lines, and a
        // luminance of 100 gives white text with dim gray lines.
        Color black = luminance > 127 ? Color.Black : Color.White;
        Color silver = luminance > 127 ? Color.Silver : Color.DimGray;
        ApplyScaleStyle(axis.ScaleConfigurator, black, silver, ChartFont);
    }
}
