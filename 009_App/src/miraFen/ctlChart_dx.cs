/*
 * Handles the chart control's drawing, line-study, panel and message events. ApplyLineStudyState
 * takes the pending activeDrawingObject once, clearing it first, runs one branch chosen by its
 * flags and styles the object it creates from a saved ChartSeriesStyle record. Horizontal lines
 * are kept in the collection from GetHorizontalLines, keyed by object name: the drawing-complete
 * and move handlers create or reprice entries there, and the delete handler removes them. Several
 * handlers reset UserEditing, DrawingLineStudy or isBusy and then invoke
 * objectProperties.ClickHandler so listeners see the new state.
 */
using App.Charting;
using miraFen.Resources;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.Drawing;

#pragma warning disable 0618


namespace miraFen
{
    public partial class ctlChart
    {
        /// <summary>
        /// The flags are tested in the order isEnabledFlag, isDefault, isLocked, isSelected, and
        /// only the first true one runs; each branch returns without styling when no style record
        /// loads. For example, a request with both isDefault and isLocked set only adds the user
        /// symbol and never draws the locked line study.
        /// </summary>
        private void ApplyLineStudyState(object a, EventArgs c)
        {
            var changeRequest = activeDrawingObject;
            // Cleared before the type check, so a request is used at most once, even when it is
            // not ObjectSettings and nothing else happens.
            activeDrawingObject = null;

            if (!(changeRequest is ObjectSettings tuple))
                return;

            // Both flags are copied for every ObjectSettings request before any branch runs,
            // including one with no flag set, which then returns without drawing.
            UserEditing = tuple.isDirty;
            DrawingLineStudy = tuple.isLocked;

            if (tuple.isEnabledFlag)
            {
                beeAnalyzerDialogManager.ApplyChartText(StockChartX1, tuple.guidText, 140, 179);
                ctlOptimizationEstimate.IsControlReady(StockChartX1, 'i', 30);

                // Text placed through guidText takes the saved RayLine style, not a text style. A
                // missing record leaves the object with the chart's own defaults.
                // Other versions' enum names, pointed at this version's members of the same meaning: RayLine -> CHART_RAY.
                var attribs = AlertSettingsForm.LoadAlertRecord(ObjectType.CHART_RAY) as ChartSeriesStyle;
                if (attribs == null)
                    return;

                StockChartX1.SetObjectFont(tuple.guidText, attribs.Font.ToFont());
                StockChartX1.SetObjectColor(tuple.guidText, attribs.Color);
                StockChartX1.SetObjectStyle(tuple.guidText, attribs.Style);
                StockChartX1.SetObjectWeight(tuple.guidText, attribs.Width);
                return;
            }

            // Default symbols are styled from the record of their own objectType, unlike the
            // guidText branch, which always uses the ray record.
            if (tuple.isDefault)
            {
                ChartSelectionDialog.AddUserSymbol(StockChartX1, tuple.objectType, tuple.guidText, tuple.label, '\u035B', 865);

                var attribs = AlertSettingsForm.LoadAlertRecord(tuple.objectType) as ChartSeriesStyle;
                if (attribs == null)
                    return;

                StockChartX1.SetObjectFont(tuple.guidText, attribs.Font.ToFont());
                StockChartX1.SetObjectColor(tuple.guidText, attribs.Color);
                StockChartX1.SetObjectStyle(tuple.guidText, attribs.Style);
                StockChartX1.SetObjectWeight(tuple.guidText, attribs.Width);
                return;
            }

            if (tuple.isLocked)
            {
                objectProperties.IsEnabled = tuple.isVisibleFlag;
                // A missing key gets a new GUID written back into the request, so the same key
                // names the drawn study, its parameters and its style calls.
                if (string.IsNullOrEmpty(tuple.objectKey))
                    tuple.objectKey = Guid.NewGuid().ToString();

                frmOrderCancelOrder.DrawLineStudyOnChart(StockChartX1, tuple.objectType, tuple.objectKey, 208, '\u00CA');

                if (tuple.objectType == ObjectType.otHorizontalLine)
                {
                    // The parameters are Enabled, Direction and SoundFile in that order. With no
                    // stored entry for the key, false, the default direction and an empty string
                    // are sent.
                    var lineParams = new List<object> { false, default(AlertLineDirection), string.Empty };
                    GetHorizontalLines().TryGetValue(tuple.objectKey, out ChartHLine alertLine);
                    if (alertLine != null)
                    {
                        lineParams[0] = alertLine.Enabled;
                        lineParams[1] = alertLine.Direction;
                        lineParams[2] = alertLine.SoundFile;
                    }
                    StockChartX1.SetLineStudyParams(tuple.objectKey, lineParams);
                }

                var attribs = AlertSettingsForm.LoadAlertRecord(tuple.objectType) as ChartSeriesStyle;
                if (attribs == null)
                    return;

                StockChartX1.SetObjectFont(tuple.objectKey, attribs.Font.ToFont());
                StockChartX1.SetObjectColor(tuple.objectKey, attribs.Color);
                StockChartX1.SetObjectStyle(tuple.objectKey, attribs.Style);
                StockChartX1.SetObjectWeight(tuple.objectKey, attribs.Width);
                return;
            }

            // Reached only when none of the three earlier flags was set.
            if (!tuple.isSelected)
                return;

            // Starts a user trend line under a fresh GUID name and styles it from the otTextArea
            // record, not from a trend-line record.
            DrawingLineStudy = true;
            var name = Guid.NewGuid().ToString();
            StockChartX1.AddUserTrendLine(name);

            var textAttribs = AlertSettingsForm.LoadAlertRecord(ObjectType.otTextArea) as ChartSeriesStyle;
            if (textAttribs == null)
                return;

            var font = textAttribs.Font.ToFont();
            StockChartX1.SetObjectFont(name, font);
            StockChartX1.SetObjectColor(name, textAttribs.Color);
            StockChartX1.SetObjectStyle(name, textAttribs.Style);
            StockChartX1.SetObjectWeight(name, textAttribs.Width);
        }

