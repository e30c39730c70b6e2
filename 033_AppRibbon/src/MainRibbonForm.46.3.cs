/*
 * Connects the main ribbon form to its chart and order-manager views. A ribbon refresh handler
 * copies filter and legend states from the order manager shown in the active watchlist onto ribbon
 * buttons. The chart entry points each move to the UI thread and show a chart selection dialog
 * where needed. They then hand off to CreateChart or CreateChartFromSource, which build the chart
 * control, log its name, attach per-chart handlers through WireChartEvents and place it in a dock
 * container. Exceptions are logged rather than passed to the caller.
 */
#region

using System;
using System.Windows.Forms;
using miraFen;
using brameDor.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using ctlChart2 = beeChart.ctlChart2;

#endregion

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Acts only when the sender is the view currently resolved as the form's content and is a
        /// watchlist whose active control is an order manager; in every other case the ribbon
        /// buttons keep their previous checked states.
        /// </summary>
        private void UpdateRibbonState(object Sender, EventArgs e)
        {
            if (ResolveContent() != Sender) return;
            ctlWatchlist ctlWatchlist = Sender as ctlWatchlist;
            if (ctlWatchlist == null) return;
            UserControl content = FrmNotifyFeatureTriggerLevels.GetActiveControl<ctlWatchlist>(ctlWatchlist, 'W', 20);
            ctlBaseOrderManager orderManager = content as ctlBaseOrderManager;
            if (orderManager == null) return;

            // The first three buttons get their checked state through helper calls that read from
            // the order manager; the last three copy its cancelled, rejected and legend properties
            // directly.
            RibbonOrderManager.SetChecked<ButtonItem>(ConnectionPanel.FourthButton,
                IcebergSettingsPanel.IsWaitingFilterEnabled<ctlBaseOrderManager>(orderManager, 964, 1019), 733, 689);
            RibbonOrderManager.SetChecked<ButtonItem>(ConnectionPanel.ActiveOrdersItem,
                IcebergSettingsPanel.IsStatusFilterActive<ctlBaseOrderManager>(orderManager, 367, 328), 569, 597);
            RibbonOrderManager.SetChecked<ButtonItem>(ConnectionPanel.OrdersItem,
                RibbonNewsReader.GetStatusFilter<ctlBaseOrderManager>(orderManager, '\u00B3', 220), 668, 752);
            ConnectionPanel.CancelledFilterItem.Checked = orderManager.StatusFilterCancelled;
            ConnectionPanel.EighthButton.Checked = orderManager.StatusFilterRejected;
            ConnectionPanel.LegendItem.Checked = orderManager.LegendVisible;
        }

        public ctlChart OpenChartDialog(SymbolSelection pAddSymbolSelection = null)
        {
            // Off the UI thread, the method re-enters itself there through the synchronous Invoke,
            // and the chart created on that thread is passed back through the captured local.
            if (InvokeRequired)
            {
                ctlChart invokedChart = null;
                Invoke(new MethodInvoker(delegate { invokedChart = OpenChartDialog(pAddSymbolSelection); }));
                return invokedChart;
            }

            UserControl userControl = null;
            using (FrmSelectChart FrmSelectChart3 = new FrmSelectChart(pAddSymbolSelection, (SymbolSelection)null))
            {
                // The break at the end means the body runs at most once: OK creates one chart,
                // while any other dialog result skips creation and the method returns null.
                while (FrmSelectChart3.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        userControl =
                            CreateChart(RibbonOpen.GetChartSelection<FrmSelectChart>(FrmSelectChart3, 857, ';'),
                                RibbonOverSpreadWatchlist.GetSymbolSelection<FrmSelectChart>(FrmSelectChart3, 234, 227),
                                Guid.Empty);
                    }
                    catch (Exception ex)
                    {
                        // An exception while reading the dialog's selections is logged here and
                        // leaves userControl null, so the caller gets null.
                        ThemeSettingsControl.GetLogger(889, '\u036B').Error(ex);
                    }
                    break;
                }
            }
            return (userControl as ctlChart);
        }

        /// <summary>
        /// Follows the same flow as OpenChartDialog, except that pChartID goes to CreateChart as
        /// its third argument, where it becomes the new chart's OptionsStrategyLinkID instead of
        /// Guid.Empty.
        /// </summary>
        public ctlChart OpenChartById(Guid pChartID, SymbolSelection pAddSymbolSelection = null)
        {
            if (InvokeRequired)
            {
                ctlChart invokedChart = null;
                Invoke(new MethodInvoker(delegate { invokedChart = OpenChartById(pChartID, pAddSymbolSelection); }));
                return invokedChart;
            }

            UserControl userControl = null;
            using (FrmSelectChart FrmSelectChart3 = new FrmSelectChart(pAddSymbolSelection, (SymbolSelection)null))
            {
                while (FrmSelectChart3.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        userControl =
                            CreateChart(RibbonOpen.GetChartSelection<FrmSelectChart>(FrmSelectChart3, 439, '\u0190'),
                                RibbonOverSpreadWatchlist.GetSymbolSelection<FrmSelectChart>(FrmSelectChart3, 277, 284),
                                pChartID);
                    }
                    catch (Exception ex)
                    {
                        ThemeSettingsControl.GetLogger(86, 'D').Error(ex);
                    }
                    break;
                }
            }
            return (userControl as ctlChart);
        }

        /// <summary>
        /// Opens the dialog preset with pChartSelection; the chart created on OK is not returned,
        /// and cancelling creates nothing.
        /// </summary>
        public void ShowChartSelection(ChartSelection pChartSelection)
        {
            MethodInvoker methodInvoker = null;
            // Off the UI thread the call is re-run there through Invoke, which blocks the caller
            // until the dialog has closed.
            if (InvokeRequired)
            {
                if (methodInvoker == null)
                {
                    methodInvoker = delegate { ShowChartSelection(pChartSelection); };
                }
                Invoke(methodInvoker);
                return;
            }
            using (FrmSelectChart FrmSelectChart3 = new FrmSelectChart(pChartSelection, (SymbolSelection)null))
            {
                while (FrmSelectChart3.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        CreateChart(RibbonOpen.GetChartSelection<FrmSelectChart>(FrmSelectChart3, 395, '\u01AC'),
                            RibbonOverSpreadWatchlist.GetSymbolSelection<FrmSelectChart>(FrmSelectChart3, 944, 953),
                            Guid.Empty);
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Main.Error(ex);
                    }
                    break;
                }
            }
        }

        public ctlChart CreateChart(ChartSelection pChartSelection, SymbolSelection pAddSymbolSelection,
            Guid pOptionsStrategyID)
        {
            // Marshals in the same way as the dialog methods, so a chart is always constructed and
            // docked on the UI thread.
            if (InvokeRequired)
            {
                ctlChart invokedChart = null;
                Invoke(new MethodInvoker(delegate { invokedChart = CreateChart(pChartSelection, pAddSymbolSelection, pOptionsStrategyID); }));
                return invokedChart;
            }

            UserControl userControl = null;
            try
            {
                // A null pChartSelection fails here with a NullReferenceException, which the catch
                // below logs, and the method returns null.
                string text = RibbonIcebergStrategyComparison.FormatChartName<string>(
                    ScanStatusControl.GetSymbolName<SymbolSelection>(pChartSelection.SymbolSelection, 43, 'q'),
                    pChartSelection.Periodicity, pChartSelection.Interval, '\u0092', '\u00F7');
                WelcomePanel.LogInfo<object, zalneBex.Logger>(ThemeSettingsControl.GetLogger(185, '\u00AB'),
                    RibbonStockScanner.FormatMessage<object, string>(frmMain.GetChartLogText(), text, '\u017D', 370), 761, 658);

                ctlChart chart = new ctlChart(pChartSelection, default(Guid?));
                chart.Dock = DockStyle.Fill;
                RibbonOpen.AddSymbolSelection<SymbolSelection, ctlChart>(chart, pAddSymbolSelection, 92, 67);
                chart.OptionsStrategyLinkID = pOptionsStrategyID;
                // userControl is assigned before the events are wired and the container is
                // created, so if either step throws, the caller still receives the chart even
                // though it may not be docked.
                userControl = chart;

                WireChartEvents(chart);
                // The chart's own Title and ID label the dock container, and its handlers are
                // already attached when the container is created.
                CreateDockContainer(chart, chart.Title, ChartDisplayMode.Chart, chart.ID);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
            return userControl as ctlChart;
        }

        public ctlChart2 CreateChartFromSource(IChartSource pSource)
        {
            // A null source returns before any thread marshalling, logging or control creation.
            if (pSource == null) return null;
            if (InvokeRequired)
            {
                ctlChart2 invokedChart = null;
                Invoke(new MethodInvoker(delegate { invokedChart = CreateChartFromSource(pSource); }));
                return invokedChart;
            }

            UserControl userControl = null;
            try
            {
                // The log text uses the symbol taken from the source, not a name built from
                // periodicity and interval as in CreateChart.
                string text = RibbonIcebergStrategyWhatIf.GetSymbolFromChartSource<IChartSource>(pSource, 820, 769);
                WelcomePanel.LogInfo<object, zalneBex.Logger>(ThemeSettingsControl.GetLogger(846, '\u035C'),
                    RibbonStockScanner.FormatMessage<object, string>(frmMain.GetChartLogText(), text, '\u0082', 141), 190, 213);

                ctlChart2 chart = new ctlChart2(pSource);
                chart.Dock = DockStyle.Fill;
                userControl = chart;

                WireChartEvents(chart);
                CreateDockContainer(chart, chart.Title, ChartDisplayMode.Chart, chart.ID);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
            return userControl as ctlChart2;
        }

        /// <summary>
        /// CreateChart passes a ctlChart here, so ctlChart converts to ctlChart2 and both chart
        /// kinds share this wiring.
        /// </summary>
        private static void WireChartEvents(ctlChart2 ctlChart2)
        {
            // Each call creates a fresh state object holding the chart, and all five handlers are
            // bound to it, so every chart has its own state that stays reachable through the
            // chart's event subscriptions.
            Chart2EventState state = new Chart2EventState();
            state.Chart = ctlChart2;
            // Returns without subscribing anything when given null.
            if (state.Chart == null) return;
            RibbonIcebergStrategyMontecarlo.AddRefreshHandler<ctlChart2, EventHandler>(state.Chart,
                new EventHandler(state.OnChartRefresh), 'o', 62);
            RibbonNew.AddLoadedHandler<EventHandler, ctlChart2>(state.Chart,
                new EventHandler(state.OnChartLoaded), 962, 973);
            RibbonIcebergOptionsEvaluator2D.AddStateChangedHandler<ctlChart2, EventHandler>(state.Chart,
                new EventHandler(state.OnChartStateChanged), '\u0157', 265);
            state.Chart.OnCreateOrderManager += state.OnChartCleared;
            state.Chart.OnAfterHistoryDownload += state.OnChartUnloaded;
        }
    }
}
