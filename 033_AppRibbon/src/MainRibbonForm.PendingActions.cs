#region Using Directives

// Standard
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;

// DevComponents
using DevComponents.DotNetBar;

using brameDor;

#endregion

namespace App.Ribbon
{
	/// <summary>
	/// Main ribbon window
	/// </summary>
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		#region Instance Methods (2)

		/// <summary>
		/// Checks the open windows for unsaved changes, asks whether to save the workspace
		/// and refreshes the main form
		/// </summary>
		private static bool ProcessPendingActions()
		{
			// Walks every entry of InstanceCounts in turn; the first form that passes all the
			// checks below and reports unsaved changes ends the whole method, so later entries are
			// never examined.
			foreach (KeyValuePair<MainRibbonForm, int> e in InstanceCounts)
			{
				// Null keys are skipped so HasUnsavedChanges is never called on them.
				if (null == e.Key)
				{
					continue;
				}

				// If either of these two checks returns true, the form is skipped before
				// HasUnsavedChanges is consulted.
				if (TradingSettingsPanel.IsControlReady<Control>(e.Key, 785, 780))
				{
					continue;
				}

				if (TradingSettingsPanel.IsControlReady<Control>(e.Key, 746, 758))
				{
					continue;
				}

				if (!e.Key.HasUnsavedChanges())
				{
					continue;
				}

				// After this dialog the method returns false, so the workspace prompt and the
				// refresh are never reached.
				brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(brameDor.Resources.Forms.frmMain.LocalizedText12(), brameDor.Resources.Forms.frmMain.LocalizedText11(), true, null, 'Ʒ', 'Ɛ');
				return false;
			}

			// Reached only when no form reported unsaved changes; the integer this dialog returns
			// decides the branch below.
			int result = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.RunTaskDialog<string, string, IWin32Window, string, string, string>(
				brameDor.Resources.Forms.frmMain.LocalizedText06(),
				brameDor.Resources.Forms.frmMain.LocalizedText04(),
				new string[] { brameDor.Resources.Forms.frmMain.LocalizedText05(), brameDor.Resources.Forms.frmMain.LocalizedText02(), brameDor.Resources.Forms.frmMain.LocalizedText01() },
				null,
				brameDor.frmCalcoliRapidi.ႣႰ(7, 1569610250, 31),
				brameDor.frmCalcoliRapidi.ႣႰ(1, 1569610252, 31),
				false,
				brameDor.frmCalcoliRapidi.ႣႰ(5, 1569610248, 31),
				371,
				350);

			// Codes 102 and 2 both return false; 100 saves the workspace and continues; any other
			// code continues without saving.
			switch (result)
			{
				case 102:
				return false;

				case 2:
				return false;

				case 100:
				brameDor.GlobalWorkspace.GetWorkspaceAndSaveToFile();
				break;
			}

			// Without a main form the refresh cannot be queued, so the method reports false.
			MainForm mainForm = MainForm.ႨႠ(null) as MainForm;
			if (null == mainForm)
			{
				return false;
			}

			// Either check returning true also ends with false, skipping the refresh.
			if (TradingSettingsPanel.IsControlReady<Control>(mainForm, 8, 21))
			{
				return false;
			}

			if (TradingSettingsPanel.IsControlReady<Control>(mainForm, 931, 959))
			{
				return false;
			}

			// BeginInvoke queues the refresh on the main form's thread and does not wait, so true
			// means the refresh was scheduled, not that it finished.
			mainForm.BeginInvoke(new MethodInvoker(EventHandlers.Shared.RefreshOpenForms));
			return true;
		}

		/// <summary>
		/// Creates the main window instance
		/// </summary>
		private static void EnsureInstance()
		{
			MainRibbonForm ႨႨ = new MainRibbonForm();
			if (null == ႨႨ)
			{
				return;
			}

			brameDor.Resources.Forms.Ribbon.RibbonChart.ShowControl<Control>(ႨႨ, 'ū', 319);
			brameDor.frmAbout.PrepareControl<Control>(ႨႨ, 650, 689);
			// Instance is assigned only after both preceding calls return; if either throws,
			// Instance keeps its previous value.
			Instance = ႨႨ;
		}

		#endregion
	}
}