        /// <summary>
        /// Ends an edit session by restarting refreshTimer with a 100 ms due time and period, when
        /// it exists, and clearing UserEditing and isBusy before notifying listeners.
        /// </summary>
        private void EndUserEditing(object a, EventArgs c)
        {
            refreshTimer?.Change(100, 100);

            UserEditing = false;
            isBusy = false;
            objectProperties.ClickHandler?.Invoke(this, EventArgs.Empty);
        }

        private void OnIdleTick(object sender, EventArgs e) { }

        private void RaiseLineStudyChanged(object sender, EventArgs e)
        {
            objectProperties.ClickHandler?.Invoke(this, EventArgs.Empty);
        }

        private void HandleDrawingCompleted(object sender, OnUserDrawingCompleteEventArgs e)
        {
            // The line's start value becomes its price: an existing entry is repriced with the bar
            // series' last price, otherwise a new entry is built from both values.
            if (e.StudyType == ObjectType.otHorizontalLine)
            {
                var value = ChartSelectionExtensions.GetStartValue(StockChartX1, e.Name, '\u02DC', '\u02AF');

                GetHorizontalLines().TryGetValue(e.Name, out ChartHLine alert);

                if (alert == null)
                    alert = new ChartHLine(value,
                                           FrmColoredAreas.GetBarSerieLastPrice(objectProperties.BarSeries, '\u01AA', 406),
                                           true);
                else
                    alert.ChangePrice(value,
                                      FrmColoredAreas.GetBarSerieLastPrice(objectProperties.BarSeries, '\u03C3', 1023));

                // The update delegate returns alert, so this instance is the stored value whether
                // or not the name was already present.
                GetHorizontalLines().AddOrUpdate(e.Name, alert, (key, existing) => alert);

                StockChartX1.SetLineStudyParams(e.Name, new List<object> { alert.Enabled, alert.Direction, alert.SoundFile });
            }

            // Every completed drawing name is queued, not only horizontal lines.
            objectProperties.PendingNames.Enqueue(e.Name);

            frmOptimizeParameter.SendWindowMessage(ChartHandle, 1053u, IntPtr.Zero, IntPtr.Zero, 525, '\u023D');
            // Drawing mode ends only after the window message is sent; listeners are notified last
            // so they see the cleared flags.
            objectProperties.IsEnabled = false;
            UserEditing = false;
            DrawingLineStudy = false;
            objectProperties.ClickHandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Moves an indicator to the panel it was dragged to. Only a TChartIndicator result is
        /// updated; a null result or any other type is ignored.
        /// </summary>
        private void HandleSeriesMoved(object sender, OnSeriesMovedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Name))
                return;

