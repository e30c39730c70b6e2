/*
 * Sets up the depth axis of the payoff chart to match the input parameter the evaluator is
 * varying. UpdateAxisDisplay picks a linear or date-time scale, styles it through ApplyScaleStyle,
 * sets the axis title from statLabel30 and writes the current analysis point's value into
 * RhoLabel. A new configurator replaces the old one each time, so the styling is applied again
 * after every swap. The text and grid colors both come from the luminance of the canvas color. The
 * part-control overrides here switch auto-size off and do nothing on redraw.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Analysis;
using galdaLio.Strategies;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
using PayoffRange = galdaLio.Analysis.PayoffRange;
using InputParameterType = galdaLio.Analysis.InputParameterType;
using OptionEvaluatorInput = galdaLio.Analysis.OptionEvaluatorInput;

using DevComponents.DotNetBar.Metro.ColorTables;

using IxroLio.UI;

using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Dom;
using Nevron.GraphicsCore;

namespace PremiumIntelligenceUi
{
	internal sealed partial class PayoffChartPanel : AbstractPartControl
	{
		#region Override Members

		/// <summary>
		/// Each call clears m_autoSize, so this part never keeps auto-sizing on, whatever the flag
		/// held before.
		/// </summary>
		protected override void INT_AutoSize()
        { 
            m_autoSize = false; 
        }
        
        /// <summary>
        /// Empty on purpose in effect: a redraw request does nothing in this part, and the axis
        /// changes only when UpdateAxisDisplay runs.
        /// </summary>
        protected override void INT_Redraw() { }

        protected override void INT_FullRedraw() { }

        #endregion

        #region Axis Display

        /// <summary>
        /// Styles one scale configurator in place with the given text and grid colors and font. A
        /// null configurator returns at once with no change. A null fontData is replaced by a
        /// default FontData, so the font reads further down need no null checks of their own.
        /// </summary>
        private static void ApplyScaleStyle(NScaleConfigurator scaleConfigurator, Color textColor, Color gridColor, beeUI.FontData fontData)
        {
            if (scaleConfigurator == null)
                return;

            if (fontData == null)
                fontData = new beeUI.FontData();

            // The inner tick style is fetched again for each of these three calls: tick length 3,
            // then visibility, then its line stroke set to textColor.
            IxroLio.Tools.DpdCalculator.SetTickLength<NScaleTickStyle>(GetInnerTickStyle<NScaleConfigurator>(scaleConfigurator, '\u0302', '\u032C'), new NLength(3f), 198, 184);
            IxroLio.Tools.PropertyAccessors.SetVisible<NScaleTickStyle>(GetInnerTickStyle<NScaleConfigurator>(scaleConfigurator, '\u02DE', '\u02F0'), true, '\u0149', 271);
            IxroLio.Tools.SerializationSupport.SetStrokeColor<NStrokeStyle>(IxroLio.Tools.SerializationSupport.GetLineStyle<NScaleTickStyle>(GetInnerTickStyle<NScaleConfigurator>(scaleConfigurator, '\u00EA', '\u00C4'), '\u0397', 1009), textColor, 601, 572);

            // The same three steps run for the outer tick style, so the inner and outer ticks
            // match in length and color.
            IxroLio.Tools.DpdCalculator.SetTickLength<NScaleTickStyle>(IxroLio.Tools.SkewCalculator.GetOuterTickStyle<NScaleConfigurator>(scaleConfigurator, '\u0283', 758), new NLength(3f), 1013, 907);
            IxroLio.Tools.PropertyAccessors.SetVisible<NScaleTickStyle>(IxroLio.Tools.SkewCalculator.GetOuterTickStyle<NScaleConfigurator>(scaleConfigurator, 'S', 38), true, '\u02F8', 702);
            IxroLio.Tools.SerializationSupport.SetStrokeColor<NStrokeStyle>(IxroLio.Tools.SerializationSupport.GetLineStyle<NScaleTickStyle>(IxroLio.Tools.SkewCalculator.GetOuterTickStyle<NScaleConfigurator>(scaleConfigurator, '\u012B', 350), '\u02AF', 713), textColor, 426, 463);

            // Ruler settings: the three cap-style calls each pass default(CapStyle), and the
            // ruler's stroke and fill then take textColor, so the axis line matches the labels.
            IxroLio.Tools.Resources.ctlMarketStrategy.SetCapStyle<NCapStyle>(IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.GetCapStyle<NRulerStyle>(IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle<NScaleConfigurator>(scaleConfigurator, 978, 963), 195, 131), default(CapStyle), '\u03C4', '\u03D9');
            IxroLio.Tools.Resources.ctlMarketStrategy.SetCapStyle<NCapStyle>(IxroLio.Tools.ProbabilityMapCalculator.GetEndCapStyle<NRulerStyle>(IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle<NScaleConfigurator>(scaleConfigurator, 301, 316), '\u02F4', 648), default(CapStyle), 'A', '\\');
            IxroLio.Tools.Resources.ctlMarketStrategy.SetCapStyle<NCapStyle>(IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.GetCapStyle<NRulerStyle>(IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle<NScaleConfigurator>(scaleConfigurator, 853, 836), 454, 391), default(CapStyle), '\u02C7', '\u02DA');
            IxroLio.Tools.SerializationSupport.SetStrokeColor<NStrokeStyle>(IxroLio.Tools.ctlMarketStrategy.GetStrokeStyle<NRulerStyle>(IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle<NScaleConfigurator>(scaleConfigurator, 689, 672), 468, 484), textColor, 681, 716);
            IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.ApplyRulerFillStyle<NFillStyle, NRulerStyle>(IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle<NScaleConfigurator>(scaleConfigurator, 540, 525), new NColorFillStyle(textColor), 308, 264);

            // The major grid line color is set directly to gridColor, unlike the tick and ruler
            // settings, which use textColor.
            SymbolGridControl.SetExtendInChartArea<NScaleGridStyle>(IxroLio.Tools.ctlMontecarlo.GetMajorGridStyle<NScaleConfigurator>(scaleConfigurator, 405, 448), false, '6', 65);
            scaleConfigurator.MajorGridStyle.LineStyle.Color = gridColor;

            // The title is always bold and larger than the label font: 2 points larger, or 4 if
            // the font is already bold. For example, 9pt regular gives an 11pt bold title, and 9pt
            // bold gives 13pt bold.
            float sizeIncrease = 2f;
            if (fontData.Style.HasFlag(FontStyle.Bold))
                sizeIncrease = 4f;

            scaleConfigurator.Title.TextStyle = new NTextStyle(new Font(fontData.FontFamily, fontData.Size + sizeIncrease, fontData.Style | FontStyle.Bold), textColor);

            // Linear and date-time scales get the same label font, hidden minor ticks and a minor
            // grid shown at no walls. Only the date-time scale also gets a label value formatter.
            // A configurator of any other type keeps only the shared styling above.
            NLinearScaleConfigurator linearScale = scaleConfigurator as NLinearScaleConfigurator;
            if (linearScale != null)
            {
                linearScale.LabelStyle.TextStyle = new NTextStyle(fontData.GetFont(), textColor);
                linearScale.InnerMinorTickStyle.Visible = false;
                linearScale.OuterMinorTickStyle.Visible = false;
                linearScale.MinorGridStyle.ShowAtWalls = Array.Empty<ChartWallType>();
            }

            NDateTimeScaleConfigurator dateTimeScale = scaleConfigurator as NDateTimeScaleConfigurator;
            if (dateTimeScale != null)
            {
                dateTimeScale.LabelValueFormatter = new NDateTimeValueFormatter(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(SelectorCache), 3, 518045363));
                dateTimeScale.LabelStyle.TextStyle = new NTextStyle(fontData.GetFont(), textColor);
                dateTimeScale.InnerMinorTickStyle.Visible = false;
                dateTimeScale.OuterMinorTickStyle.Visible = false;
                dateTimeScale.MinorGridStyle.ShowAtWalls = Array.Empty<ChartWallType>();
            }
        }

        /// <summary>
        /// Rebuilds the depth axis for the current input parameter. Each precondition that fails
        /// (no evaluator input, no strategy, no first chart or no depth axis) returns silently,
        /// which leaves the axis and labels as they were.
        /// </summary>
        private void UpdateAxisDisplay()
        {
            if (EvaluatorInput == null)
                return;

            if (strategy == null)
                return;

            // Only the chart at index 0 of the control's chart collection is used. The as-casts
            // turn a result of the wrong type into a null, which the next check catches.
            NChart chart = SymbolGridControl.GetChartAt<NChartCollection>(IxroLio.Tools.ctlVolatilityCalculator.GetChartCollection<NChartControl>(analysisSource.ChartControl, 665, 751), 0, 917, 970) as NChart;
            if (chart == null)
                return;

            NAxis axis = IxroLio.Tools.ctlVolatilityCalculator.GetChartAxis<NChart>(chart, StandardAxis.Depth, 557, 557) as NAxis;
            if (axis == null)
                return;

            // The text and grid colors are decided by one brightness test above 127, so they
            // always switch together as the canvas color changes.
            MetroColorGeneratorParameters metroColorGeneratorParameters_1 = GetMetroColorParameters('F', 50);

            // Calculate the foreground the best color
            int brightness = PremiumEntryList.GetColorLuminance(
                IxroLio.Tools.ctlOptionEvaluator.GetCanvasColor(ref metroColorGeneratorParameters_1, '\u02EA', 725), 22, '6');
            var foregroundColor = brightness > 127 ? IxroLio.Tools.ctlVolatilityCalculator.BuildColor(996, 918) : IxroLio.Tools.Forms.CtlAnalysisChartSettingsAxis.PickColor('\u0368', 813);

            System.Drawing.Color color_0 = foregroundColor;
            System.Drawing.Color color_1 = brightness > 127 ? IxroLio.Tools.ctlVolatilityCalculator.BuildColor(879, 794) : IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.ResolveStatusColor(49, 125);

            // The switch has no default branch. An input type not listed here leaves the axis
            // configurator, title and both labels untouched.
            InputParameterType inputSource = IxroLio.Tools.Resources.ctlStrategyEvaluator.GetInputParameterType<OptionEvaluatorInput>(EvaluatorInput, 229, '\u00C0');
            switch (inputSource)
            {
                case InputParameterType.UnderlyingPrice:

                    // The axis name depends on whether the input is a percentage. It is written to
                    // statLabel30 first and copied into the axis title after the new configurator
                    // has been styled. The title text is set last because ApplyScaleStyle sets
                    // only the title's text style.
                    IxroLio.Tools.Properties.Resources.SetControlText<Control, string>(statLabel30,
                        IxroLio.Tools.SerializationSupport.GetIsPercent<OptionEvaluatorInput>(EvaluatorInput, 996, 968)
                            ? IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.DateSetPassthrough), 7, 518043824)
                            : IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.ctlOptionEvaluator.OptionEvaluatorViewMode), 7, 518044605),
                        '\u03ED', 909);
                    PremiumEntryList.SetScaleConfigurator<NScaleConfigurator, NAxisBase>(axis, new NLinearScaleConfigurator(), '\u0218', 575);

                    ApplyScaleStyle(GetScaleConfigurator<NAxisBase>(axis, 231, 237), color_0, color_1, ChartFont);

                    IxroLio.Tools.Forms.CtlAnalysisChartSettingsAxis.SetTitleText<NScaleTitleStyle, string>(
                        PremiumEntryList.GetScaleTitleStyle<NScaleConfigurator>(GetScaleConfigurator<NAxisBase>(axis, 462, 452), 411, 420),
                        IxroLio.Tools.SkewCalculator.GetControlText<Control>(statLabel30, 471, '\u01F1'), 36, 'O');

                    IxroLio.Tools.DpdCalculator.SetInvert<NScaleConfigurator>(GetScaleConfigurator<NAxisBase>(axis, 817, 827), false, 539, '\u0213');

                    // With no analysis point, RhoLabel is cleared. The return here has the same
                    // effect as the other cases' break, because nothing follows the switch.
                    if (analysisSource.analysisPoint == null)
                    {
                        IxroLio.Tools.Properties.Resources.SetControlText<Control, string>(RhoLabel, string.Empty, '\u0208', 616);
                        return;
                    }

                    // Three decimals are used unless the strategy has a main underlying, in which
                    // case its security's decimal count applies.
                    int decimals = 3;
                    if (strategy != null && IxroLio.Tools.DpdChartControl.GetMainUnderlying<StrategyContext>(strategy, 393, 391) != null)
                        decimals = IxroLio.Tools.ctlVolatilityCalculator.GetSecurityDecimals<Security>(IxroLio.Tools.DpdChartControl.GetMainUnderlying<StrategyContext>(strategy, 292, 298), 370, '\u0160');

                    // The format string joins a fixed prefix with the decimal count, so the shown
                    // precision follows the underlying. For example, 2 decimals gives the prefix
                    // followed by "2". Formatting uses the invariant culture.
                    double price = IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue<AnalysisPointData>(analysisSource.analysisPoint, 842, 772);
                    IxroLio.Tools.Properties.Resources.SetControlText<Control, string>(RhoLabel,
                        price.ToString(
                            IxroLio.Tools.SerializationSupport.JoinStrings<string, string>(IxroLio.Tools.ProbabilityMapCalculator.DecodeString(438896270, null, 1, null), decimals.ToString(), 409, 397),
                            IxroLio.Tools.ctlOptionEvaluatorChart2D.GetInvariantCulture(808, 818)),
                        '\u0351', 817);
                    break;

                // Analysis date: the configurator is swapped for a date-time scale, so
                // ApplyScaleStyle also attaches its date formatter.
                case InputParameterType.AnalisysDate:

                    IxroLio.Tools.Properties.Resources.SetControlText<Control, string>(statLabel30, IxroLio.Tools.ctlMontecarlo.GetCachedString(0, 16, 300328339), '\u02B5', 725);
                    PremiumEntryList.SetScaleConfigurator<NScaleConfigurator, NAxisBase>(axis, new NDateTimeScaleConfigurator(), '\u038D', 938);

                    ApplyScaleStyle(GetScaleConfigurator<NAxisBase>(axis, 348, 342), color_0, color_1, ChartFont);

                    IxroLio.Tools.Forms.CtlAnalysisChartSettingsAxis.SetTitleText<NScaleTitleStyle, string>(
                        PremiumEntryList.GetScaleTitleStyle<NScaleConfigurator>(GetScaleConfigurator<NAxisBase>(axis, 36, 46), 309, 266),
                        IxroLio.Tools.SkewCalculator.GetControlText<Control>(statLabel30, 1023, '\u03D9'), 823, '\u035C');

                    IxroLio.Tools.DpdCalculator.SetInvert<NScaleConfigurator>(GetScaleConfigurator<NAxisBase>(axis, 931, 937), false, 61, '5');

                    if (analysisSource.analysisPoint != null)
                    {
                        // The point value is a double that is turned into a DateTime before it is
                        // formatted for RhoLabel.
                        DateTime date = IxroLio.Tools.PropertyAccessors.ConvertFromOADate(IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue<AnalysisPointData>(analysisSource.analysisPoint, 356, 299), '\u0108', 372);
                        RhoLabel.Text = IxroLio.Tools.Forms.frmAnalysisChartSettings.FormatDate<string>(ref date, IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.SkewnessStatus), 1, 518045361), 780, 821);
                    }
                    else
                        RhoLabel.Text = string.Empty;
                    break;

                // Volatility and risk-free rate follow the same order as the cases above, setting
                // the configurator directly: new linear scale, styling, title copied from the
                // label, and Invert set to false.
                case InputParameterType.Volatility:

                    statLabel30.Text = SymbolGridControl.DecodeString(151284148, 7, 6);
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();

                    ApplyScaleStyle(axis.ScaleConfigurator, color_0, color_1, ChartFont);

                    axis.ScaleConfigurator.Title.Text = statLabel30.Text;
                    axis.ScaleConfigurator.Invert = false;

                    // The value is formatted with the invariant culture, so the decimal separator
                    // does not change with the user's locale. RhoLabel is cleared when there is no
                    // point.
                    if (analysisSource.analysisPoint != null)
                        RhoLabel.Text = analysisSource.analysisPoint.Volatility.ToString(SymbolGridControl.DecodeString(151283921, 8, 3), CultureInfo.InvariantCulture);
                    else
                        RhoLabel.Text = string.Empty;
                    break;

                // This case is the same as the volatility case except for the label text, the
                // point field read and its format string.
                case InputParameterType.RiskFreeRate:

                    statLabel30.Text = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(2, null, 235150732);
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();

                    ApplyScaleStyle(axis.ScaleConfigurator, color_0, color_1, ChartFont);

                    axis.ScaleConfigurator.Title.Text = statLabel30.Text;
                    axis.ScaleConfigurator.Invert = false;

                    if (analysisSource.analysisPoint != null)
                        RhoLabel.Text = analysisSource.analysisPoint.RiskFreeRate.ToString(SymbolGridControl.DecodeString(151283935, 6, 9), CultureInfo.InvariantCulture);
                    else
                        RhoLabel.Text = string.Empty;
                    break;
            }
        }

        #endregion
    }
}
