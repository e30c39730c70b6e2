/*
 * Loads and saves three kinds of files for the scanner control: symbol watchlists, alert lists and
 * whole scan setups. Each method sets up a file dialog (Columns.OpenDialog for loading,
 * exportDialog for saving), makes sure the start folder exists, and stops quietly if the user
 * cancels. The symbol and scan loaders read the file with the type's LoadFromFile and pass its
 * data feed names to DataManager.CheckAllDataFeedsConnected. If that check succeeds, they fill in
 * blank data feeds and hand the data to ApplySelections or SetWorkspaceData. The save methods take
 * the control's current content before the dialog opens. Watchlists live in symbolsFolder; alert
 * and scan files live in scannerFolder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using beeUI;
using zalneBex;
using calneVo;

using DataFeed;
using PrinoTec;
using PrinoTec.EasyScript;

namespace garraTra
{
    public partial class ctlScanner : UserControl
    {
        public void LoadSymbolList(  )
        {
            // Columns.OpenDialog is shared by all three load methods, so clearing FileName stops
            // the path from an earlier pick from being offered again.
            Columns.OpenDialog.FileName = "";

            // The filter string alternates a description and a pattern, which gives the user two
            // choices: .json or .txt.
            Columns.OpenDialog.Filter = "(*.json) |*.json|" + "(*.txt) |*.txt";

            Columns.OpenDialog.DefaultExt = Resources.CommonWatchlistScanner.DecodeString(null, 7, null, 1845014901);

            Columns.OpenDialog.Title = Resources.CommonWatchlistScanner.GetMessageFour();

            object scannerFolder = calneVo.brameDorFolders.symbolsFolder;

            // CreateDirectory does nothing when the folder already exists; it only ensures
            // InitialDirectory points at a real folder.
            Directory.CreateDirectory((string) scannerFolder);

            Columns.OpenDialog.InitialDirectory = (string) scannerFolder;

            if (Columns.OpenDialog.ShowDialog() != DialogResult.OK)
                return;

            zalneBex.Logger.Main.InfoFormat(Resources.CommonWatchlistScanner.GetMessageThree(),
                Path.GetFileName(Columns.OpenDialog.FileName));

            // If the chosen path is not on disk, the method returns without any message, even
            // though the file name was already logged above.
            if (!File.Exists(Columns.OpenDialog.FileName))
                return;

            try
            {
                object list = ChartSelectionList.LoadFromFile(Columns.OpenDialog.FileName);

                if (list == null)
                {
                    return;
                }

                // These feed names serve twice: for the connection check and, joined with commas,
                // in the error text.
                List<String> allDataFeeds = (list as ChartSelectionList).GetDataFeedNames();

                // On a failed check the method returns before anything in the control changes.
                if (!DataManager.CheckAllDataFeedsConnected(allDataFeeds))
                {
                    string text = string.Format(Resources.CommonWatchlistScanner.GetMessageNine(),
                        allDataFeeds.StringListJoin(","), ctlForexPair.GetDataPath('ƈ', 419));

                    beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetMessageTen(), text);

                    return;
                }

                List<ChartSelection> charts = new List<ChartSelection>();

                // A selection with no feed of its own takes the list-level DataFeedName. For
                // example, a blank entry in a list whose DataFeedName is "A" becomes "A".
                // Selections is then replaced by a list of the same items in the same order.
                foreach (ChartSelection selection in (list as ChartSelectionList).Selections)
                {
                    if (string.IsNullOrEmpty(selection.SymbolSelection.DataFeed))
                    {
                        selection.SymbolSelection.DataFeed = (list as ChartSelectionList).DataFeedName;
                    }

                    charts.Add(selection);
                }

                (list as ChartSelectionList).Selections = charts;

                // ApplySelections is reached only after the feed check has passed and every blank
                // feed has been filled.
                ApplySelections(list as ChartSelectionList);

                zalneBex.Logger.Main.InfoFormat(Resources.CommonWatchlistScanner.GetMessageSeven(),
                    (list as ChartSelectionList).Selections.Count);
            }
            catch (Exception ex)
            {
                // Any exception from reading, checking or applying ends up here and is both logged
                // and shown as one generic error dialog.
                zalneBex.Logger.Main.Error(ex);

                beeDialogs.ShowTaskError("Loading watchlist", "Loading watchlist failed.");
            }

        }

        public void SaveSymbolList(  )
        {
            // Selections are read before the dialog opens, so the file holds the control's state
            // at the moment of the call, whatever happens while the dialog is up.
            object charts = new ChartSelectionList() { Selections = ReadSelections() };

            exportDialog.FileName = "";

            exportDialog.Filter = "(*.json) |*.json|" + "(*.txt) |*.txt";

            exportDialog.DefaultExt = Resources.CommonWatchlistScanner.DecodeString(null, 3, null, 1845014897);

            exportDialog.Title = Resources.CommonWatchlistScanner.GetMessageFive();

            object scannerFolder = calneVo.brameDorFolders.symbolsFolder;

            Directory.CreateDirectory((string) scannerFolder);

            exportDialog.InitialDirectory = (string) scannerFolder;

            if (exportDialog.ShowDialog() != DialogResult.OK)
                return;

            // When SaveToFile returns false, the method leaves without logging; the success
            // message is written only after a true result.
            if ((charts as ChartSelectionList).SaveToFile(exportDialog.FileName) == false)
                return;

            zalneBex.Logger.Main.InfoFormat(Resources.CommonWatchlistScanner.GetMessageEight(),
                Path.GetFileName(exportDialog.FileName));
        }

        public void LoadAlertList(  )
        {
            Columns.OpenDialog.FileName = "";

            Columns.OpenDialog.Filter = "(*.easyalerts) |*.easyalerts|" + "(*.txt) |*.txt";

            Columns.OpenDialog.DefaultExt = Resources.CommonWatchlistScanner.DecodeString(null, 7, null, 1845014662);

            Columns.OpenDialog.Title = Resources.ctlScanner.LocalizedText06;

            object scannerFolder = calneVo.brameDorFolders.scannerFolder;

            Directory.CreateDirectory((string) scannerFolder);

            Columns.OpenDialog.InitialDirectory = (string) scannerFolder;

            if (Columns.OpenDialog.ShowDialog() != DialogResult.OK)
                return;

            if (!File.Exists(Columns.OpenDialog.FileName))
                return;

            try
            {
                // Because of the type test, a null or unexpected result from LoadFromFile is
                // dropped with no feedback.
                object list = AlertIdentificationList.LoadFromFile(Columns.OpenDialog.FileName);

                if (list is AlertIdentificationList)
                {
                    ApplyAlerts(list as AlertIdentificationList);
                }
            }
            catch (Exception ex)
            {
                // Unlike the symbol list loader, failures here are only logged, with no dialog for
                // the user.
                zalneBex.Logger.Main.Error(ex);
            }
        }

        public void SaveAlertList(  )
        {
            // The alert list is built from the control's current alerts before the dialog is
            // shown.
            AlertIdentificationList list = new AlertIdentificationList(
                    ReadAlertIdentifications()
                );

            exportDialog.FileName = "";

            exportDialog.Filter = "(*.easyalerts) |*.easyalerts|" + "(*.txt) |*.txt";

            exportDialog.DefaultExt = Resources.CommonWatchlistScanner.DecodeString(null, 1, null, 1845014656);

            exportDialog.Title = Resources.ctlScanner.LocalizedText15;

            object scannerFolder = calneVo.brameDorFolders.scannerFolder;

            Directory.CreateDirectory((string) scannerFolder);

            exportDialog.InitialDirectory = (string) scannerFolder;

            if (exportDialog.ShowDialog() != DialogResult.OK)
                return;

            list.SaveToFile(exportDialog.FileName);
        }

        /// <summary>
        /// Returns true only when the scan was read, its feeds are connected and it was applied.
        /// showErrors=false hides only the feed-connection dialog, not the dialog shown after an
        /// exception.
        /// </summary>
        public bool LoadStockScanner( bool showErrors = true )
        {
            Columns.OpenDialog.FileName = "";

            Columns.OpenDialog.Filter = "(*.scan) |*.scan|" + "(*.txt) |*.txt";

            Columns.OpenDialog.DefaultExt = Resources.CommonWatchlistScanner.DecodeString(null, 7, null, 1845014677);

            Columns.OpenDialog.Title = Resources.ctlScanner.LocalizedText08;

            object scannerFolder = calneVo.brameDorFolders.scannerFolder;

            Directory.CreateDirectory((string) scannerFolder);

            Columns.OpenDialog.InitialDirectory = (string) scannerFolder;

            if (Columns.OpenDialog.ShowDialog() != DialogResult.OK)
                return false;

            zalneBex.Logger.Main.InfoFormat(Resources.ctlScanner.LocalizedText07,
                Path.GetFileName(Columns.OpenDialog.FileName));

            if (!File.Exists(Columns.OpenDialog.FileName))
                return false;
            
            try
            {
                object scan = StockScannerData.LoadFromFile(Columns.OpenDialog.FileName);

                if (scan == null)
                {
                    return false;
                }

                List<String> allDataFeeds = (scan as StockScannerData).symbols.GetDataFeedNames();

                if (!DataManager.CheckAllDataFeedsConnected(allDataFeeds))
                {
                    if (showErrors == true)
                    {
                        string text = string.Format(Resources.ctlScanner.LocalizedText20,
                            allDataFeeds.StringListJoin(","), ctlForexPair.GetDataPath('̹', 786));

                        beeDialogs.ShowTaskError(Resources.ctlScanner.LocalizedText21, text);
                    }

                    return false;
                }

                // With no feed names nothing is filled in. Otherwise blank feeds take the first
                // name: with feeds ["A","B"], a blank entry becomes "A". The change is made on the
                // selection objects inside scan, so SetWorkspaceData sees it.
                if (allDataFeeds.Count > 0)
                {
                    List<ChartSelection> charts = new List<ChartSelection>();

                    foreach (ChartSelection selection in (scan as StockScannerData).symbols.Selections)
                    {
                        if (string.IsNullOrEmpty(selection.SymbolSelection.DataFeed))
                        {
                            selection.SymbolSelection.DataFeed = allDataFeeds[0];
                        }

                        charts.Add(selection);
                    }
                }

                SetWorkspaceData(scan as StockScannerData);
                
                // The control is renamed after the file without its extension, for example
                // "Momentum.scan" gives "Momentum".
                this.UpdateName(Path.GetFileNameWithoutExtension(Columns.OpenDialog.FileName));

                zalneBex.Logger.Main.InfoFormat("Loaded {0} symbols, and {1} alerts",
                    (scan as StockScannerData).symbols.Selections.Count, (scan as StockScannerData).alerts.Count);

                return true;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);

                beeDialogs.ShowTaskError("Loading watchlist", "Loading watchlist failed.");
            }

            // Only reached after an exception has been logged and reported.
            return false;
        }
    }
}
