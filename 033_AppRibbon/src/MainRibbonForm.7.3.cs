/*
 * Checks the open ribbon forms and a user prompt before refreshing the main window's child forms,
 * and builds a new ribbon form held in a static field. RestoreLayout returns false on any blocking
 * condition; otherwise it queues the refresh and returns true.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace App.Ribbon {

    internal sealed partial class MainRibbonForm : RibbonForm {

        #region private methods

        /// <summary>
        /// A true result means the refresh was queued, not that it has run.
        /// </summary>
        private static bool RestoreLayout() {
            foreach (KeyValuePair<MainRibbonForm, int> entry in OpenForms) {
                if (entry.Key == null || brameDor.Resources.Forms.frmMainImages.ႤႰ<Control>(entry.Key, 367, '\u0158'))
                    continue;
                // The first form with a running timer shows a dialog and ends the method, so no
                // later form is checked and nothing is saved.
                if (!entry.Key.IsTimerRunning())
                    continue;
                StreamExtensions.ShowTaskDialog<string, IWin32Window, string>(brameDor.Resources.Forms.frmMain.ႼႤ(), brameDor.Resources.Forms.frmMain.ႼႷ(), true, null, '\u034A', '\u034E');
                return false;
            }

            int result = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.ႤႨ<string, string, IWin32Window, string, string, string>(
                brameDor.Resources.Forms.frmMain.ႨႰ(),
                brameDor.Resources.Forms.frmMain.ႷႭ(),
                new string[] {
                    brameDor.Resources.Forms.frmMain.ႷႨ(),
                    brameDor.Resources.Forms.frmMain.ႷႤ(),
                    brameDor.Resources.Forms.frmMain.ႷႷ()
                },
                null,
                brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014579, null, 8, 1),
                brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014589, null, 6, 2),
                false,
                brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014588, null, 7, 7),
                854, 858);

            // Codes 102 and 2 end the method with false; 100 saves the workspace first; any other
            // code continues without saving.
            if (result == 102 || result == 2)
                return false;
            if (result == 100)
                brameDor.GlobalWorkspace.GetWorkspaceAndSaveToFile();

            MainForm mainForm = MainForm.GetInstance(null) as MainForm;
            if (mainForm == null)
                return false;
            if (brameDor.Resources.Forms.frmMainImages.ႤႰ<Control>(mainForm, 577, '\u0276'))
                return false;
            if (!brameDor.MainWindowWorkspace.Ⴗ<Control>(mainForm, 432, '\u01E0'))
                return false;

            // The delegate is created once and cached in the static field; BeginInvoke posts it to
            // the main form's thread without waiting.
            mainForm.BeginInvoke(ClickHandlers.RefreshDelegateHandler ?? (ClickHandlers.RefreshDelegateHandler = new MethodInvoker(ClickHandlers.Instance.RefreshAllChildForms)));
            return true;
        }

        /// <summary>
        /// Instance2 is set only after both setup calls return, so an exception in either leaves
        /// the previous instance in place.
        /// </summary>
        private static void InitializeShell() {
            MainRibbonForm form = new MainRibbonForm();
            brameDor.Resources.UserControls.Sidebar.chartBacktest.Ⴀ<Control>(form, '\u0347', 829);
            brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.Ⴍ<Control>(form, 455, 465);
            Instance2 = form;
        }

        #endregion

    }
}
