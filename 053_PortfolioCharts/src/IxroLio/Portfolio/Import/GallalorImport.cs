/*
 * Lets the user pick a CSV file, shows a progress form at 0 of 100, then runs
 * ImportContext.RunImport on a thread-pool task so this method returns without waiting.
 */
using beeUI;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace IxroLio.Portfolio.Import
{
    public static partial class GallalorImport
    {
        public static void ImportXLS()
        {
            ImportContext context = new ImportContext();
            context.SourceFolder = beeUI.frmMessageBox.OpenFile(CsvImport.GetSpecialFolderPath(Environment.SpecialFolder.Desktop, 'ϯ', 'Γ'), "Choose Gallalor sent via e-mail", ".csv", "IxroLio - Gallalor importer", "excel files (*.csv)|*.csv", "", MessageBoxIcon.Question, ButtonStyle.OkCancel, true, 0, false, false, true);
            // An empty or null path ends the import before any progress form is made.
            if (string.IsNullOrEmpty(context.SourceFolder))
            {
                return;
            }
            context.OutputFolder = string.Empty;
            context.ProgressForm = new beeUI.frmProgress(Resources.Import.GetResourceTextE(), false, null);
            context.ProgressForm.NotifyProgress(0, 100, Resources.Import.GetResourceTextC());
            context.ProgressForm.Show();
            // Started last, after the form is shown and set up.
            Task.Run(new Action(context.RunImport));
        }
    }
}
