// Call wrappers the start's code calls and no file held: each does what its name and arguments say, pinned by the
// member it touches or by its twin line in another version's file (named beside it); the trailing int arguments are
// obfuscation and are ignored. Key-switched wrappers (the int pair picks the action by key XOR salt) carry only the keys a
// twin line pins; the wrappers no caller pins are grouped at the end of their class under one comment and do nothing or
// return the empty value of their type.
using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonOverSpreadWatchlist
    {
        // The selection compared by SymbolSelection's own != (05.Volatility.cs: a null selection opens no chart).
        [SecuritySafeCritical]
        internal static bool AreNotEqual<T0, T1>(T0 left, T1 right, int key, int salt) where T0 : global::DataFeed.SymbolSelection where T1 : global::DataFeed.SymbolSelection
        {
            return left != right;
        }

        // Not pinned by any caller (only the key pair, no twin line shows the plain call): does nothing.
        [SecuritySafeCritical]
        internal static void ResetLayoutState(int key, int salt)
        {
        }

        // Key-switched by key XOR salt, pinned by the line after the call in MainRibbonForm.94.cs: 81 the partially-filled filter.
        // No twin pins the other keys (MainRibbonForm.WatchlistView.cs, MainRibbonForm.OrderFilters.cs, MainRibbonForm.WatchlistReportTabs.cs): false.
        [SecuritySafeCritical]
        internal static bool GetEditableState<T0>(T0 orderManager, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            switch (key ^ salt)
            {
                case 81:
                    return orderManager.StatusFilterPartiallyFilled;
                default:
                    return false;
            }
        }
    }
}

namespace brameDor
{
    public static partial class DataManagerExt
    {
        // The selection compared by SymbolSelection's own == (05.Volatility.cs: a null selection creates no strategy).
        [SecuritySafeCritical]
        internal static bool AreEqual<T0, T1>(T0 left, T1 right, int key, int salt) where T0 : global::DataFeed.SymbolSelection where T1 : global::DataFeed.SymbolSelection
        {
            return left == right;
        }

        // The panel's colour scheme style (PanelEx.ColorSchemeStyle, its eDotNetBarStyle in the designer's order).
        [SecuritySafeCritical]
        internal static void Ⴄ<T0>(T0 panel, global::DevComponents.DotNetBar.eDotNetBarStyle style, int key, int salt) where T0 : global::DevComponents.DotNetBar.PanelEx
        {
            panel.ColorSchemeStyle = style;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergOptionsEvaluator2D
    {
        // The option evaluator bar's texts (MainRibbonForm.OptionsTab.cs), as TextSeven beside them: the resource table is not in the source.
        internal static string TextOne() { return string.Empty; }
        internal static string TextTwo() { return string.Empty; }
        internal static string TextThree() { return string.Empty; }
        internal static string TextFour() { return string.Empty; }
        internal static string TextFive() { return string.Empty; }
        internal static string TextSix() { return string.Empty; }
        internal static string TextEight() { return string.Empty; }
        internal static string TextNine() { return string.Empty; }
    }
}

namespace brameDor.Resources.Forms
{
    internal partial class FrmSettings
    {
        // The language the settings panel picks (calneVo.LanguageSettings.CurrentLanguageID, which applies it).
        [SecuritySafeCritical]
        internal static void SetCurrentLanguage(global::calneVo.LanguageSettings.Language language, int key, int salt)
        {
            global::calneVo.LanguageSettings.CurrentLanguageID = language;
        }
        // The watchlist's UI data as its writer ctlSidebarStrategy.WriteUIData writes it (lorreRia.SerializationSupport).
        [SecuritySafeCritical]
        internal static object ReadUIData<T0>(T0 reader, int key, int salt) where T0 : global::System.IO.BinaryReader
        {
            return global::lorreRia.SerializationSupport.ReadDataManagerUIData(reader);
        }

        // The status label's symbol (LabelItem.Symbol).
        [SecuritySafeCritical]
        internal static string GetLabelSymbol<T0>(T0 label, int key, int salt) where T0 : global::DevComponents.DotNetBar.LabelItem
        {
            return label.Symbol;
        }

