/*
 * Gates an action on the state of the open forms and builds new form instances. RunStartupChecks
 * refuses while any live form in InstanceCounts reports pending work. Otherwise it asks the user
 * through a three-option dialog, may save the workspace, and queues a refresh on the host
 * control's thread before returning true. InitializeInstance builds a form, passes it to two setup
 * calls, then publishes it as Instance.
 */
using DevComponents.DotNetBar;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using lorreRia;
using brameDor.Chart;

namespace App.Ribbon
{
    /// <summary>
    /// Instance main form.
    /// Note: This is not an Application (console) main form but instance main form. Application may have more than one main form instance if
    /// workspace includes more than one.
    /// </summary>
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private static bool RunStartupChecks()
        {
            using (IEnumerator<KeyValuePair<MainRibbonForm, int>> enumerator = InstanceCounts.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<MainRibbonForm, int> entry = enumerator.Current;
                    // Null, disposed or disposing entries are skipped, so a form being torn down
                    // cannot block the check.
                    if (entry.Key == null || entry.Key.IsDisposed || entry.Key.Disposing)
                        continue;

                    // The first live form with pending work ends the scan: a message is shown and
                    // false is returned, so the dialog below never appears.
                    if (entry.Key.HasPendingWork())
                    {
                        LanguageSelectorControl.CreateMessageForm<IWin32Window, string, string>(
                            brameDor.Resources.Forms.frmMain.ႰႼ(),
                            brameDor.Resources.Forms.frmMain.ႰႷ(),
                            true, null, 'ƚ', 405);
                        return false;
                    }
                }
            }

            int result = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.Ⴓ<string, string, IWin32Window, string, string, string>(
                brameDor.Resources.Forms.frmMain.ႠႷ(),
                brameDor.Resources.Forms.frmMain.ႭႼ(),
                new string[]
                {
                    brameDor.Resources.Forms.frmMain.ႠႳ(),
                    brameDor.Resources.Forms.frmMain.ႭႷ(),
                    brameDor.Resources.Forms.frmMain.ႭႳ()
                },
                null,
                brameDor.Resources.Forms.frmMain_it.DecodeString(1083112266, 6, 7),
                brameDor.Resources.Forms.frmMain_it.DecodeString(1083112268, 11, 1),
                false,
                brameDor.Resources.Forms.frmMain_it.DecodeString(1083112268, 5, 1),
                849, '͒');

            // Results 102 and 2 both abort with false; result 100 saves the workspace and
            // continues; any other result continues without saving.
            if (result == 102)
                return false;
            if (result == 2)
                return false;
            if (result == 100)
                brameDor.GlobalWorkspace.GetWorkspaceAndSaveToFile();

            ControlHost host = ControlHost.ႣႼ(null) as ControlHost;
            // Without a live host there is no thread to queue the refresh on, so the check fails.
            if (host == null || host.IsDisposed || host.Disposing)
                return false;

            // The invoker is created on first use, cached in DelegateCache and reused; BeginInvoke
            // queues it without waiting for it to run.
            host.BeginInvoke(DelegateCache.MainThreadInvokerA ?? (DelegateCache.MainThreadInvokerA = new MethodInvoker(DelegateCache.Instance.RefreshFormsAndDockStates)));
            return true;
        }

        private static void InitializeInstance()
        {
            MainRibbonForm form = new MainRibbonForm();
            DashboardControl.ႨႠ<Control>(form, 'ͼ', 805);
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.Ⴅ<Control>(form, 840, 877);
            // Instance is assigned last, so it is never set to a form whose setup calls threw.
            Instance = form;
        }
    }
}
