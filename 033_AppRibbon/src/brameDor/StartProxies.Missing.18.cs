// Call wrappers and decoders the start's code calls and no file held: each wrapper does what its name and arguments say (the
// twin line named beside it pins it); the trailing int arguments are obfuscation and are ignored.
using System.Security;
using DevComponents.DotNetBar;

namespace brameDor.Resources.UserControls
{
    internal static partial class ctlWeb
    {
        // Sets a ribbon item's style: the plain twins set the tab's Style directly
        // (MainRibbonForm.42.2.cs: ribbonTabItem.Style = eDotNetBarStyle.StyleManagerControlled).
        [SecuritySafeCritical]
        internal static void SetItemStyle<T0>(T0 item, eDotNetBarStyle style, int key, int salt) where T0 : BaseItem
        {
            item.Style = style;
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal sealed partial class frmOptimizeParameter
    {
        // The three-argument decoder the settings window and the ribbon call (its table is not in the source: no text).
        internal static string DecodeString(int id, object unused, int salt)
        {
            return string.Empty;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal static partial class frmMainImages
    {
        // The three-argument decoder the settings window and the ribbon call (its table is not in the source: no text).
        internal static string DecodeString(int id, int salt, object extra)
        {
            return string.Empty;
        }
    }
}

// The chart wrappers the main window calls on 009's chart (miraFen.ctlChart), pinned by the chart's own member of that
// name or by the twin line for 008's chart.
namespace brameDor.Resources.Forms
{
    internal static partial class Aphorisms
    {
        // The chart's template (ctlChart.GetChartTemplate(bool createDeepCopy)).
        [SecuritySafeCritical]
        internal static miraFen.ChartTemplate GetChartTemplate2(miraFen.ctlChart chart, bool createDeepCopy, int key, int salt)
        {
            return chart.GetChartTemplate(createDeepCopy);
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategySimpleGridAnalysis
    {
        // Asks the chart to save its changes before the layout closes: the twin line for 008's chart
        // (MainRibbonForm.Closing.cs, RibbonFile.CanSaveChart) returns chart.QuerySaveChanges().
        [SecuritySafeCritical]
        internal static bool SaveChangesPending<T0>(T0 chart, int key, int salt) where T0 : miraFen.ctlChart
        {
            return chart.QuerySaveChanges();
        }
    }

    internal static partial class RibbonNew
    {
        // The free-hand drawing tool (ctlChart.RibbonDrawFreeHand).
        [SecuritySafeCritical]
        internal static void DrawFreeHand(miraFen.ctlChart chart, int key, char salt)
        {
            chart.RibbonDrawFreeHand();
        }
    }
}

// Key-switched chart commands the ribbon's chart handlers (MainRibbonForm.ChartApplyClicks.cs, MainForm.Housekeeping.cs, MainRibbonForm.SymbolSelection.cs)
// call on the active chart. These bodies are not pinned by any caller: the handlers, their buttons and the keys show
// no command (no plain twin of these handlers is in the tree), so each does nothing.
namespace brameDor.Resources.Forms
{
    internal static partial class frmUIPreview
    {
        [SecuritySafeCritical]
        internal static void ExecuteRibbonCommand(miraFen.ctlChart chart, char key, int salt)
        {
        }

        [SecuritySafeCritical]
        internal static void ExecuteChartAction(miraFen.ctlChart chart, char key, int salt)
        {
        }
    }

    internal static partial class Common
    {
        [SecuritySafeCritical]
        internal static void ApplyRibbonChartCommand(miraFen.ctlChart chart, int key, int salt)
        {
        }
    }

    internal sealed partial class FrmSettings
    {
        [SecuritySafeCritical]
        internal static void RunChartAction(miraFen.ctlChart chart, int key, int salt)
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyGeneral
    {
        [SecuritySafeCritical]
        internal static void InvokeChartAction(miraFen.ctlChart chart, int key, char salt)
        {
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal sealed partial class ctlSidebarExpert
    {
        [SecuritySafeCritical]
        internal static void DrawChartOverlays(miraFen.ctlChart chart, int key, char salt)
        {
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ThemeSelectorControl
    {
        [SecuritySafeCritical]
        internal static void ApplyChartRibbon(miraFen.ctlChart chart, int key, char salt)
        {
        }
    }
}

namespace App.Ribbon
{
    internal sealed partial class SplashForm
    {
        // The report window's controller (003's beeAnalyzerUI.myUiController, its one controller member), which the
        // report job is handed (RibbonIcebergSearchSpecificStrategyConversion.LoadReportAssignment takes a controller).
        [SecuritySafeCritical]
        internal static beeAnalyzer.controller GetController(beeAnalyzer.beeAnalyzerUI analyzer, int key, char salt)
        {
            return analyzer.myUiController;
        }
    }
}

namespace brameDor.Forms
{
    public partial class FrmNotifyFeatureTriggerLevels
    {
        // The watchlist's order manager: the twin lines of the other build (frmMain_Ribbon.Designer10.cs) read it through
        // SidebarPanel.GetOrderManager<ctlWatchlist> at the same place; ctlWatchlist's one order-manager member is OrderManager.
        [SecuritySafeCritical]
        internal static DataFeed.ctlBaseOrderManager ႳႤ<T0>(T0 watchlist, char key, int salt) where T0 : dalmeRel.ctlWatchlist
        {
            return watchlist.OrderManager;
        }
    }
}

namespace brameDor
{
    internal sealed partial class SplashScreen
    {
        // Sets a progress bar item's colour table (the plain twin MainRibbonForm.47.3.cs sets loadProgress.ColorTable).
        [SecuritySafeCritical]
        internal static void SetProgressBarColor(ProgressBarItem item, eProgressBarItemColor color, int key, int salt)
        {
            item.ColorTable = color;
        }
    }
}

namespace App.Ribbon
{
    internal static partial class ChartSizeHelper
    {
        // Sends a message to the main window and waits until it is handled: a window of a control goes to the control's
        // own window procedure on its thread, as 009's miraFen.Resources.frmOptimizeParameter.SendWindowMessage does.
        [SecuritySafeCritical]
        internal static void SendWindowMessage(System.Runtime.InteropServices.HandleRef handle, uint message, System.IntPtr wParam, System.IntPtr lParam, char key, char salt)
        {
            System.Windows.Forms.Control control = System.Windows.Forms.Control.FromHandle(handle.Handle);
            if (control == null)
            {
                beeUI.UIExtensions.SendMessage(handle.Handle, message, wParam, lParam);
                return;
            }
            System.Windows.Forms.MethodInvoker deliver = () =>
            {
                System.Windows.Forms.Message m = System.Windows.Forms.Message.Create(handle.Handle, (int)message, wParam, lParam);
                control.WindowTarget.OnMessage(ref m);
            };
            if (control.InvokeRequired)
                control.Invoke(deliver);
            else
                deliver();
        }
    }
}