        // The order confirmation dialogs' texts (OrderConfirmationOptions.cs): the resource table is not in the source, so they
        // are empty.
        internal static string ႥႤႥ() { return string.Empty; }
        internal static string ႼႼ() { return string.Empty; }
        internal static string ႥႤႣ() { return string.Empty; }
        internal static string ႥႤႤ() { return string.Empty; }
        internal static string ႼႷ() { return string.Empty; }
        internal static string ႼႤ() { return string.Empty; }
        internal static string ႼႰ() { return string.Empty; }
        internal static string ႼႣ() { return string.Empty; }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonTools
    {
        // The alert's script (lorreRia.DataManagerAlert.Script).
        [SecuritySafeCritical]
        internal static global::PrinoTec.EasyScript.Alert GetAlertScript<T0>(T0 alert, int key, int salt) where T0 : global::lorreRia.DataManagerAlert
        {
            return alert.Script;
        }

        // Not pinned by any caller (only the key pair, no twin line shows the plain call): does nothing.
        [SecuritySafeCritical]
        internal static void ResetDefaults(int key, int salt)
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyCharts
    {
        // The chart's strategy or backtest settings name (beeChart.ChartBacktestSettings.Name).
        [SecuritySafeCritical]
        internal static string GetSettingsName<T0>(T0 settings, int key, int salt) where T0 : global::beeChart.ChartBacktestSettings
        {
            return settings.Name;
        }

        // The key the grid's key handler compares with Keys.Return (KeyEventArgs.KeyCode).
        [SecuritySafeCritical]
        internal static global::System.Windows.Forms.Keys Ⴍ<T0>(T0 e, int key, int salt) where T0 : global::System.Windows.Forms.KeyEventArgs
        {
            return e.KeyCode;
        }

        // Whether the selected orders can be cancelled (ctlBaseOrderManager.CanCancelSelected).
        [SecuritySafeCritical]
        internal static bool HasCancellableOrders<T0>(T0 manager, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            return manager.CanCancelSelected();
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonPremiumIntelligence
    {
        // The chart's strategy or backtest settings name (miraFen.ChartBacktestSettings.Name).
        [SecuritySafeCritical]
        internal static string GetBacktestName<T0>(T0 settings, int key, int salt) where T0 : global::miraFen.ChartBacktestSettings
        {
            return settings.Name;
        }

        // The strategy's preferred analysis date (StrategyContext.GetPreferredAnalysisDate), as its twin GetAnalysisDate in 052.
        [SecuritySafeCritical]
        internal static global::System.DateTime GetPreferredAnalysisDate<T0>(T0 context, int key, int salt) where T0 : global::galdaLio.Strategies.StrategyContext
        {
            return context.GetPreferredAnalysisDate();
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmMain
    {
        // The price distribution chart's data as its writer RibbonIcebergPortfolio.WriteTpoChartData writes it; the caller keeps
        // only a velroLio.TPOChartWorkspaceData.
        [SecuritySafeCritical]
        internal static object ReadWorkspaceData<T0>(T0 reader, int key, int salt) where T0 : global::System.IO.BinaryReader
        {
            return global::velroLio.SerializationSupport.ReadTPOChartWorkspaceData(reader);
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonNew
    {
        // The virtual watchlist's data as lorreRia.SerializationSupport.Write writes it beside (MainWindowWorkspace.SaveWorkspace).
        [SecuritySafeCritical]
        internal static object ReadVirtualData<T0>(T0 reader, int key, int salt) where T0 : global::System.IO.BinaryReader
        {
            return global::lorreRia.SerializationSupport.ReadDataManagerVirtualData(reader);
        }
        // The portfolio file watchers' action interval, the value IntervalSettingsPanel.cs writes back with
        // PortfolioData.SetFileSystemWatchersActionInterval.
        [SecuritySafeCritical]
        internal static int GetWatcherInterval(int key, int salt)
        {
            return global::galdaLio.Portfolio.PortfolioData.GetFileSystemWatchersActionInterval();
        }

        // The ribbon's quick access toolbar layout, which the caller saves as the window's QATLayout (RibbonControl.QatLayout).
        [SecuritySafeCritical]
        internal static string GetQatLayoutText<T0>(T0 ribbon, int key, int salt) where T0 : global::DevComponents.DotNetBar.RibbonControl
        {
            return ribbon.QatLayout;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal static partial class frmUIPreview
    {
        // The IV comparison's data (IVCompareDataSerializationSupport.Write, the reader RibbonStockScanner.ReadIVCompareData reads).
        [SecuritySafeCritical]
        internal static void WriteCompareData<T0, T1>(T0 writer, T1 data, int key, int salt) where T0 : global::System.IO.BinaryWriter where T1 : global::IxroLio.Volatility.Controls.Charts.IVCompareData
        {
            global::IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.Write(writer, data);
        }
        // The input's upper bound (IntegerInput.MaxValue).
        [SecuritySafeCritical]
        internal static int GetIntegerMaxValue<T0>(T0 input, int key, int salt) where T0 : global::DevComponents.Editors.IntegerInput
        {
            return input.MaxValue;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal static partial class frmMainImages
    {
        // The input's value (IntegerInput.Value).
        [SecuritySafeCritical]
        internal static int GetIntegerInputValue<T0>(T0 input, int key, int salt) where T0 : global::DevComponents.Editors.IntegerInput
        {
            return input.Value;
        }

        // Not pinned by any caller (only the key pair, no twin line shows the plain call): the empty value.
        [SecuritySafeCritical]
        internal static global::System.Windows.Forms.UserControl LoadWatchlistControl(int key, int salt)
        {
            return null;
        }

        // Disposes the chart source the scanner drops.
        [SecuritySafeCritical]
        internal static void DisposeChartSource<T0>(T0 source, int key, int salt) where T0 : class
        {
            ((global::System.IDisposable)source).Dispose();
        }
    }
}

namespace App.Ribbon
{
    internal partial class SplashForm
    {
        // The layout table's column count (TableLayoutPanel.ColumnCount).
        [SecuritySafeCritical]
        internal static void ApplyColumnCount<T0>(T0 panel, int count, int key, int salt) where T0 : global::System.Windows.Forms.TableLayoutPanel
        {
            panel.ColumnCount = count;
        }
    }
}

namespace App.Ribbon
{
    internal partial class TradingSettingsPanel
    {
        // Control.AutoSize.
        [SecuritySafeCritical]
        internal static void SetControlAutoSize<T0>(T0 control, bool value, int key, int salt) where T0 : global::System.Windows.Forms.Control
        {
            control.AutoSize = value;
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class frmStrategySettings
    {
        // Whether the item's popup is open (BaseItem.Expanded).
        [SecuritySafeCritical]
        internal static bool IsItemExpanded<T0>(T0 item, int key, int salt) where T0 : global::DevComponents.DotNetBar.BaseItem
        {
            return item.Expanded;
        }
    }
}

namespace brameDor
{
    internal partial class frmCalcoliRapidi
    {
        // The ribbon tab's panel (RibbonTabItem.Panel).
        [SecuritySafeCritical]
        internal static void AttachPanel<T0, T1>(T1 tab, T0 panel, int key, int salt) where T0 : global::DevComponents.DotNetBar.RibbonPanel where T1 : global::DevComponents.DotNetBar.RibbonTabItem
        {
            tab.Panel = panel;
        }

        // The chart's Twitter status query (miraFen.ctlChart.OnGetTwitterStatus, the event of this delegate type).
        [SecuritySafeCritical]
        internal static void RegisterTwitterStatusHandler<T0>(T0 handler, int key, int salt) where T0 : class
        {
            global::miraFen.ctlChart.OnGetTwitterStatus += (global::miraFen.ctlChart.OnGetTwitterStatusDelegate)(object)handler;
        }

        // Key-switched by key XOR salt, pinned by the twin designer frmMain_.InitializeComponent.cs (the dock bar block, same
        // order): 73 CanCustomize, 72 DockTabCloseButtonVisible.
        [SecuritySafeCritical]
        internal static void SetBarFlag<T0>(T0 bar, bool value, int key, int salt) where T0 : global::DevComponents.DotNetBar.Bar
        {
            switch (key ^ salt)
            {
                case 73:
                    bar.CanCustomize = value;
                    break;
                case 72:
                    bar.DockTabCloseButtonVisible = value;
                    break;
            }
        }

        // The ribbon tab's panel (RibbonTabItem.Panel), as AttachPanel beside it.
        [SecuritySafeCritical]
        internal static void SetPanel<T0, T1>(T1 tab, T0 panel, int key, int salt) where T0 : global::DevComponents.DotNetBar.RibbonPanel where T1 : global::DevComponents.DotNetBar.RibbonTabItem
        {
            tab.Panel = panel;
        }

        // Key-switched by key XOR salt. 48: the application button's first setting (true), which the twin designer
        // MainRibbonForm.3.2.Designer.cs sets plainly as applicationButton.AutoExpandOnClick = true (ButtonItem.AutoExpandOnClick).
        // No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void SetButtonFlag<T0>(T0 button, bool value, int key, int salt) where T0 : global::DevComponents.DotNetBar.ButtonItem
        {
            switch (key ^ salt)
            {
                case 48:
                    button.AutoExpandOnClick = value;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategySimpleGridAnalysis
    {
        // The bar's name (Control.Name), the key the docking layout string is built on.
        [SecuritySafeCritical]
        internal static string GetBarName<T0>(T0 bar, int key, int salt) where T0 : global::System.Windows.Forms.Control
        {
            return bar.Name;
        }

        // The combo list's data source (NListBoxProperties.DataSource).
        [SecuritySafeCritical]
        internal static void SetDataSource<T0, T1>(T0 properties, T1 source, int key, int salt) where T0 : global::Nevron.UI.WinForm.Controls.NListBoxProperties
        {
            properties.DataSource = source;
        }

        // Key-switched by key XOR salt, pinned by the twin designer frmMain_.InitializeComponent.cs, whose dock bar block sets the
        // same properties in the same order plainly: 74 AlwaysDisplayDockTab, 75 CanHide.
        [SecuritySafeCritical]
        internal static void ApplyDockSettings<T0>(T0 bar, bool value, int key, int salt) where T0 : global::DevComponents.DotNetBar.Bar
        {
            switch (key ^ salt)
            {
                case 74:
                    bar.AlwaysDisplayDockTab = value;
                    break;
                case 75:
                    bar.CanHide = value;
                    break;
            }
        }
    }
}

namespace brameDor
{
    public partial class frmConnectDataFeed
    {
        // The docking layout the bar manager restores (DotNetBarManager.LayoutDefinition).
        [SecuritySafeCritical]
        internal static void SetLayoutDefinition<T0>(T0 manager, string layout, int key, int salt) where T0 : global::DevComponents.DotNetBar.DotNetBarManager
        {
            manager.LayoutDefinition = layout;
        }
    }
}

namespace brameDor.Properties
{
    internal static partial class Resources
    {
        // The script editor's single window (jallaLix.frmEditor.Instance), which the callers bring to the front.
        [SecuritySafeCritical]
        internal static global::jallaLix.frmEditor GetEditorInstance(int key, int salt)
        {
            return global::jallaLix.frmEditor.Instance;
        }

        // Shows or hides the order manager's legend (ctlBaseOrderManager.ShowHideLegend).
        [SecuritySafeCritical]
        internal static void ToggleLegend<T0>(T0 manager, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            manager.ShowHideLegend();
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal static partial class Common
    {
        // Key-switched by key XOR salt. 74: MainForm.DataFeeds.cs's DoAskAuth call, which MainForm.Constructor.cs writes plainly with
        // calneVo.UserInfo.EMail. No twin pins the other keys (MainForm.Constructor.cs's user value and old database folder): they
        // return no text.
        [SecuritySafeCritical]
        internal static string GetUserInfoValue(int key, int salt)
        {
            switch (key ^ salt)
            {
                case 74:
                    return global::calneVo.UserInfo.EMail;
                default:
                    return string.Empty;
            }
        }

        // The chart's crosshair status query (miraFen.ctlChart.OnGetCrosshairStatus, the event of this delegate type).
        [SecuritySafeCritical]
        internal static void RegisterCrosshairStatusHandler<T0>(T0 handler, int key, int salt) where T0 : class
        {
            global::miraFen.ctlChart.OnGetCrosshairStatus += (global::miraFen.ctlChart.OnGetCrosshairStatusDelegate)(object)handler;
        }

        // Key-switched by key XOR salt. 71: the control's name, set with the same key on the panel and the grid in
        // SuperGridView's designer, between Location and Size (Control.Name). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void Ⴅ<T0>(T0 control, string name, int key, int salt) where T0 : global::System.Windows.Forms.Control
        {
            switch (key ^ salt)
            {
                case 71:
                    control.Name = name;
                    break;
            }
        }

        // Runs the loader's BeforeLoad callback before the portfolios load (MainRibbonForm.PortfolioScopes.cs; MainRibbonForm.PortfolioOpening.cs sets it to
        // the redraw step).
        [SecuritySafeCritical]
        internal static void ႰႳ<T0>(T0 action, int key, int salt) where T0 : class
        {
            ((global::System.Action)(object)action)();
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ThemeSelectorControl
    {
        // Key-switched by key XOR salt. 103: the wait for the trading room to disconnect (MainForm.Closing.cs), which MainForm.3.2.cs
        // writes as RibbonIcebergPortfolio.PumpEvents: pumps the window messages. No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void ExecuteCommand(int key, int salt)
        {
            switch (key ^ salt)
            {
                case 103:
                    global::System.Windows.Forms.Application.DoEvents();
                    break;
            }
        }

        // The dialog form's glass (RibbonForm.EnableGlass).
        [SecuritySafeCritical]
        internal static void SetGlassEnabled<T0>(T0 form, bool value, int key, int salt) where T0 : global::DevComponents.DotNetBar.RibbonForm
        {
            form.EnableGlass = value;
        }
    }
}

namespace App.Ribbon
{
    internal partial class OrderConfirmationPanel
    {
        // Key-switched by key XOR salt. 101: the strategy defaults group's canvas (IcebergSettingsPanel.Options.cs), which 009's
        // StrategySettingsPanel.cs, the same designer, sets plainly to Color.Transparent. No twin pins the other keys: they
        // return Color.Empty.
        [SecuritySafeCritical]
        internal static global::System.Drawing.Color GetPanelColor(int key, int salt)
        {
            switch (key ^ salt)
            {
                case 101:
                    return global::System.Drawing.Color.Transparent;
                default:
                    return global::System.Drawing.Color.Empty;
            }
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyComparison
    {
        // Not pinned by any caller (only the key pair, no twin line shows the plain call): does nothing.
        [SecuritySafeCritical]
        internal static void ReleaseAppResources(int key, int salt)
        {
        }

        // The chart's crosshair status query (beeChart.ctlChart2.OnGetCrosshairStatus, the event of this delegate type).
        [SecuritySafeCritical]
        internal static void AttachCrosshairStatusHandler<T0>(T0 handler, int key, int salt) where T0 : class
        {
            global::beeChart.ctlChart2.OnGetCrosshairStatus += (global::beeChart.ctlChart2.OnGetCrosshairStatusDelegate)(object)handler;
        }
    }
}

namespace App.Ribbon
{
    internal partial class StrategyForm
    {
        // Not pinned by any caller (only the key pair, no twin line shows the plain call): does nothing.
        [SecuritySafeCritical]
        internal static void ShutdownServices(int key, int salt)
        {
        }
    }
}

namespace App.Ribbon
{
    internal partial class MainForm2
    {
        // Not pinned by any caller (only the key pair, no twin line shows the plain call): does nothing.
        [SecuritySafeCritical]
        internal static void StopMarketMonitor(int key, int salt)
        {
        }

        // The watchlist's reload-indicator button (dalmeRel.ctlWatchlist.OnReloadIndicatorButton, the event of this delegate type).
        [SecuritySafeCritical]
        internal static void RegisterReloadIndicatorHandler<T0>(T0 handler, int key, int salt) where T0 : class
        {
            global::dalmeRel.ctlWatchlist.OnReloadIndicatorButton += (global::dalmeRel.ctlWatchlist.OnReloadIndicatorButtonDelegate)(object)handler;
        }
    }
}

namespace brameDor.Resources.UserControls
{
    internal partial class DataManager
    {
        // Not pinned by any caller (only the key pair, no twin line shows the plain call): the empty colour.
        [SecuritySafeCritical]
        internal static global::System.Drawing.Color GetColor(int key, int salt)
        {
            return global::System.Drawing.Color.Empty;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonOverSpreadScanner
    {
        // Not pinned by any caller (only the key pair, no twin line shows the plain call): the empty colour.
        [SecuritySafeCritical]
        internal static global::System.Drawing.Color ChooseStatusColor(int key, int salt)
        {
            return global::System.Drawing.Color.Empty;
        }

        // The ambient style manager's settings for the control (StyleManagerAmbient.SetEnableAmbientSettings).
        [SecuritySafeCritical]
        internal static void ApplyAmbientSettings<T0, T1>(T1 manager, T0 control, global::DevComponents.DotNetBar.eAmbientSettings settings, int key, int salt) where T0 : global::System.Windows.Forms.Control where T1 : global::DevComponents.DotNetBar.StyleManagerAmbient
        {
            manager.SetEnableAmbientSettings(control, settings);
        }

        // Key-switched by key XOR salt, pinned by the twin designers frmMain_.InitializeComponent.cs (dock bar: 45 CanDockRight)
        // and MainRibbonForm.3.2.Designer.cs (status bar: 44 TabStop), same properties in the same order.
        [SecuritySafeCritical]
        internal static void ConfigureBarDocking<T0>(T0 bar, bool value, int key, int salt) where T0 : global::DevComponents.DotNetBar.Bar
        {
            switch (key ^ salt)
            {
                case 45:
                    bar.CanDockRight = value;
                    break;
                case 44:
                    bar.TabStop = value;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal partial class frmOptimizeParameter
    {
        // Not pinned by any caller (only the key pair, no twin line shows the plain call): the empty colour.
        [SecuritySafeCritical]
        internal static global::System.Drawing.Color GetColor(int key, int salt)
        {
            return global::System.Drawing.Color.Empty;
        }
    }
}

namespace brameDor
{
    public partial class MainWindowWorkspace
    {
        // Not pinned by any caller (only the key pair, no twin line shows the plain call): the empty colour.
        [SecuritySafeCritical]
        internal static global::System.Drawing.Color GetColor(int key, int salt)
        {
            return global::System.Drawing.Color.Empty;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonHelp
    {
        // Not pinned by any caller (only the key pair, no twin line shows the plain call): the empty value.
        [SecuritySafeCritical]
        internal static int ReadSettingValue(int key, int salt)
        {
            return 0;
        }

        // The order manager's id (ctlBaseOrderManager.ID), the key of its dock container.
        [SecuritySafeCritical]
        internal static global::System.Guid GetId<T0>(T0 manager, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            return manager.ID;
        }
    }
}

namespace App.Ribbon
{
    internal partial class IcebergStrategyPanel
    {
        // Not pinned by any caller (only the key pair, no twin line shows the plain call): the empty value.
        [SecuritySafeCritical]
        internal static int CountPendingDownloads(int key, int salt)
        {
            return 0;
        }

        // The selection compared by SymbolSelection's own != (a template without a symbol is skipped).
        [SecuritySafeCritical]
        internal static bool IsSymbolChanged<T0, T1>(T0 left, T1 right, int key, int salt) where T0 : global::DataFeed.SymbolSelection where T1 : global::DataFeed.SymbolSelection
        {
            return left != right;
        }
    }
}

namespace App.Ribbon
{
    internal partial class SuperGridView
    {
        // The form whose thread MainRibbonForm.FindOwnerForm resolves a control's owner on: the active form (Form.ActiveForm), as
        // its twins in other versions' pieces (MainRibbonForm.44.3.cs, MainRibbonForm.methods.cs) read it at the same step.
        [SecuritySafeCritical]
        internal static global::System.Windows.Forms.Control FindOwnerForm(int key, int salt)
        {
            return global::System.Windows.Forms.Form.ActiveForm;
        }

        // The charts' optimizer dialogs (beeChart.ctlChart2.OptimizerDialogManager), as its twin SetAnalyzerDialogManager beside it.
        [SecuritySafeCritical]
        internal static void SetOptimizerDialogManager<T0>(T0 manager, int key, int salt) where T0 : global::beeChart.beeOptimizationDialogManager
        {
            global::beeChart.ctlChart2.OptimizerDialogManager = manager;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonFile
    {
        // Not pinned by any caller (only the key pair, no twin line shows the plain call): the empty value.
        [SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroParameters(int key, int salt)
        {
            return default(global::DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters);
        }
    }
}

namespace brameDor
{
    public partial class frmAccountsDetails
    {
        // The ribbon's font (Control.Font); Font is sealed, so the type argument is cast.
        [SecuritySafeCritical]
        internal static void SetFont<T0, T1>(T0 control, T1 font, int key, int salt) where T0 : global::System.Windows.Forms.Control where T1 : class
        {
            control.Font = (global::System.Drawing.Font)(object)font;
        }
        // The source folder's subfolders (Directory.GetDirectories).
        [SecuritySafeCritical]
        internal static string[] GetSubdirectories<T0>(T0 path, int key, int salt) where T0 : class
        {
            return global::System.IO.Directory.GetDirectories((string)(object)path);
        }

        // The licence check (calneVo.UserInfo.HasPermission), as its twins HasUserPermission in 008 and 009.
        [SecuritySafeCritical]
        internal static bool HasPermission(global::calneVo.UserPermissions permission, int key, int salt)
        {
            return global::calneVo.UserInfo.HasPermission(permission);
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyHedgingCharts
    {
        // The form's font (Control.Font); Font is sealed, so the type argument is cast.
        [SecuritySafeCritical]
        internal static void SetFont<T0, T1>(T0 control, T1 font, int key, int salt) where T0 : global::System.Windows.Forms.Control where T1 : class
        {
            control.Font = (global::System.Drawing.Font)(object)font;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergSearchSpecificStrategyConversion
    {
        // The order manager's selection event (ctlBaseOrderManager.OnSelectionChanged); EventHandler is sealed, so the type
        // argument is cast.
        [SecuritySafeCritical]
        internal static void AddSelectionChangedHandler<T0, T1>(T1 manager, T0 handler, int key, int salt) where T0 : class where T1 : global::DataFeed.ctlBaseOrderManager
        {
            manager.OnSelectionChanged += (global::System.EventHandler)(object)handler;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonApps
    {
        // The bar's selected dock tab (Bar.SelectedDockContainerItem).
        [SecuritySafeCritical]
        internal static void SetSelectedItem<T0, T1>(T0 bar, T1 item, int key, int salt) where T0 : global::DevComponents.DotNetBar.Bar where T1 : global::DevComponents.DotNetBar.DockContainerItem
        {
            bar.SelectedDockContainerItem = item;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonNewsReader
    {
        // The item's click (BaseItem.Click); EventHandler is sealed, so the type argument is cast.
        [SecuritySafeCritical]
        internal static void AddItemClickHandler<T0, T1>(T0 item, T1 handler, int key, int salt) where T0 : global::DevComponents.DotNetBar.BaseItem where T1 : class
        {
            item.Click += (global::System.EventHandler)(object)handler;
        }

        // Key-switched by key XOR salt. 111: the filled-status filter MainRibbonForm.82.3.cs's handler toggles and then shows
        // (ctlBaseOrderManager.StatusFilterFilled). No twin pins the other keys: false.
        [SecuritySafeCritical]
        internal static bool Ⴜ<T0>(T0 manager, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            switch (key ^ salt)
            {
                case 111:
                    return manager.StatusFilterFilled;
                default:
                    return false;
            }
        }

        // The periodicity item's click (BaseItem.Click), which its handler OnNotifyClick takes; EventHandler is sealed, so the
        // type argument is cast.
        [SecuritySafeCritical]
        internal static void ႣႭ<T0, T1>(T0 item, T1 handler, int key, int salt) where T0 : global::DevComponents.DotNetBar.BaseItem where T1 : class
        {
            item.Click += (global::System.EventHandler)(object)handler;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonTPOImages
    {
        // The progress item's maximum (ProgressBarItem.Maximum).
        [SecuritySafeCritical]
        internal static void SetProgressMaximum<T0>(T0 progress, int maximum, int key, int salt) where T0 : global::DevComponents.DotNetBar.ProgressBarItem
        {
            progress.Maximum = maximum;
        }

        // Key-switched by key XOR salt, pinned by the twin designers frmMain_.InitializeComponent.cs (dock bar: 50 CanDockDocument,
        // 48 CanUndock) and MainRibbonForm.3.2.Designer.cs (status bar: 49 IsMaximized), same properties in the same order.
        [SecuritySafeCritical]
        internal static void ApplyBarSettings<T0>(T0 bar, bool value, int key, int salt) where T0 : global::DevComponents.DotNetBar.Bar
        {
            switch (key ^ salt)
            {
                case 50:
                    bar.CanDockDocument = value;
                    break;
                case 48:
                    bar.CanUndock = value;
                    break;
                case 49:
                    bar.IsMaximized = value;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.UserControls
{
    internal static partial class ctlWeb
    {
        // The chart's speech status query (beeChart.ctlChart2.OnGetSpeechStatus, the event of this delegate type).
        [SecuritySafeCritical]
        internal static void AddSpeechStatusHandler<T0>(T0 handler, int key, int salt) where T0 : class
        {
            global::beeChart.ctlChart2.OnGetSpeechStatus += (global::beeChart.ctlChart2.OnGetSpeechStatusDelegate)(object)handler;
        }

        // Key-switched by key XOR salt, pinned by the twin designer frmMain_.InitializeComponent.cs (the dock bar block, same
        // order): 19 CanDockLeft, 18 CloseSingleTab.
        [SecuritySafeCritical]
        internal static void ConfigureBarTabs<T0>(T0 bar, bool value, int key, int salt) where T0 : global::DevComponents.DotNetBar.Bar
        {
            switch (key ^ salt)
            {
                case 19:
                    bar.CanDockLeft = value;
                    break;
                case 18:
                    bar.CloseSingleTab = value;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyVolatilityRealTimeImplied
    {
        // The charts' optimizer dialogs (miraFen.ctlChart.OptimizerDialogManager), as its twin SetAnalyzerDialogManager beside it.
        [SecuritySafeCritical]
        internal static void SetOptimizerDialogManager<T0>(T0 manager, int key, int salt) where T0 : global::miraFen.beeOptimizationDialogManager
        {
            global::miraFen.ctlChart.OptimizerDialogManager = manager;
        }

        // Key-switched by key XOR salt, pinned by the twin designer MainRibbonForm.3.2.Designer.cs (the status bar block, same
        // order): 102 AntiAlias.
        [SecuritySafeCritical]
        internal static void ConfigureBarDisplay<T0>(T0 bar, bool value, int key, int salt) where T0 : global::DevComponents.DotNetBar.Bar
        {
            switch (key ^ salt)
            {
                case 102:
                    bar.AntiAlias = value;
                    break;
            }
        }
    }
}

namespace brameDor.Forms.Subviews
{
    public partial class CtlSettingsSpeech
    {
        // Key-switched by key XOR salt, pinned by the line after each call in MainRibbonForm.94.cs, which shows the flag the call
        // toggles: 120 the waiting-status filter, 121 the rejected-status filter. No twin pins the other keys (MainRibbonForm.WatchlistView.cs,
        // MainRibbonForm.OrderFilters.cs, MainRibbonForm.WatchlistReportTabs.cs): false.
        [SecuritySafeCritical]
        internal static bool IsStatusFilterActive<T0>(T0 orderManager, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            switch (key ^ salt)
            {
                case 120:
                    return orderManager.StatusFilterWaiting;
                case 121:
                    return orderManager.StatusFilterRejected;
                default:
                    return false;
            }
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergPortfolio
    {
        // The selection compared by ChartSelection's own !=.
        [SecuritySafeCritical]
        internal static bool AreChartSelectionsDifferent<T0, T1>(T0 left, T1 right) where T0 : global::DataFeed.ChartSelection where T1 : global::DataFeed.ChartSelection
        {
            return left != right;
        }
        // The selection compared by ChartSelection's own != (an asset without a chart selection is skipped).
        [SecuritySafeCritical]
        internal static bool IsSelectionAssigned<T0, T1>(T0 left, T1 right, int key, int salt) where T0 : global::DataFeed.ChartSelection where T1 : global::DataFeed.ChartSelection
        {
            return left != right;
        }
    }
}

namespace App.Ribbon
{
    internal partial class LanguageSettingsPanel
    {
        // Brings the script editor to the front (Control.BringToFront), as its twin in 008's CodeEventArgs.cs.
        [SecuritySafeCritical]
        internal static void BringEditorToFront<T0>(T0 editor, int key, int salt) where T0 : global::jallaLix.frmEditor
        {
            editor.BringToFront();
        }

        // The combo list's display member (NListBoxProperties.DisplayMember).
        [SecuritySafeCritical]
        internal static void SetDisplayMember<T0, T1>(T1 properties, T0 member, int key, int salt) where T0 : class where T1 : global::Nevron.UI.WinForm.Controls.NListBoxProperties
        {
            properties.DisplayMember = (string)(object)member;
        }
    }
}

namespace App.Ribbon
{
    internal partial class ComponentHelpers
    {
        // The watchlist's linked order manager (ctlWatchlist.OrderManager).
        [SecuritySafeCritical]
        internal static object GetLinkedOrderManager<T0>(T0 watchlist, int key, int salt) where T0 : global::dalmeRel.ctlWatchlist
        {
            return watchlist.OrderManager;
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ControlStateHelper
    {
        // The trading room's open rooms (ctlTradingRoom.Rooms, which MainForm.Housekeeping.cs reads beside it).
        [SecuritySafeCritical]
        internal static int CountRooms<T0>(T0 tradingRoom, int key, int salt) where T0 : class
        {
            return ((global::TradingRoom.ctlTradingRoom)(object)tradingRoom).Rooms.Count;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyHedgingSettings
    {
        // Key-switched by key XOR salt, pinned by the twin designer MainRibbonForm.3.2.Designer.cs (the status bar's four paddings,
        // whose right and top RibbonStockScanner.SetBarPadding sets): 97 PaddingBottom, 98 PaddingLeft.
        [SecuritySafeCritical]
        internal static void SetBarPadding<T0>(T0 bar, int padding, int key, int salt) where T0 : global::DevComponents.DotNetBar.Bar
        {
            switch (key ^ salt)
            {
                case 97:
                    bar.PaddingBottom = padding;
                    break;
                case 98:
                    bar.PaddingLeft = padding;
                    break;
            }
        }

        // The panel style's border (ItemStyle.Border, its eBorderType).
        [SecuritySafeCritical]
        internal static void Ⴐ<T0>(T0 style, global::DevComponents.DotNetBar.eBorderType border, int key, int salt) where T0 : global::DevComponents.DotNetBar.ItemStyle
        {
            style.Border = border;
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ChartSizeHelper
    {
        // The bar's image list (Bar.Images), as the twin designer frmMain_.InitializeComponent.cs sets it plainly.
        [SecuritySafeCritical]
        internal static void SetImages<T0, T1>(T0 bar, T1 images, int key, int salt) where T0 : global::DevComponents.DotNetBar.Bar where T1 : class
        {
            bar.Images = (global::System.Windows.Forms.ImageList)(object)images;
        }

        // Logs the caught exception as its twin in 027 (UnderlyingBond.Proxies.cs: Logger.Error).
        [SecuritySafeCritical]
        internal static void LogException<T0, T1>(T1 logger, T0 exception, int key, int salt) where T0 : global::System.Exception where T1 : global::zalneBex.Logger
        {
            logger.Error(exception);
        }

        // The user32 SendMessage that the twin MainRibbonForm.50.4.cs declares for the same window message; delivered as
        // SendWindowMessage beside it does (the window's own procedure on its thread).
        [SecuritySafeCritical]
        internal static global::System.IntPtr SendMessage(global::System.Runtime.InteropServices.HandleRef handle, uint message, global::System.IntPtr wParam, global::System.IntPtr lParam)
        {
            SendWindowMessage(handle, message, wParam, lParam, '\0', '\0');
            return global::System.IntPtr.Zero;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyGeneral
    {
        // The control's tooltip (ToolTip.SetToolTip), as the twin designer frmMain_.InitializeComponent.cs sets the fill dock
        // site's plainly.
        [SecuritySafeCritical]
        internal static void SetToolTipText<T0, T1, T2>(T2 toolTip, T1 control, T0 text, int key, int salt) where T0 : class where T1 : global::System.Windows.Forms.Control where T2 : global::System.Windows.Forms.ToolTip
        {
            toolTip.SetToolTip(control, (string)(object)text);
        }

        // Key-switched by key XOR salt. 24: SuperGridView's designer opens with it on its panel, which it closes with
        // ResumeLayout (Control.SuspendLayout). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void Ⴈ<T0>(T0 control, int key, int salt) where T0 : global::System.Windows.Forms.Control
        {
            switch (key ^ salt)
            {
                case 24:
                    control.SuspendLayout();
                    break;
            }
        }

        // Key-switched by key XOR salt. 19: the waiting-status filter, which MainRibbonForm.82.3.cs's handler toggles and then
        // shows (ctlBaseOrderManager.StatusFilterWaiting). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void ႳႭ<T0>(T0 manager, bool value, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            switch (key ^ salt)
            {
                case 19:
                    manager.StatusFilterWaiting = value;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class chartBacktest
    {
        // Key-switched by key XOR salt. 121: SuperGridView's designer opens with it on the view, which it closes with
        // ResumeLayout (Control.SuspendLayout). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void Ⴀ<T0>(T0 control, int key, int salt) where T0 : global::System.Windows.Forms.Control
        {
            switch (key ^ salt)
            {
                case 121:
                    control.SuspendLayout();
                    break;
            }
        }

        // Key-switched by key XOR salt. 8: the progress item's last setting (80), after Visible, which the twin designer
        // frmMain_.InitializeComponent.cs sets plainly as loadProgress.Value = 80 (ProgressBarItem.Value). No twin pins the
        // other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void SetProgressBarWidth<T0>(T0 progress, int value, int key, int salt) where T0 : global::DevComponents.DotNetBar.ProgressBarItem
        {
            switch (key ^ salt)
            {
                case 8:
                    progress.Value = value;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonBroker
    {
        // Key-switched by key XOR salt. 36: the panel's first colour in SuperGridView's designer, which sets a PanelEx's
        // properties in the designer's alphabetical order (CanvasColor, ColorSchemeStyle, Controls, DisabledBackColor, ...).
        // No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void Ⴈ<T0>(T0 panel, global::System.Drawing.Color color, int key, int salt) where T0 : global::DevComponents.DotNetBar.PanelEx
        {
            switch (key ^ salt)
            {
                case 36:
                    panel.CanvasColor = color;
                    break;
            }
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ResourceLookup
    {
        // The panel's child controls (Control.Controls), to which SuperGridView's designer adds the grid.
        [SecuritySafeCritical]
        internal static global::System.Windows.Forms.Control.ControlCollection ႥႳ<T0>(T0 control, int key, int salt) where T0 : global::System.Windows.Forms.Control
        {
            return control.Controls;
        }
        // Key-switched by key XOR salt. 46: stores the row's notifier, which chartStrategy.Ⴐ (key 9) reads back from the row's
        // Tag. No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void ႥႰ<T0, T1>(T0 element, T1 value, int key, int salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridElement
        {
            switch (key ^ salt)
            {
                case 46:
                    element.Tag = value;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyGridAnalysis
    {
        // Key-switched by key XOR salt. 56: the panel's disabled back colour, after its controls in the designer's order
        // (PanelEx.DisabledBackColor). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void Ⴍ<T0>(T0 panel, global::System.Drawing.Color color, int key, int salt) where T0 : global::DevComponents.DotNetBar.PanelEx
        {
            switch (key ^ salt)
            {
                case 56:
                    panel.DisabledBackColor = color;
                    break;
            }
        }

        // Key-switched by key XOR salt. 81: the legend button's handler (MainRibbonForm.82.3.cs), which then shows
        // manager.LegendVisible (ctlBaseOrderManager.ShowHideLegend). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void ႠႠ<T0>(T0 manager, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            switch (key ^ salt)
            {
                case 81:
                    manager.ShowHideLegend();
                    break;
            }
        }

        // The resource resolver frmDataLogin hooks on the domain: the embedded resources it resolves are not in the source, so no
        // assembly is found (null, as ResolveEventHandler allows).
        [SecuritySafeCritical]
        internal static global::System.Reflection.Assembly ResolveAssembly(object sender, global::System.ResolveEventArgs args)
        {
            return null;
        }
    }
}

namespace brameDor.Forms
{
    public partial class FrmNotifyFeatureTriggerLevels
    {
        // Key-switched by key XOR salt. 21: the panel style's alignment, the first of its Style block in the designer's order
        // (ItemStyle.Alignment). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void ႤႤ<T0>(T0 style, global::System.Drawing.StringAlignment alignment, int key, int salt) where T0 : global::DevComponents.DotNetBar.ItemStyle
        {
            switch (key ^ salt)
            {
                case 21:
                    style.Alignment = alignment;
                    break;
            }
        }
    }
}

namespace brameDor
{
    internal partial class frmAbout
    {
        // Key-switched by key XOR salt. 32: the panel style's text colour, set to PanelText after its border colours in the
        // designer's order (ItemStyle.ForeColor). No twin pins the other keys: they return null.
        [SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.ColorEx ႠႷ<T0>(T0 style, int key, int salt) where T0 : global::DevComponents.DotNetBar.ItemStyle
        {
            switch (key ^ salt)
            {
                case 32:
                    return style.ForeColor;
                default:
                    return null;
            }
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonChart_it
    {
        // Key-switched by key XOR salt. 83: the panel style's gradient angle (90), the last of its Style block in the designer's
        // order (ItemStyle.GradientAngle). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void Ⴗ<T0>(T0 style, int value, int key, int salt) where T0 : global::DevComponents.DotNetBar.ItemStyle
        {
            switch (key ^ salt)
            {
                case 83:
                    style.GradientAngle = value;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonWindow
    {
        // Key-switched by key XOR salt. 33: the panel's tab index (0), after its Style block in the designer's order
        // (Control.TabIndex). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void ႰႭ<T0>(T0 control, int value, int key, int salt) where T0 : global::System.Windows.Forms.Control
        {
            switch (key ^ salt)
            {
                case 33:
                    control.TabIndex = value;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergOptionsEvaluator3D
    {
        // The grid panel's column auto-size mode (GridPanel.ColumnAutoSizeMode, its ColumnAutoSizeMode).
        [SecuritySafeCritical]
        internal static void Ⴃ<T0>(T0 panel, global::DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode mode, int key, int salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ColumnAutoSizeMode = mode;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergVolatilityFinder_it
    {
        // Key-switched by key XOR salt. 80: the calling thread's id (Thread.ManagedThreadId), the int SuperGridView keeps; Thread is sealed, so the
        // type argument is cast.
        // No twin pins the other keys: they return 0.
        [SecuritySafeCritical]
        internal static int Ⴀ<T0>(T0 thread, int key, int salt) where T0 : class
        {
            switch (key ^ salt)
            {
                case 80:
                    return ((global::System.Threading.Thread)(object)thread).ManagedThreadId;
                default:
                    return 0;
            }
        }
        // Not pinned by any caller (SuperGridView's static constructor calls it with no argument, and no twin shows the plain
        // call): does nothing.
        [SecuritySafeCritical]
        internal static void Ⴍ()
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyFinderResults
    {
        // Key-switched by key XOR salt. 110: the clicked cell's row (GridCell.GridRow), whose Tag holds its notifier. No twin
        // pins the other keys: they return null.
        [SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.GridRow Ⴍ<T0>(T0 cell, int key, int salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridCell
        {
            switch (key ^ salt)
            {
                case 110:
                    return cell.GridRow;
                default:
                    return null;
            }
        }
    }
}

namespace brameDor
{
    public static partial class MethodExtensions
    {
        // Key-switched by key XOR salt. 21 and 85: the clicked cell's column (GridCell.GridColumn), whose Tag SuperGridView reads
        // as a GenericColumnTag. No twin pins the other keys: they return null.
        [SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.GridColumn Ⴈ<T0>(T0 cell, int key, int salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridCell
        {
            switch (key ^ salt)
            {
                case 21:
                case 85:
                    return cell.GridColumn;
                default:
                    return null;
            }
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class chartStrategy
    {
        // Key-switched by key XOR salt. 9: the row's or column's Tag, where ResourceLookup.ႥႰ (key 46) stores the row's notifier.
        // No twin pins the other keys: they return null.
        [SecuritySafeCritical]
        internal static object Ⴐ<T0>(T0 element, int key, int salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridElement
        {
            switch (key ^ salt)
            {
                case 9:
                    return element.Tag;
                default:
                    return null;
            }
        }
    }
}

namespace App.Ribbon
{
    internal partial class WelcomeView
    {
        // Key-switched by key XOR salt. 25: SuperGridView's Dispose releases its two fonts with it, then drops them
        // (IDisposable.Dispose). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void Ⴓ<T0>(T0 resource, int key, int salt) where T0 : global::System.IDisposable
        {
            switch (key ^ salt)
            {
                case 25:
                    resource.Dispose();
                    break;
            }
        }
    }
}

namespace App.Ribbon
{
    internal partial class IcebergSettingsPanel
    {
        // Key-switched by key XOR salt. 63: the waiting-status filter its handler in MainRibbonForm.82.3.cs toggles and then
        // shows (ctlBaseOrderManager.StatusFilterWaiting). No twin pins the other keys: false.
        [SecuritySafeCritical]
        internal static bool IsWaitingFilterEnabled<T0>(T0 manager, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            switch (key ^ salt)
            {
                case 63:
                    return manager.StatusFilterWaiting;
                default:
                    return false;
            }
        }
        // Key-switched by key XOR salt, pinned by the line after each call in MainRibbonForm.82.3.cs, which shows the filter the
        // handler toggles: 39 partially filled, 40 rejected. No twin pins the other keys (MainRibbonForm.77.3.cs, 4.2.2.cs,
        // 46.3.cs): false.
        [SecuritySafeCritical]
        internal static bool IsStatusFilterActive<T0>(T0 manager, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            switch (key ^ salt)
            {
                case 39:
                    return manager.StatusFilterPartiallyFilled;
                case 40:
                    return manager.StatusFilterRejected;
                default:
                    return false;
            }
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonOrderManager
    {
        // Key-switched by key XOR salt. 9: the partially-filled filter MainRibbonForm.82.3.cs's handler toggles and then shows
        // (ctlBaseOrderManager.StatusFilterPartiallyFilled). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void ႨႨ<T0>(T0 manager, bool value, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            switch (key ^ salt)
            {
                case 9:
                    manager.StatusFilterPartiallyFilled = value;
                    break;
            }
        }
        // The index's first symbol compared by SymbolSelection's own != (no symbol selected does nothing).
        [SecuritySafeCritical]
        internal static bool ႳႥ<T0, T1>(T0 left, T1 right, int key, int salt) where T0 : global::DataFeed.SymbolSelection where T1 : global::DataFeed.SymbolSelection
        {
            return left != right;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyWhatIf
    {
        // Key-switched by key XOR salt. 78: the filled-status filter MainRibbonForm.82.3.cs's handler toggles and then shows
        // (ctlBaseOrderManager.StatusFilterFilled). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void ႰႨ<T0>(T0 manager, bool value, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            switch (key ^ salt)
            {
                case 78:
                    manager.StatusFilterFilled = value;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmOldFileFormatNotification
    {
        // Key-switched by key XOR salt. 880: the cancelled-status filter MainRibbonForm.82.3.cs's handler toggles and then shows
        // (ctlBaseOrderManager.StatusFilterCancelled). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void ႤႷ<T0>(T0 manager, bool value, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            switch (key ^ salt)
            {
                case 880:
                    manager.StatusFilterCancelled = value;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyFinder
    {
        // Key-switched by key XOR salt. 109: the rejected-status filter MainRibbonForm.82.3.cs's handler toggles and then shows
        // (ctlBaseOrderManager.StatusFilterRejected). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void Ⴗ<T0>(T0 manager, bool value, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            switch (key ^ salt)
            {
                case 109:
                    manager.StatusFilterRejected = value;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal partial class ctlSidebarExpert
    {
        // Closes the dock tab on its bar (Bar.CloseDockTab).
        [SecuritySafeCritical]
        internal static void CloseDockItem<T0, T1>(T0 bar, T1 item, int key, int salt) where T0 : global::DevComponents.DotNetBar.Bar where T1 : global::DevComponents.DotNetBar.DockContainerItem
        {
            bar.CloseDockTab(item);
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal static partial class Aphorisms
    {
        // The check box's new state, which the handler compares with CheckState.Checked (CheckBoxXChangeEventArgs.NewChecked).
        [SecuritySafeCritical]
        internal static global::System.Windows.Forms.CheckState GetCheckState(global::System.Windows.Forms.CheckState state, int key, int salt)
        {
            return state;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonChartImages
    {
        // Key-switched by key XOR salt. 123: the first property of a control container item's block, which the twin designers
        // (MainRibbonForm.3.2.Designer.cs, frmMain_.InitializeComponent.cs) set plainly in the same order
        // (ControlContainerItem.AllowItemResize). No twin pins the other keys: they do nothing.
        [SecuritySafeCritical]
        internal static void SetContainerFlag<T0>(T0 item, bool value, int key, int salt) where T0 : global::DevComponents.DotNetBar.ControlContainerItem
        {
            switch (key ^ salt)
            {
                case 123:
                    item.AllowItemResize = value;
                    break;
            }
        }
    }
}
