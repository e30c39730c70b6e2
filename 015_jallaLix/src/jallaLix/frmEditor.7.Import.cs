// The script import of frmEditor, moved here from frmEditor.EditHandlers.cs unchanged: it opens the beeImportExport
// Importer form, which 018 does not hold (its Importer class is the decoder holder), so it stays out of the build.
using DevComponents.DotNetBar;
using IndicatorSerialization;
using beeScripts;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using beeImportExport;
using beeUI;

namespace jallaLix
{
    public partial class frmEditor
    {
        private void ImportScript(object a, EventArgs e)
        {
            this.openFileDialog.InitialDirectory = brameDorFolders.exportedFolder;
            // The dialog instance is reused, so the previous file name is cleared to avoid
            // preselecting it.
            this.openFileDialog.FileName = string.Empty;
            this.openFileDialog.Filter = string.Format(LookupException.LookupString(1351681853, 2, null), jallaLix.Resources.Editors.frmEditor.GetFormTitle());
            this.openFileDialog.Title = jallaLix.Resources.Editors.frmEditor.GetButtonCaption();

            this.openFileDialog.Multiselect = false;
            if (this.openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            var fileName = this.openFileDialog.FileName;


            // The returned value is the password the imported file requires. A null or empty
            // result means the file is imported with no prompt.
            var result = jallaLix.Resources.Indicators.ScriptedIndicator.ResolveFileOrDirectory(fileName, 'ɋ', 'Ȣ') as string;

            if (!string.IsNullOrEmpty(result))
            {
                //Verifico se la password corrisponde alla password stabilita dall'utente
                using (var frmPassword = new frmScriptPassword())
                {
                    if (frmPassword.ShowDialog() != DialogResult.OK)
                        return;

                    // The comparison is exact and case-sensitive. A cancelled password dialog also
                    // stops the import.
                    if (frmPassword.Password != result)
                    {
                        //Mostra errore
                        beeDialogs.ShowTaskMessage(jallaLix.Resources.Editors.Common.LookupText(), jallaLix.Resources.Editors.Common.LookupLabel(), true, null);
                        return;
                    }
                }
            }

            // The path is read from the dialog again, which still holds the same value as
            // fileName.
            var importer = new Importer(
            UserInfo.EMail,
            brameDorFolders.functionFolder,
            brameDorFolders.conditionsFolder,
            brameDorFolders.expertFolder,
            brameDorFolders.strategyFolder,
            brameDorFolders.indicatorFolder,
            this.openFileDialog.FileName);
            importer.Show();
            //Sospende aggiornamento automatico
            importer.ImportInitiated += DisableDirectoryWatchers;
            //Alla fine dell'importazione avvia di nuovo l'aggiornamento automatico
            importer.ImportCompleted += InitializeEditor;
        }
    }
}
