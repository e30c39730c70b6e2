/*
 * Loads bar data into the chart from a serialized file or from a MetaStock folder import, and sets
 * up the chart's tab events and linked sub-charts. Both import paths turn their input into a
 * List<Bar>, pass it through NormalizeBars and then run addToTemplate on a thread-pool task
 * without waiting for it. A MetaStock import reports back through OnBarSeriesImported. That
 * handler may queue its result and signal the chart window with a message instead of processing
 * the bars directly.
 */
using App.Charting;
using beeAnalyzer;
using fenviLin;
using calneVo;
using miraFen.Resources;
using lorreRia;
using renlaVel;
using beeOptimizer;
using beeUI;
using beeUserFunctionManager;
using DataFeed;
using DevComponents.Instrumentation;
using MetaStockDataFeed;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        /// <summary>
        /// Message id that OnBarSeriesImported sends to ChartHandle after queuing an import result.
        /// </summary>
        private const uint WM_BARSERIES_IMPORTED = 0x040D;

        /// <summary>
        /// SendMessage from user32 under another name; it does not return until the target window
        /// has handled the message.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendImportMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Exceptions are only logged, so a failure partway through leaves the later wiring steps
        /// undone and the controls' enabled state unchanged.
        /// </summary>
        private void InitializeChartHandlers()
        {
            try
            {
                chartHost.tabControl.TabItemClose += HandleTabClose;
                chartHost.tabControl.ControlBox.CloseBox.Click += HandleChartClosed;
                chartHost.tabControl.SelectedTabChanged += OnSidebarTabChanged;

                // The permission result is kept in isInitialized2 and also decides whether the
                // book view is shown.
                isInitialized2 = TpoPriceStyleEditor.HasUserPermission(UserPermissions.BookDX, 134, 156);

                if (chartHost.bookView != null)
                    chartHost.bookView.Visible = isInitialized2;

                chartHost.chartPanel.SetChart(this);
                chartHost.priceChart.SetSelectedChart(this);
                chartHost.orderChart.SetChart(this);
                chartHost.backtestChart.SetChart(this);

                StockChartX1.XGrid = true;

                EnableControls(false);
            }
            catch (Exception exc)
            {
                zalneBex.Logger.Main.Error(exc);
            }
        }

        /// <summary>
        /// Returns silently when FixedSettings is set, the path is null or empty, or no file exists
        /// at that path.
        /// </summary>
        public void ImportDataFromFile(string fn)
        {
            try
            {
                if (FixedSettings)
                    return;

                if (string.IsNullOrEmpty(fn))
                    return;

                if (!File.Exists(fn))
                    return;

                object newData = null;

                object recieved = fn.FromSerializedJsonValue();


                if (recieved is BarSerieInterface)
                {
                    newData = (recieved as BarSerieInterface as BarSerie).GetBarList();
                }

                // Any other result becomes an empty list, so the date loop and NormalizeBars
                // always receive a non-null list.
                if (!(newData is List<Bar>))
                {
                    newData = new List<Bar>();
                }

                // Dates are converted in place before normalizing.
                foreach (Bar item in newData as List<Bar>)
                    item.Date = item.Date.ConvertTimeBySettings();


                List<Bar> bars = NormalizeBars((List<Bar>)newData);
                if (bars != null)
                {
                    // Not awaited: the method returns at once, and a failure inside addToTemplate
                    // is not caught by this try block.
                    Task.Run(() => addToTemplate(bars));
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        public void ImportDataMetastock()
        {
            try
            {
                if (FixedSettings)
                    return;

                folderChooser.Description = miraFen.Resources.ctlChart.LocalizedText011();

                if (folderChooser.ShowDialog() != DialogResult.OK)
                    return;

                try
                {
                    // Single-series import from the chosen folder; the bars arrive later through
                    // ImportCompleted rather than from ShowDialog.
                    MetastockImporter_ im = new MetastockImporter_(null, folderChooser.SelectedPath, false);
                    im.SupportMultiple = false;

                    im.ImportCompleted += OnBarSeriesImported;

                    im.ShowDialog();
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Main.Error(ex);
                    // Failures while building or showing the importer are also shown to the user;
                    // the outer catch only logs.
                    beeDialogs.ShowTaskError(miraFen.Resources.ctlChart.LocalizedText055(), miraFen.Resources.ctlChart.LocalizedText054(), true, null);
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        private void OnBarSeriesImported(object connection, MetastockImporter_.GeneraBarSeriesCompletedEventArg serie)
        {
            try
            {
                // Results that arrive after the control is disposed, being disposed or closing are
                // dropped.
                if (IsDisposed)
                    return;

                if (Disposing)
                    return;

                if (Closing.Value)
                    return;

                // When the current thread's managed id differs from pendingCount, the event args
                // are queued and the chart window is signalled instead. The dialog is then left
                // open by this call.
                if (Thread.CurrentThread.ManagedThreadId != pendingCount)
                {
                    barSeriesCompletedQueue.Enqueue(serie);

                    SendImportMessage(ChartHandle, WM_BARSERIES_IMPORTED, IntPtr.Zero, IntPtr.Zero);
                    return;
                }

                // Only an importer sender is closed and processed; any other sender ends the call.
                if (!(connection is MetastockImporter_ dialog))
                    return;


                List<BarInterface> backedItems = serie.BarSerie.GetItems();
                List<Bar> ss = new List<Bar>();

                foreach (var item in backedItems)
                {
                    // Each BarInterface item is copied into a new Bar so NormalizeBars gets the
                    // same type as the file import.
                    ss.Add(new Bar(item));
                }

                dialog.Close();

                // Send to process
                List<Bar> bars = NormalizeBars(ss);
                // A null result from NormalizeBars means nothing is added.
                if (bars != null)
                {
                    Task.Run(() => addToTemplate(bars));
                }

            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }
}
