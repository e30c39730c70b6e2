/*
 * Switches the chart to a new data selection. It returns early on a null selection or a null
 * symbol selection, detaches any book view, stores the selection and shows loading status. If a
 * previous id is set, it stops that request and empties the pending action queue. It then assigns
 * a new id and starts a history context whose events call back into this control. Any exception is
 * logged, not rethrown.
 */
using System;
using System.Windows.Forms;
using App.Charting;
using zalneBex;
using DataFeed;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        private void ApplySelection(DataFeed.ChartSelection selection, Guid? sourceID = null)
        {
            try
            {
                if (selection == null)
                    return;

                if (selection.SymbolSelection == null)
                    return;

                // This writes to the caller's selection object.
                selection.FirstBarDateTime = DateTime.MinValue;
                // The id is read before a new one is assigned, so it identifies the request being
                // replaced.
                Guid dataID = this.objectProperties.CurrentId.Value;
                CtlBaseBook book = this.chartHost.bookView;
                if (book != null)
                    global::miraFen.Resources.CtlPriceSyleTPOOther.DisconnectBook(book, 213, '\u0094');

                ChartSelection = selection;
                TradeState.SetFlagValue(LoadingData, true, '^', 80);

                this.loadingPanel.Visible = true;
                object message = string.Format(global::miraFen.Resources.ctlChart.LocalizedText044(), MainTabsControl.GetChartTitle(HeikinAshiStyleEditor.GetSymbolName(selection.SymbolSelection, 437, 390), selection.Periodicity, selection.Interval, 337, 'Ų'));
                this.lblLoadStatus.Text = message as string;
                this.objectProperties.ProgressBar.Visible = true;

                ctlChart.ErrorRaised?.Invoke(this, (string)message);
                Logger.Main.Info((string)message);
                if (dataID != Guid.Empty)
                {
                    TextWrapper.StopHistory(dataID, 'ġ', 'Ũ');

                    PendingAction pending;
                    // The empty loop body only drains the queue. Actions queued for the old
                    // request are dropped.
                    while (this.pendingActions2.TryDequeue(out pending))
                    {
                    }

                    this.lastTick.Value = null;
                }

                global::miraFen.Resources.frmStrategySettings.ApplySelection(this.objectProperties.SeriesHeader, selection, 496, 496);
                RaiseChartChanged2();

                // Without a source id, any earlier external id is overwritten with Guid.Empty.
                this.objectProperties.ExternalId = sourceID.HasValue ? sourceID.Value : Guid.Empty;
                // Each call gets a fresh id, which both the history context and the template
                // receive.
                this.objectProperties.CurrentId.Value = Guid.NewGuid();

                HistoryContextEvents context = new HistoryContextEvents();

                // The handlers are attached before Start is called.
                context.OnDataAvailable += ApplyChartSelection;
                context.OnNewQuote += RunUpdateLoop;
                context.OnBarClose += CaptureChartTemplate;
                context.OnBarsUpdated += NotifyWindowUpdate;
                HistoryContextManager.Start(this.objectProperties.CurrentId.Value, selection, context);
                var template = objectProperties.TemplateHolder.Value;
                // Only a ChartTemplate is given the new id.
                if (template is ChartTemplate)
                    template.HistoricalDataID = this.objectProperties.CurrentId.Value;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }
    }
}
