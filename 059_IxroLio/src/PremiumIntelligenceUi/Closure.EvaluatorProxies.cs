// Members the strategy evaluator's pieces (PayoffChartPanel, AnalysisExportControl) calls and no file holds
//: GetItemForeColor is the style's ForeColor (as the built ctlOptionEvaluatorChart3D sets the same panel style's
// back, border and fore colour parts in that order); GetPayoffPoint is the strategy's GetCurrentPayoffPointData (the one member that takes a date and the currency
// flag and gives the point), the trailing arguments are obfuscation and are ignored; ChartSettingsPanel and
// OptionSettingsControl are types the string lookups take as a key (typeof), in no file: empty key types, as
// ctlOptionEvaluatorChart2D.Keys.cs holds the others. The grid panel setters of the AnalysisExportControl and
// AnalysisGridPanel designers, key-switched like the part's other ones ((key1 ^ key2) - base): the designers set the
// grid's properties in the order the part's plain designers of the same grid do (PremiumIntelligenceGrid.InitializeComponent,
// ctlMarketStrategy.InitializeComponent: ... RowHeaderIndexOffset = 1, RowHeaderWidth = 40, ShowCheckBox, ShowDropShadow,
// ShowRowGridIndex = true, ShowTreeButton; AnalysisGridPanel's designer sets AllowRowHeaderResize = true plainly where
// AnalysisExportControl's calls ApplyGridPanelOption with true), which pins key 27 of ConfigureGridPanel as
// RowHeaderWidth, key 118 of SetGridPanelFlags as ShowRowGridIndex and key 37 of ApplyGridPanelOption as
// AllowRowHeaderResize; keys no plain designer pins (ConfigureGridPanel 28, SetGridPanelFlags 117) do nothing.
using System;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluator
    {
        internal static void ApplyGridPanelOption<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel
        {
            switch ((key1 ^ key2) - 37)
            {
                case 0:
                    panel.AllowRowHeaderResize = value;
                    break;
            }
        }
    }
}

namespace IxroLio.Tools.Forms
{
    internal partial class CtlAnalysisChartSettingsAxis
    {
        internal static void ConfigureGridPanel<T0>(T0 panel, int value, int key1, char key2) where T0 : GridPanel
        {
            switch ((key1 ^ key2) - 27)
            {
                case 0:
                    panel.RowHeaderWidth = value;
                    break;
            }
        }

        internal static galdaLio.Analysis.AnalysisPointData GetPayoffPoint<T0>(T0 strategy, DateTime analysisDate, bool applyCurrencyConversion, char key1, int key2) where T0 : StrategyContext
        {
            return strategy.GetCurrentPayoffPointData(analysisDate, applyCurrencyConversion);
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class CtlPremiumIntelligence
    {
        internal static DevComponents.DotNetBar.ColorEx GetItemForeColor<T0>(T0 style, int key1, int key2) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            return style.ForeColor;
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumEntryList
    {
        internal static void SetGridPanelFlags<T0>(T0 panel, bool value, int key1, char key2) where T0 : GridPanel
        {
            switch ((key1 ^ key2) - 118)
            {
                case 0:
                    panel.ShowRowGridIndex = value;
                    break;
            }
        }
    }

    internal sealed class ChartSettingsPanel
    {
    }

    internal sealed class OptionSettingsControl
    {
    }
}
