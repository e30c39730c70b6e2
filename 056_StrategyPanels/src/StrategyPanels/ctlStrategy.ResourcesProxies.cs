// The proxy members of IxroLio.Strategy.Resources.ctlStrategy that
// ctlStrategy and its pieces call and no file holds. Each does what its name, arguments and the callers' twins say
// (PositionImportControl.9 for the import's greeks, digits and underlying price; BasketWarningForm's designer for Name).
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using elbeRen;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using IxroLio.Chain.Controls;
using IxroLio.Payoff.Controls;

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlStrategy
    {
        internal static CultureInfo GetCultureFromKey(char key1, char key2)
        {
            return CultureInfo.InvariantCulture;
        }

        internal static MetroColorGeneratorParameters GetMetroColorParameters(int key1, int key2)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }

        internal static int GetSecurityPriceDigits<T0>(T0 security, int key1, char key2) where T0 : Security
        {
            return security.PriceDecimalDigits;
        }

        internal static int CompareSymbolSelections<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
        {
            return first.CompareForOrders(second);
        }

        // The import's greeks, in its twin's order (PositionImportControl.9): the key XOR minus 83 gives 0 Gamma, 1 Vega, 2 Rho.
        internal static double GetOptionGreek<T0>(T0 optionCalc, int key1, char key2) where T0 : OptionCalc
        {
            switch ((key1 ^ key2) - 83)
            {
                case 0:
                    return optionCalc.Gamma;
                case 1:
                    return optionCalc.Vega;
                case 2:
                    return optionCalc.Rho;
                default:
                    return 0d;
            }
        }

        internal static void ApplyTradeUnderlyingPrice<T0>(T0 trade, double price, int key1, int key2) where T0 : Trade
        {
            trade.UnderlyingNetPrice = price;
        }

        internal static Color ReadColorForKey<T0>(T0 context, int key1, int key2) where T0 : StrategyContext
        {
            return context.Color;
        }

        // BasketWarningForm's designer names its controls with it, after ApplyResources, as designers do.
        internal static void SetName<T0, T1>(T1 control, T0 name, int key1, int key2) where T0 : class where T1 : Control
        {
            control.Name = name as string;
        }

        // The key XOR gives 2 from ResetPayoffZoomPan (StrategyPanel.ApplyStrategyCharts) and 3 from PayoffSaveAsImage.
        internal static void ResetCompoundChartView(ctlChartsCompound charts, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 2:
                    charts.ResetPayoffZoomPan();
                    break;
                case 3:
                    charts.SaveAsImage();
                    break;
            }
        }

        internal static void RemoveComparisonStrategyHandler<T0, T1>(T1 comparison, T0 handler, int key1, char key2) where T0 : class where T1 : ctlComparison
        {
            comparison.OnSelectComparisonStrategy -= handler as ctlComparison.OnSelectComparisonStrategyDelegate;
        }

        internal static void RemoveAddOptionHandler(ctlChain chain, ctlChain.OnAddOptionDelegate handler, int key1, int key2)
        {
            chain.OnAddOption -= handler;
        }
    }

    // Pinned by its callers: ctlStrategy's StrategyAnalysis_SaveAsImage and StrategyAnalysisSimpleGrid_Calculate.
    internal static partial class ctlStrategy
    {
        internal static void RunStrategyEvaluatorActions<T0>(T0 evaluator, char key1, char key2) where T0 : IxroLio.Tools.ctlStrategyEvaluatorCompound
        {
            switch ((key2 ^ key1) - 54)
            {
            case 0:
                evaluator.SaveAsImage();
                break;
            case 1:
                evaluator.SimpleGridCalculate();
                break;
            }
        }
    }

    // These bodies are not pinned by any caller (no name, argument, use or twin says which option, action or text):
    // they do nothing / return the empty value of their type.
    internal static partial class ctlStrategy
    {
        internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
        }

        // The control's texts: its resource table is not in the source.
        internal static string GetLocalizedText01() => string.Empty;
        internal static string GetLocalizedText02() => string.Empty;
        internal static string GetLocalizedText03() => string.Empty;
        internal static string GetLocalizedText04() => string.Empty;
        internal static string GetLocalizedText05() => string.Empty;
        internal static string GetLocalizedText06() => string.Empty;
        internal static string GetLocalizedText07() => string.Empty;
        internal static string GetLocalizedText08() => string.Empty;
        internal static string GetLocalizedText09() => string.Empty;
        internal static string GetLocalizedText10() => string.Empty;
        internal static string GetLocalizedText11() => string.Empty;
        internal static string GetLocalizedText12() => string.Empty;
        internal static string GetLocalizedText13() => string.Empty;
        internal static string GetLocalizedText14() => string.Empty;
        internal static string GetLocalizedText15() => string.Empty;
        internal static string GetLocalizedText16() => string.Empty;
        internal static string GetLocalizedText17() => string.Empty;
        internal static string GetLocalizedText18() => string.Empty;
        internal static string GetLocalizedText19() => string.Empty;
        internal static string GetLocalizedText20() => string.Empty;
        internal static string GetLocalizedText21() => string.Empty;
        internal static string GetLocalizedText22() => string.Empty;
        internal static string GetLocalizedText23() => string.Empty;
        internal static string GetLocalizedText24() => string.Empty;
        internal static string GetLocalizedText25() => string.Empty;
        internal static string GetLocalizedText26() => string.Empty;
        internal static string GetLocalizedText27() => string.Empty;
        internal static string GetLocalizedText28() => string.Empty;
        internal static string GetLocalizedText29() => string.Empty;
        internal static string GetLocalizedText30() => string.Empty;
        internal static string GetLocalizedText31() => string.Empty;
        internal static string GetLocalizedText32() => string.Empty;
        internal static string GetLocalizedText33() => string.Empty;
        internal static string GetLocalizedText34() => string.Empty;
        internal static string GetLocalizedText35() => string.Empty;
        internal static string GetLocalizedText36() => string.Empty;
        internal static string GetLocalizedText37() => string.Empty;
        internal static string GetLocalizedText38() => string.Empty;
        internal static string GetLocalizedText39() => string.Empty;
        internal static string GetLocalizedText40() => string.Empty;
        internal static string GetLocalizedText41() => string.Empty;
        internal static string GetLocalizedText42() => string.Empty;
        internal static string GetLocalizedText43() => string.Empty;
        internal static string GetLocalizedText44() => string.Empty;
        internal static string GetLocalizedText45() => string.Empty;
        internal static string GetLocalizedText46() => string.Empty;
        internal static string GetLocalizedText47() => string.Empty;
        internal static string GetLocalizedText48() => string.Empty;
        internal static string GetLocalizedText49() => string.Empty;
        internal static string GetLocalizedText50() => string.Empty;
        internal static string GetLocalizedText51() => string.Empty;
        internal static string GetLocalizedText52() => string.Empty;
        internal static string GetLocalizedText53() => string.Empty;
        internal static string GetLocalizedText54() => string.Empty;
        internal static string GetLocalizedText55() => string.Empty;
    }
}
