/*
 * Imports bar history, from a file or from a folder chosen for the MetastockImporter_ dialog, and
 * merges it with the bars of the chart's backtest series. The file path runs synchronously. The
 * dialog path instead finishes in OnImportCompleted when the importer raises ImportCompleted. Both
 * paths pass a List<Bar> to PrepareBars, which runs CollectBars to merge, filter and cap the bars.
 * A non-null result is handed to a loader whose Execute runs on a Task.Run task. Errors are logged
 * through Logger.Main, and FixedSettings blocks both imports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;
using beeUI;
using Charting;
using DataFeed;
using MetaStockDataFeed;

namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        public void ImportDataFromFile(string fn)
        {
            object historyBars = null;
            BarLoader2 loader = new BarLoader2();
            loader.Owner = this;
            try
            {
                if (FixedSettings)
                    return;

                if (string.IsNullOrEmpty(fn))
                    return;

                if (!File.Exists(fn))
                    return;

                // The loaded object is used only when it is a BarSerieInterface. Any other result,
                // including null, leaves historyBars null, so an empty list is merged instead.
                object historyFile = OrderQuantityView.LoadBarSeries(fn, 378, 'đ');

                if (historyFile is BarSerieInterface)
                {
                    historyBars = (historyFile as BarSerie).GetBarList();
                }

                if (historyBars == null)
                {
                    historyBars = new List<Bar>();
                }

                // File bar dates are taken as UTC and shifted to local time in place. For example,
                // with a local zone of UTC+2, a bar stamped 10:00 becomes 12:00.
                foreach (var bar in (historyBars as List<Bar>))
                    bar.Date = TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(bar.Date, DateTimeKind.Unspecified), TimeZoneInfo.Utc, TimeZoneInfo.Local);

                // PrepareBars returns null when merging fails or is rejected, and in that case no
                // load is started.
                loader.Bars = PrepareBars(historyBars as List<Bar>);

                // Execute runs on a pool thread, so this method returns before the bars are
                // loaded.
                if (loader.Bars != null)
                    Task.Run(new Action(loader.Execute));
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        public void ImportDataMetastock()
        {
            try
            {
                if (FixedSettings)
                    return;

                folderChooser.Description = Resources.ctlChart.LocalizedText05();

                // Anything but OK cancels the import without creating the importer.
                if (folderChooser.ShowDialog() != DialogResult.OK)
                    return;

                MetastockImporter_ metastockImporter;

                // Failures while building or showing the importer also show an error dialog and
                // end the method. The outer catch only logs.
                try
                {
                    metastockImporter = new MetastockImporter_(null, folderChooser.SelectedPath, false);
                    ParameterInputForm.SetSupportMultiple(metastockImporter, false, 283, 290);
                    // The merged result arrives through this handler after the dialog raises
                    // ImportCompleted, not from this method.
                    metastockImporter.ImportCompleted += new MetastockImporter_.ImportCompletedEventHandler(OnImportCompleted);
                    metastockImporter.ShowDialog();
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                    beeDialogs.ShowTaskError(Resources.ctlChart.LocalizedText43(), Resources.ctlChart.LocalizedText42(), true);
                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Because ImportCompleted may be raised off the UI thread, the handler can run on another
        /// thread. The context captures sender and arguments so the work can be re-posted.
        /// </summary>
        private void OnImportCompleted(object sender, MetastockImporter_.GeneraBarSeriesCompletedEventArg e)
        {
            ImportEventContext context = new ImportEventContext();
            context.Owner = this;
            context.Sender = sender;
            context.CompletedArgs = e;
            try
            {
                BarListLoader loader = new BarListLoader();
                loader.Completion = context;

                // A disposed or closing control is left untouched, so the result is dropped.
                if (IsDisposed || Disposing || Closing.Value)
                    return;

                // When the current managed thread id differs from barCount, context.Execute is
                // posted with the control's BeginInvoke and this call ends.
                if (Thread.CurrentThread.ManagedThreadId != barCount)
                {
                    BeginInvoke(new MethodInvoker(context.Execute));
                    return;
                }

                MetastockImporter_ metastockImporter = sender as MetastockImporter_;

                if (metastockImporter == null)
                    return;

                List<Bar> historyBars = new List<Bar>();

                foreach (var bar in e.BarSerie.GetItems())
                {
                    historyBars.Add(new Bar(bar));
                }

                // The importer is closed before the merge starts.
                metastockImporter.Close();

                loader.Bars = PrepareBars(historyBars);

                if (loader.Bars != null)
                    Task.Run(new Action(loader.Execute));
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// If CollectBars throws, the user sees an error naming the exception and the method
        /// returns null. If CollectBars returns null without throwing, no message is shown and null
        /// is passed on.
        /// </summary>
        private List<Bar> PrepareBars(List<Bar> historyBars)
        {
            bool mergeHistory;
            Object mergeHistory_ = null;
            List<Bar> result;
            try
            {
                mergeHistory = false;
                mergeHistory_ = null;

                try
                {
                    mergeHistory_ = CollectBars(historyBars);
                    mergeHistory = true;
                }
                catch (Exception ex)
                {
                    mergeHistory_ = null;

                    Logger.Main.Error(ex);

                    object message = Resources.frmStrategySettings.GetExtendedMessage(ex, -1, 809, 866);
                    beeDialogs.ShowTaskError(Resources.ctlChart.LocalizedText30(), string.Format(Resources.ctlChart.LocalizedText29(), message as string), true);

                    mergeHistory = false;
                }

                if (!mergeHistory)
                    return null;

                // The success message appears only when a list was produced.
                if (mergeHistory_ is List<Bar>)
                    beeDialogs.ShowTaskMessage(Resources.ctlChart.LocalizedText28(), Resources.ctlChart.LocalizedText27(), true);

                result = (List<Bar>)mergeHistory_;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                result = null;
            }

            return result;
        }

        private List<Bar> CollectBars(List<Bar> historyBars)
        {
            int compress;
            DateTime fromDate;
            List<Bar> result;
            try
            {
                // Without a source chart there is no periodicity, series or limits to merge
                // against.
                if (backtest.SourceChart == null)
                    return null;

                result = null;
                compress = ChartPropertyApplier.GetPeriodSeconds(DataEditorControl.FindPeriodicity(backtest.SourceChart, 442, 400), 'Õ', 149);

                // A non-zero period merges the imported bars into the series' bars and
                // recompresses them to that period in seconds.
                if (compress != 0)
                {
                    result = backtest.Series.GetBarList();
                    HistoricalDataExtensions.MergeHistory(result, historyBars, compress);
                    result = Bar.CompressBars(result, compress);
                }
                else
                {
                    // With no period, only imported bars strictly earlier than the series' first
                    // bar are kept, in their input order, followed by the whole series. For
                    // example, with the series starting at 10:00 and imports at 9:00, 9:30, 10:00
                    // and 11:00, only 9:00 and 9:30 are prepended.
                    if (backtest.Series == null)
                        return null;

                    if (backtest.Series.Count < 1)
                        return null;

                    DateTime recordTime = backtest.Series.GetItem(0).Date;

                    result = new List<Bar>();

                    foreach (var bar in historyBars)
                    {
                        if (bar == null)
                            continue;

                        if (bar.Date >= recordTime) { continue; }

                        result.Add(bar);
                    }

                    result.AddRange(backtest.Series.GetBarList());
                }

                // The list is passed by ref, so the call may replace it.
                DataEditForm.SaveChartHistory(backtest.SourceChart, ref result, 212, 237);

                fromDate = Resources.beeOptimizationDialogManager.GetFirstBarDate(backtest.SourceChart, 221, 205);

                // DateTime.MinValue means there is no start limit. Otherwise bars before fromDate
                // are dropped.
                if (fromDate != DateTime.MinValue)
                {
                    var result2 = new List<Bar>();

                    foreach (var bar in result)
                    {
                        if (bar.Date >= fromDate)
                        {
                            result2.Add(bar);
                        }
                    }

                    result = result2;
                }

                int maxBars = IndexRangeEventArgs.GetBarCount(backtest.SourceChart, 609, 'Ɉ');

                // Reverse, Take and Sort keep the last maxBars bars of the list, then order them
                // with Bar's default comparison. For example, bars 1 to 5 with a maximum of 3
                // become 5,4,3 and then sort to 3,4,5.
                if (result.Count > maxBars)
                {
                    result.Reverse();
                    result = result.Take(maxBars).ToList();
                    result.Sort();
                }

                // A result shorter than the current series is rejected when it is empty, or when
                // its first bar is later than the series' first bar.
                if (backtest.Series.Count > result.Count)
                {
                    if (result.Count < 1)
                        return null;

                    if (backtest.Series.Count > 0)
                        if (backtest.Series.GetItem(0).Date < result[0].Date)
                            return null;
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return null;
            }
        }
    }
}
