// Call wrappers that the start's code calls and no file held (IcebergSettingsPanel.Options.cs, IcebergStrategyPanel.Designer.cs,
// MainForm.DataFeeds/Events/WindowForwarding/ChartHandlers.cs, MainRibbonForm.ActiveChart/PortfolioOpening/PortfolioTab/StrategySearch/TradesTab/OpenStrategies/TimeframeTab/AccountToolsTab/PairMonitor/Closing/IndicatorMenus/WatchlistView/ActiveDock/PanelOpeners/ChartApplyClicks/PortfolioMenus/MenuSelections/PremiumClicks/SymbolSelection/OptionInputs/RibbonState/OptimizeTabState/OptionChain/AccountTiles/OrderFilters/WatchlistReportTabs/ToggleHandlers/FeedReconnect/RedrawHandlers.cs,
// MainRibbonForm.AlertSection.cs, MainRibbonForm.Constructor.cs, MainRibbonForm.ToolHandlers.cs, MainTabbedForm.cs, WelcomeForm.cs,
// WatchlistSettingsPanel.cs, GlobalWorkspace.cs, frmMain.IcebergStrategy.cs, frmMainCore2ExEx.DynObfusc.cs). Each pinned one does what
// its name, arguments and the use of its result say, on the one member of the argument's class that fits, or as its twin (named beside
// each); the trailing char/int arguments are obfuscation and are ignored. Those marked "Not pinned by any caller" are pinned by nothing
// (not their name, arguments, result, a twin nor a field): they do nothing or return the empty value of their type.
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonOverSpreadScanner
    {
        // The messages level is written where IcebergSettingsPanel.Options.cs reads it back (WelcomeControl.ComputeWorkerCount under its
        // keys 653/719 returns beeSettings.IB.FutureChainMode).
        [SecuritySafeCritical]
        internal static void SaveMessagesLevel(int level, int key, char salt)
        {
            beeSettings.IB.FutureChainMode = level;
        }

        // The TPO chart's selection dialog offers no order selection (FrmSelectChart.DisableOrderSelection, which hides the orders
        // symbol and validation mode and shrinks the form).
        [SecuritySafeCritical]
        internal static void DisableChartOrderSelection<T0>(T0 dialog, int key, int salt) where T0 : Form
        {
            ((global::DataFeed.FrmSelectChart)(Form)dialog).DisableOrderSelection();
        }
    }

    internal partial class RibbonOverSpreadWatchlist
    {
        // The running AutoBrief panel shown the runner's new state (CtlAutoBriefRunning.OnStateChanged).
        [SecuritySafeCritical]
        internal static void NotifyStateChanged<T0, T1>(T1 running, T0 state, int key, char salt) where T0 : global::IxroLio.Search.Engine.AutoBrief.OnRunnerStateChangedEventArgs where T1 : global::IxroLio.Search.UI.AutoBrief.CtlAutoBriefRunning
        {
            running.OnStateChanged(state);
        }
    }

    internal partial class RibbonIcebergStrategyGridAnalysis
    {
        // The dock item is the one shown in its container (BaseItem.Visible; the stand-in holds no Displayed).
        [SecuritySafeCritical]
        internal static bool IsDisplayed<T0>(T0 item, int key, int salt) where T0 : global::DevComponents.DotNetBar.BaseItem
        {
            return item.Visible;
        }
    }

    internal partial class RibbonIcebergStrategyCharts
    {
        // The price step input shows its value with the decimals the step needs (Not pinned further: DisplayFormat is the one member
        // its name gives and the step's format is named nowhere): leaves the input's own format.
        [SecuritySafeCritical]
        internal static void ApplyDisplayFormat<T0>(T0 input, int key, int salt) where T0 : class
        {
        }
    }

    internal partial class RibbonIcebergStrategyVolatilitySkew
    {
        // The bar manager's handler added for its settings (DotNetBarManager's BarTearOff... not named; the constructor's
        // ApplyBarSettings is run when the bars are loaded: DotNetBarManager.LoadDefinition's end is named nowhere in the stand-in,
        // so it runs once the form shows). Not pinned by any caller beyond that: does nothing.
        [SecuritySafeCritical]
        internal static void AddBarManagerEventHandler<T0, T1>(T0 manager, T1 handler, int key, int salt) where T0 : class where T1 : Delegate
        {
        }
    }

    internal static partial class RibbonWindow
    {
        // Not pinned by any caller.
        [SecuritySafeCritical]
        internal static bool GetItemState(char key, int salt)
        {
            return false;
        }
    }

    internal partial class RibbonIcebergStrategyComparison
    {
        // The admin tab shown or hidden by the state given (BaseItem.Visible).
        [SecuritySafeCritical]
        internal static void SetItemState<T0>(T0 item, bool state, char key, int salt) where T0 : global::DevComponents.DotNetBar.BaseItem
        {
            item.Visible = state;
        }
    }

    internal partial class RibbonApps
    {
        // The shutdown worker's job: the symbols' last-use times written to the symbol database
        // (UnderlyingGrid.WriteLastDateTimeUsedSymbols, as its twin ThemeSettingsControl.SaveLastDateTimeUsed in MainForm.6.2.cs), which
        // stops early once the flag the shutdown raises after its first wait is set.
        [SecuritySafeCritical]
        internal static void SaveSymbolTimestamp<T0>(ref T0 flag, int key, int salt)
        {
            global::calneVo.ThreadSafeBool abort = (global::calneVo.ThreadSafeBool)(object)flag;
            global::SymbolManagerConnector.UnderlyingGrid.WriteLastDateTimeUsedSymbols(ref abort);
            flag = (T0)(object)abort;
        }
    }

    internal partial class RibbonIcebergIVCompare
    {
        // The watchlist's order-manager change handler added (ctlWatchlist.OnOrderManagerUIChanged: the handler, UpdateWatchlistMenuChecks,
        // mirrors the watchlist's linked order manager onto the ribbon's order buttons).
        [SecuritySafeCritical]
        internal static void AddWatchlistChangedHandler<T0, T1>(T1 watchlist, T0 handler, char key, char salt) where T0 : Delegate where T1 : global::dalmeRel.ctlWatchlist
        {
            watchlist.OnOrderManagerUIChanged += (EventHandler)(Delegate)handler;
        }
    }
}

