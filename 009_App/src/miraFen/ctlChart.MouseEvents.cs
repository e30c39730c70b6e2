/*
 * Handles chart events and redraws the open-position and trailing-stop exit lines. Both redraw
 * methods compare the current thread with the id held in pendingCount; on any other thread they
 * store their arguments in shared fields and send a window message to ChartHandle instead of
 * touching StockChartX1. Right-click handlers pick a context menu by object type and set
 * objectProperties.IsPaused while it is shown; OnPropertiesClosed clears it and
 * OnContextMenuOpening checks it. Deleting a series drops its indicator from Indicators and from
 * the charts.
 */
using StockChartDX;
using unvell.D2DLib;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using App.Charting;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        /// <summary>
        /// Pushes the current position into the chart's open-position line, or hides it when
        /// DisplayOpenPositionLine is off.
        /// </summary>
        public void RedrawOpenPositionLine(bool forceDraw = false, bool needUpdate = true)
        {
            if (IsDisposed || Disposing || Closing.Value ||
                (Datafeed == null) || (ChartSelection == null) ||
                (StockChartX1 == null) || EffectiveOrdersSymbol == null) return;

            // Off the chart thread, both flags go into objectProperties.FlagPair and message 1040
            // is sent to ChartHandle in place of the chart call.
            if (Thread.CurrentThread.ManagedThreadId != pendingCount)
            {
                objectProperties.FlagPair.Value = new Tuple<bool, bool>(forceDraw, needUpdate);
                miraFen.Resources.frmOptimizeParameter.SendWindowMessage(ChartHandle, 1040u, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            // With display off the chart still gets the call, but with a null position.
            OpenPosition op = DisplayOpenPositionLine ? openPosition.Value : null;

            StockChartX1.UpdateOpenPositionLine(objectProperties.CurrentId.Value, objectProperties.ExternalId, DisplayOpenPositionLine, op);
        }

        /// <summary>
        /// Rebuilds a dashed horizontal line at the price where the trailing-stop amount would be
        /// reached for the open position.
        /// </summary>
        private void ApplyChartStyles(bool update = true)
        {
            if (IsDisposed || Disposing || Closing.Value ||
                Datafeed == null || ChartSelection == null ||
                StockChartX1 == null || EffectiveOrdersSymbol == null) return;

            // Same hand-off as RedrawOpenPositionLine, using busyFlag and message 1041.
            if (Thread.CurrentThread.ManagedThreadId != pendingCount)
            {
                busyFlag.Value = update;
                miraFen.Resources.frmOptimizeParameter.SendWindowMessage(ChartHandle, 1041u, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            // The old line study is removed before any check below, so a call that returns early
            // leaves no line drawn.
            StockChartX1.RemoveObject(ObjectType.otLineStudyObject, miraFen.Resources.chartSignal.DecodeStringFromTable(6, 132091849, 'è'));

            // A missing stop, or an amount or risk percent below double.Epsilon (zero or
            // negative), means no line.
            if (trailingStop == null) return;
            if (trailingStop.Amount < double.Epsilon) return;
            if (trailingStop.RiskPercent < double.Epsilon) return;

            // A flat position (quantity near zero) or one with no average price also gets no line.
            if (!(openPosition.Value is OpenPosition op)) return;
            if (Math.Abs(op.Quantity) < double.Epsilon) return;
            if (op.AveragePrice < double.Epsilon) return;

            double averagePrice = op.GetRealAveragePrice(ChartSelection?.SymbolSelection);
            // The quantity in the second currency is used when present, otherwise the plain
            // quantity.
            double exitPrice = ctlStrategySettingsBrokerCosts.CalculateExitPrice(EffectiveOrdersSymbol, trailingStop.Amount, op.QuantitySecondCurrency ?? op.Quantity, averagePrice, false);

            Color lineColor = Color.Empty;
            Color secondColor = Color.Empty;
            Color thirdColor = Color.Empty;
            // Colours come from the side of the position: a negative quantity selects the
            // short-side defaults.
            PriceStyleEditor.LoadDefaultColors(op.Quantity < 0d, ref lineColor, ref secondColor, ref thirdColor);

            // The line spans only the records visible now, at the same price on both ends, so it
            // is horizontal.
            int firstRecord = StockChartX1.FirstVisibleRecord;
            int lastRecord = StockChartX1.LastVisibleRecord;

            StockChartX1.CreateLineStudy(miraFen.Resources.chartSignal.DecodeStringFromTable(3, 132091852, '±'), 0, ObjectType.otHorizontalLine, firstRecord, exitPrice, lastRecord, exitPrice, false, StrategySettingsDialog.DecodeString(null, 223099179, 4));
            StockChartX1.SetObjectFont(miraFen.Resources.chartSignal.DecodeStringFromTable(0, 132091855, 'M'), new Font(miraFen.Resources.chartSignal.DecodeString('F', 11L, 1604655677, 7), 8f, FontStyle.Regular));
            StockChartX1.SetObjectColor(miraFen.Resources.chartSignal.DecodeStringFromTable(5, 132091850, '\u008C'), D2DColor.FromGDIColor(lineColor));
            StockChartX1.SetObjectStyle(miraFen.Resources.chartSignal.DecodeStringFromTable(0, 132091855, '\u009C'), LineStyle.Dash);
            StockChartX1.SetObjectWeight(miraFen.Resources.chartSignal.DecodeStringFromTable(1, 132091854, 'y'), 1);
            StockChartX1.SetObjectFillStyle(miraFen.Resources.chartSignal.DecodeStringFromTable(3, 132091852, 'ú'), FillStyle.fsTransparent); // Hollow: another version's name for the transparent fill
            StockChartX1.SetObjectZOrder(miraFen.Resources.chartSignal.DecodeStringFromTable(6, 132091849, 'b'), ZOrder.zOrderFront);

            // Both end points are set again to exitPrice after the styling calls.
            StockChartX1.EditValue(miraFen.Resources.chartSignal.DecodeStringFromTable(6, 132091849, 'm'), 0, exitPrice);
            StockChartX1.EditValue(miraFen.Resources.chartSignal.DecodeStringFromTable(6, 132091849, 'È'), 1, exitPrice);
            // Passing update as false lets a caller batch several changes before one chart
            // refresh.
            if (update)
            {
                StockChartX1.Update();
            }
        }

        /// <summary>
        /// Stores the clicked indicator key in chartTitle and sends message 1026 to ChartHandle.
        /// </summary>
        private void OnIndicatorPropertiesClicked(object sender, OnIndicatorPropertiesClickedEventArgs e)
        {
            chartTitle = e.Key;
            miraFen.Resources.frmOptimizeParameter.SendWindowMessage(ChartHandle, 1026u, IntPtr.Zero, IntPtr.Zero);
        }

        private void ShowObjectContextMenu(object sender, OnItemMouseEventArgs e)
        {
            // Cursor position offset by this control's Left and Top.
            Point location = new Point(Cursor.Position.X + Left, Cursor.Position.Y + Top);

            lastSymbol = e.Name;
            // The object type is kept as an int in RefreshInterval alongside the object name in
            // lastSymbol.
            RefreshInterval = (int)e.ObjectType;

            // Line series get the delete-series menu; volume series get it unless their name
            // contains the chart symbol plus a suffix, in which case the format-chart menu opens;
            // bar and candle series other than the one named by Caption show no menu.
            switch (e.ObjectType)
            {
                case ObjectType.otLineChart:
                {
                    objectProperties.IsPaused = true;
                    ctmDeleteSeries2.Show(location);
                    StockChartX1.Update();
                    return;
                }
                case ObjectType.otVolumeChart:
                {
                    if (lastSymbol.IndexOf(StockChartX1.Symbol + ValueEventArgs.DecodeString(7, 1311280841, null, 12)) == -1)
                    {
                        objectProperties.IsPaused = true;
                        ctmDeleteSeries2.Show(location);
                        StockChartX1.Update();
                    }
                    else
                    {
                        objectProperties.IsPaused = true;
                        ctmFormatChart2.Show(location);
                    }
                    return;
                }
                case ObjectType.otStockBarChart:
                case ObjectType.otStockBarChartHLC:
                case ObjectType.otCandleChart:
                {
                    if (lastSymbol != objectProperties.Caption) return;
                    break;
                }
            }

            // Order objects open the format-chart menu rather than the object menu.
            if (StockChartX1.GetObjectTypeByName(lastSymbol) == ObjectType.otOrder)
            {
                objectProperties.IsPaused = true;
                ctmFormatChart2.Show(location);
                return;
            }

            // Every path that shows a menu sets IsPaused, which stops OnContextMenuOpening from
            // showing the general menu over it.
            objectProperties.IsPaused = true;
            // Object type 0 disables the format item but still shows the delete menu.
            mnuFormatObject2.Enabled = e.ObjectType != 0;
            ctmDeleteObject2.Show(location);
        }

        private void OnObjectDoubleClick(object sender, OnItemMouseEventArgs e)
        {
            EditSelectedObject();
        }

        private void OnChartMouseMove(object sender, OnMouseMoveEventArgs e)
        {
            // Caches the crosshair reading and the record under the mouse for later handlers.
            objectProperties.Progress = miraFen.Resources.ctlChart.ReadCrosshairValue();
            barIndex = e.Record;
        }

        private void OnPropertiesClosed(object sender, EventArgs e)
        {
            // ClickHandler is raised only when a drawing object was active; IsPaused is cleared
            // either way.
            if (activeDrawingObject != null)
            {
                activeDrawingObject = null;
                objectProperties.ClickHandler?.Invoke(this, EventArgs.Empty);
            }
            objectProperties.IsPaused = false;
        }

        private void OnContextMenuOpening(object sender, EventArgs e)
        {
            // ClickHandler runs and UserEditing resets even when a menu is already pending.
            objectProperties.ClickHandler?.Invoke(this, EventArgs.Empty);
            UserEditing = false;

            if (objectProperties.IsPaused) return;

            objectProperties.AnchorPoint = Cursor.Position;

            // With an object active, the general menu is not shown; the anchor point was still
            // recorded above.
            if (!string.IsNullOrEmpty(StockChartX1.ActiveObjectName)) return;

            Point location = new Point();
            location.X = Cursor.Position.X + Left;
            location.Y = Cursor.Position.Y + Top;

            // Zoom is enabled only with at least two sessions.
            mnuZoomIn.Enabled = objectProperties.Sessions.Count >= 2;
            ctmLines2.Show(location);
        }

        private void OnChartIdle(object sender, EventArgs e)
        {
        }

        private void OnDeleteSeries(object sender, OnDeleteSeriesEventArgs e)
        {
            // An empty name or an unknown series ends the call without changes.
            if (string.IsNullOrEmpty(e.SeriesName)) return;

            TChartIndicator indicator = FindIndicatorByGroup(e.SeriesName);
            if (indicator == null) return;

            // The TryRemove result is discarded; the indicator is removed from the charts either
            // way.
            Indicators.TryRemove(indicator.Script.ID, out _);
            RemoveIndicatorFromCharts(indicator);
        }
    }
}
