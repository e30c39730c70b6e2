// Call wrappers that the start's code calls (the spread view switch MainRibbonForm.SpreadView.cs LoadSpreadView, MainRibbonForm.StrategyOpening/StrategyControl/StrategyEvents.cs,
// frmMain.Ribbon.cs) and that no file held: each does what its name and arguments say, pinned by the member it touches and by its
// twin line in another build's copy of the same code (named beside each: MainRibbonForm.36.4.cs ApplyViewMode, 33.2.cs
// Attach/DetachStrategyHandlers, 36.2.cs); the trailing arguments are obfuscation and are ignored, except in the key-switched
// ones (the pair picks the member by key XOR salt; only the keys a call pins). Bodies marked "Not pinned" are not pinned by any
// caller: they do the least.
using System.Security;
using System.Text;

namespace App.Ribbon
{
    internal partial class MainForm2
    {
        // The spread view's view type (the switch returns when the asked view is already shown).
        [SecuritySafeCritical]
        internal static global::lorriTix.TCointergationView GetViewType<T0>(T0 spreadView, int key1, int key2) where T0 : global::lorriTix.ctlSpreadViewControl
        {
            return spreadView.ViewType;
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class chartBacktest
    {
        // The keyed form of GetSpreadPair (StartKeyless.Missing.cs); twin RibbonChartImages.GetPair in 36.4.cs.
        [SecuritySafeCritical]
        internal static object GetSpreadPair<T0>(T0 spreadView, int key1, int key2) where T0 : global::lorriTix.ctlSpreadViewControl
        {
            return spreadView.Pair;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyVolatilityRealTimeImplied
    {
        // The old panel's size, given to the new one (twin SoundSettingsPanel.GetControlSize<Control> in 36.4.cs).
        [SecuritySafeCritical]
        internal static global::System.Drawing.Size GetControlSize<T0>(T0 control, int key, char salt) where T0 : global::System.Windows.Forms.Control
        {
            return control.Size;
        }

        // The new panel's export folder (twin ctlSidebarAlerts.SetExportFolder in 36.4.cs; as RibbonChart_it.SetExportFolder writes it).
        [SecuritySafeCritical]
        internal static void SetExportFolder<TFolder, TControl>(TControl control, TFolder folder, int key, char salt) where TFolder : class where TControl : global::lorriTix.ctlSpreadViewControl
        {
            control.ExportFolder = (string)(object)folder;
        }
    }
}

namespace brameDor
{
    internal partial class frmAbout
    {
        // The new panel takes the pair (twin RibbonIcebergStrategyPlanning.AssignPair in 36.4.cs): the view's Initialize(pair).
        [SecuritySafeCritical]
        internal static void InitializeSpreadView<T0, T1>(T1 view, T0 pair, int key1, int key2) where T0 : global::lorriTix.CointegrationPair where T1 : global::lorriTix.ctlSpreadViewControl
        {
            view.Initialize(pair);
        }

        // Twin: strategy.OnHologramComplete -= (MainRibbonForm.33.2.cs DetachStrategyHandlers), the panel's OnSelectWhatIfStrategy
        // (its twin UiStrings.DetachWhatIfHandler detaches the same handler there).
        [SecuritySafeCritical]
        internal static void UnsubscribeWhatIfStrategy<T0, T1>(T1 strategy, T0 handler, char key, int salt) where T0 : class where T1 : global::IxroLio.Strategy.Controls.ctlStrategy
        {
            strategy.OnSelectWhatIfStrategy -= (global::IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate)(object)handler;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergPortfolio
    {
        // Twin RibbonIcebergPortfolio.AreDifferent<ChartSelection, ChartSelection>(selection, null) in 36.4.cs.
        [SecuritySafeCritical]
        internal static bool IsNotEqual<T0, T1>(T0 left, T1 right, int key1, int key2) where T0 : global::DataFeed.ChartSelection where T1 : global::DataFeed.ChartSelection
        {
            return left != right;
        }

        // Not pinned by any caller (the pair holds one chart selection per asset; neither is named): the least LoadSpreadView needs.
        [SecuritySafeCritical]
        internal static object GetChartSelection<T0>(T0 pair, int key1, int key2) where T0 : global::lorriTix.CointegrationPair
        {
            return null;
        }
    }
}

namespace App.Ribbon
{
    internal partial class ProgressPanel
    {
        // The tab title (twin Aphorisms.AppendFormat in 36.4.cs): the format with the pair, the periodicity and the view name.
        [SecuritySafeCritical]
        internal static void AppendFormat<T0, T1, T2, T3, T4>(T1 builder, T2 format, T0 arg0, T3 arg1, T4 arg2, char key1, char key2) where T1 : class where T2 : class
        {
            ((StringBuilder)(object)builder).AppendFormat((string)(object)format, arg0, arg1, arg2);
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyHedgingSettings
    {
        // The pair's text in the tab title (twin BinaryStreamExtensions.ConvertToString<object>(pair) in 36.4.cs).
        [SecuritySafeCritical]
        internal static string Encodings<T0>(T0 value, char key1, int key2)
        {
            return value.ToString();
        }
    }
}

namespace App.Ribbon
{
    internal partial class ComponentHelpers
    {
        // Not pinned by any caller (no twin names the check): the least LoadSpreadView needs.
        [SecuritySafeCritical]
        internal static bool IsPairValid<T0>(T0 pair, int key1, int key2) where T0 : global::lorriTix.CointegrationPair
        {
            return false;
        }

        // A ribbon bar's enabled state (frmMain.Ribbon.cs Enable/DisableFeatureItems; twin lines ...Bar.Enabled = in MainRibbonForm.36.2.cs).
        [SecuritySafeCritical]
        internal static void ApplyControlState<T0>(T0 control, bool enabled, int key, int salt) where T0 : global::System.Windows.Forms.Control
        {
            control.Enabled = enabled;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonTPOImages
    {
        // Whether the strategy's context is disposed (MainRibbonForm.StrategyOpening.cs OpenStrategyPage skips disposed ones).
        [SecuritySafeCritical]
        internal static bool IsContextDisposed<T0>(T0 context, char key1, char key2) where T0 : global::galdaLio.Strategies.StrategyContext
        {
            return context.IsDisposed;
        }
    }
}

namespace App.Ribbon
{
    internal partial class SplashForm
    {
        // The strategy's file name (MainRibbonForm.StrategyOpening.cs compares it with the file asked for).
        [SecuritySafeCritical]
        internal static string GetFileName<T0>(T0 context, int key1, int key2) where T0 : global::galdaLio.Strategies.StrategyContext
        {
            return context.FileName;
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ComboBoxHelper
    {
        // The bar manager's bars, walked by MainRibbonForm.StrategyOpening.cs.
        [SecuritySafeCritical]
        internal static global::System.Collections.IEnumerator GetCollectionEnumerator<T0>(T0 collection, char key1, char key2) where T0 : global::System.Collections.CollectionBase
        {
            return collection.GetEnumerator();
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyGridAnalysis
    {
        // Whether a bar's items hold the dock item (MainRibbonForm.StrategyOpening.cs).
        [SecuritySafeCritical]
        internal static bool ContainsItem<T0, T1>(T1 items, T0 item, int key1, int key2) where T0 : global::DevComponents.DotNetBar.BaseItem where T1 : global::DevComponents.DotNetBar.SubItemsCollection
        {
            return items.Contains(item);
        }
    }
}

namespace brameDor
{
    public partial class FormGlobalLayout
    {
        // The context's count of finished recalculations (MainRibbonForm.StrategyOpening.cs waits for it to move).
        [SecuritySafeCritical]
        internal static long GetRecalcCompletedCount<T0>(T0 context, int key1, int key2) where T0 : global::galdaLio.Strategies.StrategyContext
        {
            return context.NumOfRecalcCompleted;
        }

        // Whether the strategy is suspended (MainRibbonForm.StrategyControl.cs).
        [SecuritySafeCritical]
        internal static bool IsSuspended<T0>(T0 context, int key1, int key2) where T0 : global::galdaLio.Strategies.StrategyContext
        {
            return context.Suspended;
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ThemeSelectorControl
    {
        // The wait between polls of the recalculation count (MainRibbonForm.StrategyOpening.cs).
        [SecuritySafeCritical]
        internal static void SleepFor(int milliseconds, char key1, int key2)
        {
            global::System.Threading.Thread.Sleep(milliseconds);
        }
    }
}

namespace App.Ribbon
{
    internal partial class StrategyForm
    {
        // The application's wait cursor, cleared before the missing-feeds message (MainRibbonForm.StrategyOpening.cs).
        [SecuritySafeCritical]
        internal static void SetWaitCursor(bool value, int key1, int key2)
        {
            global::System.Windows.Forms.Application.UseWaitCursor = value;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmAbout
    {
        // The chain view mode the strategy's settings hold (MainRibbonForm.StrategyControl.cs SelectChainViewMode, MainRibbonForm.OptimizeTabState.cs).
        [SecuritySafeCritical]
        internal static global::galdaLio.Strategies.ChainViewMode GetChainViewMode<T0>(T0 settings, int key1, int key2) where T0 : global::galdaLio.Strategies.StrategySettings
        {
            return settings.ChainView;
        }

        // Key-switched by key XOR salt (twin lines in MainRibbonForm.33.2.cs): 114 OnHologramComplete += (SubscribeEvents),
        // 115 OnSetRecalculationProcess -= (UnsubscribeEvents): the panel's OnSelectWhatIfStrategy and OnSelectComparisonStrategy (the
        // handler removed at 115 is the one SubscribeEvents adds to OnSelectComparisonStrategy, DataFeedGridForm.Decryption.cs).
        [SecuritySafeCritical]
        internal static void UpdateSelectComparisonHandler<T0, T1>(T0 strategy, T1 handler, int key, char salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy where T1 : class
        {
            switch (key ^ salt)
            {
                case 114:
                    strategy.OnSelectWhatIfStrategy += (global::IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate)(object)handler;
                    break;
                case 115:
                    strategy.OnSelectComparisonStrategy -= (global::IxroLio.Chain.Controls.ctlComparison.OnSelectComparisonStrategyDelegate)(object)handler;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyVolatilityCone
    {
        // The strategy's event wiring MainRibbonForm.StrategyEvents.cs SubscribeEvents makes; twin lines in MainRibbonForm.33.2.cs
        // AttachStrategyHandlers (same events, same order). Key-switched by key XOR salt: 16 OnWhatIfRecalculating, 17 OnWhatIfRecalculated.
        [SecuritySafeCritical]
        internal static void AddStrategyEventHandler<T0, T1>(T0 strategy, T1 handler, int key, char salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy where T1 : class
        {
            switch (key ^ salt)
            {
                case 16:
                    strategy.OnWhatIfRecalculating += (global::System.EventHandler)(object)handler;
                    break;
                case 17:
                    strategy.OnWhatIfRecalculated += (global::System.EventHandler)(object)handler;
                    break;
            }
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ChartSizeHelper
    {
        // Twin: strategy.OnHolderInitializationComplete += (MainRibbonForm.33.2.cs).
        [SecuritySafeCritical]
        internal static void AddSelectionChangedHandler<T0, T1>(T0 strategy, T1 handler, char key, int salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy where T1 : class
        {
            strategy.OnHolderInitializationComplete += (global::System.EventHandler)(object)handler;
        }
    }
}

namespace brameDor.Forms.Subviews
{
    public partial class CtlSettingsSpeech
    {
        // Twin: strategy.OnComparisonModeDataLoading += (MainRibbonForm.33.2.cs).
        [SecuritySafeCritical]
        internal static void AddStrategyRefreshedHandler<T0, T1>(T0 strategy, T1 handler, int key, int salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy where T1 : class
        {
            strategy.OnComparisonModeDataLoading += (global::System.EventHandler)(object)handler;
        }
    }
}

namespace brameDor
{
    internal static partial class frmCalcoliRapidiCommissioni
    {
        // Key-switched by key XOR salt (twin lines in MainRibbonForm.33.2.cs): 115 OnComparisonModeDataLoaded += (SubscribeEvents),
        // 116 OnComparisonModeDataLoading -= (UnsubscribeEvents).
        [SecuritySafeCritical]
        internal static void ApplyStrategyEventHandler<T0, T1>(T1 strategy, T0 handler, int key, int salt) where T0 : class where T1 : global::IxroLio.Strategy.Controls.ctlStrategy
        {
            switch (key ^ salt)
            {
                case 115:
                    strategy.OnComparisonModeDataLoaded += (global::System.EventHandler)(object)handler;
                    break;
                case 116:
                    strategy.OnComparisonModeDataLoading -= (global::System.EventHandler)(object)handler;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal static partial class frmMainImages
    {
        // Twin: strategy.OnWhatIfRecalculating -= (MainRibbonForm.33.2.cs DetachStrategyHandlers).
        [SecuritySafeCritical]
        internal static void RemoveStrategyEventHandler<T0, T1>(T0 strategy, T1 handler, int key, int salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy where T1 : class
        {
            strategy.OnWhatIfRecalculating -= (global::System.EventHandler)(object)handler;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyWhatIf
    {
        // Twin: strategy.OnWhatIfRecalculated -= (MainRibbonForm.33.2.cs DetachStrategyHandlers).
        [SecuritySafeCritical]
        internal static void RemoveStrategyRefreshHandler<T0, T1>(T0 strategy, T1 handler, char key, int salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy where T1 : class
        {
            strategy.OnWhatIfRecalculated -= (global::System.EventHandler)(object)handler;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonTools
    {
        // Key-switched by key XOR salt (twin lines in MainRibbonForm.33.2.cs DetachStrategyHandlers): 11 OnHolderInitializationComplete -=,
        // 12 OnComparisonModeDataLoaded -=.
        [SecuritySafeCritical]
        internal static void RemoveStrategyHandler<T0, T1>(T1 strategy, T0 handler, char key, int salt) where T0 : class where T1 : global::IxroLio.Strategy.Controls.ctlStrategy
        {
            switch (key ^ salt)
            {
                case 11:
                    strategy.OnHolderInitializationComplete -= (global::System.EventHandler)(object)handler;
                    break;
                case 12:
                    strategy.OnComparisonModeDataLoaded -= (global::System.EventHandler)(object)handler;
                    break;
            }
        }
    }
}

// Resource texts ScanStrategyFolder (MainRibbonForm.StartPanels.cs) and MainRibbonForm.StrategyOpening/StrategyControl.cs read; its resource table is not in the
// source, so it returns no text.
namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyGeneral
    {
        // The strategy files' extension (its twin reads it in MainRibbonForm.22.4.cs LoadStrategyFolderAsync).
        internal static string GetStrategyFileExtension()
        {
            return string.Empty;
        }

        // The choice dialog's texts (MainRibbonForm.StrategyOpening.cs OpenStrategyPage) and the load message (MainRibbonForm.StrategyControl.cs).
        internal static string ResourceText80()
        {
            return string.Empty;
        }

        internal static string ResourceText79()
        {
            return string.Empty;
        }

        internal static string ResourceText77()
        {
            return string.Empty;
        }

        internal static string ResourceText72()
        {
            return string.Empty;
        }
    }
}
