/*
 * Creates, docks and looks up chart views inside the ribbon main form. CreateChart shows a chart
 * selection dialog and passes the chosen selections to BuildChart, which constructs the chart
 * control, wires its events through WireChartEvents and docks it with CreateDockItem;
 * RefreshCharts wires and docks every chart in a list loaded in one step. When InvokeRequired is
 * true, CreateChart and BuildChart instead pass a MethodInvoker for a helper object's LoadChart to
 * a call and return the chart field that helper holds afterwards. ShowIndicatorSearch and
 * UpdateChartTitle act on the result of GetActiveChart, and FindOpenChart scans the dock items of
 * each form in InstanceCounts.
 */
namespace App.Ribbon {
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm {
        internal miraFen.ctlChart GetActiveChart() {
          // Yields null whenever CreateRibbonControl returns something other than a ctlChart, so
          // every caller must null-check the result.
          return CreateRibbonControl() as miraFen.ctlChart;
        }

        public miraFen.ctlChart CreateChart(DataFeed.SymbolSelection p = null) {
            System.Windows.Forms.UserControl df;

            // The loader carries the owner and selection so that LoadChart can work with the same
            // inputs when the work is handed off below.
            ChartSymbolLoader loader = new ChartSymbolLoader();
            loader.Owner = this;
            loader.Selection = p;

            if (base.InvokeRequired) {
                // Chart is cleared first, so the method returns null if LoadChart never sets it.
                loader.Chart = null;
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.ႠႠ<System.Delegate, System.Windows.Forms.Control>(this, new System.Windows.Forms.MethodInvoker(loader.LoadChart), 416, 504);
                return loader.Chart;
            }

            DevComponents.DotNetBar.Metro.MetroForm metroForm = new DataFeed.FrmSelectChart(loader.Selection, (DataFeed.SymbolSelection)null);
            try {
                // Only an OK result builds a chart; any other result falls through to the final
                // return of null.
                if (LanguageSelectorControl.ShowFormDialog<System.Windows.Forms.Form>((DataFeed.FrmSelectChart)metroForm, 370, 296) == System.Windows.Forms.DialogResult.OK) {
                    try {
                        // Guid.Empty is passed as the link id, so a chart made through this dialog
                        // gets an empty OptionsStrategyLinkID in BuildChart.
                        df = BuildChart(brameDor.frmAccountsDetails.ႷႭ<DataFeed.FrmSelectChart>((object)metroForm as DataFeed.FrmSelectChart, '̢', 'Ͳ'), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.ႤႳ<DataFeed.FrmSelectChart>((object)metroForm as DataFeed.FrmSelectChart, 72, 124), System.Guid.Empty);
                        return (miraFen.ctlChart)((object)df);
                    } catch (System.Exception ex) {
                        // The exception is logged and swallowed; the finally block disposes the
                        // dialog and the method returns null.
                        brameDor.Resources.Forms.Ribbon.RibbonChart.ႷႭ(6, 112).Error((System.Exception)ex);
                    }
                }
            } finally {
                // Runs on OK, on cancel and on exceptions, so the dialog is disposed on every
                // path.
                if (metroForm is DataFeed.FrmSelectChart) {
                    ((System.IDisposable)(DataFeed.FrmSelectChart)metroForm).Dispose();
                }
            }

            return null;
        }

        public miraFen.ctlChart BuildChart(DataFeed.ChartSelection p, DataFeed.SymbolSelection @as, System.Guid by) {
            object obj;

            BuildChartContext context = new BuildChartContext();
            context.owner = this;
            context.chartSelection = p;
            context.symbolSelection = @as;
            context.chartId = by;

            // Same hand-off pattern as CreateChart: chartControl is cleared so null comes back
            // unless LoadChart fills it.
            if (base.InvokeRequired) {
                context.chartControl = null;
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.ႠႠ<System.Delegate, System.Windows.Forms.Control>(this, new System.Windows.Forms.MethodInvoker(context.LoadChart), 600, 512);
                return context.chartControl;
            }

            // obj stays null until the chart is constructed, so a failure before that returns
            // null, while a failure in WireChartEvents or CreateDockItem still returns the chart
            // even if it was never docked.
            obj = null;
            try {
                // Text is assembled from the selection's symbol, periodicity and interval; it is
                // used only by the call on the next line.
                object description = brameDor.Properties.Resources.ႳႠ<string>(brameDor.Resources.Forms.Aphorisms.ႳႨ<DataFeed.SymbolSelection>(context.chartSelection.SymbolSelection, 'ʨ', 'ʋ'), context.chartSelection.Periodicity, context.chartSelection.Interval, 1022, 1002);
                brameDor.MainWindowWorkspace.Ⴄ<zalneBex.Logger, object>(brameDor.Resources.Forms.Ribbon.RibbonChart.ႷႭ(408, 494), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴓ<string, object>(brameDor.Resources.Forms.frmMain.ႼႠ(), description as string, 482, 'Ƈ'), 661, 715);

                miraFen.ctlChart chart = new miraFen.ctlChart(context.chartSelection, default(System.Nullable<System.Guid>));
                // DockStyle.Fill makes the chart fill the container it is docked into.
                brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴍ<System.Windows.Forms.Control>(chart, System.Windows.Forms.DockStyle.Fill, 901, 953);
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴗ<DataFeed.SymbolSelection, miraFen.ctlChart>(chart, context.symbolSelection, 43, 44);
                chart.OptionsStrategyLinkID = context.chartId;
                obj = chart;

                // Events are wired before CreateDockItem, so handlers are attached by the time the
                // chart is placed in its dock item.
                WireChartEvents(chart);
                this.CreateDockItem(chart, chart.Title, ViewMode.Chart, chart.ID);
            } catch (System.Exception ex) {
                zalneBex.Logger.Main.Error((System.Exception)ex);
            }

            return (miraFen.ctlChart)obj;
        }

        private static void WireChartEvents(miraFen.ctlChart p) {
            ChartEventHandlers handlers = new ChartEventHandlers();
            // The handlers object holds the chart, so each handler below works on the chart it was
            // attached to.
            handlers.chartControl = p;

            if (handlers.chartControl == null) {
                return;
            }

            // Three EventHandler subscriptions go through helper calls; the last two are attached
            // directly with +=.
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.ႣႳ<System.EventHandler, miraFen.ctlChart>(handlers.chartControl, new System.EventHandler(handlers.OnChartDataChanged), 845, 790);
            brameDor.frmAccountsDetails.ႷႣ<System.EventHandler, miraFen.ctlChart>(handlers.chartControl, new System.EventHandler(handlers.OnChartRefresh), 235, 'É');
            brameDor.frmAccountsDetails.ႷႣ<System.EventHandler, miraFen.ctlChart>(handlers.chartControl, new System.EventHandler(handlers.OnChartClosed), 530, 'ȱ');
            handlers.chartControl.OnAfterHistoryDownload += new System.EventHandler(handlers.OnChartUpdateRequested);
            // OnRequestAddIndicator carries an int argument, which is why it uses
            // EventHandler<int>.
            handlers.chartControl.OnRequestAddIndicator += new System.EventHandler<int>(handlers.OnChartSelected);
        }

        /// <summary>
        /// Event-handler signature; the sender and event arguments are not used.
        /// </summary>
        internal void RefreshCharts(object p, System.EventArgs @as) {
            object obj;

            try {
                obj = miraFen.ctlChart.RibbonLoadChart();
                // A null or empty list returns early without docking anything.
                if ((System.Collections.Generic.List<miraFen.ctlChart>)obj == null || ((System.Collections.Generic.List<miraFen.ctlChart>)obj).Count < 1) {
                    return;
                }

                foreach (miraFen.ctlChart chart in (System.Collections.Generic.List<miraFen.ctlChart>)obj) {
                    if (chart == null) {
                        continue;
                    }

                    WireChartEvents(chart);
                    // Title and id come from helper calls here, not from chart.Title and chart.ID
                    // as in BuildChart.
                    this.CreateDockItem(chart, WatchlistSettingsPanel.GetChartTitle<miraFen.ctlChart>(chart, 774, 'Ϳ'), ViewMode.Chart, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႣႥ<miraFen.ctlChart>(chart, 'x', 103));
                }
            } catch (System.Exception ex) {
                // An exception ends the loop; charts already docked stay docked and the remaining
                // ones are skipped.
                zalneBex.Logger.Main.Error((System.Exception)ex);
            }
        }

        private void UpdateChartTitle(object p, System.EventArgs @as) {
            if (GetActiveChart() != null) {
                // The chart is fetched again here and passed with string.Empty as the second
                // argument.
                SuperGridPanel.SaveChartFile<miraFen.ctlChart, string>(GetActiveChart(), string.Empty, 470, 'ǟ');
            }
        }

        public void ShowIndicatorSearch(object p, int @as = -1) {
            object obj;

            // Without an active chart no dialog is shown at all.
            if (GetActiveChart() == null) {
                return;
            }

            obj = new brameDor.frmIndicatorSearch(false);
            try {
                if (LanguageSelectorControl.ShowFormDialog<System.Windows.Forms.Form>((brameDor.frmIndicatorSearch)obj, 687, 757) == System.Windows.Forms.DialogResult.OK) {
                    object obj2 = brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႳ<brameDor.frmIndicatorSearch>((brameDor.frmIndicatorSearch)obj, '̓', 824);
                    // A null or empty result from the dialog adds no indicator.
                    if (!LanguageSelectorControl.IsNullOrEmptyText<string>((string)obj2, 883, '̲')) {
                        // The active chart is fetched again after the modal dialog closes, rather
                        // than reusing the one checked at the start.
                        GetActiveChart().AddIndicator((object)obj2 as string, @as);
                    }
                }
            } finally {
                // Disposes the search dialog whether or not OK was chosen.
                if (obj is brameDor.frmIndicatorSearch) {
                    ((System.IDisposable)(brameDor.frmIndicatorSearch)obj).Dispose();
                }
            }
        }

        internal static miraFen.ctlChart FindOpenChart() {
            try {
                // Walks every form key in InstanceCounts; a null form, or one for which either
                // helper check below is true, is skipped.
                foreach (MainRibbonForm form in InstanceCounts.Keys) {
                    if (form == null) {
                        continue;
                    }

                    if (brameDor.Resources.Forms.frmMainImages.Ⴅ<System.Windows.Forms.Control>(form, 168, '\u0092')) {
                        continue;
                    }

                    if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴈ<System.Windows.Forms.Control>(form, 700, 704)) {
                        continue;
                    }

                    // The pattern match skips any form whose GetDockItems result is not a List of
                    // DockContainerItem.
                    if (!(form.GetDockItems() is System.Collections.Generic.List<DevComponents.DotNetBar.DockContainerItem> items)) {
                        continue;
                    }

                    foreach (DevComponents.DotNetBar.DockContainerItem item in items) {
                        if (item == null) {
                            continue;
                        }

                        System.ComponentModel.Component content = GetDockedContent(item);
                        if ((System.Windows.Forms.Control)(object)content == null) {
                            continue;
                        }

                        // Dock items whose content is null or not a ctlChart are skipped.
                        miraFen.ctlChart chart = ((System.Windows.Forms.Control)(object)content) as miraFen.ctlChart;
                        if (chart == null) {
                            continue;
                        }

                        // Returns the first chart that passes this Guid.Empty check, searching
                        // forms first and then their dock items in order.
                        if (brameDor.Resources.UserControls.DataManager.ႠႭ(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႳႥ<miraFen.ctlChart>(chart, '̴', 'ͺ'), System.Guid.Empty, 908, 907)) {
                            return chart;
                        }
                    }
                }
            } catch (System.Exception ex) {
                // Any exception is logged and the search ends, returning null.
                zalneBex.Logger.Main.Error(ex);
            }

            return null;
        }
    }
}