namespace brameDor
{
    public partial class frmAccountsDetails
    {
        // The future chain mode setting written (its twin, SuperGridView.SetFutureChainMode: beeSettings.IB.FutureChainMode).
        [SecuritySafeCritical]
        internal static void SetFutureChainMode(int mode, char key, char salt)
        {
            beeSettings.IB.FutureChainMode = mode;
        }
    }

    internal partial class frmAbout
    {
        // The control is called from another thread than its own (Control.InvokeRequired: MainForm.ChartHandlers.cs then posts through
        // InvokeOnControl, MainRibbonForm.IndicatorMenus.cs resolves the owner on the main form's thread with Invoke).
        [SecuritySafeCritical]
        internal static bool IsControlReady<T0>(T0 control, int key, int salt) where T0 : Control
        {
            return control.InvokeRequired;
        }

        // The security's object is disposed (Not pinned further: no member of Security tells it): never.
        [SecuritySafeCritical]
        internal static bool IsSecurityDisposed<T0>(T0 security, int key, char salt) where T0 : class
        {
            return security == null;
        }

        // The application domain's base directory, the folder InitializeRibbon5's command bars load their icons under.
        [SecuritySafeCritical]
        internal static object GetAppDomainText(AppDomain domain, int key, char salt)
        {
            return domain.BaseDirectory;
        }

        // The application domain's base directory, the folder BuildRibbonTabs10's command bars load their icons under.
        [SecuritySafeCritical]
        internal static object GetDomainValue<T0>(T0 domain, int key, char salt) where T0 : class
        {
            return ((AppDomain)(object)domain).BaseDirectory;
        }
    }

    public static partial class DataManagerExt
    {
        // The action run for the strategy (Not pinned further: the one call passes no action): runs the action it is given.
        [SecuritySafeCritical]
        internal static void ExecuteDataManagerAction<T0, T1>(T0 strategy, T1 action, int key, char salt) where T1 : Delegate
        {
            action?.DynamicInvoke();
        }
    }

    internal partial class frmCalcoliRapidi
    {
        // Not pinned by any caller: MainRibbonForm.OpenStrategies.cs casts the result to frmVolatilitySurface; no open form is known here.
        [SecuritySafeCritical]
        internal static object GetVolatilitySurfaceForm<T0>(T0 strategy)
        {
            return null;
        }
    }

    internal static partial class frmCalcoliRapidiCommissioni
    {
        // Not pinned by any caller (its keyless twin in frmCalcoliRapidi gives no form either).
        [SecuritySafeCritical]
        internal static object GetVolatilitySurfaceForm<T0>(T0 strategy, int key, char salt)
        {
            return null;
        }
    }

    public partial class frmConnectDataFeed
    {
        // The report named as the analyzer's file (CompleteReport.ReportName).
        [SecuritySafeCritical]
        internal static void SetReportName<T0>(T0 report, string name, char key, int salt) where T0 : global::fenviLin.CompleteReport
        {
            report.ReportName = name;
        }
    }
}

namespace App.Ribbon
{
    internal partial class SuperGridView
    {
        // The running AutoBrief panel counts one more run (CtlAutoBriefRunning.IncrementRunCounter; its twin,
        // RibbonIcebergStrategyVolatilitySkew.DecrementAutoBriefRuns).
        [SecuritySafeCritical]
        internal static void IncrementRunCounterOnControl<T0>(T0 control, char key, char salt) where T0 : global::IxroLio.Search.UI.AutoBrief.CtlAutoBriefRunning
        {
            control.IncrementRunCounter();
        }
    }

    internal partial class MainForm2
    {
        // The container's item spacing set (ItemContainer.ItemSpacing, as the bars beside it: SetItemSpacing(bar, 4)).
        [SecuritySafeCritical]
        internal static void ConfigureContainer<T0>(T0 container, int spacing, char key, char salt) where T0 : global::DevComponents.DotNetBar.ItemContainer
        {
            container.ItemSpacing = spacing;
        }
    }

    internal partial class ComponentHelpers
    {
        // The trades bar's flag (Control.Visible, as the caller's SetControlFlag(barTrades, false) before it is shown).
        [SecuritySafeCritical]
        internal static void SetControlFlag<T0>(T0 control, bool flag, int key, int salt) where T0 : Control
        {
            control.Visible = flag;
        }

