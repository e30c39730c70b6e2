using System.Windows.Forms;

namespace beeUI
{
    /// <summary>
    /// File choosers the other parts call (053 ctlIxroLioPortfolio, 056 StrategyPanel3, 060
    /// ctlStrategyMixedLegs) with a title, a start folder and a filter; not in the source.
    /// </summary>
    public static partial class beeDialogs
    {
        /// <summary>Returns the chosen existing file, or "" when the user cancels.</summary>
        public static string ShowOpenFileDialog(string title, string initialDirectory, string filter)
        {
            using (var dlg = new OpenFileDialog { Title = title, InitialDirectory = initialDirectory, Filter = filter, CheckFileExists = true })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
        }

        /// <summary>Returns the file name to write, or "" when the user cancels.</summary>
        public static string ShowSaveFileDialog(string title, string initialDirectory, string filter)
        {
            using (var dlg = new SaveFileDialog { Title = title, InitialDirectory = initialDirectory, Filter = filter, OverwritePrompt = true })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
        }
    }
}
