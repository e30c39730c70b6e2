/*
 * Handles the editor form's menu and ribbon events. On startup it rescans user functions, rebuilds
 * autocomplete, reloads alerts, experts and signals, raises their change notifications and then
 * turns on the folder watchers. Both export handlers open an Exporter built from the shared folder
 * settings; ExportScripts first asks the active editor for its expert and functions. The tab
 * handlers act on the ribbon host's selected dock container item.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using FastColoredTextBoxNS;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevComponents.Editors.DateTimeAdv;
using beeDictionary;
using calneVo;
using beeScripts;
using beeUI;

namespace jallaLix
{
	public partial class frmEditor : RibbonForm
	{
		#region Events

		private void InitializeEditor(object sender, EventArgs e)
		{
			// The wait cursor stays up while the function lists reload and is put back to the
			// default near the end of this method.
			this.Cursor = Cursors.WaitCursor;
			this.Refresh();
			this.Refresh();
			beeUserFunctionManager.UserFunctionManager.Instance.ReScanFunctions();

			OnRegenerateAutocomplete(this);
			EditorFileList.ReloadAlerts();
			EditorUtils.RaiseAlertsChanged();
			EditorFileList.ReloadExperts();
			EditorUtils.RaiseExpertsChanged();
			EditorFileList.ReloadSignals();
			EditorUtils.RaiseSignalsChanged();
			EditorUtils.RaiseIndicatorsChanged();

			// The watchers are enabled only after the initial reloads and notifications have run.
			EditorUtils.functionDirWatcher.EnableRaisingEvents = true;
			EditorUtils.alertDirWatcher.EnableRaisingEvents = true;
			EditorUtils.expertDirWatcher.EnableRaisingEvents = true;
			EditorUtils.signalDirWatcher.EnableRaisingEvents = true;
			EditorUtils.indicatorDirWatcher.EnableRaisingEvents = true;
			this.Cursor = Cursors.Default;
			Invalidate();
			Update();

			// This message appears only after the cursor is reset and the form is repainted.
			beeDialogs.ShowTaskMessage(Resources.Editors.frmEditor.GetWarningMessage(), Resources.Editors.frmEditor.GetPromptText(), true, null);
		}

		private void OpenExporter(object sender, EventArgs e)
		{
			new beeImportExport.Exporter(ctlIndicatorOutput.GetUserEmail(34, 'L'), brameDorFolders.functionFolder, brameDorFolders.conditionsFolder,
				brameDorFolders.expertFolder, brameDorFolders.strategyFolder, brameDorFolders.indicatorFolder, brameDorFolders.exportedFolder, string.Empty).Show();
		}

		private void ExportScripts(object sender, EventArgs e)
		{
			if (activeEditor == null)
				return;

			var functions = new List<string>();
			string expertName = string.Empty;
			ScriptBase expert = null;

			// If the active editor cannot supply the export data, a message is shown and no
			// exporter opens.
			if (!activeEditor.GetExportThisData(out expert, out expertName, out functions))
			{
				beeDialogs.ShowTaskMessage(Resources.Editors.frmEditor.GetStatusLabel(), Resources.Editors.frmEditor.GetSaveDialogTitle(), true, null);
				return;
			}

			// The list can come back null, and in that case it goes to the Exporter unchanged.
			if (functions != null)
			{
				for (int i = 0; i < functions.Count; i++)
				{
					// Each entry is overwritten in place with the result computed from the
					// function folder.
					functions[i] = Resources.Editors.ctlEditorFunction.ConcatReplaceText(brameDorFolders.functionFolder, functions[i], "", 264, 328);
				}
			}

			new beeImportExport.Exporter(ctlIndicatorOutput.GetUserEmail(566, 'ɘ'), brameDorFolders.functionFolder, brameDorFolders.conditionsFolder,
				brameDorFolders.expertFolder, brameDorFolders.strategyFolder, brameDorFolders.indicatorFolder, brameDorFolders.exportedFolder,
				string.Empty, expert, expertName, functions, beeUserFunctionManager.UserFunctionManager.Instance).Show();
		}

		private void OnRefreshClick(object sender, EventArgs e)
		{
			CloseDockItems();
		}

		private void CloseDockedTab(object sender, EventArgs e)
		{
			var output = context.ribbonBarHost.SelectedDockContainerItem;
			// The check is false for null, so with nothing selected no tab is closed.
			if (output is DockContainerItem)
			{
				context.ribbonBarHost.CloseDockTab((DockContainerItem)output);
			}
		}

		private void CloseMatchingDockTabs(object sender, EventArgs e)
		{
			var output = context.ribbonBarHost.SelectedDockContainerItem;
			if (!(output is DockContainerItem))
				return;

			// This selects every non-null dock item except the selected one, and the list is built
			// before any tab is closed.
			var dockContainers = GetDockItems().Where(dock => dock != null && dock != output).ToList();
			foreach (var item in dockContainers)
				context.ribbonBarHost.CloseDockTab(item);
		}
		#endregion
	}
}
