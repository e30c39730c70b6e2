// Call wrappers on ctlSidebarAlerts, which the start's code calls and no 033 file holds: each does what its name and
// arguments say, pinned as said beside it; the trailing arguments are obfuscation and are ignored. Only the members the
// start's files call that something pins.
using System.Security;

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class ctlSidebarAlerts
    {
        // The result's add-pairs-to-monitor event (MainRibbonForm.ResultActions.cs subscribes the result's other events the same way on
        // the lines beside: create view, remove pair, filters save, create chart).
        [SecuritySafeCritical]
        internal static void AddPairsHandler(global::lorriTix.ctlCointegrationResult result, global::lorriTix.ctlCointegrationResult.OnAddPairsToMonitorDelegate handler, char key, int salt)
        {
            result.OnAddPairsToMonitor += handler;
        }

        // The template's symbol selection (MainRibbonForm.ChartApplyClicks.cs compares it with template.Selection.SymbolSelection's orders
        // symbol on the same lines).
        [SecuritySafeCritical]
        internal static global::DataFeed.SymbolSelection GetSymbolSelection(global::miraFen.ChartTemplate template, char key, int salt)
        {
            return template.Selection.SymbolSelection;
        }

        // The TPO chart saved as an image into the folder given (TPOChart.SaveAsImage(imagesFolder); MainRibbonForm.PremiumClicks.cs
        // passes the image folder).
        [SecuritySafeCritical]
        internal static void SaveTpoImage<T0, T1>(T1 chart, T0 folder, int key, char salt) where T0 : class where T1 : global::velroLio.TPOChart
        {
            chart.SaveAsImage(folder as string);
        }

        // The application settings saved (ApplicationSettingsBase.Save; MainTabbedForm.cs saves them after the pages wrote
        // their values).
        [SecuritySafeCritical]
        internal static void SaveSettings(global::System.Configuration.ApplicationSettingsBase settings, int key, int salt)
        {
            settings.Save();
        }
    }
}
