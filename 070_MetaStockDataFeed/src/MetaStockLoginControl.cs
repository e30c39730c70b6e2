/*
 * A login panel for picking a MetaStock data folder: it scans the chosen folder through
 * PortfolioGroup, counts the stocks in all its portfolios and shows the count in the status label.
 * The constructor, the folder dialog and the Enter key each route a path into loadMStockData,
 * which records it in _selectedRoot. ValidateLoginParameters later rescans that folder and saves
 * it to settings only when the scan succeeds.
 */
using System;
using System.IO;
using System.Windows.Forms;
using torraNix;
using DataFeed;
using MetaStockDataFeed.My;

namespace MetaStockDataFeed
{
    public partial class MetaStockLoginControl : LoginControl
    {
        /// <summary>
        /// Assigned before the portfolio scan, so it can point at a folder whose scan threw; it
        /// stays null until a non-blank path is loaded.
        /// </summary>
        public DirectoryInfo _selectedRoot;

        public MetaStockLoginControl(string InitDir)
        {

            // Questa chiamata è richiesta dalla finestra di progettazione.
            InitializeComponent();
            // A null path becomes empty, so the text box is cleared and loadMStockData skips
            // scanning.
            if (InitDir == null)
            {
                InitDir = string.Empty;
            }

            GetStatusLabel().Text = string.Empty;
            inserisciPercorsoInLabel(InitDir, MaxLength);
            loadMStockData(InitDir);
        }

        private void loadMStockData(string newDir)
        {
            int totstock = 0;
            // The count is reset to zero first, so a blank path leaves the label showing 0.
            GetStatusLabel().Text = string.Format(My.Resources.MetaStockDataFeed.LocalizedString08(), 0);
            if (!string.IsNullOrWhiteSpace(newDir))
            {
                try
                {
                    _selectedRoot = new DirectoryInfo(newDir);
                    var group = new PortfolioGroup();
                    group.add(_selectedRoot.FullName, true, true);
                    // Stocks are counted across every portfolio; for example, portfolios holding 3
                    // and 4 stocks show 7.
                    foreach (var p in group.Portfolios)
                    {
                        foreach (var metafile in p.Stocks)
                            totstock += 1;
                    }

                    GetStatusLabel().Text = string.Format(My.Resources.MetaStockDataFeed.LocalizedString08(), totstock);
                }
                catch (Exception ex)
                {
                    // Any scan failure resets the label to 0 and reports the error text.
                    GetStatusLabel().Text = string.Format(My.Resources.MetaStockDataFeed.LocalizedString08(), 0);
                    MessageBox.Show("errore nella scelta del path" + ex.Message);
                }
            }
        }

        private void PicturerBox1_Click(object sender, EventArgs e)
        {
            if (GetFolderBrowserDialog().ShowDialog() == DialogResult.OK)
            {
                // The folder is loaded before its path is written to the text box; typed text
                // is read back when Enter is pressed in the text box.
                loadMStockData(GetFolderBrowserDialog().SelectedPath);
                inserisciPercorsoInLabel(GetFolderBrowserDialog().SelectedPath, MaxLength);
            }
        }

        public void inserisciPercorsoInLabel(string percorso, int lunghezzamax)
        {
            GetPathTextBox().Text = percorso;
        }

        public const int MaxLength = 15;

        private void MetaStockFolder_TextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The typed path is loaded, then continue is raised whether or not the scan
                // succeeded.
                loadMStockData(GetPathTextBox().Text);
                RaiseOnContinue();
            }

            if (e.KeyCode == Keys.Escape)
                RaiseOnCancel();
        }

        /// <summary>
        /// controlla se esiste effettivamente il path a metastock
        /// </summary>
        /// <returns></returns>
        public override bool ValidateLoginParameters()
        {
            bool ValidateLoginParametersRet = default;
            try
            {
                // A null _selectedRoot makes this throw, so validation returns false.
                object dirMS = new DirectoryInfo(_selectedRoot.FullName);
                int totstock = 0;
                var group = new PortfolioGroup();
                group.add(((DirectoryInfo)dirMS).FullName, true, true);
                foreach (var p in group.Portfolios)
                {
                    foreach (var metafile in p.Stocks)
                        totstock += 1;
                }

                // Reached only when the scan completes, so a failing folder is never saved.
                MySettings.Default.MetaStockFolder = ((DirectoryInfo)dirMS).FullName;
                MySettings.Default.Save();
                ValidateLoginParametersRet = true;
            }
            catch (Exception ex)
            {
                ValidateLoginParametersRet = false;
            }

            return ValidateLoginParametersRet;
        }
    }
}