            var indicator = FindIndicatorByGroup(e.Name);
            switch (indicator)
            {
                case TChartIndicator chartIndicator:
                    chartIndicator.PanelIndex = e.ToPanel;
                    break;
            }
        }

        private void HandleHLineMoved(object sender, OnHLineMovedEventArgs e)
        {
            // The context is built before the name check and carries the handler and event into
            // the background move.
            var context = new HLineMoveContext { Owner = this, MoveArgs = e };

            if (string.IsNullOrEmpty(e.HLineName))
                return;

            // Two reserved line names are handled on their own; any other name is treated as an
            // ordinary horizontal line and stored.
            if (frmSelectChart.IsSameText(e.HLineName, chartSignal.DecodeStringFromTable(0, 132091855, '\0'), '\t', 65))
            {
                // When this comparison of the trailingStop order id with Guid.Empty is true, chart
                // styles are reapplied instead of running the move in the background.
                if (frmOrderCancelOrder.CompareGuids(LastPriceLineSettingsForm.GetOrderId(trailingStop, 665, '\u0295'), Guid.Empty, 1008, 917))
                {
                    ApplyChartStyles(true);
                    return;
                }

                RunOnBackground(context.ApplyHLineMove);
                return;
            }

            if (frmSelectChart.IsSameText(e.HLineName, ChartStyleOptions.DecodeString(1035087305, 4, '>'), '\u0265', 557))
            {
                RedrawOpenPositionLine(false, true);
                return;
            }

            // TryGetValue leaves HLine null when the name is absent, which selects the new-entry
            // path below.
            GetHorizontalLines().TryGetValue(e.HLineName, out context.HLine);

            if (context.HLine == null)
                context.HLine = new ChartHLine(e.Value, FrmColoredAreas.GetBarSerieLastPrice(objectProperties.BarSeries, 'F', 122), false);
            else
                context.HLine.ChangePrice(e.Value, FrmColoredAreas.GetBarSerieLastPrice(objectProperties.BarSeries, '\u02D5', 745));

            // Because of the null-conditional, nothing is stored when GetHorizontalLines returns
            // null.
            GetHorizontalLines()?.AddOrUpdate(e.HLineName, context.HLine, context.GetHLine);
        }

        /// <summary>
        /// The template deletion always runs with the line name as key, even when no entry was
        /// stored or the collection is null.
        /// </summary>
        private void HandleHLineDeleted(object sender, OnHLineDeletedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.HLineName))
                return;

            var alert2 = GetHorizontalLines();
            if (alert2 != null)
                alert2.TryRemove(e.HLineName, out ChartHLine alert);

            DeleteDrawingFromTemplate(sender, new OnDrawingDeletingEventArgs
            {
                Key = e.HLineName,
            });
        }

        private void HandleEndPanelResize(object sender, OnEndPanelResizeEventArgs e)
        {
            // Clearing isBusy here ends the busy state that a panel resize holds.
            isBusy = false;
            frmOptimizeParameter.SendWindowMessage(ChartHandle, 1051u, IntPtr.Zero, IntPtr.Zero, 813, '\u031D');
        }

        private static void HandleTextMessage(object sender, OnTextMessageEventArgs e)
        {
            // Empty or null messages are skipped; others are logged at Info level.
            if (string.IsNullOrEmpty(e.TextMessage))
                return;


            ChartSettingsForm.GetLogger(49, 'B').Info(e.TextMessage);
        }

        private static void HandleException(object sender, OnExceptionEventArgs e)
        {
            // A null exception is skipped, so the Error log receives only real exceptions.
            if (e.Exception == null)
                return;


            ChartSettingsForm.GetLogger(794, '\u0369').Error(e.Exception);
        }
    }
}
