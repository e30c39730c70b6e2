/*
 * Applies one visual style to a Nevron chart scale configurator. It styles ticks, the ruler and
 * the major grid with the class's borderColor and headerColor, and gives the title a bold font
 * sized from the given font settings. Linear and date-time scales also get label fonts, hidden
 * minor ticks and no minor grid. The single static method returns early on a null configurator and
 * defaults a null font, then runs the shared styling and finally the settings for each scale type.
 */
using System.Drawing;
using System.Windows.Forms;
#region Nevron Inclusion
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Dom;
using Nevron.GraphicsCore;
#endregion
using beeUI;
using calneVo;
using galdaLio;
using galdaLio.Analysis;
using zalneBex;
namespace PremiumIntelligenceUi
{
    sealed internal partial class AnalysisExportControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Mutates the passed configurator in place and returns nothing; callers see the changes
        /// through that object.
        /// </summary>
        private static void ConfigureScaleFont(NScaleConfigurator configurator, FontData fontSettings)
        {
            // A null configurator is left alone rather than throwing, so callers may pass a scale
            // that has no configurator yet.
            if (configurator == null)
            {
                return;
            }
            if (fontSettings == null)
            {
                // Null font settings fall back to a default FontData, so the title and label fonts
                // below are still built.
                fontSettings = new FontData();
            }

            // The first three calls pass the configurator's inner tick style to helpers with a
            // 3-unit NLength, true and borderColor; the second group does the same for the outer
            // tick style.
            IxroLio.Tools.DpdCalculator.SetTickLength<NScaleTickStyle>(PayoffChartPanel.GetInnerTickStyle<NScaleConfigurator>(configurator, 'ƫ', 'ƅ'), new NLength(3f), 123, 5);
            IxroLio.Tools.PropertyAccessors.SetVisible<NScaleTickStyle>(PayoffChartPanel.GetInnerTickStyle<NScaleConfigurator>(configurator, 'ν', 'Γ'), true, 'ƕ', 467);
            IxroLio.Tools.SerializationSupport.SetStrokeColor<NStrokeStyle>(IxroLio.Tools.SerializationSupport.GetLineStyle<NScaleTickStyle>(PayoffChartPanel.GetInnerTickStyle<NScaleConfigurator>(configurator, '̕', '̻'), 'r', 20), borderColor, 236, 137);

            IxroLio.Tools.DpdCalculator.SetTickLength<NScaleTickStyle>(IxroLio.Tools.SkewCalculator.GetOuterTickStyle<NScaleConfigurator>(configurator, 'ͦ', 787), new NLength(3f), 839, 825);
            IxroLio.Tools.PropertyAccessors.SetVisible<NScaleTickStyle>(IxroLio.Tools.SkewCalculator.GetOuterTickStyle<NScaleConfigurator>(configurator, ')', 92), true, 'ͳ', 821);
            IxroLio.Tools.SerializationSupport.SetStrokeColor<NStrokeStyle>(IxroLio.Tools.SerializationSupport.GetLineStyle<NScaleTickStyle>(IxroLio.Tools.SkewCalculator.GetOuterTickStyle<NScaleConfigurator>(configurator, 'χ', 946), 'V', 48), borderColor, 409, 508);

            // The ruler style obtained from the configurator is handed to helpers with
            // CapStyle.None three times, then with borderColor for a stroke and an NColorFillStyle
            // built from borderColor.
            IxroLio.Tools.Resources.ctlMarketStrategy.SetCapStyle<NCapStyle>(IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.GetCapStyle<NRulerStyle>(IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle<NScaleConfigurator>(configurator, 607, 590), 489, 425), CapStyle.None, 'Ľ', 'Ġ');
            IxroLio.Tools.Resources.ctlMarketStrategy.SetCapStyle<NCapStyle>(IxroLio.Tools.ProbabilityMapCalculator.GetEndCapStyle<NRulerStyle>(IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle<NScaleConfigurator>(configurator, 4, 21), 'ʨ', 724), CapStyle.None, 'ȝ', 'Ȁ');
            IxroLio.Tools.Resources.ctlMarketStrategy.SetCapStyle<NCapStyle>(IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.GetCapStyle<NRulerStyle>(IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle<NScaleConfigurator>(configurator, 284, 269), 854, 791), CapStyle.None, 'ʱ', 'ʬ');
            IxroLio.Tools.SerializationSupport.SetStrokeColor<NStrokeStyle>(IxroLio.Tools.ctlMarketStrategy.GetStrokeStyle<NRulerStyle>(IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle<NScaleConfigurator>(configurator, 64, 81), 493, 477), borderColor, 87, 50);
            IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.ApplyRulerFillStyle<NFillStyle, NRulerStyle>(IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle<NScaleConfigurator>(configurator, 703, 686), new NColorFillStyle(borderColor), 185, 133);

            // The major grid style is passed to a helper with false; the next line then sets that
            // grid's line colour directly to headerColor.
            SymbolGridControl.SetExtendInChartArea<NScaleGridStyle>(IxroLio.Tools.ctlMontecarlo.GetMajorGridStyle<NScaleConfigurator>(configurator, 714, 671), false, '\t', 126);
            configurator.MajorGridStyle.LineStyle.Color = headerColor;

            // The title grows by 2 points, or by 4 when the base font is already bold. For
            // example, a size 10 regular font gives a size 12 title, and a size 10 bold font gives
            // a size 14 title.
            float increment = 2f;
            if (fontSettings.Style.HasFlag(FontStyle.Bold))
            {
                increment = 4f;
            }
            // Bold is OR-ed into the base style, so the title is always bold while any italic or
            // underline flags carry over.
            configurator.Title.TextStyle = new NTextStyle(new Font(fontSettings.FontFamily, fontSettings.Size + increment,
                fontSettings.Style | FontStyle.Bold), borderColor);

            // The two casts are tested separately; a configurator that is neither type gets only
            // the settings above.
            NLinearScaleConfigurator linearConfigurator = configurator as NLinearScaleConfigurator;
            if (linearConfigurator != null)
            {
                linearConfigurator.LabelStyle.TextStyle = new NTextStyle(fontSettings.GetFont(), borderColor);
                linearConfigurator.InnerMinorTickStyle.Visible = false;
                linearConfigurator.OuterMinorTickStyle.Visible = false;
                // An empty wall array means the minor grid is drawn on no chart wall.
                linearConfigurator.MinorGridStyle.ShowAtWalls = new ChartWallType[0];
            }
            NDateTimeScaleConfigurator dateTimeConfigurator = configurator as NDateTimeScaleConfigurator;
            if (dateTimeConfigurator != null)
            {
                // The label format string comes from a resource lookup and is passed unchanged to
                // the date-time formatter.
                dateTimeConfigurator.LabelValueFormatter = new NDateTimeValueFormatter(IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.ctlOptionEvaluatorChart2D.ChartPoint), 8, 518045368));
                dateTimeConfigurator.LabelStyle.TextStyle = new NTextStyle(fontSettings.GetFont(), borderColor);
                dateTimeConfigurator.InnerMinorTickStyle.Visible = false;
                dateTimeConfigurator.OuterMinorTickStyle.Visible = false;
                dateTimeConfigurator.MinorGridStyle.ShowAtWalls = new ChartWallType[0];
            }
        }
    }
}
