// Call wrappers that the start's code calls and no file held: MainRibbonForm.ScannerView.cs (the overspread scanner's session
// load/save and the result control's title, calculate-complete handler and alert data), MainRibbonForm.PairClicks.cs (the result
// table's ribbon handlers), MainRibbonForm.CointegrationClicks.cs (the spread view, monitor and account handlers; those calls carry no
// obfuscation keys, so each is the keyless form of the wrapper of the same name beside it), the skew tab handlers
// MainRibbonForm.VolatilitySkewTab.cs wires (MainRibbonForm.79.2.SkewHandlers.cs), and the portfolio, result-table, conversion search and
// option evaluator steps of MainRibbonForm.OptionEvaluatorPanel.cs, MainRibbonForm.PortfolioOpening.cs, MainRibbonForm.ResultActions.cs, MainRibbonForm.PortfolioCalculator.cs, MainRibbonForm.PortfolioMenus.cs and MainRibbonForm.PortfolioScopes.cs, and the ribbon bar steps of
// MainRibbonForm.StrategyBar.cs (after its twin, MainRibbonForm.EvaluatorRibbonBar.cs's CreateRibbonBar). Each pinned one does what its name,
// arguments and the use of its result say, on the one member of the argument's class that fits, or as its twin (named
// beside each); the trailing arguments are obfuscation and are ignored, except in the two key-switched ones (only the keys
// a call pins). Those marked "Not pinned by any caller" are pinned by nothing (not their name, arguments, result, a twin
// nor a field): they do nothing or return the empty value of their type.
using System.Security;

namespace brameDor.Resources.Forms
{
    internal static partial class Aphorisms
    {
        // The overspread session read from the chosen file (OverspreadScannerData.LoadFromFile; the caller checks the result's type).
        [SecuritySafeCritical]
        internal static object LoadOverspreadScanner<T0>(T0 fileName, bool logErrors, ref global::System.Exception error, int key, int salt) where T0 : class
        {
            return global::lorriTix.OverspreadScannerData.LoadFromFile((string)(object)fileName, logErrors, out error);
        }
    }
}

namespace App.Ribbon
{
    internal partial class ComponentHelpers
    {
        // The result control's session (its result is cast to OverspreadScannerData: GetWorkspaceData).
        [SecuritySafeCritical]
        internal static object ႳႳ<T0>(T0 result, int key, int salt) where T0 : global::lorriTix.ctlCointegrationResult
        {
            return result.GetWorkspaceData();
        }

        // A pair without results is recalculated unless it is static (its twin, frmMain.Menu.Ribbon.cs's monitor handler: !IsStatic).
        [SecuritySafeCritical]
        internal static bool NeedsRecalculation<T0>(T0 pair) where T0 : global::lorriTix.CointegrationPair
        {
            return !pair.IsStatic;
        }

        // The finished search's engine released before the reference is dropped (its twin lines in MainRibbonForm.89.3.cs: Engine.Dispose()).
        [SecuritySafeCritical]
        internal static void ႨႰ<T0>(T0 engine, int key, int salt) where T0 : global::IxroLio.Search.Engine.SearchEngine
        {
            engine.Dispose();
        }

        // The pair is static (CointegrationPair.IsStatic; its twin lines in MainRibbonForm.37.3.cs: if (IsStatic) the static settings are
        // applied after the view is built, as the second call here; both calls carry the same key).
        [SecuritySafeCritical]
        internal static bool IsStaticPair<T0>(T0 pair, int key, int salt) where T0 : global::lorriTix.CointegrationPair
        {
            return pair.IsStatic;
        }

        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static bool CanRecalculate<T0>(T0 pair, int key, int salt) where T0 : global::lorriTix.CointegrationPair
        {
            return false;
        }
    }
}

namespace brameDor
{
    public static partial class MethodExtensions
    {
        // The session written to the chosen file (OverspreadScannerData.SaveToFile; the caller stops when it fails).
        [SecuritySafeCritical]
        internal static bool SaveScannerData<T0, T1>(T0 data, T1 fileName, int key, int salt) where T0 : global::lorriTix.OverspreadScannerData where T1 : class
        {
            return data.SaveToFile((string)(object)fileName);
        }
    }
}

namespace App.Ribbon
{
    internal static partial class SettingsPanel
    {
        // The result control's title (ctlCointegrationResult.Title).
        [SecuritySafeCritical]
        internal static void SetTitle<T0, T1>(T0 result, T1 title, int key, int salt) where T0 : global::lorriTix.ctlCointegrationResult where T1 : class
        {
            result.Title = (string)(object)title;
        }

