/*
 * Builds a file name for the current global workspace and saves the workspace under a subfolder of
 * the workspace folder. The name starts from a DateTime value and gains further text pieces,
 * including the joined data-feed list when feeds exist and a check on that list allows it. The
 * remaining handler methods forward to MainForm or helper calls. The small classes each hold one
 * field that their single method reads, so that field must be set before the method runs.
 */
using System;
using System.IO;

namespace App.Ribbon
{
    internal sealed partial class MainForm : DevComponents.DotNetBar.Metro.MetroAppForm
    {
        internal sealed partial class ChartEventHandlers
        {
            internal void SaveWorkspace()
            {
                brameDor.GlobalWorkspace globalWorkspace = brameDor.GlobalWorkspace.GetWorkspaceData();
                DateTime timestamp = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴈ(692, '˚');
                // The name starts from the DateTime value combined with two text pieces; every
                // later step only appends to it.
                string fileName = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴓ<string, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ႥႥ<string>(ref timestamp, brameDor.Resources.Forms.frmMainImages.ႰႰ(1, 1137877985, null), 303, 'Ğ'), brameDor.Resources.Forms.frmMainImages.ႰႰ(4, 1137878009, null), 858, '̊');
                // With no feeds, both feed-related appends are skipped and only the final suffix
                // is added.
                if (globalWorkspace.DataFeeds.Count > 0)
                {
                    string feedList = calneVo.Extensions.StringListJoin(globalWorkspace.DataFeeds, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964118, 4, 'ï'));
                    // The joined list is appended only when this check returns false, but the
                    // append after this block still runs whenever any feed exists.
                    if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴀ<string>(feedList, 'Ł', 'ė'))
                    {
                        fileName = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.ႷႳ<string, string, string>(fileName, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964114, 0, '\u0003'), feedList, 523, 'Ȋ');
                    }
                    fileName = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴓ<string, string>(fileName, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265561674, null, 6), 3, 'S');
                }
                fileName = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴓ<string, string>(fileName, brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014588, null, 7, 0), 529, 'ɀ');
                string folder = Path.Combine(calneVo.brameDorFolders.workspaceFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u001C', 869899963, 8));
                // CreateDirectory does nothing if the folder already exists, so the save below
                // never targets a missing folder.
                Directory.CreateDirectory(folder);
                // Up to here fileName is a bare name, so combining it with the folder gives the
                // full save path.
                fileName = Path.Combine(folder, fileName);
                globalWorkspace.SaveToFile(fileName);
            }

            /// <summary>
            /// Forwards to a static MainForm method, and the handler keeps no state of its own.
            /// </summary>
            internal void RunPrimaryTask()
            {
                MainForm.PreventSystemSleep();
            }

            internal void RunSecondaryTask()
            {
                MainForm.ReportGcDuration();
            }

            internal void ShowTriggerLevels()
            {
                // Passes a newly created form instance on each call.
                brameDor.Resources.UserControls.Sidebar.chartBacktest.Ⴀ<System.Windows.Forms.Control>(new brameDor.Forms.FrmNotifyFeatureTriggerLevels(), ';', 65);
            }

            internal void RunTertiaryTask()
            {
                MainForm.WaitForConnection();
            }
        }

        private sealed class ColorFilter
        {
            public string ExpectedKey;

            /// <summary>
            /// Matches when the name from GetThemeName equals ExpectedKey by ordinal string
            /// comparison. A null ExpectedKey matches only a null name.
            /// </summary>
            internal bool MatchesParameters(DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters)
            {
                return WelcomePanel.GetThemeName(ref parameters, '\u009D', 'Õ') == ExpectedKey;
            }
        }

        private sealed class ControlFocuser
        {
            public MainRibbonForm Target;

            internal void FocusTarget()
            {
                // Target must be assigned first. The helper runs on it before focus is requested.
                brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.Ⴍ<System.Windows.Forms.Control>(Target, 7, 17);
                Target.Focus();
            }
        }

        private sealed class PermissionGate
        {
            public string ActionName;

            internal void RunIfPermitted()
            {
                // Returns without loading anything when this permission check fails.
                if (!brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴍ(calneVo.UserPermissions.ShowRibbonWorkspace, 520, 'ȗ'))
                {
                    return;
                }
                // If no instance is found, the null-conditional call skips loading silently.
                MainRibbonForm.FindInstance()?.LoadPortfolios(ActionName);
            }
        }

        private sealed class FlagHolder
        {
            public calneVo.ThreadSafeBool Flag;

            internal void ResetFlag()
            {
                // Flag is copied into a local that is passed by reference, so any reassignment the
                // callee makes lands on the local and not on the field.
                calneVo.ThreadSafeBool flag = Flag;
                ThemeSettingsControl.SaveLastDateTimeUsed(ref flag, 882, 830);
            }
        }
    }
}
