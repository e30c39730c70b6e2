// Call wrappers that the start's code calls (frmMain.cs.ofuscated.cs: the premium intelligence panel and its "add the
// option to the strategy" step; MainForm.Constructor.cs; the constructor of MainTabbedForm.cs, the options dialog, whose twin is 008's
// ChartOptionsForm constructor; MainRibbonForm.90.3.cs's search-results step, after its twin lines in 89.3.cs) and that
// no file held: each does what its name and arguments say, pinned by
// the member it touches (named beside each); the trailing arguments are obfuscation and are ignored, except in the
// key-switched one (the pair picks the member by key XOR salt; only the keys a call pins). The one marked "Not pinned" is
// not pinned by any caller: it does the least.
// MainRibbonForm.90.3.cs is another build's piece, so its four wrappers (ctlWelcome.ReleaseEngine,
// RibbonIcebergStrategyVolatilityCone.IsControlClosing, RibbonIcebergStrategyFinder.GetErrorCaption and GetResultsLabel) have no
// caller in the start's code: only left-out pieces outside it call them (89.3.cs, 90.3.cs, 17.3.cs, 115.cs).
using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonNew
    {
        // The premium panel that failed to load is disposed before it is docked.
        [SecuritySafeCritical]
        internal static void DisposeComponent<T0>(T0 component, int key, char salt) where T0 : global::System.ComponentModel.Component
        {
            component.Dispose();
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonStockScanner
    {
        // Pinned by the handler's type: the panel's one EventHandler event is OnTitleChanged.
        [SecuritySafeCritical]
        internal static void AddTextUpdatedHandler<T0>(T0 panel, global::System.EventHandler handler, char key, int salt) where T0 : global::IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence
        {
            panel.OnTitleChanged += handler;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmAbout
    {
        // The event's chain element (PremiumIntelligenceGrid.StrategySaving.cs sets ChainElement).
        [SecuritySafeCritical]
        internal static global::DataFeed.OptionChainElement GetOptionChainElement<T0>(T0 args, char key, int salt) where T0 : global::IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs
        {
            return args.ChainElement;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmMain
    {
        // The event's bid (PremiumIntelligenceGrid.StrategySaving.cs sets Bid; its twin RibbonIcebergIVCompare.GetAsk reads Ask).
        [SecuritySafeCritical]
        internal static double GetBid<T0>(T0 args, int key1, int key2) where T0 : global::IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs
        {
            return args.Bid;
        }
    }
}

namespace brameDor
{
    internal static partial class frmCalcoliRapidiCommissioni
    {
        // Two texts differ (the strategy's file name against the one the event asks for).
        [SecuritySafeCritical]
        internal static bool IsNotEqualText(string left, string right, int key1, int key2)
        {
            return left != right;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonHelp
    {
        // The strategy's underlying of the event's symbol (StrategyContext.FindUnderlying).
        [SecuritySafeCritical]
        internal static object FindUnderlying<T0>(T0 context, string underlyingIdentifier, char key, int salt) where T0 : global::galdaLio.Strategies.StrategyContext
        {
            return context.FindUnderlying(underlyingIdentifier);
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategySimpleGridAnalysis
    {
        // StrategyContext.CreateOption(underlying, trading class, series, strike, expiry, autoStartRealTime, hidden).
        [SecuritySafeCritical]
        internal static global::galdaLio.Options.Option CreateOption<T0>(T0 context, string underlyingIdentifier, string tradingClass, global::DataFeed.OptionSeries optionType, double strike, global::System.DateTime expiry, bool autoStartRealTime, bool hidden, int key1, int key2) where T0 : global::galdaLio.Strategies.StrategyContext
        {
            return context.CreateOption(underlyingIdentifier, tradingClass, optionType, strike, expiry, autoStartRealTime, hidden);
        }
    }
}

namespace App.Ribbon
{
    internal partial class LanguageSettingsPanel
    {
        // The chain element's trading class.
        [SecuritySafeCritical]
        internal static string GetTradingClass<T0>(T0 element, int key1, int key2) where T0 : global::DataFeed.OptionChainElement
        {
            return element.TradingClass;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonTPOImages
    {
        // Key-switched by key XOR salt (frmMain.cs.ofuscated.cs, pinned by the value each call passes): 70 the event's bid -> Bid,
        // 71 its ask -> Ask.
        [SecuritySafeCritical]
        internal static void SetBidAsk<T0>(T0 option, double value, char key, char salt) where T0 : global::galdaLio.Options.Option
        {
            switch (key ^ salt)
            {
                case 70:
                    option.Bid = value;
                    break;
                case 71:
                    option.Ask = value;
                    break;
            }
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmDataLogin
    {
        // Not pinned by any caller (MainForm.Constructor.cs's start; the twin line in MainForm.2.2.cs is another proxy): as its siblings
        // AddRefreshHandler/AddChangedHandler (StartKeySwitched.Missing.cs), it does the least, nothing.
        [SecuritySafeCritical]
        internal static void AddChartClosedHandler<T0>(T0 target, int key, int salt) where T0 : class
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategy3DAnalysis
    {
        // The icon path: the three parts joined (as the name says; MainTabbedForm.cs, MainRibbonForm.25.3.cs).
        [SecuritySafeCritical]
        internal static string CombinePath<T0, T1, T2>(T0 first, T1 second, T2 third, int key, char salt) where T0 : class where T1 : class where T2 : class
        {
            return global::System.IO.Path.Combine(first as string, second as string, third as string);
        }
    }
}

namespace App.Ribbon
{
    internal partial class WelcomeView
    {
        // The tab strip's background gradient (twin IndexRangeEventArgs.GetBackgroundGradient in 008's ChartOptionsForm, the same
        // options-dialog constructor: colorTable.Background).
        [SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable GetGradientColorTable<T0>(T0 colorTable, int key1, int key2) where T0 : global::DevComponents.DotNetBar.Rendering.SuperTabColorTable
        {
            return colorTable.Background;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyGridAnalysis
    {
        // The colour's luminance (twin ChartPropertyApplier.GetColorLuminance in 008's ChartOptionsForm; the > 127 light test).
        [SecuritySafeCritical]
        internal static int GetColorLevel(global::System.Drawing.Color color, int key, char salt)
        {
            return global::calneVo.Extensions.Luminance(color);
        }
    }
}

namespace brameDor.Resources.UserControls
{
    internal static partial class ctlWelcome
    {
        // The finished search's engine released (MainRibbonForm.90.3.cs; its twin line in 89.3.cs is Engine.Dispose()).
        [SecuritySafeCritical]
        internal static void ReleaseEngine<T0>(T0 engine, int key, char salt) where T0 : global::IxroLio.Search.Engine.SearchEngine
        {
            engine.Dispose();
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyVolatilityCone
    {
        // The owner form is gone (MainRibbonForm.90.3.cs; its twin line in 89.3.cs is IsControlDisposed<Control>(Owner)).
        [SecuritySafeCritical]
        internal static bool IsControlClosing<T0>(T0 control, int key1, int key2) where T0 : global::System.Windows.Forms.Control
        {
            return control.IsDisposed;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyFinder
    {
        // Resource texts MainRibbonForm.90.3.cs reads (twin ErrorCaption() in 89.3.cs): their table is not in the source, so they
        // return no text (as ResourceTexts.Missing.cs's).
        internal static string GetErrorCaption()
        {
            return string.Empty;
        }

        internal static string GetResultsLabel()
        {
            return string.Empty;
        }
    }
}

namespace App.Ribbon
{
    // The proxy host MainTabbedForm.cs names (in no file).
    internal static partial class ControlLookup
    {
        // The metro canvas colour (twin ctlSidebarBacktest.GetCanvasColor in 008's ChartOptionsForm).
        [SecuritySafeCritical]
        internal static global::System.Drawing.Color GetBaseColor(ref global::DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, int key, char salt)
        {
            return parameters.CanvasColor;
        }

        // The tab strip's close-box colour (twin StrategySettingsForm.SetBoxImage in 008's ChartOptionsForm: table.Image).
        [SecuritySafeCritical]
        internal static void SetStateColor(global::DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable table, global::System.Drawing.Color color, char key, int salt)
        {
            table.Image = color;
        }
    }
}
