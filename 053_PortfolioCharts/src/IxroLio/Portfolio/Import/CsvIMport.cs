/*
 * Starts a Bloomberg import from a file on the desktop by running an external converter in the
 * background, then passes the converter's text output to ImportBloombergData. ImportExcelBloomberg
 * resolves the input path, asks the user for a mode with a SelectionDialog, shows a progress form
 * and hands all three to an ImportJob whose Run executes on a thread-pool task. Run writes the
 * converter output to a uniquely named temporary file and schedules its deletion through
 * TempFileCleanup. Separate helpers fetch and deserialize Bloomberg data as JSON and find
 * underlyings whose rows disagree on a parsed value.
 */
namespace IxroLio.Portfolio.Import
{
    using galdaLio.BloombergImport;

    using IxroLio.Portfolio.Resources.Controls;
    using IxroLio.Portfolio.Views;

    using Newtonsoft.Json;

    using PortfolioCharts;
    using ImportMode = PortfolioCharts.SimulationMode;

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public static partial class CsvImport
    {
        /// <summary>
        /// Avvia l'importazione del file Bloomberg presente sul desktop tramite il convertitore esterno
        /// </summary>
        public static void ImportExcelBloomberg()
        {
            var job = new ImportJob();
            // The desktop folder is the middle segment of a three-part Path.Combine, so the
            // resolved file sits in or below it depending on the decoded segments.
            job.filePath = Path.Combine(Simulation.DecodeText(24, 692730615, null, 5), Environment.GetFolderPath(Environment.SpecialFolder.Desktop), ItemPickerForm.LookUpString(null, 1379919055, null, 2));
            // A missing or empty path ends the import silently, with no dialog or progress form
            // shown yet.
            if (string.IsNullOrEmpty(job.filePath)) { return; }
            if (!File.Exists(job.filePath)) { return; }

            // Standard is only the default; it is replaced by the dialog's choice, and cancelling
            // the dialog abandons the import.
            job.status = ImportMode.Standard;
            using (var dialog = new SelectionDialog())
            {
                if (dialog.ShowDialog() != DialogResult.OK) { return; }
                job.status = dialog.ReadSelectedMode;
            }

            // The progress form is created and shown on the calling thread before the job starts,
            // so it is visible while the converter runs; Run closes it when finished.
            job.progressForm = new beeUI.frmProgress(IxroLio.Portfolio.Resources.Import.GetResourceTextE(), false, null);
            job.progressForm.NotifyProgress(0, 100, IxroLio.Portfolio.Resources.Import.GetResourceTextC());
            job.progressForm.Show();
            // Run executes on the thread pool, so this method returns at once while conversion and
            // import continue in the background.
            Task.Run(new Action(job.Run));
        }

        /// <summary>
        /// Recupera i dati Bloomberg e li deserializza
        /// </summary>
        private static DbBloombergData _ImportExcelBloomberg()
        {
            // Each failure path below shows its own error and returns null, so callers must treat
            // null as "no data".
            DbBloombergData response = null;

            string result = null;
            Exception e = null;

            try
            {
                // TryGetResponse fills result and e by reference; a false return means the request
                // itself failed, whatever result holds.
                if (!RenameStrategyForm.TryGetResponse<string, string, string>(ctlViewHistoryMesh.ResolveCachedText(0, 1365470366, typeof(ImportHelper)), ref result, ref e, 2d, 0d, ItemPickerForm.LookUpString(null, 1379919054, null, 3), ItemPickerForm.LookUpString(null, 1379919051, null, 6), 'ʪ', 688))
                {
                    ChartSettingsHelper.ShowErrorForm<string, IWin32Window, string>(HedgeSettingsPanel.DecryptString(1272593618, 3, typeof(ChartZoomPanel.ItemId)), PortfolioWorkspaceControl.LookupString(2016742141, 0, null, 'm'), true, null, 88, 62);
                    return null;
                }

                if (string.IsNullOrEmpty(result))
                {
                    ChartSettingsHelper.ShowErrorForm<string, IWin32Window, string>(HedgeSettingsPanel.DecryptString(1272593619, 2, typeof(PayoffSettingsPanel)), ImportHelper.DecodeText(840860097, 7, null, typeof(PortfolioGridControl)), true, null, 511, 409);
                    return null;
                }

                // The text must pass this check against a second decoded string before it is
                // parsed; otherwise a separate error is shown.
                if (!ctlCashFlowByExpiryHistogram.IsTextDifferentOrStartsWith<string, string>(result, Simulation.DecodeText(26, 692731307, null, 1), 807, 871))
                {
                    ChartSettingsHelper.ShowErrorForm<string, IWin32Window, string>(HedgeSettingsPanel.DecryptString(1272593622, 7, typeof(ChartZoomPanel.Selectors)), ctlViewHistoryMesh.ResolveCachedText(5, 1365470290, typeof(HistogramSettingsView)), true, null, 115, 21);
                    return null;
                }

                //check the result
                try { response = JsonConvert.DeserializeObject<DbBloombergData>(result); }
                catch (Exception xc) { response = null; zalneBex.Logger.Iceberg.Error(xc); }

                // Null covers both a deserialization exception, already logged above, and JSON
                // that parses to null.
                if (response == null)
                {
                    ChartSettingsHelper.ShowErrorForm<string, IWin32Window, string>(HedgeSettingsPanel.DecryptString(1272593616, 1, typeof(PayoffChartControl)), Simulation.DecodeText(4, 692731301, null, 8), true, null, 961, 935);
                    return null;
                }

                return response;
            }
            catch (Exception xc)
            {
                // Any unexpected exception is logged and reported in a task error dialog instead
                // of reaching the caller.
                zalneBex.Logger.Iceberg.Error(xc);
                beeUI.beeDialogs.ShowTaskError(HedgeSettingsPanel.DecryptString(1272593621, 4, typeof(GallalorImportPhysical)), Simulation.DecodeText(21, 692731307, null, 6), true, null);
                return null;
            }
        }

        /// <summary>
        /// Returns true when every underlying's rows give the same parsed value, and false
        /// otherwise, with the offending keys in missing. missing is assigned first so the out
        /// parameter is valid even when wholedata is null, which counts as success with an empty
        /// set.
        /// </summary>
        private static bool TryGetMissingTicker(ref SortedDictionary<string, List<string[]>> wholedata, ref List<string> tickerlist, out HashSet<string> missing)
        {
            //initialize the returnable value
            missing = new HashSet<string>();
            if (wholedata is null) return true;

            var result = true;
            foreach (var underlying in wholedata)
            {
                // Null row lists are skipped, so those underlyings are never reported as missing.
                if (underlying.Value == null) continue;

                //for the key
                var s = String.Empty;

                //ciclo sull'elemento
                foreach (var col in underlying.Value)
                {
                    // Because col is already typed string[], this test only filters out null rows;
                    // rows with no elements are skipped next.
                    if (!(col is string[])) continue;
                    if (col.Length < 1) continue;

                    var row = col;
                    // ParseString takes the row and the ticker list by reference, so it may
                    // replace either for the rest of the loop.
                    var secondarycol = SecurityImporterBase.ParseString(ref row, ref tickerlist, CorrelationPartControl.ResolveText(31, null, 5, 659709483), Simulation.DecodeText(13, 692731149, null, 5));

                    if (string.IsNullOrEmpty(secondarycol)) continue;
                    // The first non-empty value becomes the reference for this underlying; it is
                    // then checked against itself before any later rows are compared with it.
                    if (string.IsNullOrEmpty(s)) s = secondarycol;

                    if (ctlCashFlowByExpiryHistogram.IsTextDifferentOrStartsWith<string, string>(secondarycol, s, 87, 104))
                    {
                        missing.Add(underlying.Key);
                        result = false;
                        // Breaking after the first mismatch adds each key to missing at most once
                        // and skips that underlying's remaining rows.
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Carries the source path, progress form and chosen mode from ImportExcelBloomberg into
        /// the background Run call; all three are set before Run starts.
        /// </summary>
        private sealed class ImportJob
        {
            public string filePath;
            public beeUI.frmProgress progressForm;
            public ImportMode status;

            internal void Run()
            {
                var cleanup = new TempFileCleanup();
                // The converter executable is looked up relative to the entry assembly's folder,
                // not the current working directory.
                var converterPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), ImportHelper.DecodeText(840861491, 5, null, typeof(CashFlowChartControl)), HedgeHistoryPanel.DecodeString(null, 5, 1728778751, '\u0010'));
                if (!File.Exists(converterPath))
                {
                    ChartSettingsHelper.ShowErrorForm<string, IWin32Window, string>(HedgeSettingsPanel.DecryptString(1272593625, 8, typeof(ImportMode)), PortfolioWorkspaceControl.LookupStringB('\u0095', 1, 864653181), true, null, 150, 240);
                    return;
                }

                cleanup.FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), CorrelationPartControl.ResolveText(26, null, 0, 659709420), Simulation.DecodeText(17, 692730138, null, 0));
                // CreateDirectory does nothing if the folder already exists, so repeated imports
                // share this folder.
                Directory.CreateDirectory(cleanup.FilePath);
                Guid id = Guid.NewGuid();
                // A new GUID in the file name gives each run its own output file, so concurrent or
                // repeated imports do not overwrite each other.
                cleanup.FilePath = Path.Combine(cleanup.FilePath, string.Format(HedgeSettingsPanel.DecryptString(1272593608, 1, typeof(ItemPickerForm)), id.ToString(HedgeSettingsPanel.DecryptString(1272594073, 6, typeof(PortfolioChartControl3.DelegateCache)))));

                try
                {
                    try
                    {
                        // A failed delete of a leftover file is ignored; the existence check after
                        // the converter exits decides whether output was produced.
                        if (File.Exists(cleanup.FilePath)) File.Delete(cleanup.FilePath);
                    }
                    catch
                    {
                    }

                    var arguments = string.Format(PortfolioWorkspaceControl.LookupStringB('F', 3, 864652520), filePath, cleanup.FilePath);
                    var process = Process.Start(converterPath, arguments);
                    // WaitForExit takes milliseconds, so the converter has 10 seconds. If
                    // Process.Start returned null, no wait happens and the output-file check
                    // decides the result.
                    if (process != null && !process.WaitForExit(10000))
                    {
                        ChartSettingsHelper.ShowErrorForm<string, IWin32Window, string>(HedgeSettingsPanel.DecryptString(1272593617, 0, typeof(ExposureChartControl.ClosureScope)), HedgeHistoryPanel.DecodeString(null, 2, 1728778734, '¢'), true, null, 335, 297);
                        return;
                    }

                    if (!File.Exists(cleanup.FilePath))
                    {
                        beeUI.beeDialogs.ShowTaskError(HedgeSettingsPanel.DecryptString(1272593622, 7, typeof(PortfolioChartPanel.ButtonChoice)), PortfolioRecord.DecodeString(null, 0, 491054846, 'Õ'), true, null);
                        return;
                    }

                    string content = File.ReadAllText(cleanup.FilePath);
                    // The converted text is handed over with the original input path, the progress
                    // form and the user's mode, and the import itself runs on this background
                    // thread.
                    CsvImport.ImportBloombergData(ref content, filePath, progressForm, status);
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                }
                finally
                {
                    // Deletion is deferred through DelayedActions rather than done immediately,
                    // and is scheduled whether or not the import succeeded.
                    calneVo.DelayedActions.AddAction(10000, new Action(cleanup.DeleteFile));
                    progressForm?.Close();
                }
            }
        }

        internal sealed class TempFileCleanup
        {
            /// <summary>
            /// Set by ImportJob.Run to the temporary output file path before the converter runs.
            /// </summary>
            public string FilePath;

            internal void DeleteFile()
            {
                // File.Exists returns false for a null or already removed path, so calling this
                // repeatedly, or before a path was set, does nothing.
                if (File.Exists(FilePath)) File.Delete(FilePath);
            }
        }

        /// <summary>
        /// Groups references to the close button, the tab panel, the history, settings and result
        /// tabs, and the components container so they can be held as one object.
        /// </summary>
        internal sealed class ImportFormControls
        {
            internal VarSettingsControl tabControl;
            internal System.ComponentModel.IContainer components;
            internal DevComponents.DotNetBar.ButtonX closeButton;
            internal DevComponents.DotNetBar.SuperTabItem historyTab;
            internal PortfolioPanel2 tabPanel;
            internal DevComponents.DotNetBar.SuperTabItem settingsTab;
            internal DevComponents.DotNetBar.SuperTabItem resultTab;
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime order the fields freely; as a struct, copying it copies
        /// all the control references together.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ColorSettingsControls
        {
            internal beeUI.beeTableLayoutPanel layoutPanel;
            internal System.Windows.Forms.Label titleLabel;
            internal System.Windows.Forms.Label firstLabel;
            internal System.Windows.Forms.Label secondLabel;
            internal System.Windows.Forms.Label thirdLabel;
            internal System.Windows.Forms.Label fourthLabel;
            internal System.Windows.Forms.Label fifthLabel;
            internal DevComponents.DotNetBar.PanelEx colorPanel;
            internal DevComponents.DotNetBar.ColorPickerButton primaryColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton secondaryColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton thirdColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton fourthColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton fifthColorButton;
            internal DevComponents.Editors.IntegerInput firstIntegerInput;
            internal DevComponents.Editors.IntegerInput secondIntegerInput;
        }
    }
}