        // The handler added to the result control's OnCalculateComplete event (the delegate type it takes).
        [SecuritySafeCritical]
        internal static void AddCalculateCompleteHandler<T0, T1>(T1 result, T0 handler, int key, int salt) where T0 : class where T1 : global::lorriTix.ctlCointegrationResult
        {
            result.OnCalculateComplete += (global::lorriTix.ctlCointegrationResult.OnCalculateCompleteDelegate)(object)handler;
        }

        // The result control's title, the new dock tab's caption (ctlCointegrationResult.Title).
        [SecuritySafeCritical]
        internal static string GetTitle<T0>(T0 result, char key, char salt) where T0 : global::lorriTix.ctlCointegrationResult
        {
            return result.Title;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmMain
    {
        // The handler removed from the result control's OnCalculateComplete event (it detaches itself on its first call).
        [SecuritySafeCritical]
        internal static void UnsubscribeCalculateComplete<T0, T1>(T1 result, T0 handler, int key, int salt) where T0 : class where T1 : global::lorriTix.ctlCointegrationResult
        {
            result.OnCalculateComplete -= (global::lorriTix.ctlCointegrationResult.OnCalculateCompleteDelegate)(object)handler;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyGridAnalysis
    {
        // The pair's assets actions (CointegrationPair.AssetsActions).
        [SecuritySafeCritical]
        internal static global::lorriTix.AssetsActionsClass GetAssetsActions<T0>(T0 pair, char key, int salt) where T0 : global::lorriTix.CointegrationPair
        {
            return pair.AssetsActions;
        }
    }
}

namespace App.Ribbon
{
    internal partial class SplashForm
    {
        // The assets actions' data (AssetsActionsClass.Data).
        [SecuritySafeCritical]
        internal static global::lorriTix.AssetsActionsData GetAssetsData<T0>(T0 actions, char key, int salt) where T0 : global::lorriTix.AssetsActionsClass
        {
            return actions.Data;
        }
    }
}

namespace App.Ribbon
{
    internal partial class LanguageSettingsPanel
    {
        // The stored alert data copied onto the pair's (AssetsActionsData.CopyFrom: the first takes the second's values).
        [SecuritySafeCritical]
        internal static void CopyAssetsData<T0, T1>(T0 target, T1 source, char key, int salt) where T0 : global::lorriTix.AssetsActionsData where T1 : global::lorriTix.AssetsActionsData
        {
            target.CopyFrom(source);
        }
    }
}

namespace brameDor.Resources.UserControls
{
    internal static partial class ctlWelcome
    {
        // The order manager's column chooser (ctlBaseOrderManager.ChooseColumns).
        [SecuritySafeCritical]
        internal static void InvokeChooseColumns<T0>(T0 orderManager) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            orderManager.ChooseColumns();
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonTPOImages
    {
        // The spread view's type saved as the default (ctlSpreadViewControl.SaveAsDefaultViewType).
        [SecuritySafeCritical]
        internal static void SaveSpreadViewDefault<T0>(T0 spreadView) where T0 : global::lorriTix.ctlSpreadViewControl
        {
            spreadView.SaveAsDefaultViewType();
        }

        // The result table redrawn (ctlCointegrationResult.Redraw(forced)).
        [SecuritySafeCritical]
        internal static bool RedrawCointegration<T0>(T0 result, bool forced, int key, int salt) where T0 : global::lorriTix.ctlCointegrationResult
        {
            return result.Redraw(forced);
        }

        // The portfolio read from the file (PortfolioData.LoadFromFile; a null result falls back to the older binary format).
        [SecuritySafeCritical]
        internal static object ReadPortfolioData<T0>(T0 fileName, int key, char salt) where T0 : class
        {
            return global::galdaLio.Portfolio.PortfolioData.LoadFromFile((string)(object)fileName);
        }

        // The master strategy control's title (CtlMasterStrategy.Title).
        [SecuritySafeCritical]
        internal static string GetControlTitle<T0>(T0 strategy, int key, int salt) where T0 : global::IxroLio.Search.UI.DesignControls.CtlMasterStrategy
        {
            return strategy.Title;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyHedgingSettings
    {
        // The spread view's properties dialog (ctlSpreadViewControl.ShowProperties).
        [SecuritySafeCritical]
        internal static bool ShowSpreadProperties<T0>(T0 spreadView) where T0 : global::lorriTix.ctlSpreadViewControl
        {
            return spreadView.ShowProperties();
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyTrades
    {
        // The spread view's template loaded (ctlSpreadViewControl.LoadTemplate(); the save twin beside it is SaveSpreadTemplate).
        [SecuritySafeCritical]
        internal static void LoadSpreadTemplate<T0>(T0 spreadView) where T0 : global::lorriTix.ctlSpreadViewControl
        {
            spreadView.LoadTemplate();
        }
    }
}

namespace brameDor
{
    internal partial class SplashScreen
    {
        // The monitor's trading settings (ctlCointegrationMonitor.ShowTradingSettings(realMarket)).
        [SecuritySafeCritical]
        internal static void ShowCointegrationSettings<T0>(T0 monitor, bool realMarket) where T0 : global::lorriTix.ctlCointegrationMonitor
        {
            monitor.ShowTradingSettings(realMarket);
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyVolatilityIndex
    {
        // A pair added by hand to the result table (ctlCointegrationResult.AddManualPair).
        [SecuritySafeCritical]
        internal static void AddPairManually<T0>(T0 result, int key, char salt) where T0 : global::lorriTix.ctlCointegrationResult
        {
            result.AddManualPair();
        }

        // The keyless form of AddPairManually.
        [SecuritySafeCritical]
        internal static void AddPairManually<T0>(T0 result) where T0 : global::lorriTix.ctlCointegrationResult
        {
            result.AddManualPair();
        }
    }
}

namespace App.Ribbon
{
    internal partial class TradingSettingsPanel
    {
        // The result table's column chooser (ctlCointegrationResult.ChooseColumns).
        [SecuritySafeCritical]
        internal static void ChooseCointegrationColumns<T0>(T0 result, int key, char salt) where T0 : global::lorriTix.ctlCointegrationResult
        {
            result.ChooseColumns();
        }

        // The keyless form of ChooseCointegrationColumns.
        [SecuritySafeCritical]
        internal static void ChooseCointegrationColumns<T0>(T0 result) where T0 : global::lorriTix.ctlCointegrationResult
        {
            result.ChooseColumns();
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal static partial class frmMainImages
    {
        // The result table's filters window (ctlCointegrationResult.ShowFilters).
        [SecuritySafeCritical]
        internal static void ShowCointegrationFilters<T0>(T0 result, int key, char salt) where T0 : global::lorriTix.ctlCointegrationResult
        {
            result.ShowFilters();
        }

        // The keyless form of ShowCointegrationFilters.
        [SecuritySafeCritical]
        internal static void ShowCointegrationFilters<T0>(T0 result) where T0 : global::lorriTix.ctlCointegrationResult
        {
            result.ShowFilters();
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergOptionsEvaluator2D
    {
        // The result table's request to save its filters, raised with the table as sender (ctlCointegrationResult.OnFiltersSave(sender),
        // whose handler, SaveCointegrationFilters in MainRibbonForm.EventHandlers.cs, asks for the file and saves).
        [SecuritySafeCritical]
        internal static void SaveCointegrationFilters<T0, T1>(T0 result, T1 sender, int key, char salt) where T0 : global::lorriTix.ctlCointegrationResult where T1 : global::lorriTix.ctlCointegrationResult
        {
            result.OnFiltersSave(sender);
        }

        // The keyless form of SaveCointegrationFilters.
        [SecuritySafeCritical]
        internal static void SaveCointegrationFilters<T0, T1>(T0 result, T1 sender) where T0 : global::lorriTix.ctlCointegrationResult where T1 : global::lorriTix.ctlCointegrationResult
        {
            result.OnFiltersSave(sender);
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergVolatilityFinder
    {
        // The part's strategy context (as its twins WelcomePanel.GetStrategyContext and RibbonIcebergStrategyVegaInOut.GetStrategyContext: the part's Strategy).
        [SecuritySafeCritical]
        internal static global::galdaLio.Strategies.StrategyContext GetStrategyContext<T0>(T0 part, char key, int salt) where T0 : global::IxroLio.UI.AbstractPartControl
        {
            return part.Strategy;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal static partial class Common
    {
        // An option evaluator value MainRibbonForm.OptionEvaluatorPanel.cs reads by key (key XOR salt): 84 the underlying price (its price range is 90% to
        // 110% of it, as the twin lines' Evaluator.OptionCalc.UnderlyingPrice), 83 the expiry date (the date range's end, from the analysis
        // date; the twin lines take it from the expiry date input). No call pins another key: it returns 0.
        [SecuritySafeCritical]
        internal static double ReadOptionEvaluatorValue<T0>(T0 evaluator, char key, int salt) where T0 : global::IxroLio.Tools.ctlOptionEvaluator
        {
            switch (key ^ salt)
            {
                case 84:
                    return evaluator.UnderlyingPrice;
                case 83:
                    return evaluator.ExpiryDate;
            }
            return 0d;
        }

        // Pinned by the handler's type: the result control's OnCreateView event (as its sibling ctlSidebarAlerts.AddPairsHandler).
        [SecuritySafeCritical]
        internal static void RegisterCreateViewHandler(global::lorriTix.ctlCointegrationResult result, global::lorriTix.ctlCointegrationResult.OnCreateViewDelegate handler, int key, int salt)
        {
            result.OnCreateView += handler;
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal partial class ctlSidebarExpert
    {
        // Pinned by the handler's type: the portfolio panel's one EventHandler event is OnViewChanged.
        [SecuritySafeCritical]
        internal static void ႭႭ<T0, T1>(T0 portfolio, T1 handler, char key, int salt) where T0 : global::IxroLio.Portfolio.ctlIxroLioPortfolio where T1 : class
        {
            portfolio.OnViewChanged += (global::System.EventHandler)(object)handler;
        }

        // Pinned by the handler's type: the portfolio panel's one EventHandler event is OnViewChanged (as ႭႭ beside it).
        [SecuritySafeCritical]
        internal static void AddPortfolioChangedHandler<T0, T1>(T0 portfolio, T1 handler, char key, int salt) where T0 : global::IxroLio.Portfolio.ctlIxroLioPortfolio where T1 : class
        {
            portfolio.OnViewChanged += (global::System.EventHandler)(object)handler;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyComparison
    {
        // The portfolio saved to the file (ctlIxroLioPortfolio.SavePortfolio(fileName, bool); its twin in MainRibbonForm.Portfolio.cs is
        // Control.SavePortfolio(Name)).
        [SecuritySafeCritical]
        internal static void SavePortfolioToFile<T0, T1>(T0 portfolio, T1 fileName, bool waitForCompletion, int key, int salt) where T0 : global::IxroLio.Portfolio.ctlIxroLioPortfolio where T1 : class
        {
            portfolio.SavePortfolio((string)(object)fileName, waitForCompletion);
        }

        // The bar's items, which the container is added to (its twin line in MainRibbonForm.EvaluatorRibbonBar.cs's CreateRibbonBar: bar.Items.Add(container)).
        [SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SubItemsCollection ႳႭ<T0>(T0 bar, int key, char salt) where T0 : global::DevComponents.DotNetBar.RibbonBar
        {
            return bar.Items;
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ChartSizeHelper
    {
        // The exception logged as an error (as its twin LogError beside it, Program.cs, whose key 77 the same call pins).
        [SecuritySafeCritical]
        internal static void Ⴓ<T0, T1>(T0 logger, T1 exception, int key, int salt) where T0 : global::zalneBex.Logger where T1 : global::System.Exception
        {
            switch ((key ^ salt) - 77)
            {
                case 0:
                    logger.Error(exception);
                    break;
            }
        }
    }
}

namespace brameDor
{
    public partial class frmConnectDataFeed
    {
        // The charts' crosshair switched with the ribbon button (ctlChart.RibbonSetCrosshairStatus; its twin in MainRibbonForm.6.2.Designer.cs's
        // ChartCrosshairHandlers is ctlChart2.RibbonSetCrosshairStatus(CrosshairButton.Checked)).
        [SecuritySafeCritical]
        internal static void SetCrosshair(bool enable, int key, int salt)
        {
            global::miraFen.ctlChart.RibbonSetCrosshairStatus(enable);
        }
    }
}

namespace brameDor
{
    public partial class FormGlobalLayout
    {
        // The evaluator's chart printed (ctlOptionEvaluator's one print method, Chart2D_PrintChart).
        [SecuritySafeCritical]
        internal static void PrintChart<T0>(T0 evaluator, int key, char salt) where T0 : global::IxroLio.Tools.ctlOptionEvaluator
        {
            evaluator.Chart2D_PrintChart();
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonTools
    {
        // The conversion search loaded from a file (CtlConversionStrategySearch.LoadFromFile, which asks for it).
        [SecuritySafeCritical]
        internal static void LoadConversionFile<T0>(T0 search, int key, int salt) where T0 : global::IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch
        {
            search.LoadFromFile();
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmAbout
    {
        // The conversion search's selected strategy opened (CtlConversionStrategySearch.OpenSelectedStrategy).
        [SecuritySafeCritical]
        internal static void OpenSelectedConversionStrategy<T0>(T0 search, char key, int salt) where T0 : global::IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch
        {
            search.OpenSelectedStrategy();
        }
    }
}

namespace brameDor
{
    public partial class MainWindowWorkspace
    {
        // The portfolio panel's layout loaded (ctlIxroLioPortfolio.LoadLayout).
        [SecuritySafeCritical]
        internal static void LoadPortfolioLayout<T0>(T0 portfolio, int key, int salt) where T0 : global::IxroLio.Portfolio.ctlIxroLioPortfolio
        {
            portfolio.LoadLayout();
        }

        // The bar's text (its twin line in MainRibbonForm.EvaluatorRibbonBar.cs's CreateRibbonBar: bar.Text).
        [SecuritySafeCritical]
        internal static void Ⴅ<T0, T1>(T0 control, T1 text, char key, char salt) where T0 : global::System.Windows.Forms.Control where T1 : class
        {
            control.Text = (string)(object)text;
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ThemeSelectorControl
    {
        // The portfolio panel saved as an image (ctlIxroLioPortfolio.SaveAsImage).
        [SecuritySafeCritical]
        internal static void SavePortfolioImage<T0>(T0 portfolio, int key, char salt) where T0 : global::IxroLio.Portfolio.ctlIxroLioPortfolio
        {
            portfolio.SaveAsImage();
        }
    }
}

namespace App.Ribbon
{
    internal partial class DataFeedGridForm
    {
        // Pinned by the handler's type: the result control's OnRemovePair event (as its sibling ctlSidebarAlerts.AddPairsHandler).
        [SecuritySafeCritical]
        internal static void SubscribeRemovePair(global::lorriTix.ctlCointegrationResult result, global::lorriTix.ctlCointegrationResult.OnRemovePairDelegate handler, int key, int salt)
        {
            result.OnRemovePair += handler;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonPremiumIntelligence
    {
        // Pinned by the handler's type: the result control's OnCreateChart event (as its sibling ctlSidebarAlerts.AddPairsHandler).
        [SecuritySafeCritical]
        internal static void AddCreateChartHandler(global::lorriTix.ctlCointegrationResult result, global::lorriTix.ctlCointegrationResult.OnCreateChartDelegate handler, int key, int salt)
        {
            result.OnCreateChart += handler;
        }
    }
}

namespace brameDor
{
    public static partial class DataManagerExt
    {
        // The ribbon bar's licence key text (its twin line in MainRibbonForm.EvaluatorRibbonBar.cs's CreateRibbonBar, the same step: SetLicenseKey, bar.LicenseKey).
        [SecuritySafeCritical]
        internal static void ႭႷ<T0, T1>(T0 bar, T1 licenseKey, int key, int salt) where T0 : global::DevComponents.DotNetBar.RibbonBar where T1 : class
        {
            bar.LicenseKey = (string)(object)licenseKey;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmOldFileFormatNotification
    {
        // The item enabled or not (its twin line in MainRibbonForm.EvaluatorRibbonBar.cs's CreateRibbonBar: RibbonChart.ConfigureBaseItem, whose key there
        // picks Enabled; every call of this one carries the same key).
        [SecuritySafeCritical]
        internal static void ႤႤ<T0>(T0 item, bool value, int key, char salt) where T0 : global::DevComponents.DotNetBar.BaseItem
        {
            item.Enabled = value;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyFinder
    {
        // The separator above the menu's fourth item (its twin line in MainRibbonForm.EvaluatorRibbonBar.cs's CreateRibbonBar: resetLayoutItem.BeginGroup = true).
        [SecuritySafeCritical]
        internal static void ႤႨ<T0>(T0 item, bool value, int key, int salt) where T0 : global::DevComponents.DotNetBar.BaseItem
        {
            item.BeginGroup = value;
        }
    }
}

namespace brameDor
{
    public partial class frmAccountsDetails
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void RunOrderActions<T0>(T0 orderManager) where T0 : global::DataFeed.ctlBaseOrderManager
        {
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ResourceLookup
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void InvokeStrategyCommand<T0>(T0 strategy, int key, int salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonChart
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static void InvokeChartCommand<T0>(T0 strategy, char key, int salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy
        {
        }
    }
}
