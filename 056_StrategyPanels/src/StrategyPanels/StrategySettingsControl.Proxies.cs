// Out with them: proxy members of StrategySettingsControl
// that their calls name and no file holds; each does what its name and arguments say (ComboSelectedValue as its twin in
// StrategySettingsPanel2.SettingsSaving, ComboItem.GetComboValue; UnderlyingVolatility as the underlying's HistoricalVolatility, which
// reads 20 when unset, the value StrategyPanel.ImportContext passes over, and which ctlStrategy.MonteCarloView hands ctlMontecarlo as its
// historical volatility). The trailing char/int arguments are obfuscation and are ignored, but in BringWorkflowForward,
// which stands for two members and picks one by its keys like its twin StrategyPanel.ApplyWorkflowOrdering.
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.Controls;
using galdaLio;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.Workflow.Designer;
using galdaLio.Strategies;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsControl
    {
        internal static void ApplyLocalizedText<T0, T1, T2>(T0 resources, T1 target, T2 name, char key1, int key2) where T0 : ComponentResourceManager where T2 : class
        {
            resources.ApplyResources(target, name as string);
        }

        internal static string GetResourceText<T0, T1>(T0 resources, T1 name, int key1, char key2) where T0 : ResourceManager where T1 : class
        {
            return resources.GetString(name as string);
        }

        internal static string SecurityName<T0>(T0 security, char key1, int key2) where T0 : Security
        {
            return security.Name;
        }

        internal static string ContextCurrencySymbol(StrategyContext context, int key1, char key2)
        {
            return context.CurrencySymbol;
        }

        internal static void CloseForm<T0>(T0 form, char key1, int key2) where T0 : Form
        {
            form.Close();
        }

        internal static void SetMarketSessionMode<T0>(T0 settings, StrategyMarketSessionTimesMode mode, int key1, int key2) where T0 : StrategySettings
        {
            settings.MarketSessionTimesMode = mode;
        }

        internal static int ComboSelectedValue<T0>(T0 combo, int defaultValue, int key1, int key2) where T0 : ComboBoxEx
        {
            return ComboItem.GetComboValue(combo, defaultValue);
        }

        internal static double UnderlyingVolatility<T0>(T0 underlying, int key1, int key2) where T0 : Underlying
        {
            return underlying.HistoricalVolatility;
        }

        internal static OrderCompletionReason TradeCompletionReason<T0>(T0 trade, int key1, int key2) where T0 : Trade
        {
            return trade.CompletionReason;
        }

        // 49: bring to front, 50: move to front.
        internal static void BringWorkflowForward<T0>(T0 list, int key1, char key2) where T0 : ctlWorkflowList
        {
            switch (key1 ^ key2)
            {
                case 49:
                    list.DesignerBringToFront();
                    break;
                case 50:
                    list.DesignerMoveToFront();
                    break;
            }
        }
    }
}
