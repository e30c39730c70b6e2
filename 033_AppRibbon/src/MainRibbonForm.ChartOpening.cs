/*
 * Opens chart panels in the main ribbon window. Three entry points show a FrmSelectChart dialog
 * and, on OK, pass its Selection to CreateChartControl, which builds a ctlChart, sets its linked
 * symbol and strategy id, wires its events and places it in a dock container.
 * CreateChartFromSource does the same for a beeChart.ctlChart2 built from an IChartSource, and
 * CloseAllNewsReaders either detaches an existing NewsReader or docks a new one. Each method
 * except CloseAllNewsReaders checks InvokeRequired and, off the UI thread, calls itself again
 * through Invoke, so dialogs and controls are only created on the window's own thread.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using garraTra;
using miraFen;

using DataFeed;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Returns null when the dialog is not confirmed with OK or when chart creation throws; a
        /// null selection is passed on to the dialog as is.
        /// </summary>
        public ctlChart OpenChartFromSelection(SymbolSelection selection = null)
        {
            ctlChart result = null;
            if (InvokeRequired == true)
            {
                // The delegate writes the captured local result, and Invoke blocks until it has
                // run, so result is already set when the method returns.
                MethodInvoker methodInvokerDelegate = delegate { result = this.OpenChartFromSelection(selection); };
                this.Invoke(methodInvokerDelegate);
            }
            else
            {
                FrmSelectChart formselect = new FrmSelectChart(selection, null);
                try
                {
                    if (formselect.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        try
                        {
                            // Passes System.Guid.Empty as the strategy link id, whereas
                            // OpenChartById passes its connectId in the same position.
                            result = this.CreateChartControl(formselect.Selection, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetOrdersSymbol(formselect, '8', 60), System.Guid.Empty);
                        }
                        catch (Exception ex)
                        {
                            brameDor.Resources.UserControls.Sidebar.chartBacktest.GetLogger(832, 780).Error(ex);
                        }
                    }
                }
                finally
                {
                    // Disposing in finally releases the modal dialog whether ShowDialog returns
                    // OK, another result, or throws.
                    if (formselect is FrmSelectChart)
                    {
                        ((System.IDisposable)formselect).Dispose();
                    }
                }
            }
            return result;
        }
        public ctlChart OpenChartById(System.Guid connectId, SymbolSelection selection = null)
        {
            ctlChart result = null;
            if (InvokeRequired == true)
            {
                MethodInvoker methodInvokerDelegate = delegate
                {
                    // Same re-entry pattern as OpenChartFromSelection, carrying connectId through
                    // to the UI-thread call.
                    result = this.OpenChartById(connectId, selection);
                };
                this.Invoke(methodInvokerDelegate);
            }
            else
            {
                // The using block disposes the dialog just as the try/finally does in the other
                // two openers.
                using (FrmSelectChart formselect = new FrmSelectChart(selection, null))
                {
                    if (formselect.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        try
                        {
                            result = this.CreateChartControl(formselect.Selection, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetOrdersSymbol(formselect, 'Ȍ', 520), connectId);
                        }
                        catch (Exception ex)
                        {
                            brameDor.Resources.UserControls.Sidebar.chartBacktest.GetLogger(956, 1008).Error(ex);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns nothing, and the control created by CreateChartControl is discarded, so a caller
        /// that needs the new chart uses OpenChartFromSelection or OpenChartById instead.
        /// </summary>
        public void OpenChartSelection(DataFeed.ChartSelection selection)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker methodInvokerDelegate = delegate { this.OpenChartSelection(selection); };
                this.Invoke(methodInvokerDelegate);
            }
            else
            {
                FrmSelectChart formselect = new FrmSelectChart(selection, null);
                try
                {
                    if (formselect.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        try
                        {
                            this.CreateChartControl(formselect.Selection, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetOrdersSymbol(formselect, 'ƨ', 428), System.Guid.Empty);
                        }
                        catch (Exception ex)
                        {
                            // Unlike the other openers, this error goes to zalneBex.Logger.Main
                            // rather than a logger fetched through GetLogger.
                            zalneBex.Logger.Main.Error(ex);
                        }
                    }
                }
                finally
                {
                    if (formselect is FrmSelectChart)
                    {
                        ((System.IDisposable)formselect).Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// All exceptions are caught and logged here. If a step after the constructor throws, the
        /// already created ctlChart is still returned even though it may not be docked.
        /// </summary>
        public ctlChart CreateChartControl(DataFeed.ChartSelection selection, DataFeed.SymbolSelection linkedSymbol, System.Guid linkedStrategy)
        {
            ctlChart ctl = null;
            if (InvokeRequired == true)
            {
                MethodInvoker methodInvokerDelegate = delegate
                {
                    ctl = this.CreateChartControl(selection, linkedSymbol, linkedStrategy);
                };
                this.Invoke(methodInvokerDelegate);
            }
            else
            {
                try
                {
                    // The title string is built from the symbol name, periodicity and interval and
                    // only feeds the info log line below; it throws if selection or its
                    // SymbolSelection is null, which the catch then logs.
                    string message = SplashForm.ResolveChartTitle(selection.SymbolSelection.Name, selection.Periodicity, selection.Interval, 616, 'ș');
                    brameDor.Resources.Forms.frmDatafeedConnectionLost.LogInfo<object, zalneBex.Logger>(brameDor.Resources.UserControls.Sidebar.chartBacktest.GetLogger(818, 894), string.Format(brameDor.Resources.Forms.frmMain.LocalizedText13(), message), 592, 'Ȩ');
                    ctl = new ctlChart(selection);
                    ctl.Dock = System.Windows.Forms.DockStyle.Fill;
                    brameDor.Resources.Forms.Ribbon.RibbonStockScanner.SetOrdersSymbolSelection<DataFeed.SymbolSelection, ctlChart>(ctl, linkedSymbol, 854, 883);
                    ctl.OptionsStrategyLinkID = linkedStrategy;
                    WireChartEvents(ctl);
                    // Docking comes last, after the link id is set and events are wired, and uses
                    // the chart's own Title and ID for the panel.
                    CreateDockContainer(ctl, ctl.Title, PanelKind.ContainsCharts, ctl.ID);
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Main.Error(ex);
                }
            }
            return ctl;
        }
        public beeChart.ctlChart2 CreateChartFromSource(DataFeed.IChartSource estimator)
        {
            // The null check runs before InvokeRequired, so a null source returns null at once on
            // any thread without marshaling.
            if ((estimator == null))
            {
                return null;
            }
            beeChart.ctlChart2 ctl = null;
            if (InvokeRequired == true)
            {
                MethodInvoker methodInvokerDelegate = delegate
                {
                    ctl = this.CreateChartFromSource(estimator);
                };
                this.Invoke(methodInvokerDelegate);
            }
            else
            {
                try
                {
                    {
                        string message = brameDor.MainWindowWorkspace.GetChartTitle<IChartSource>(estimator, 149, '÷');
                        brameDor.Resources.Forms.frmDatafeedConnectionLost.LogInfo<object, zalneBex.Logger>(brameDor.Resources.UserControls.Sidebar.chartBacktest.GetLogger(206, 130), string.Format(brameDor.Resources.Forms.frmMain.LocalizedText13(), message), 403, 'ǫ');
                        ctl = new beeChart.ctlChart2(estimator);
                        ctl.Dock = System.Windows.Forms.DockStyle.Fill;
                    }
                    // Uses SubscribeChartEvents instead of WireChartEvents, matching the ctlChart2
                    // type created here; it runs outside the inner block but still inside the try.
                    SubscribeChartEvents(ctl);
                    CreateDockContainer(ctl, ctl.Title, PanelKind.ContainsCharts, ctl.ID);

                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Main.Error(ex);
                }
            }
            return ctl;
        }
        public void CloseAllNewsReaders()
        {
            // The first NewsReader found is detached and the method returns, so at most one reader
            // is removed per call. Only when none is docked is a new one created, which makes
            // repeated calls alternate between removing and adding a reader.
            foreach (DockContainerItem item in GetDockItems())
            {
                // Because the loop variable is already a DockContainerItem, this test only filters
                // out null entries.
                if (item is DockContainerItem)
                {
                    NewsReader reader = FindDockContainerControl(item) as NewsReader;
                    if (reader is NewsReader)
                    {
                        DetachControl(reader);
                        return;
                    }
                }
            }

            NewsReader newsReader = new NewsReader();
            newsReader.Dock = System.Windows.Forms.DockStyle.Fill;
            // The news panel gets System.Guid.Empty as its id, unlike chart panels, which pass
            // their control's ID.
            CreateDockContainer(newsReader, brameDor.Resources.Forms.frmMain.LocalizedText51(), PanelKind.ContainsNewsReader, System.Guid.Empty);
        }
    }
}
