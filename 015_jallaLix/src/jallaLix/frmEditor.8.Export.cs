// The script export of frmEditor, moved here from frmEditor.8.cs unchanged: it opens the beeImportExport
// Exporter form.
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
    public partial class frmEditor
    {
		private void OpenExporter(object sender, EventArgs e)
		{
			new beeImportExport.Exporter(ctlIndicatorOutput.GetUserEmail(34, 'L'), brameDorFolders.functionFolder, brameDorFolders.conditionsFolder,
				brameDorFolders.expertFolder, brameDorFolders.strategyFolder, brameDorFolders.indicatorFolder, brameDorFolders.exportedFolder, string.Empty).Show();
		}

		private void ExportScripts(object sender, EventArgs e)
		{
			// Without an open editor there is nothing to export.
			if (activeEditor == null)
				return;

			var functions = new List<string>();
			string expertName = string.Empty;
			ScriptBase expert = null;

			// On failure a message is shown and no exporter opens.
			if (!activeEditor.GetExportThisData(out expert, out expertName, out functions))
			{
				beeDialogs.ShowTaskMessage(Resources.Editors.frmEditor.GetStatusLabel(), Resources.Editors.frmEditor.GetSaveDialogTitle(), true, null);
				return;
			}

			// Each returned function entry is rewritten in place before being passed to the
			// exporter.
			if (functions != null)
			{
				for (int i = 0; i < functions.Count; i++)
				{
					functions[i] = Resources.Editors.ctlEditorFunction.ConcatReplaceText(brameDorFolders.functionFolder, functions[i], "", 264, 328);
				}
			}

			new beeImportExport.Exporter(ctlIndicatorOutput.GetUserEmail(566, 'ɘ'), brameDorFolders.functionFolder, brameDorFolders.conditionsFolder,
				brameDorFolders.expertFolder, brameDorFolders.strategyFolder, brameDorFolders.indicatorFolder, brameDorFolders.exportedFolder,
				string.Empty, expert, expertName, functions, beeUserFunctionManager.UserFunctionManager.Instance).Show();
		}
    }
}
