/*
 * Handles the chart control's mouse, click and timer events, and redraws a horizontal line at the
 * trailing-stop price. UpdateChartStyles removes the old line, then, when a trailing stop, a valid
 * price and an open position all exist, draws a new one across the visible records and styles it.
 * OnItemRightClick stores the clicked object's name and type in fields and picks a context menu by
 * that type. It sets isLoaded in most branches, which makes the next OnChartClick return before
 * showing its lines menu until OnRedrawTimer clears the flag. OnMouseMove turns the pointer
 * position into a value, record, date and panel, and sends that crosshair point to the other chart
 * instances.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using AxSTOCKCHARTXLib;
using STOCKCHARTXLib;
using calneVo;

namespace beeChart
{
    public partial class ctlChart2 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each constant acts through the enum value on its right, not its name; the switch in
        /// OnItemRightClick and the style calls must be read by those values.
        /// </summary>
        private const ObjectType SeriesObjectType = ObjectType.otIndicator;
        private const ObjectType IndicatorObjectType = ObjectType.otStockBarChart;
        private const ObjectType IndicatorObjectType2 = ObjectType.otCandleChart;
        private const ObjectType SeriesObjectType2 = ObjectType.otLineChart;
        private const ObjectType SymbolObjectType = ObjectType.otVolumeChart;
        private const ObjectType DrawingObjectType = ObjectType.otTextObject;
        private const ObjectType PlotAreaObjectType = ObjectType.otSymbolObject;
        private const ObjectType IndicatorObjectType3 = ObjectType.otStockBarChartHLC;
        private const ObjectType UserObjectType = ObjectType.otLineObject;
        /// <summary>
        /// These casts from plain numbers name no enum member; LineStudyObjectType is both the type
        /// removed before each redraw and one of the switch labels.
        /// </summary>
        private const ObjectType LineStudyObjectType = (ObjectType)604;
        private const SelectedObjectType NullSelectedObjectType = SelectedObjectType.sotOrder;
        private const SelectedObjectType TrailingStopStudyType = (SelectedObjectType)14;
        private const FillStyle TrailingStopFillStyle = (FillStyle)1;
        private const ZOrder TrailingStopZOrder = (ZOrder)1;

        /// <summary>
        /// With Rebuild false the line is changed but not repainted until some later Update call on
        /// the chart.
        /// </summary>
        private void UpdateChartStyles(bool Rebuild = true)
        {
            // Each guard below returns silently, so a call during teardown, while closing, or
            // before a source chart or chart exists does nothing.
            if (this.IsDisposed)
                return;

            if (this.Disposing)
                return;

            if (Closing.Value == true)
                return;

            if (this.backtest.SourceChart == null)
                return;

            if (this.StockChartX1 == null)
                return;

            // When the thread id differs, the same call with the same Rebuild is queued through
            // BeginInvoke and this call returns, so the caller can't rely on the line having been
            // changed yet.
            if (Thread.CurrentThread.ManagedThreadId != barCount)
            {
                this.BeginInvoke((MethodInvoker)(() => UpdateChartStyles(Rebuild)));
                return;
            }

            // Removal comes before the trailing-stop checks, so when any later check fails the old
            // line is cleared and no new one is drawn; each successful call leaves one fresh line.
            Charting.IndexRangeEventArgs.RemoveChartObject(StockChartX1, LineStudyObjectType, Charting.ControllerSelectionForm.LookupString(']', 2, 1681117266), 117, 75);

            if (trailingStop == null)
                return;

            // Both values below double.Epsilon, that is zero or negative, count as no stop set.
            if (trailingStop.Amount < double.Epsilon && trailingStop.RiskPercent < double.Epsilon)
                return;

            double price = beeChart.Resources.ctlSidebarStrategy.GetTrailingStopPrice(backtest.SourceChart, 587, 599);
            if (!backtest.SourceChart.IsValidPrice(price))
                return;

            DataFeed.OpenPosition position = Charting.ChartOrder.FindOpenPosition(backtest.SourceChart, 'ɺ', 618);
            if (position == null)
                return;

            Color stopColor = Charting.MainTabsControl.PickColor('à', 155);
            Color fillColor = Charting.MainTabsControl.PickColor('8', 67);
            Color borderColor = Charting.MainTabsControl.PickColor('Έ', 1011);
            // The direction flag is whether the position quantity is negative; the three colors
            // may be overwritten by ref, but only stopColor is applied below.
            Charting.ControllerSelectionForm.GetChartDefaultColors(position.Quantity < 0d, ref stopColor, ref fillColor, ref borderColor, 425, 'ƫ');

            // The two visible records become the line's endpoints at one price, e.g. records 120
            // and 250 at 101.5 give a flat segment from (120, 101.5) to (250, 101.5).
            int firstRecord = Charting.IndexRangeEventArgs.GetFirstVisibleRecord(StockChartX1, 972, 'ϩ');
            int lastRecord = beeChart.Resources.ctlSidebarStrategy.GetLastVisibleRecord(StockChartX1, 327, 347);

            beeChart.Resources.chartStrategy.CreateLineStudy2(StockChartX1, Charting.ControllerSelectionForm.LookupString('\u0004', 1, 1681117265), 0, TrailingStopStudyType, firstRecord, price, lastRecord, price, false, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.Common), 1554630563, 2), 'r', '\u0010');
            Charting.StrategySettingsForm.SetObjectFont2(StockChartX1, Charting.ControllerSelectionForm.LookupString('\'', 4, 1681117268), Charting.IndexRangeEventArgs.ResolveString(6, 4, 1836971204, 14L), 8, false, false, false, false, '˪', '˺');
            // ColorTranslator.ToOle converts the .NET color into the OLE color value the chart
            // control takes.
            Charting.OptimizeParameterForm.SetObjectColor(StockChartX1, Charting.ControllerSelectionForm.LookupString('ù', 2, 1681117266), (uint)ColorTranslator.ToOle(stopColor), 648, 744);
            StockChartX1.set_ObjectStyle(Charting.ControllerSelectionForm.LookupString('\u00AD', 6, 1681117270), 1);
            StockChartX1.set_ObjectWeight(Charting.ControllerSelectionForm.LookupString('\u0013', 2, 1681117266), 1);
            StockChartX1.set_ObjectFillStyle(Charting.ControllerSelectionForm.LookupString('ü', 4, 1681117268), TrailingStopFillStyle);
            StockChartX1.set_ObjectZOrder(Charting.ControllerSelectionForm.LookupString('(', 5, 1681117269), TrailingStopZOrder);
            // Writes the price again into both of the object's points, indices 0 and 1, after the
            // style calls.
            StockChartX1.EditValue(Charting.ControllerSelectionForm.LookupString('"', 6, 1681117270), 0d, price);
            StockChartX1.EditValue(Charting.ControllerSelectionForm.LookupString('7', 3, 1681117267), 1d, price);

            if (Rebuild)
                this.StockChartX1.Update();
        }
        /// <summary>
        /// InvokeIfRequired moves the dialog launch onto the control's thread when the event
        /// arrives on another one.
        /// </summary>
        private void OnIndicatorPropertiesClicked(object sender, _DStockChartXEvents_OnIndicatorPropertiesClickedEvent e)
        {
            this.InvokeIfRequired(() =>
            {
                LaunchDialog(e.key);
            });
        }
        private void OnItemRightClick(object sender, _DStockChartXEvents_ItemRightClickEvent e)
        {
            // The menu position is the screen mouse position shifted by the control's Left and
            // Top.
            Point pt = new Point(Control.MousePosition.X + this.Left, Control.MousePosition.Y + this.Top);
            // Both fields keep the clicked object's name and numeric type after this handler
            // returns.
            chartTitle = e.name;
            pendingCount = (int)e.objectType;
            // An object type with no case label shows no menu and leaves isLoaded unchanged.
            switch (e.objectType)
            {
                case SeriesObjectType:
                case SeriesObjectType2:
                    isLoaded = true;
                    ctmDeleteSeries2.Show(pt);
                    Charting.ChartSettingsPanel.ResetChartSeries(StockChartX1, 1018, 912);
                    break;
                case IndicatorObjectType:
                case IndicatorObjectType2:
                case IndicatorObjectType3:
                    // Only a name containing the chart symbol plus a decoded suffix opens the
                    // format menu; any other name opens nothing.
                    if (chartTitle.IndexOf(Charting.IndexRangeEventArgs.GetSymbol(StockChartX1, 114, 52) + beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(8, 5L, 1442577119, 2)) != -1)
                    {
                        isLoaded = true;
                        ctmFormatChart2.Show(pt);
                    }
                    break;
                case SymbolObjectType:
                    // This is the reverse of the test above: names without symbol plus suffix get
                    // the delete menu and a series reset, names with it get the format menu.
                    if (chartTitle.IndexOf(string.Concat(Charting.IndexRangeEventArgs.GetSymbol(StockChartX1, 305, 375), beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(1, 7L, 1442577119, 2))) == -1)
                    {
                        isLoaded = true;
                        ctmDeleteSeries2.Show(pt);
                        Charting.ChartSettingsPanel.ResetChartSeries(StockChartX1, 213, 191);
                    }
                    else
                    {
                        isLoaded = true;
                        ctmFormatChart2.Show(pt);
                    }
                    break;
                case DrawingObjectType:
                case PlotAreaObjectType:
                case UserObjectType:
                case LineStudyObjectType:
                    // The delete-object menu is shown either way, but isLoaded and
                    // mnuFormatObject2.Enabled change only when the name resolves to a type other
                    // than NullSelectedObjectType; otherwise Enabled keeps its earlier state.
                    if (StockChartX1.GetObjectTypeByName(chartTitle) != NullSelectedObjectType)
                    {
                        isLoaded = true;
                        mnuFormatObject2.Enabled = e.objectType != PlotAreaObjectType;
                    }
                    ctmDeleteObject2.Show(pt);
                    break;
            }
        }
        private void OnMouseMove(object sender, _DStockChartXEvents_MouseMoveEvent e)
        {
            // The pointer's y pixel becomes a value on the chart's scale, and the record under the
            // pointer is stored next to it.
            backtest.Balance = Charting.ChartSettingsPanel2.GetYValueAtPixel(StockChartX1, e.y, 899, 977);
            backtest.Progress = e.record;
            GlobalValue = backtest.Balance;
            GlobalJDate = Charting.OrderSignalHandler.GetJulianDate(StockChartX1, string.Concat(GetSymbol(), beeChart.Resources.frmOptimizeParameter.DecodeString(78271926, null, 0, 'á')), backtest.Progress, 185, '·');
            GlobalPanel = -1;
            // The first panel whose Y1 to Y2 range holds e.y, with both ends inclusive, wins, so a
            // pixel on a shared border goes to the lower index; GlobalPanel stays -1 when none
            // matches.
            for (int i = 0; i < Charting.StrategySettingsForm.ReadRecordCount(StockChartX1, 307, 'Į'); i++)
                if (beeOptimizationDialogManager.GetPanelY1(StockChartX1, i, 362, 'Ē') <= e.y && e.y <= beeChart.Resources.ctlSidebarStrategy.GetPanelY2Value(StockChartX1, i, 324, 302)) { GlobalPanel = i; break; }

            // Buy and sell items are shown only while the current panel is panel 0.
            bool onPricePanel = beeChart.Resources.chartBacktest.CurrentPanelOf(StockChartX1, 755, 754) == 0;
            mnuBuyHere2.Visible = mnuSellHere2.Visible = onPricePanel;

            // A missing getter gives null here, which is treated the same as a hidden crosshair.
            bool? isVisible = crosshairStatusGetter?.Invoke();
            if (isVisible.HasValue && isVisible.Value)
            {
                if (GlobalValue == -987654321) GlobalValue = System.Math.Abs(GlobalValue);
                if (GlobalJDate == -987654321) GlobalJDate = System.Math.Abs(GlobalJDate);

                // Every listed ctlChart2 that is neither disposed nor disposing gets the same
                // date, value and panel.
                foreach (var ctl in instances)
                {
                    if (ctl is ctlChart2)
                    {
                        if (ctl.IsDisposed)
                            continue;

                        if (ctl.Disposing)
                            continue;

                        ctl.StockChartX1.SetCrossHairPoint(GlobalJDate, GlobalValue, GlobalPanel);
                    }
                }
            }
        }
        /// <summary>
        /// A pending chartState is cleared, the pointer reset and StartHandler raised once;
        /// isLoaded is always cleared so the next plain click can show the lines menu again.
        /// </summary>
        private void OnRedrawTimer(object sender, EventArgs e)
        {
            if (chartState != null)
            {
                chartState = null;
                this.StockChartX1.MousePointer = MousePointer.ptrDefault;
                EventHandler handler = backtest.StartHandler;
                if (handler != null) handler(this, EventArgs.Empty);
            }
            isLoaded = false;
        }
        private void OnChartClick(object sender, EventArgs e)
        {
            // StartHandler is raised and UserEditing cleared on every click, before the isLoaded
            // check.
            EventHandler handler = backtest.StartHandler;
            if (handler != null) handler(this, EventArgs.Empty);
            this.UserEditing = false;
            if (isLoaded)
                return;

            lastMouseLocation = Control.MousePosition;
            // A non-empty selected key means a chart object is selected, and then no lines menu
            // opens.
            if (!string.IsNullOrEmpty(beeChart.Resources.frmSelectChart.GetSelectedKey(StockChartX1, 'Ū', 'ū')))
                return;

            Point point = new Point();
            point.X = Control.MousePosition.X + this.Left;
            point.Y = Control.MousePosition.Y + this.Top;
            // Export is enabled only with two or more pending orders, e.g. one order leaves it
            // disabled.
            backtest.ExportMenuItem.Enabled = pendingOrders.Count >= 2;
            ctmLines2.Show(point);
        }
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            DrawSelection();
        }
    }
}
