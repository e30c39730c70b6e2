/*
 * Builds the stand-alone option evaluator: it creates the evaluator's controls and makes sure a
 * window handle exists, then sets padding, scrolling and colors. Label colors come from a canvas
 * color's luminance, which picks one of two color sources for each of four groups. Text colors
 * come from each group color's own luminance. It then fills the inputs with starting values and
 * fills the premium-convention, delta-convention and option-type combo boxes, attaching each
 * combo's handler before its default is selected. The option-type list comes from a sorted
 * dictionary that maps display names to calculator types, and SaveCalcInputs runs only after every
 * default is in place.
 */
using elbeRen;
using elbeRen.BAW;
using elbeRen.BlackScholes;
using elbeRen.Binomial;
using static elbeRen.Expiries;
using elbeRen.FiniteDifference;
using elbeRen.FutureBinomial;
using elbeRen.FutureBlackScholes;
using elbeRen.FX.Barrier.European;
using elbeRen.FX.Binary;
using elbeRen.FX.BlackScholes;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Tools.LongShortPremiumIntelligence;
using IxroLio.Tools.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluatorStandAlone : UserControl
    {
        public ctlOptionEvaluatorStandAlone()
        {
            // Evaluator is assigned before InitializeComponent, and every later step that touches
            // its panels, tab pages, value labels or risk-free rate input relies on this instance
            // already existing; any use placed above this line would find Evaluator unassigned.
            Evaluator = new ctlOptionEvaluator.DesignerControls();
            // Both layout dimensions are fixed at six before InitializeComponent runs, so they are
            // already set while the child controls are being created.
            LayoutRows = 6;
            LayoutColumns = 6;
            InitializeComponent();
            // Runs after InitializeComponent, so it works on child controls that already exist.
            SerializationSupport.InitializeControl(this, 412, 'Ɖ');
            // When FocusIfReady returns true the explicit CreateHandle is skipped; when it returns
            // false the window handle is created here.
            if (!PremiumIntelligenceData.FocusIfReady(this, 166, 'µ'))
            {
                CreateHandle();
            }
            // Reading Handle makes WinForms create the handle if it still does not exist, so on
            // either branch above the control has a handle before the padding, scroll and color
            // steps begin.
            IntPtr handle = Handle;
            // Padding is (left 4, top 0, right 4, bottom 0), so the content panel gets horizontal
            // insets only.
            ctlOptionEvaluatorChart2D.SetPadding(Evaluator.ContentPanel, new Padding(4, 0, 4, 0), 738, 653);
            // Automatic scrolling is switched off before UpdateScrollLayout runs, so that layout
            // pass already sees auto-scroll disabled.
            ctlStrategyEvaluator.SetAutoScroll(Evaluator.ContentPanel, false, 'ƚ', 511);
            UpdateScrollLayout();
            // The three tab pages, the input, results and summary panels each get a color built
            // from their own argument pair; these six calls do not depend on the canvas luminance
            // computed below.
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.TabPage1, ctlVolatilityCalculator.BuildColor(825, 842), 85, 73);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.TabPage2, ctlVolatilityCalculator.BuildColor(293, 342), 481, 509);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.TabPage3, ctlVolatilityCalculator.BuildColor(146, 225), 657, 653);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(InputPanel, ctlVolatilityCalculator.BuildColor(559, 604), 95, 67);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ResultsPanel, ctlVolatilityCalculator.BuildColor(740, 663), 282, 262);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(SummaryPanel, ctlVolatilityCalculator.BuildColor(784, 867), 220, 192);
            // colorParameters is passed by reference to GetCanvasColor, so that call may read or
            // change it; the canvas color it returns becomes one luminance number that drives all
            // four group colors.
            MetroColorGeneratorParameters colorParameters = PremiumIntelligenceUi.PayoffChartPanel.GetMetroColorParameters('͗', 803);
            int canvasLuminance = PremiumIntelligenceUi.PremiumEntryList.GetColorLuminance(ctlOptionEvaluator.GetCanvasColor(ref colorParameters, '̛', 804), 568, 'Ș');
            // Each group color takes its first source only when canvasLuminance is strictly above
            // 127. For example, a luminance of 128 selects BuildColor(272, 354) for firstColor,
            // while 127 or any lower value selects the PickColor branch.
            Color firstColor = canvasLuminance > 127 ? ctlVolatilityCalculator.BuildColor(272, 354) : Forms.CtlAnalysisChartSettingsAxis.PickColor('¡', 228);
            Color secondColor = canvasLuminance > 127 ? AddOptionToStrategyEventArgs.ResolveStatusColor(736, 685) : Forms.CtlAnalysisChartSettingsAxis.PickColor('r', 53);
            Color thirdColor = canvasLuminance > 127 ? ctlVolatilityCalculator.BuildColor(1016, 910) : Forms.CtlAnalysisChartSettingsAxis.PickColor('ȿ', 631);
            // Unlike the other three, fourthColor draws both of its branches from
            // DpdChartControl.PickColor, with different arguments.
            Color fourthColor = canvasLuminance > 127 ? DpdChartControl.PickColor(773, 770) : DpdChartControl.PickColor(591, 585);
            // Text colors test the luminance of their own group color, not the canvas, with the
            // same strict greater-than-127 rule. A light secondColor and a dark thirdColor can
            // therefore take opposite branches. No text color is computed for firstColor.
            Color secondTextColor = PremiumIntelligenceUi.PremiumEntryList.GetColorLuminance(secondColor, 753, 'ˑ') > 127 ? ctlVolatilityCalculator.BuildColor(976, 930) : Forms.CtlAnalysisChartSettingsAxis.PickColor('H', 13);
            Color thirdTextColor = PremiumIntelligenceUi.PremiumEntryList.GetColorLuminance(thirdColor, 84, 't') > 127 ? ctlVolatilityCalculator.BuildColor(817, 835) : Forms.CtlAnalysisChartSettingsAxis.PickColor('Ǯ', 427);
            Color fourthTextColor = PremiumIntelligenceUi.PremiumEntryList.GetColorLuminance(fourthColor, 923, 'λ') > 127 ? ctlVolatilityCalculator.BuildColor(787, 865) : Forms.CtlAnalysisChartSettingsAxis.PickColor('¹', 252);
            // These thirty controls each receive exactly one group color: firstColor for
            // ValueLabel1 to ValueLabel3 and DescriptionLabel17, then runs of secondColor,
            // thirdColor and fourthColor.
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel1, firstColor, 199, 218);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel2, firstColor, 175, 178);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel3, firstColor, 183, 170);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel17, firstColor, 601, 580);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel4, secondColor, 715, 726);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel5, secondColor, 638, 611);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel5, secondColor, 75, 86);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel3, secondColor, 659, 654);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel6, secondColor, 594, 591);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel6, secondColor, 1014, 1003);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel7, secondColor, 357, 376);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel2, secondColor, 111, 114);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel7, thirdColor, 338, 335);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel4, thirdColor, 675, 702);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel9, thirdColor, 310, 299);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel14, thirdColor, 90, 71);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel8, thirdColor, 398, 403);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel13, thirdColor, 581, 600);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel8, thirdColor, 817, 812);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel9, thirdColor, 872, 885);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel10, thirdColor, 805, 824);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel11, thirdColor, 21, 8);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel12, fourthColor, 523, 534);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel16, fourthColor, 257, 284);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel10, fourthColor, 339, 334);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel12, fourthColor, 645, 664);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel13, fourthColor, 467, 462);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel14, fourthColor, 319, 290);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel11, fourthColor, 540, 513);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel15, fourthColor, 177, 172);
            // The fifteen controls from here through DescriptionLabel30 are styled twice. This
            // pass applies the group color, and the pass starting again at ValueLabel15 applies
            // the matching text color in the same control order. A control added to only one pass
            // ends up with only half of the pair.
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel15, secondColor, 284, 256);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel22, secondColor, 731, 711);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel16, secondColor, 29, 1);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel23, thirdColor, 1, 29);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel17, thirdColor, 21, 9);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel24, thirdColor, 680, 692);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel18, thirdColor, 620, 624);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel25, thirdColor, 959, 931);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel19, thirdColor, 537, 517);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel26, fourthColor, 740, 760);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel27, fourthColor, 1001, 1013);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel28, fourthColor, 77, 81);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel20, fourthColor, 36, 56);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel29, fourthColor, 920, 900);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel30, fourthColor, 228, 248);
            // Each control here gets the text color that was derived from the group color it
            // received in the pass above: secondTextColor with secondColor, thirdTextColor with
            // thirdColor and fourthTextColor with fourthColor.
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel15, secondTextColor, 658, 655);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel22, secondTextColor, 383, 354);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel16, secondTextColor, 361, 372);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel23, thirdTextColor, 619, 630);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel17, thirdTextColor, 25, 4);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel24, thirdTextColor, 29, 0);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel18, thirdTextColor, 254, 227);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel25, thirdTextColor, 138, 151);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel19, thirdTextColor, 404, 393);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel26, fourthTextColor, 59, 38);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel27, fourthTextColor, 178, 175);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel28, fourthTextColor, 675, 702);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(Evaluator.ValueLabel20, fourthTextColor, 950, 939);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel29, fourthTextColor, 262, 283);
            PremiumIntelligenceUi.AnalysisGridPanel.ApplyColor(DescriptionLabel30, fourthTextColor, 70, 91);
            // Spot, volatility and tolerance start at 10.0. Both risk-free rates start at the
            // OptionCalc defaults, and dividend yield and carry rate start at zero.
            ctlOptionEvaluatorChart3D.SetDoubleInputValue(SpotPriceInput, 10.0, 170, 171);
            // The expiry date is passed through GetNextExpiryDate, and the valuation date uses its
            // own GetTimestamp call, so the two dates come from two separate timestamp reads.
            ctlMarketStrategy.SetDateInputValue(ExpiryDateInput, DpdCalculator.GetNextExpiryDate(SerializationSupport.GetTimestamp(870, 780), 0, 118, '\u001F'), 466, 417);
            ctlMarketStrategy.SetDateInputValue(ValuationDateInput, SerializationSupport.GetTimestamp(688, 730), 762, 649);
            ctlOptionEvaluatorChart3D.SetDoubleInputValue(VolatilityInput, 10.0, 81, 80);
            ctlOptionEvaluatorChart3D.SetDoubleInputValue(ToleranceInput, 10.0, 336, 337);
            ctlOptionEvaluatorChart3D.SetDoubleInputValue(Evaluator.RiskFreeRateInput, OptionCalc.DEFAULT_RISK_FREE_RATE, 654, 655);
            ctlOptionEvaluatorChart3D.SetDoubleInputValue(ForeignRiskFreeRateInput, OptionCalc.DEFAULT_FOREIGN_RISK_FREE_RATE, 654, 655);
            ctlOptionEvaluatorChart3D.SetDoubleInputValue(DividendYieldInput, 0.0, 494, 495);
            ctlOptionEvaluatorChart3D.SetDoubleInputValue(CarryRateInput, 0.0, 463, 462);
            // The premium-convention list is cleared inside a begin/end update pair, so only the
            // four items added here remain afterwards. Each item pairs a label from the string
            // lookups with one FXPremiumConvention value.
            SerializationSupport.BeginComboUpdate(PremiumConventionCombo, 72, 44);
            ctlStrategyEvaluator.GetComboItems(PremiumConventionCombo, 76, 11).Clear();
            ctlStrategyEvaluator.GetComboItems(PremiumConventionCombo, 894, 825).Add(new ComboItem(ctlMontecarlo.GetCachedString(5, 0, 300329697), DataFeed.FXPremiumConvention.DOMESTIC_PER_FOREIGN));
            ctlStrategyEvaluator.GetComboItems(PremiumConventionCombo, 728, 671).Add(new ComboItem(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(OptionSeriesLinks), 2, 518043974), DataFeed.FXPremiumConvention.PERCENT_DOMESTIC));
            ctlStrategyEvaluator.GetComboItems(PremiumConventionCombo, 1008, 951).Add(new ComboItem(SymbolDefinitionList.DecodeString(7, null, 235150987), DataFeed.FXPremiumConvention.PERCENT_FOREIGN));
            ctlStrategyEvaluator.GetComboItems(PremiumConventionCombo, 627, 564).Add(new ComboItem(ctlMontecarlo.GetCachedString(7, 16, 300329688), DataFeed.FXPremiumConvention.FOREIGN_PER_DOMESTIC));
            PremiumIntelligenceUi.PremiumEntryList.EndComboUpdate(PremiumConventionCombo, 'υ', 997);
            // OnStrikeChanged is attached before the default is chosen, so a selection change made
            // by SelectConvention is delivered to that handler too.
            SymbolDefinitionList.AddSelectedIndexChangedHandler(PremiumConventionCombo, new EventHandler(OnStrikeChanged), 866, 'Ͱ');
            // DOMESTIC_PER_FOREIGN, the first of the four items, is the starting premium
            // convention.
            SelectConvention(DataFeed.FXPremiumConvention.DOMESTIC_PER_FOREIGN);
            // The delta-convention list follows the same clear, fill and end-update sequence with
            // five FXDeltaConvention values. OnExpiryChanged is attached before DELTA_SIMPLE, the
            // last of the five, is selected.
            SerializationSupport.BeginComboUpdate(DeltaConventionCombo, 96, 4);
            ctlStrategyEvaluator.GetComboItems(DeltaConventionCombo, 694, 753).Clear();
            ctlStrategyEvaluator.GetComboItems(DeltaConventionCombo, 697, 766).Add(new ComboItem(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(TriggerLevelsCalculator.ContractValueSelector), 5, 518043986), DataFeed.FXDeltaConvention.DELTA_SPOT_PIPS));
            ctlStrategyEvaluator.GetComboItems(DeltaConventionCombo, 467, 404).Add(new ComboItem(SymbolDefinitionList.DecodeString(8, null, 235151088), DataFeed.FXDeltaConvention.DELTA_SPOT_PERCENT));
            ctlStrategyEvaluator.GetComboItems(DeltaConventionCombo, 569, 638).Add(new ComboItem(ctlMontecarlo.GetCachedString(6, 28, 300329648), DataFeed.FXDeltaConvention.DELTA_FORWARD_PIPS));
            ctlStrategyEvaluator.GetComboItems(DeltaConventionCombo, 221, 154).Add(new ComboItem(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(Resources.ctlMarketStrategy), 3, 518044064), DataFeed.FXDeltaConvention.DELTA_FORWARD_PERCENT));
            ctlStrategyEvaluator.GetComboItems(DeltaConventionCombo, 982, 913).Add(new ComboItem(SymbolDefinitionList.DecodeString(4, null, 235151079), DataFeed.FXDeltaConvention.DELTA_SIMPLE));
            PremiumIntelligenceUi.PremiumEntryList.EndComboUpdate(DeltaConventionCombo, 'ʂ', 674);
            SymbolDefinitionList.AddSelectedIndexChangedHandler(DeltaConventionCombo, new EventHandler(OnExpiryChanged), 189, '¯');
            SelectConvention(DataFeed.FXDeltaConvention.DELTA_SIMPLE);
            // Thirty-six display names map to calculator types: eight call and eight put variants
            // across the binomial, finite-difference, BAW, Black-Scholes and future models, then
            // the FX calculators. The collection initializer calls Add for each entry, so two
            // lookups that yield the same name would throw ArgumentException here.
            SortedDictionary<string, Type> source = new SortedDictionary<string, Type>
            {
                {
                    ProbabilityMapCalculator.DecodeString(438895864, null, 8, null),
                    typeof(OptionCalcBinomialAmericanCall)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(ctlOptionEvaluatorChart3D.SeriesCapture), 2, 518044077),
                    typeof(OptionCalcFiniteDiffAmericanCall)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438895852, null, 1, null),
                    typeof(OptionCalcBAWCall)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(PropertyAccessors.ExplicitBlock16), 6, 518044033),
                    typeof(OptionCalcBinomialEuropeanCall)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897432, null, 6, null),
                    typeof(OptionCalcBlackScholesCall)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(PropertyAccessors), 3, 518044057),
                    typeof(OptionCalcFiniteDiffEuropeanCall)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897462, null, 4, null),
                    typeof(OptionCalcFutureBinomialCall)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceUi.SelectionDialog), 0, 518044146),
                    typeof(OptionCalcFutureBlackScholesCall)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897452, null, 0, null),
                    typeof(OptionCalcBinomialAmericanPut)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.Forms.frmOptionEvaluator), 2, 518044111),
                    typeof(OptionCalcFiniteDiffAmericanPut)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897501, null, 5, null),
                    typeof(OptionCalcBAWPut)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(StrategyEvaluatorSettings), 6, 518043168),
                    typeof(OptionCalcBinomialEuropeanPut)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897481, null, 5, null),
                    typeof(OptionCalcBlackScholesPut)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(FrmExportSettings), 6, 518043196),
                    typeof(OptionCalcFiniteDiffEuropeanPut)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897509, null, 6, null),
                    typeof(OptionCalcFutureBinomialPut)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(ctlOptionEvaluatorChart2D), 5, 518043158),
                    typeof(OptionCalcFutureBlackScholesPut)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897563, null, 7, null),
                    typeof(FXOptionCalcVanillaBlackScholesCall)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceUi.DisplayHelper), 8, 518043239),
                    typeof(FXOptionCalcBarrierEuropeanCallDownIn)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897581, null, 8, null),
                    typeof(FXOptionCalcBarrierEuropeanCallDownOut)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.Forms.frmVolatilityCalculator), 7, 518043211),
                    typeof(FXOptionCalcBarrierEuropeanCallUpIn)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897607, null, 6, null),
                    typeof(FXOptionCalcBarrierEuropeanCallUpOut)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(DpdChartControl.ErrorEventHolder), 0, 518043315),
                    typeof(FXOptionCalcBinaryCall)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897647, null, 0, null),
                    typeof(FXOptionCalcTouchCall)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(FrmExportSettings), 7, 518043273),
                    typeof(FXOptionCalcVanillaBlackScholesPut)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897171, null, 8, null),
                    typeof(FXOptionCalcBarrierEuropeanPutDownIn)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceUi.AnalysisExportControl.ExportJob), 1, 518043383),
                    typeof(FXOptionCalcBarrierEuropeanPutDownOut)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897213, null, 4, null),
                    typeof(FXOptionCalcBarrierEuropeanPutUpIn)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(TriggerLevelsCalculator), 8, 518043347),
                    typeof(FXOptionCalcBarrierEuropeanPutUpOut)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897242, null, 3, null),
                    typeof(FXOptionCalcBinaryPut)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(PremiumIntelligenceUi.SymbolGridControl.OptionChainLoadClosure), 0, 518043450),
                    typeof(FXOptionCalcTouchPut)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897277, null, 0, null),
                    typeof(FXOptionCalcDoubleNoTouch)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(ctlVolatilityCalculator.VolatilityInputs), 4, 518043403),
                    typeof(FXOptionCalcDoubleTouch)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897298, null, 6, null),
                    typeof(FXOptionCalcBlackScholesCallFendetix)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(ctlMarketStrategy.ChartUpdateContext), 3, 518043488),
                    typeof(FXOptionCalcBlackScholesPutFendetix)
                },
                {
                    ProbabilityMapCalculator.DecodeString(438897285, null, 5, null),
                    typeof(FXOptionCalcBarrierEuropeanCallDoubleOut)
                },
                {
                    IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(SymbolDefinitionList), 7, 518043511),
                    typeof(FXOptionCalcBarrierEuropeanPutDoubleOut)
                }
            };
            ((ComboBox)OptionTypeCombo).BeginUpdate();
            // Clearing inside the BeginUpdate/EndUpdate pair removes any existing items and adds
            // the new ones without a repaint between removals and additions.
            OptionTypeCombo.Items.Clear();
            // Enumerating a SortedDictionary yields entries in key order, not in the order they
            // were written. The combo therefore lists the names sorted, and each ComboItem carries
            // its display name as text and its calculator Type as its value.
            using (SortedDictionary<string, Type>.Enumerator enumerator = source.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, Type> current = enumerator.Current;
                    object obj = new ComboItem(current.Key, current.Value);
                    OptionTypeCombo.Items.Add(obj as ComboItem);
                }
            }
            ((ComboBox)OptionTypeCombo).EndUpdate();
            ((ComboBox)OptionTypeCombo).SelectedIndexChanged += HandleDataTypeChanged;
            // HandleDataTypeChanged is subscribed just above, so if choosing the Black-Scholes
            // call as the default changes the selection, that handler runs too.
            SelectComboItemByType(typeof(OptionCalcBlackScholesCall));
            // CalculateButton clicks go to OnEditDividendsClick. Visibility changes of the second
            // tab page go to OnResizeRequested, and six row labels share OnRowLabelLayout, so any
            // one of them appearing or disappearing triggers the same layout handler.
            CalculateButton.Click += OnEditDividendsClick;
            Evaluator.TabPage2.VisibleChanged += OnResizeRequested;
            DescriptionLabel1.VisibleChanged += OnRowLabelLayout;
            DescriptionLabel32.VisibleChanged += OnRowLabelLayout;
            Evaluator.ValueLabel21.VisibleChanged += OnRowLabelLayout;
            DescriptionLabel33.VisibleChanged += OnRowLabelLayout;
            DescriptionLabel34.VisibleChanged += OnRowLabelLayout;
            DescriptionLabel35.VisibleChanged += OnRowLabelLayout;
            // The output panel is enabled only after every input and combo holds its starting
            // value.
            Evaluator.OutputPanel.Enabled = true;
            // SaveCalcInputs runs last, after every default value and combo selection above, so
            // whatever it reads from the inputs is the finished starting state. Calling it any
            // earlier would see inputs that are only partly set up.
            SaveCalcInputs();
        }
    }
}