        // The bar shown by the strategy's flag (Control.Visible; its twin above).
        [SecuritySafeCritical]
        internal static void ApplyControlFlag<T0>(T0 control, bool flag, int key, int salt) where T0 : Control
        {
            control.Visible = flag;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal static partial class frmMainImages
    {
        // The evaluator input's step (OptionEvaluatorInput.Step; its twins beside the call: GetMinimumValue, GetMaximum).
        [SecuritySafeCritical]
        internal static double GetStepSize<T0>(T0 input, int key, int salt) where T0 : global::galdaLio.Analysis.OptionEvaluatorInput
        {
            return input.Step;
        }
    }

    internal partial class Common
    {
        // Not pinned by any caller (ApplyResultsListLayout, ApplyResultsFilter on the simple results list; ApplyPortfolioGrouping's
        // grouping period is read by the caller from the portfolio, which is 053's; ReadTpoChartFlag's flags are the TPO chart's,
        // each under its own key; ResolveOptionChainSelection and Ⴄ are pinned by no member): they do nothing or give the empty value.
        [SecuritySafeCritical]
        internal static void ApplyResultsListLayout<T0>(T0 results, int key, int salt) where T0 : class
        {
        }

        [SecuritySafeCritical]
        internal static void ApplyResultsFilter<T0>(T0 results, char key, char salt) where T0 : class
        {
        }

        [SecuritySafeCritical]
        internal static void ApplyPortfolioGrouping<T0, T1>(T0 portfolio, T1 period, char key, int salt)
        {
        }

        [SecuritySafeCritical]
        internal static bool ReadTpoChartFlag<T0>(T0 chart, char key, int salt) where T0 : class
        {
            return false;
        }

        [SecuritySafeCritical]
        internal static object ResolveOptionChainSelection<T0>(T0 strategy, int key, char salt) where T0 : class
        {
            return null;
        }

        [SecuritySafeCritical]
        internal static void Ⴄ<T0>(T0 control, string text, int key, char salt) where T0 : Control
        {
            control.Text = text;
        }
    }

    internal static partial class Aphorisms
    {
        // A price distribution or market strategy panel's workspace data read back (059's SerializationSupport.ReadDpdWorkspaceData,
        // the reader of what MainWindowWorkspace's save writes through ProgressPanel.WriteWorkspaceData, SerializationSupport.Write).
        [SecuritySafeCritical]
        internal static object ReadWorkspaceData<T0>(T0 reader, int key, int salt) where T0 : global::System.IO.BinaryReader
        {
            return global::IxroLio.Tools.SerializationSupport.ReadDpdWorkspaceData(reader);
        }
    }

    internal static partial class frmUIPreview
    {
        // Not pinned by any caller (the strategy's locked info panel is 056's): does nothing.
        [SecuritySafeCritical]
        internal static void SetLockedInfoPanel<T0>(T0 strategy, bool locked, int key, int salt) where T0 : class
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonTools
    {
        // Not pinned by any caller (the results list's filters, the strategy's leg security and master strategy are 055's and 056's
        // members named nowhere): they do nothing or give the empty value.
        [SecuritySafeCritical]
        internal static void ClearFilters<T0>(T0 results, char key, char salt) where T0 : class
        {
        }

        [SecuritySafeCritical]
        internal static object GetLegSecurity<T0>(T0 strategy, int key, char salt) where T0 : class
        {
            return null;
        }

        [SecuritySafeCritical]
        internal static global::IxroLio.Search.Engine.SearchMasterStrategy GetMasterStrategy<T0>(T0 control, char key, int salt) where T0 : global::IxroLio.Search.UI.DesignControls.CtlMasterStrategy
        {
            return control.MasterStrategy;
        }
    }

    internal partial class RibbonHelp
    {
        // The docking layout with the ribbon bar's name joined to it (string.Concat, as the workspace's layout text is written back).
        [SecuritySafeCritical]
        internal static string BuildLayoutString(string layout, string barName, int key, char salt)
        {
            return string.Concat(layout, barName);
        }

        // Not pinned by any caller (GetMarginBaseline's caller stops on infinity; GetHedgingSecurity; Ⴅ stores the option check of
        // WatchlistSettingsPanel.cs, whose reader is named nowhere): the empty value or nothing.
        [SecuritySafeCritical]
        internal static double GetMarginBaseline<T0>(T0 portfolio, int key, int salt)
        {
            return double.PositiveInfinity;
        }

        [SecuritySafeCritical]
        internal static object GetHedgingSecurity<T0>(T0 strategy, int key, int salt) where T0 : class
        {
            return null;
        }

        [SecuritySafeCritical]
        internal static void Ⴅ(bool value, int key, int salt)
        {
        }
    }

    internal static partial class RibbonNew
    {
        // Not pinned by any caller (the evaluator's analysis input is 059's): does nothing.
        [SecuritySafeCritical]
        internal static void ApplyAnalysisInput<T0, T1>(T0 evaluator, T1 input, char key, int salt)
        {
        }
    }

    internal static partial class RibbonIcebergPortfolio
    {
        // The portfolio control's data: MainRibbonForm.OptionInputs.cs reads its expiry dates, as GetPortfolioData
        // (RibbonIcebergPortfolio.Portfolio.cs) reads it.
        [SecuritySafeCritical]
        internal static global::galdaLio.Portfolio.PortfolioData GetPortfolioContext<T0>(T0 owner, char key, int salt) where T0 : global::IxroLio.Portfolio.ctlIxroLioPortfolio
        {
            return owner.Portfolio;
        }
    }

    internal static partial class RibbonIcebergStrategySimpleGridAnalysis
    {
        // Not pinned by any caller (the evaluator's Z input is 059's): no input.
        [SecuritySafeCritical]
        internal static object GetZInput<T0>(T0 evaluator, int key, int salt)
        {
            return null;
        }

        // The overspread session read from the file (OverspreadScannerData.LoadFromFile; its twin, Aphorisms.LoadOverspreadScanner).
        [SecuritySafeCritical]
        internal static object LoadOverspreadFile<T0>(T0 fileName, bool logErrors, ref Exception error, int key, int salt) where T0 : class
        {
            return global::lorriTix.OverspreadScannerData.LoadFromFile((string)(object)fileName, logErrors, out error);
        }
    }

    internal static partial class RibbonIcebergStrategyCharts
    {
        // Not pinned by any caller (the strategy's skew strike count and chart tool are 056's): the empty value.
        [SecuritySafeCritical]
        internal static int GetSkewStrikeCount<T0>(T0 strategy, char key, char salt)
        {
            return 0;
        }

        [SecuritySafeCritical]
        internal static global::galdaLio.Analysis.Chart3DTool GetCurrentTool<T0>(T0 strategy, char key, int salt) where T0 : class
        {
            return default(global::galdaLio.Analysis.Chart3DTool);
        }
    }

    internal static partial class RibbonTPOImages
    {
        // Not pinned by any caller: does nothing.
        [SecuritySafeCritical]
        internal static void ApplyChartsXAxisExtension<T0, T1>(T0 portfolio, T1 column, int key, int salt)
        {
        }
    }

    internal static partial class RibbonIcebergOptionsEvaluator2D
    {
        // Not pinned by any caller (the option's hedging flag): false.
        [SecuritySafeCritical]
        internal static bool GetHedgingFlag<T0>(T0 option, char key, char salt) where T0 : class
        {
            return false;
        }
    }

    internal static partial class RibbonIcebergStrategyPlanning
    {
        // The layout table's text set (Control.Text, as its name says).
        [SecuritySafeCritical]
        internal static void SetControlString<T0>(T0 control, string text, int key, int salt) where T0 : Control
        {
            control.Text = text;
        }

        // The panel's text set (Control.Text; its twin beside the call, Common.Ⴄ on the same panel with the next key).
        [SecuritySafeCritical]
        internal static void Ⴍ<T0>(T0 control, string text, int key, int salt) where T0 : Control
        {
            control.Text = text;
        }
    }

    internal static partial class RibbonIcebergStrategyMontecarlo
    {
        // Not pinned by any caller (the quantity setting WatchlistSettingsPanel.cs stores through CtlSettingsMessages.Ⴃ is read
        // under no name): the empty value.
        [SecuritySafeCritical]
        internal static int Ⴅ(char key, char salt)
        {
            return 0;
        }
    }

    internal partial class RibbonChart
    {
        // Not pinned by any caller (the strategy combo's setting is stored under no name a reader uses): does nothing.
        [SecuritySafeCritical]
        internal static void ႨႰ(int index, char key, char salt)
        {
        }
    }

    internal partial class RibbonIcebergStrategyFinderResults
    {
        // The control placed in the layout panel's column span (TableLayoutPanel.SetColumnSpan, as the designers beside it lay out
        // their labels across the table's columns).
        [SecuritySafeCritical]
        internal static void Ⴄ<T0, T1>(T1 panel, T0 control, int span, int key, int salt) where T0 : Control where T1 : TableLayoutPanel
        {
            panel.SetColumnSpan(control, span);
        }
    }

    internal static partial class RibbonIcebergStrategyFinder
    {
        // The layout panel's controls (TableLayoutPanel.Controls, which the caller hands to frmConnectDataFeed.ႥႠ with the column and row).
        [SecuritySafeCritical]
        internal static TableLayoutControlCollection Ⴄ<T0>(T0 panel, char key, char salt) where T0 : TableLayoutPanel
        {
            return panel.Controls;
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal sealed partial class ctlSidebarStrategy
    {
        // Not pinned by any caller (the strategy combo's stored index, read under no name): the first item.
        [SecuritySafeCritical]
        internal static int Ⴍ(char key, int salt)
        {
            return 0;
        }
    }
}

namespace brameDor.Forms.Subviews
{
    public partial class CtlSettingsMessages
    {
        // Not pinned by any caller (the quantity is stored under no name a reader uses): does nothing.
        [SecuritySafeCritical]
        internal static void Ⴃ(int value, int key, char salt)
        {
        }
    }
}

namespace brameDor
{
    public partial class frmConnectDataFeed
    {
        // The control added to the layout panel's controls at the column and row given (TableLayoutControlCollection.Add).
        [SecuritySafeCritical]
        internal static void ႥႠ<T0, T1>(T1 controls, T0 control, int column, int row, int key, int salt) where T0 : Control where T1 : TableLayoutControlCollection
        {
            controls.Add(control, column, row);
        }
    }

    public partial class MethodExtensions
    {
        // The spread view's title (ctlSpreadViewControl.Title) for its dock container.
        [SecuritySafeCritical]
        internal static string GetSpreadTitle<T0>(T0 spreadView, int key, int salt) where T0 : global::lorriTix.ctlSpreadViewControl
        {
            return spreadView.Title;
        }
    }

    public partial class MainWindowWorkspace
    {
        // Not pinned by any caller (the trading room's unread channel is selected by no member the stand-in names): does nothing.
        [SecuritySafeCritical]
        internal static void SelectUnreadChannel<T0>(T0 room, int key, int salt)
        {
        }

        // Not pinned by any caller (the TPO chart's flags, each under its own key): false.
        [SecuritySafeCritical]
        internal static bool GetTpoFlag<T0>(T0 chart, int key, int salt) where T0 : class
        {
            return false;
        }
    }
}

namespace App.Ribbon
{
    internal partial class SettingsPanel
    {
        // Not pinned by any caller (the evaluator's redraw is 059's): does nothing.
        [SecuritySafeCritical]
        internal static void SetChartRedrawEnabled<T0>(T0 evaluator, bool enabled, char key, char salt)
        {
        }

        // The file name with the extension joined to it (string.Concat; its twin beside the call, MainWindowWorkspace.ConcatStrings).
        [SecuritySafeCritical]
        internal static T0 BuildFileName<T0, T1>(T0 fileName, T1 extension, int key, int salt) where T0 : class where T1 : class
        {
            return (T0)(object)string.Concat((string)(object)fileName, (string)(object)extension);
        }
    }

    internal partial class ComponentHelpers
    {
        // Not pinned by any caller (the strategy's optimize state and options are 056's; the watchlist's linked control, grid and view
        // are its internal members): the empty value or nothing.
        [SecuritySafeCritical]
        internal static bool GetOptimizeState<T0>(T0 strategy, int key, char salt)
        {
            return false;
        }

        [SecuritySafeCritical]
        internal static void ApplyStrategyOptions<T0>(T0 strategy, int key, char salt)
        {
        }

        [SecuritySafeCritical]
        internal static UserControl GetLinkedControl<T0>(T0 watchlist, int key, int salt)
        {
            return null;
        }

        [SecuritySafeCritical]
        internal static void RefreshWatchlistView<T0>(T0 watchlist, char key, int salt)
        {
        }
    }

    internal partial class TradingSettingsPanel
    {
        // Not pinned by any caller (the option chain selection is 056's): none.
        [SecuritySafeCritical]
        internal static object GetOptionChainSelection<T0>(T0 strategy, int key, int salt)
        {
            return null;
        }
    }

    internal partial class StrategyForm
    {
        // Not pinned by any caller: false.
        [SecuritySafeCritical]
        internal static bool GetStrategyFlag<T0>(T0 strategy, int key, int salt)
        {
            return false;
        }
    }

    internal sealed partial class WelcomePanel
    {
        // The welcome form closed (Form.Close), as the close button's handler says.
        [SecuritySafeCritical]
        internal static void CloseForm<T0>(T0 form, int key, int salt) where T0 : Form
        {
            form.Close();
        }
    }

    internal partial class OrderConfirmationControl
    {
        // Not pinned by any caller (the workspace read from the file is 046's WorkspaceData, whose reader is named nowhere): none.
        [SecuritySafeCritical]
        internal static object LoadWorkspaceFromFile<T0>(T0 fileName, char key, int salt) where T0 : class
        {
            return null;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmOldFileFormatNotification
    {
        // The control's resources applied under its name (ComponentResourceManager.ApplyResources, as the designers beside the calls do).
        [SecuritySafeCritical]
        internal static void Ⴐ<T0, T1, T2>(T0 resources, T2 control, T1 name, char key, int salt) where T0 : global::System.ComponentModel.ComponentResourceManager where T1 : class where T2 : class
        {
            resources.ApplyResources(control, (string)(object)name);
        }
    }

    internal partial class frmMain
    {
        // The master strategy's name (SearchMasterStrategy.Name) for the search's message.
        [SecuritySafeCritical]
        internal static string GetSearchStrategyName<T0>(T0 strategy, int key, int salt) where T0 : global::IxroLio.Search.Engine.SearchMasterStrategy
        {
            return strategy?.Name;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyGeneral
    {
        // The strategy's extension of the type given (StrategyContext.FindExtension, as the built strategies manager reads it).
        [SecuritySafeCritical]
        internal static object FindStrategyExtension<T0, T1>(T1 context, T0 extensionType, char key, int salt) where T0 : Type where T1 : global::galdaLio.Strategies.StrategyContext
        {
            return context?.FindExtension(extensionType);
        }
    }

    internal partial class RibbonIcebergStrategyGridAnalysis
    {
        // The evaluator's view mode (ctlOptionEvaluator.ViewMode).
        [SecuritySafeCritical]
        internal static global::IxroLio.Tools.ctlOptionEvaluator.OptionEvaluatorViewMode GetViewMode<T0>(T0 evaluator, char key, char salt) where T0 : global::IxroLio.Tools.ctlOptionEvaluator
        {
            return evaluator.ViewMode;
        }
    }

    internal static partial class RibbonWindow
    {
        // The running application's domain (AppDomain.CurrentDomain), whose folder OrderConfirmationOptions.Ⴗ gives.
        [SecuritySafeCritical]
        internal static AppDomain ႰႷ(int key, char salt)
        {
            return AppDomain.CurrentDomain;
        }
    }

    internal static partial class RibbonIcebergStrategyPlanning
    {
        // The order confirmation's task dialog (header, text, buttons, owner, ...): the DotNetBar stand-in holds no task dialog, so no
        // button is chosen and the manual confirmation stays off.
        [SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.eTaskDialogResult ႤႨ<T0, T1, T2, T3, T4, T5>(T0 header, T1 text, string[] buttons, T2 owner, T3 title, T4 footer, bool check, T5 checkText, int key, int salt)
        {
            return global::DevComponents.DotNetBar.eTaskDialogResult.None;
        }
    }

    internal partial class RibbonApps
    {
        // Not pinned by any caller (the strategy's redraw is 056's): does nothing.
        [SecuritySafeCritical]
        internal static void SetRedrawEnabled<T0>(T0 strategy, bool enabled, int key, char salt)
        {
        }
    }

    internal partial class RibbonOverSpreadWatchlist
    {
        // Not pinned by any caller (the strategy's evaluator input is 056's): does nothing.
        [SecuritySafeCritical]
        internal static void SetStrategyInput<T0, T1>(T0 strategy, T1 input, int key, int salt)
        {
        }
    }

    internal static partial class RibbonIcebergStrategyFinder
    {
        // Not pinned by any caller (the strategy finder of a strategy is 056's): does nothing.
        [SecuritySafeCritical]
        internal static void OpenStrategyFinder<T0>(T0 strategy, char key, char salt)
        {
        }
    }
}

namespace brameDor.Properties
{
    internal static partial class Resources
    {
        // The workflow manager runs (WorkflowManager.Enabled), the state the ribbon button shows.
        [SecuritySafeCritical]
        internal static bool IsWorkflowEnabled<T0>(T0 manager, int key, char salt) where T0 : global::IxroLio.Workflow.WorkflowManager
        {
            return manager != null && manager.Enabled;
        }

        // Not pinned by any caller (the evaluator's crosshair is 059's): false.
        [SecuritySafeCritical]
        internal static bool HasCrosshairEnabled<T0>(T0 evaluator, char key, int salt)
        {
            return false;
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class ctlSidebarAlerts
    {
        // The active chart's image saved to the file given (ctlChart.SaveChartImage(string); an empty name lets the chart ask for one).
        [SecuritySafeCritical]
        internal static bool SaveChartImage<T0, T1>(T0 chart, T1 fileName, char key, int salt) where T0 : global::miraFen.ctlChart where T1 : class
        {
            string name = (string)(object)fileName;
            return string.IsNullOrEmpty(name) ? chart.SaveChartImage() : chart.SaveChartImage(name);
        }
    }

    internal static partial class chartBacktest
    {
        // Not pinned by any caller (the master strategy's event and the chart's visibility flag): does nothing, or false.
        [SecuritySafeCritical]
        internal static void SubscribeStrategyEvent<T0, T1>(T1 strategy, T0 handler, char key, int salt) where T0 : Delegate
        {
        }

        [SecuritySafeCritical]
        internal static bool ReadChartVisibility<T0>(T0 chart, char key, char salt) where T0 : class
        {
            return false;
        }
    }

    internal static partial class frmStrategySettings
    {
        // Not pinned by any caller (the result's timeframe): leaves the caller's values.
        [SecuritySafeCritical]
        internal static void LoadTimeframe<T0>(T0 result, ref global::DataFeed.Periodicity periodicity, ref int interval, int key, char salt) where T0 : class
        {
        }
    }
}

namespace brameDor
{
    internal partial class frmAbout
    {
        // The news reader's filter (NewsReader.LastFilterType), which the caller's buttons show checked.
        [SecuritySafeCritical]
        internal static global::garraTra.NewsReader.FilterType GetNewsFilterType<T0>(T0 reader, int key, int salt) where T0 : global::garraTra.NewsReader
        {
            return reader.LastFilterType;
        }

        // Not pinned by any caller (the evaluator's chart view is 059's; the portfolio's strategies are 053's): does nothing.
        [SecuritySafeCritical]
        internal static void ResetOptionChartView<T0>(T0 evaluator, int key, int salt)
        {
        }

        [SecuritySafeCritical]
        internal static void AddStrategiesToPortfolio<T0>(T0 portfolio, string[] fileNames, int key, char salt)
        {
        }
    }

    public partial class frmConnectDataFeed
    {
        // Key-switched (key XOR salt): 12 is the TPO chart's title change (TPOChart.OnTitleChanged; its handler UpdateChartTitle keeps the
        // dock tab's text in step with the chart), 11 its template change (TPOChart.OnTemplateApplied, after which UpdateTpoChartState
        // reads the chart's options back into the ribbon). Other keys are pinned by nothing and do nothing.
        [SecuritySafeCritical]
        internal static void AddChartHandler<T0, T1>(T1 chart, T0 handler, int key, int salt) where T0 : Delegate where T1 : global::velroLio.TPOChart
        {
            switch (key ^ salt)
            {
                case 11:
                    chart.OnTemplateApplied += (EventHandler)(object)handler;
                    break;
                case 12:
                    chart.OnTitleChanged += (EventHandler)(object)handler;
                    break;
            }
        }

        // Not pinned by any caller (the strategy's feed connection is 056's): does nothing.
        [SecuritySafeCritical]
        internal static void ConnectStrategy<T0>(T0 strategy, int key, int salt)
        {
        }
    }

    internal static partial class frmCalcoliRapidiCommissioni
    {
        // Not pinned by any caller (the watchlist manager's data): does nothing.
        [SecuritySafeCritical]
        internal static void LoadWatchlistData<T0, T1>(T1 watchlist, T0 data, int key, int salt)
        {
        }
    }

    internal partial class SplashScreen
    {
        // Not pinned by any caller (the input's reset and the strategy's splash): does nothing.
        [SecuritySafeCritical]
        internal static void ResetVisualControlInput<T0>(T0 input, char key, char salt)
        {
        }

        [SecuritySafeCritical]
        internal static void ShowStrategySplash<T0>(T0 strategy, int key, char salt)
        {
        }
    }
}

namespace brameDor.Resources.UserControls
{
    internal static partial class ctlWeb
    {
        // The comparison's selected underlying removed (CtlHistoricalImpliedComparison.RemoveSelectedUnderlying), the pair of the
        // add button's AddUnderlying beside it.
        [SecuritySafeCritical]
        internal static void RemoveUnderlyingSelection<T0>(T0 comparison, int key, int salt)
        {
            ((global::IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison)(object)comparison).RemoveSelectedUnderlying();
        }
    }
}

namespace App.Ribbon
{
    internal partial class OrderConfirmationOptions
    {
        // The domain's folder (AppDomain.BaseDirectory), the first part of the icon's path (RibbonIcebergStrategy3DAnalysis.Ⴓ joins it).
        [SecuritySafeCritical]
        internal static string Ⴗ<T0>(T0 domain, int key, int salt) where T0 : class
        {
            return ((AppDomain)(object)domain).BaseDirectory;
        }
    }

    internal partial class SuperGridView
    {
        // Not pinned by any caller (the premium strategy): does nothing.
        [SecuritySafeCritical]
        internal static void CreatePremiumStrategy<T0>(T0 premium, char key, char salt)
        {
        }
    }

    internal partial class TradingSettingsPanel
    {
        // Not pinned by any caller (the portfolio ribbon's charts are 053's): does nothing.
        [SecuritySafeCritical]
        internal static void SetupPortfolioCharts<T0>(T0 ribbon, char key, int salt)
        {
        }
    }

}

namespace App.Ribbon
{
    internal sealed partial class MainForm
    {
        // The main form's instance (the field MainForm.Constructor.cs sets; MainRibbonForm.PendingActions.cs casts the result to MainForm).
        [SecuritySafeCritical]
        internal static object ႨႠ(object unused)
        {
            return instance;
        }

        // Not pinned by any caller (the chart windows' refresh after the window shows, the status or the layout changes; the reload
        // after the premium step; the closing of the main and the last window): they do nothing.
        internal static void RefreshChartWindows()
        {
        }

        internal static void Reload()
        {
        }

        internal static void OnMainWindowClosed()
        {
        }

        internal static void OnWindowClosed()
        {
        }
    }

    internal sealed partial class MainRibbonForm
    {
        // The portfolio asked for by name through 060's GlobalEvents (the search engine reads its strategies), as its twin
        // HandleOpenPortfolioByName (MainRibbonForm.18.2.cs): on the main window's thread, the portfolio an open portfolio panel
        // already shows under that name (or the name of the file given), else the portfolio file read (or created empty when it is
        // missing) and shown in a new portfolio panel. No main window, or a file holding no portfolio: none.
        internal static object OpenPortfolio(object sender, string portfolioName)
        {
            MainRibbonForm form = FindExistingInstance();
            if (form == null || form.IsDisposed || string.IsNullOrEmpty(portfolioName))
            {
                return null;
            }
            if (form.InvokeRequired)
            {
                return form.Invoke(new global::IxroLio.UI.GlobalEvents.OnOpenPortfolioByNameDelegate(OpenPortfolio), sender, portfolioName);
            }
            bool isFile = File.Exists(portfolioName);
            string name = isFile ? Path.GetFileNameWithoutExtension(portfolioName) : portfolioName;
            foreach (global::DevComponents.DotNetBar.DockContainerItem item in form.GetDockItems())
            {
                global::IxroLio.Portfolio.ctlIxroLioPortfolio open = FindDockContainerControl(item) as global::IxroLio.Portfolio.ctlIxroLioPortfolio;
                string openName = open?.Portfolio?.Name;
                if (!string.IsNullOrEmpty(openName) && (openName == portfolioName || openName == name))
                {
                    return open.Portfolio;
                }
            }
            string fileName = isFile ? portfolioName : global::galdaLio.Portfolio.PortfolioData.GetSuggestedFileName(portfolioName);
            global::galdaLio.Portfolio.PortfolioData portfolio;
            if (File.Exists(fileName))
            {
                portfolio = global::galdaLio.Portfolio.PortfolioData.LoadFromFile(fileName);
            }
            else
            {
                portfolio = new global::galdaLio.Portfolio.PortfolioData { Name = name };
                portfolio.SaveToFile(fileName, false);
            }
            if (portfolio == null)
            {
                return null;
            }
            global::IxroLio.Portfolio.ctlIxroLioPortfolio view = new global::IxroLio.Portfolio.ctlIxroLioPortfolio(portfolio) { Dock = DockStyle.Fill };
            string title = string.IsNullOrEmpty(view.Title) ? brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetPortfolioCaption() : view.Title;
            form.CreateDockContainer(view, title, PanelKind.Portfolio, portfolio.ID);
            return portfolio;
        }

        // The charts' reports refresh: its twins UpdateChartsInBackground (MainRibbonForm.63.2.cs) and RefreshChartsAsync
        // (MainRibbonForm.50.4.cs) have each chart add its backtests to the report, the ctlChart ones through its
        // CreateReportResults, which is in the left-out ctlChart.21.cs (009), then show the report: it does nothing. The colour
        // scheme's refresh after a workspace loads is pinned by nothing: it does nothing.

        internal static void RefreshChartReports(global::System.Collections.Generic.List<global::miraFen.ctlChart> primaryCharts, global::System.Collections.Generic.List<global::beeChart.ctlChart2> secondaryCharts, global::fenviLin.CompleteReport report, global::beeAnalyzer.beeAnalyzerUI analyzer)
        {
        }

        internal static void RefreshColorScheme()
        {
        }
    }
}

namespace brameDor
{
    public partial class MainWindowWorkspace
    {
        // The workspace written to the stream (its SaveWorkspace; StreamExtensions.WriteMainWindowWorkspace calls it under this name).
        [SecuritySafeCritical]
        internal void ႣႨ(global::System.IO.BinaryWriter writer)
        {
            SaveWorkspace(writer);
        }

        // The workspace read from the stream (its LoadWorkspace; StreamExtensions.ReadMainWindowWorkspace calls it under this name).
        [SecuritySafeCritical]
        internal static MainWindowWorkspace ႣႤ(global::System.IO.BinaryReader reader)
        {
            return LoadWorkspace(reader);
        }
    }

    public partial class GlobalWorkspace
    {
        // The workspace written to the stream (its SerializeWorkspace, called under this name by StreamExtensions).
        [SecuritySafeCritical]
        internal void ႷႷ(global::System.IO.BinaryWriter writer)
        {
            SerializeWorkspace(writer);
        }

        // The workspace read from the stream (its ReadWorkspace, called under this name by StreamExtensions).
        [SecuritySafeCritical]
        internal static GlobalWorkspace ႷႳ(global::System.IO.BinaryReader reader)
        {
            return ReadWorkspace(reader);
        }
    }

    public partial class frmAccountsDetails
    {
        // The spread view's Z-score level type (ctlSpreadViewControl.ZScoreType).
        [SecuritySafeCritical]
        internal static global::lorriTix.ctlSpreadViewControl.ZScoreLevelType GetZScoreType<T0>(T0 spreadView, int key, char salt) where T0 : global::lorriTix.ctlSpreadViewControl
        {
            return spreadView.ZScoreType;
        }
    }

    internal partial class frmCalcoliRapidi
    {
        // Not pinned by any caller (the chart control's quick calculations): does nothing.
        [SecuritySafeCritical]
        internal static void ApplyRapidCalculations<T0>(T0 chart, char key, char salt)
        {
        }
    }
}

namespace App.Ribbon
{
    internal sealed partial class FeedConnection
    {
        // Not pinned by any caller (the strategy's periodicity is 056's): does nothing.
        [SecuritySafeCritical]
        internal static void ApplyPeriodicity<T0, T1>(T0 strategy, T1 periodicity, int key, char salt)
        {
        }
    }

    internal partial class DataFeedGridForm
    {
        // Not pinned by any caller (the data feed grid window opened on exit, closed at shutdown; the IB feed's queue length, which
        // 067's IBDataFeed.ContractDetailsQueueLength would give, is read under no key the caller pins): they do nothing or give 0.
        internal static void ActivateOrCreate()
        {
        }

        internal static void CloseInstance()
        {
        }

        [SecuritySafeCritical]
        internal static int ReadQueueLength<T0>(T0 feed, int key, int salt) where T0 : global::IB.IBDataFeed
        {
            return feed.ContractDetailsQueueLength;
        }
    }

    internal partial class IcebergStrategyPanel
    {
        // Not pinned by any caller (a watchlist row's tag): false.
        [SecuritySafeCritical]
        internal static bool IsRowTagged<T0, T1>(T1 watchlist, T0 tag, char key, int salt)
        {
            return false;
        }
    }

    internal partial class LanguageSettingsPanel
    {
        // The conversion search's title (Control.Text) for its dock container.
        [SecuritySafeCritical]
        internal static string GetTitle<T0>(T0 control, int key, int salt) where T0 : Control
        {
            return control.Text;
        }

        // The files chosen in a multi-select open dialog started in the folder given with the file name given (OpenFileDialog); null when
        // cancelled, as the caller checks.
        [SecuritySafeCritical]
        internal static object OpenMultiSelectDialog<T0, T1>(T0 fileName, T1 folder, char key, char salt) where T0 : class where T1 : class
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.FileName = (string)(object)fileName;
                dialog.InitialDirectory = (string)(object)folder;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileNames : null;
            }
        }
    }

    internal partial class ComponentHelpers
    {
        // Pinned by its caller (MainRibbonForm.SymbolSelection.cs), which opens the column chooser on what it returns: the watchlist as
        // its IWatchlist, whose ChooseColumns the grid watchlists (036's DataManagerUI2/DataManagerUIVirtual) override.
        [SecuritySafeCritical]
        internal static global::dalmeRel.IWatchlist GetWatchlistGrid<T0>(T0 watchlist, int key, int salt)
        {
            return watchlist as global::dalmeRel.IWatchlist;
        }
    }

    internal partial class SettingsPanel
    {
        // Not pinned by any caller (the portfolio's quick alerts form is 053's): none.
        [SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.Metro.MetroForm CreateQuickAlerts<T0>(T0 portfolio, char key, int salt)
        {
            return null;
        }
    }

    internal static partial class ChartSizeHelper
    {
        // Not pinned by any caller (the chart's size): does nothing.
        [SecuritySafeCritical]
        internal static void ApplyChartSize<T0>(T0 chart, char key, int salt)
        {
        }
    }

    internal partial class SplashForm
    {
        // The chart's title: the symbol's name the caller resolved (Not pinned further: the periodicity's and interval's texts are
        // resource texts not in the source).
        [SecuritySafeCritical]
        internal static string ResolveChartTitle<T0>(T0 name, global::DataFeed.Periodicity periodicity, int interval, int key, char salt) where T0 : class
        {
            return (string)(object)name;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal partial class FrmSettings
    {
        // Not pinned by any caller (the evaluator's 2D chart input is 059's): none.
        [SecuritySafeCritical]
        internal static global::galdaLio.Analysis.OptionEvaluatorInput GetChart2DInput<T0>(T0 evaluator, int key, int salt)
        {
            return null;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonPremiumIntelligence
    {
        // Not pinned by any caller (the gamma scalping suggestion's notice): does nothing.
        [SecuritySafeCritical]
        internal static void NotifyGammaScalping<T0>(T0 args, int key, char salt)
        {
        }
    }
}

namespace brameDor
{
    public static partial class DataManagerExt
    {
        // The master strategy's search started with the completion handler (SearchEngine.Search; the caller casts the engine back).
        [SecuritySafeCritical]
        internal static object StartMasterStrategySearch<T0, T1>(T1 master, T0 handler, int key, int salt) where T0 : Delegate where T1 : global::IxroLio.Search.Engine.SearchMasterStrategy
        {
            return global::IxroLio.Search.Engine.SearchEngine.Search(master, (EventHandler)(object)handler);
        }
    }

    public partial class GlobalWorkspace
    {
        // Not pinned by any caller (054 holds no search started from SearchParameters): no engine, which the caller reports as a
        // search that did not start.
        [SecuritySafeCritical]
        internal static object StartParametersSearch<T0, T1>(T0 parameters, T1 handler, int quantity, int key, int salt)
        {
            return null;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategy3DAnalysis
    {
        // The master strategy's search started with the handler, the quantity multiplier and the discard-negative flag
        // (SearchEngine.Search(master, handler, qtyMultiplier, discardNegative)).
        [SecuritySafeCritical]
        internal static object StartStrategySearchEngine<T0, T1>(T1 master, T0 handler, int quantity, bool discardNegative, int key, char salt) where T0 : Delegate where T1 : global::IxroLio.Search.Engine.SearchMasterStrategy
        {
            return global::IxroLio.Search.Engine.SearchEngine.Search(master, (EventHandler)(object)handler, quantity, discardNegative);
        }
    }

    internal partial class RibbonOverSpreadScanner
    {
        // Not pinned by any caller (054 holds no search started from a SearchStrategy and its symbols): no search, which the caller
        // reports as a search that did not start.
        [SecuritySafeCritical]
        internal static object StartIcebergSearch<T0, T1, T2, T3>(T3 strategy, T2 symbols, bool reload, T0 handler, double amount, T1 label, char key, int salt)
        {
            return null;
        }
    }
}

namespace App.Ribbon
{
    internal partial class TradingSettingsPanel
    {
        // The keyless form MainRibbonForm.EvaluatorSetup.cs calls (its calls carry no obfuscation keys): what the keyed twin beside it does under
        // its pinned key (26): the control is disposed.
        [SecuritySafeCritical]
        internal static bool IsControlReady<T0>(T0 control) where T0 : Control
        {
            return control.IsDisposed;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal partial class Common
    {
        // The two-type form WelcomeForm.cs's designer calls of the name setter beside it (Common.Ⴅ<T0>, StartProxies.Missing.4.cs): key XOR
        // salt 71 (both calls) sets the control's name (Control.Name); no twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void Ⴅ<T0, T1>(T0 control, T1 name, int key, int salt) where T0 : Control where T1 : class
        {
            switch (key ^ salt)
            {
                case 71:
                    control.Name = (string)(object)name;
                    break;
            }
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ScanStatusControl
    {
        // The generic form WelcomeForm.cs's designer calls of the colour setter beside it (ScanStatusControl.SetColorSchemePart,
        // StartProxies.Missing.17.cs): the colour takes the scheme part given (ColorEx.ColorSchemePart).
        [SecuritySafeCritical]
        internal static void SetColorSchemePart<T0>(T0 color, global::DevComponents.DotNetBar.eColorSchemePart part, char key, int salt) where T0 : global::DevComponents.DotNetBar.ColorEx
        {
            color.ColorSchemePart = part;
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal partial class ctlSidebarExpert
    {
        // The keyless form MainRibbonForm.CointegrationClicks.cs's spread view handlers call (their calls carry no obfuscation keys) of the
        // key-switched ProcessSpreadView beside it: without a key no action of its four is chosen, and nothing else pins one (not
        // the handlers' names, OnSidebarExpertClick and the spread view's menu handlers): it does nothing.
        [SecuritySafeCritical]
        internal static void ProcessSpreadView<T0>(T0 view) where T0 : global::lorriTix.ctlSpreadViewControl
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal sealed partial class RibbonStockScanner
    {
        // The keyless form MainRibbonForm.CointegrationClicks.cs calls of the key-switched RestoreSpreadLayout beside it: without a key neither of its
        // two actions is chosen, and nothing else pins one: it does nothing.
        [SecuritySafeCritical]
        internal static void RestoreSpreadLayout<T0>(T0 spreadView) where T0 : global::lorriTix.ctlSpreadViewControl
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyHedgingCharts
    {
        // The option check WatchlistSettingsPanel.cs reads back (its writer, RibbonHelp.Ⴅ, stores it under no name): not pinned, false.
        [SecuritySafeCritical]
        internal static bool Ⴐ(char key, int salt)
        {
            return false;
        }
    }

    internal sealed partial class RibbonFile
    {
        // The keyless form SplashForm.cs's action button calls (its call carries no obfuscation key) of the key-switched SetMainForm
        // beside it: the splash's button closes the splash (its first key's action, Form.Close; the handler's note: nothing after the
        // call may assume the form is still shown).
        [SecuritySafeCritical]
        internal static void SetMainForm<TForm>(TForm form) where TForm : Form
        {
            form.Close();
        }
    }
}

namespace brameDor
{
    // The themes' icon location frmDatafeedConnectionLost.cs reads (in no file): the install folder's Images folder, where the
    // program's other forms find their .ico files (FrmNotifyFeatureTriggerLevels.cs: BaseDirectory\Images\*.ico).
    internal static partial class ThemesManager
    {
        internal static string IconDir
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images") + Path.DirectorySeparatorChar; }
        }

        internal static string IconExt
        {
            get { return ".ico"; }
        }
    }
}

namespace App.Ribbon
{
    // The proxy host IcebergSettingsPanel.Options.cs calls (in no file).
    internal static partial class GenericCaller
    {
        // Three path parts (the install folder, a folder and a file) made one path, empty when no such file is there (the caller then
        // shows its dialog without the help image; its twin, RibbonIcebergStrategy3DAnalysis.Ⴓ, joins three parts the same way).
        [SecuritySafeCritical]
        internal static string FormatText(string first, string second, string third, char key, int salt)
        {
            string path = Path.Combine(first, second, third);
            return File.Exists(path) ? path : string.Empty;
        }
    }

    internal sealed partial class MainRibbonForm
    {
        // The comparison tab's holder MainRibbonForm.ComparisonTab.cs fills (in no file, typed by use): the tab and its implied volatility toggle.
        internal static class RibbonState4
        {
            public static DevComponents.DotNetBar.RibbonTabItem ComparisonTab;
            public static DevComponents.DotNetBar.ButtonItem ImpliedButton;
        }
    }
}
