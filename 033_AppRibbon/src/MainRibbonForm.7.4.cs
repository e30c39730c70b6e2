/*
 * Decides whether pending work may go ahead for the open ribbon forms, and creates a new form
 * instance. ProcessPendingActions walks FormRefCounts and aborts on the first form with a dirty
 * workspace. It then shows a three-option dialog, may save the workspace, and queues a refresh of
 * open forms on a ControlFactory. InitializeInstance builds a form, runs two calls on it and
 * stores it in Instance2.
 */
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Returns true only when the refresh was queued; every other path returns false.
		/// </summary>
		private static bool ProcessPendingActions()
		{
			foreach (KeyValuePair<MainRibbonForm, int> entry in FormRefCounts)
			{
				MainRibbonForm form = entry.Key;
				if (form == null)
				{
					continue;
				}
				// Forms for which either of these two checks returns true are skipped and never
				// tested for a dirty workspace.
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴃ<Control>(form, 251, '\u00C6'))
				{
					continue;
				}
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴀ<Control>(form, '\u039B', '\u03E3'))
				{
					continue;
				}
				// The first dirty form shows a message and ends the method with false, so later
				// forms are not checked.
				if (form.IsWorkspaceDirty())
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ႣႤ<string, string, IWin32Window>(brameDor.Resources.Forms.frmMain.ႼႰ(), brameDor.Resources.Forms.frmMain.ႼႨ(), true, null, 134, 238);
					return false;
				}
			}
			int choice = StrategyChartPanel.ShowDialog<string, string, string, string, string, IWin32Window>(brameDor.Resources.Forms.frmMain.ႥႰ(), brameDor.Resources.Forms.frmMain.ႥႭ(), new string[3]
			{
				brameDor.Resources.Forms.frmMain.ႥႨ(),
				brameDor.Resources.Forms.frmMain.ႥႠ(),
				brameDor.Resources.Forms.frmMain.ႥႳ()
			}, null, RibbonWatchlist.Ⴗ(1162288549, 4, null), RibbonWatchlist.Ⴗ(1162288546, 3, null), false, RibbonWatchlist.Ⴗ(1162288548, 5, null), 939, 937);
			// Results 102 and 2 end without a refresh, 100 saves the workspace before going on,
			// and any other result goes on without saving.
			if (choice == 102)
			{
				return false;
			}
			if (choice == 2)
			{
				return false;
			}
			if (choice == 100)
			{
				GlobalWorkspace.GetWorkspaceAndSaveToFile();
			}
			ControlFactory target = ControlFactory.ႥႠ(null) as ControlFactory;
			if (target == null)
			{
				return false;
			}
			// The same two checks used in the loop apply to the target, and either one returning
			// true aborts.
			if (RibbonIcebergStrategyFinder.Ⴃ<Control>(target, 753, '\u02CC'))
			{
				return false;
			}
			if (RibbonIcebergStrategyVolatilityCone.Ⴀ<Control>(target, '\u038D', '\u03F5'))
			{
				return false;
			}
			((Control)target).BeginInvoke(new MethodInvoker(ClickHandlers.Instance.RefreshOpenForms));
			// BeginInvoke only queues RefreshOpenForms on the target's thread, so true means
			// queued, not finished.
			return true;
		}

		private static void InitializeInstance()
		{
			MainRibbonForm form = new MainRibbonForm();
			brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.Ⴃ<Control>(form, '\u03C6', 947);
			StrategyChartPanel.BringControlToFront<Control>(form, 148, 255);
			// Instance2 is assigned only after both calls on the new form have run.
			Instance2 = form;
		}
	}
}
