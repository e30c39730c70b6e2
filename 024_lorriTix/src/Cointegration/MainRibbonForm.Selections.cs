/*
 * Manages the symbol grid of the main ribbon form: it adds symbols picked from a data feed,
 * removes rows and loads a saved chart selection list from a file. Each grid change is wrapped in
 * BeginDataUpdate/EndDataUpdate and followed by UpdateGridStatistics, which rewrites the status
 * text from the current row count. When adding a symbol fails, the user is asked whether to go on.
 * On Yes, every selection is added again while DefaultBarsCount is held at 1,000,000, and the old
 * value is restored afterwards.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using System.Linq;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace Cointegration
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Reports how many unordered pairs the grid's rows form, which is n(n-1)/2 for n rows.
        /// </summary>
        private void UpdateGridStatistics()
        {
            var num = DataGrid.PrimaryGrid.Rows.Count;
            // An empty grid clears the status text instead of reporting zero pairs.
            if (num == 0)
            {
                ((Control)ChartStyleOptions.Ⴀ).Text = string.Empty;
                return;
            }
            // Multiplying by num / 2.0 keeps odd counts exact. For example, 5 rows give 4 × 2.5 =
            // 10 pairs, and 3 rows give 2 × 1.5 = 3 pairs.
            var num2 = (int)((num - 1) * (num / 2.0));
            ((Control)ChartStyleOptions.Ⴀ).Text = string.Format("Scanned {0} pairs of {1} symbols", num2, num);
        }

        /// <summary>
        /// Does not inspect the grid. It shows a Yes/No task dialog with a warning icon from
        /// Resources\Images under the application base directory, and the result depends only on
        /// the user's answer.
        /// </summary>
        private bool ValidateSymbolSelections()
        {
            var contents = "There are no symbols in this portfolio." + Environment.NewLine + Environment.NewLine +
                           "Would you like to configure this portfolio now?";
            var result = beeDialogs.ShowTaskDialog("No Symbols", contents,
                new[] { "Yes", "No" }, this, string.Empty,
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources\\Images", "warning.ico"), false,
                lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴅ(6, 0, 7L, 1467884503));
            // Only a result of 100, the first button (Yes), counts as consent to reconfigure; any
            // other button or closing the dialog returns false.
            return result == 100;
        }

        private void OnSelectionsRefresh(object c, EventArgs e)
        {
            // If no feed object is returned, the handler does nothing.
            var views = (IDataFeed)lorriTix.Resources.Forms.MainForm.Views_it.ႳႭ<string>("GenericFileDataFeed", 'Ȅ', 548);
            if (views == null)
                return;
            List<SymbolSelection> symbolSelections;

            // A result that is not a List<SymbolSelection>, including null, ends the handler
            // without touching the grid.
            var selected = views.SelectSymbols(SymbolSelectionFlags.DisallowMultipleSelection, null, null);
            if (selected is List<SymbolSelection>)
                symbolSelections = selected as List<SymbolSelection>;
            else
                return;

            if (symbolSelections.Count < 1)
                return;

            DataGrid.PrimaryGrid.BeginDataUpdate();

            // The flag starts true, and because of &= it stays false after the first AddSymbolRow
            // that fails. The loop then stops, and rows added before the failure stay in the grid.
            var flag = true;
            foreach (var instance in symbolSelections)
            {
                flag &= AddSymbolRow(instance);
                if (!flag)
                    break;
            }

            DataGrid.PrimaryGrid.EndDataUpdate();

            this.UpdateGridStatistics();

            // The dialog appears only after a failure. This second pass ignores AddSymbolRow's
            // results and adds every selection again, including those the first pass already
            // added.
            if (!flag && ValidateSymbolSelections())
            {
                // The previous limit is kept in a local so it can be put back once the second pass
                // and the statistics update finish.
                var portfolioLimit = DefaultBarsCount;
                DefaultBarsCount = 1000000;

                DataGrid.PrimaryGrid.BeginDataUpdate();

                foreach (var instance in symbolSelections)
                    AddSymbolRow(instance);

                ((SuperGridControl)this.DataGrid).PrimaryGrid.EndDataUpdate();

                this.UpdateGridStatistics();

                DefaultBarsCount = portfolioLimit;
            }

            // Set to true after any add attempt that got past the empty-list check. A successful
            // file load sets it back to false.
            this.ChartStyleOptions.Ⴓ = true;
        }

        private void OnRemoveRowsClicked(object c, EventArgs e)
        {
            List<GridRow> gridRowList = new List<GridRow>();

            // Only GridRow entries from the helper's result are kept. They are copied into a
            // separate list before any row is removed from PrimaryGrid.Rows.
            var grid = GridHelper.ႭႭ<GridPanel>(this.DataGrid.PrimaryGrid, 981, 'Ϭ');

            foreach (object obj in (IEnumerable)grid)
            {
                if (obj is GridRow)
                    gridRowList.Add(obj as GridRow);
            }

            this.DataGrid.PrimaryGrid.BeginDataUpdate();
            foreach (GridRow row in gridRowList)
                this.DataGrid.PrimaryGrid.Rows.Remove(row);

            this.DataGrid.PrimaryGrid.EndDataUpdate();
            gridRowList.Clear();
            this.UpdateGridStatistics();
        }

        /// <summary>
        /// Builds a file path and reads a ChartSelectionList from it. It checks that the list's
        /// data feeds are connected, then loads the selections into the grid and names the window
        /// after the file.
        /// </summary>
        private void OnSaveChartClicked(object c, EventArgs e)
        {
            string filter = lorriTix.Resources.Forms.FrmRealMarketSettings.Ⴗ<string, object>(
                lorriTix.frmOverspreadNotification.ႣႭ(typeof(CointegrationFilterForm.ProgressMessageState), null, 4, 989391597),
                lorriTix.Resources.Forms.frmSpreadSymbols.ႷႷႣ(), '\b', 111);

            string end = this.ChartStyleOptions.Ⴍ;
            lorriTix.Resources.Controls.ctlCointegrationResult_it.ႠႠ<string>(end, 896, 1001);

            var file = ConcatHelper.ႰႣ<string, string, string>(filter, end,
                lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.Ⴅ(28, 7, 3L, 1467884496), 'F', 113);
            if (GridAccessor.ႥႨ<string>(file as string, 'ϱ', 1015))
                return;

            if (!lorriTix.ctlSpreadViewComplete.ႥႨ<string>(file as string, 630, 591))
                return;

            try
            {
                var cl = lorriTix.frmSpreadGridView.ႭႼ<string>(file as string, 'ʏ', 673) as ChartSelectionList;
                // If the file does not yield a ChartSelectionList, a message naming the file is
                // shown and nothing is loaded.
                if (cl == null)
                {
                    GridAccessor.ႥႭ<string, IWin32Window, string>(lorriTix.Resources.Forms.frmSpreadSymbols.ႷႷႷ(),
                        lorriTix.Resources.Forms.FrmRealMarketSettings.Ⴗ<string, object>(lorriTix.Resources.Forms.frmSpreadSymbols.ႷႷႥ(), file as string, '˺', 669),
                        true, null, 'Ħ', 279);
                    return;
                }

                var dataFeedNames = cl.GetDataFeedNames();
                // If any feed named by the list is not connected, the message lists all of the
                // list's feed names joined together, and loading stops.
                if (!DataManager.CheckAllDataFeedsConnected(dataFeedNames))
                {
                    object message = lorriTix.Resources.Forms.MainForm.Scanner_it.Ⴓ<object, string, object>(
                        lorriTix.Resources.Forms.frmSpreadSymbols.ႷႤႤ(),
                        Extensions.StringListJoin(dataFeedNames, lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴀ(7, 3, 1861651214, typeof(lorriTix.Resources.Controls.ctlSpreadViewStrategy))),
                        lorriTix.Resources.Controls.ctlCointegrationMonitor.ႠႣ(247, 175), 451, 'Ǵ');
                    GridAccessor.ႥႭ<string, IWin32Window, string>(lorriTix.Resources.Forms.frmSpreadSymbols.ႷႤႰ(), message as string, true, null, 'ɘ', 617);
                    return;
                }

                var chartSelectionList = new List<ChartSelection>();

                // Selections whose feed passes the check get the list's own DataFeedName. The
                // rebuilt list then replaces cl.Selections before LoadSelections runs.
                foreach (ChartSelection chartSelection in cl.Selections)
                {
                    if (GridAccessor.ႥႨ<string>(chartSelection.SymbolSelection.DataFeed, '4', 50))
                        chartSelection.SymbolSelection.DataFeed = cl.DataFeedName;
                    chartSelectionList.Add(chartSelection);
                }

                cl.Selections = chartSelectionList;

                LoadSelections(cl, true);

                this.UpdateGridStatistics();

                this.Caption = Path.GetFileNameWithoutExtension(file as string);

                this.ChartStyleOptions.Ⴓ = false;
            }
            catch (Exception ex)
            {
                // Any exception while loading is only logged. The user sees no message, and the
                // caption and the member set above remain unchanged.
                object error = ex;
                Logger.Overspread.Error(error as Exception);
            }
        }
    }
}
