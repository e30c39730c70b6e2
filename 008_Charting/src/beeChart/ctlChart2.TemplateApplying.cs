/*
 * Applies a saved chart template to the live chart control. It copies style, colour and font
 * settings onto StockChartX1, redraws the template's manual orders and drawing objects that fall
 * inside the loaded bar range, rebuilds panels with their indicators and vertical layout, and
 * restores the scroll window and chart group. It then hands the template to the options and chart
 * panels. The first and last bar dates of the current series are read once and reused to filter
 * both orders and drawings, so everything after RemoveAllIndicators depends on that range.
 */
using PrinoTec.EasyScript;
using beeAnalyzer;
using DataFeed;
using STOCKCHARTXLib;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeSettings;
using beeUI;
using beeScripts;

namespace beeChart
{
    public partial class ctlChart2 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Returns early, doing nothing, when settings are fixed and IgnoreFixedSettings is false,
        /// or when the control is disposed or disposing. With ForceRedraw the control is hidden
        /// during the rebuild and StockChartX1.Update is called at the end. Any exception is logged
        /// with the template text and shown as an error dialog.
        /// </summary>
        internal void ApplyChartTemplate(beeChart.ChartTemplate Template, bool ForceRedraw, bool IgnoreFixedSettings = false)
        {
            // fixed settings are kept unless explicitly overridden
            if (this.FixedSettings && !IgnoreFixedSettings)
                return;

            if (this.IsDisposed)
                return;

            if (this.Disposing)
                return;

            // invoke on parent thread to avoid cross thread exception!
            if (Thread.CurrentThread.ManagedThreadId != barCount)
            {
                // Control.Invoke runs the same call synchronously with the same three arguments,
                // so the re-entered call goes through the fixed-settings and disposal checks
                // again, and this call returns only after that one has finished.
                this.Invoke(new MethodInvoker(() => ApplyChartTemplate(Template, ForceRedraw, IgnoreFixedSettings)));
                return;
            }

            try
            {
                // The null check sits inside the try, after the thread switch. A null template
                // therefore leaves visibility untouched, because the hide below has not run yet.
                if (Template == null)
                    return;

                // The control stays hidden while it is rebuilt and is shown again only after the
                // strategy and order managers have taken the template, or after a failure.
                if (ForceRedraw)
                    this.Visible = false;

                // SignalsStyle is replaced only when the template carries one, while the other
                // properties below are copied unconditionally.
                if (Template.SignalsStyle != null)
                    this.SignalsStyle = Template.SignalsStyle;

                this.ShowTradingAccount = Template.ShowOrdersAccount;
                this.CurrentPriceStyle = Template.PriceStyle;

                // The candle or bar choice is made only for the standard price style. For any
                // other style, SeriesType is ignored and ChangeStyle is not called.
                if (Template.PriceStyle == STOCKCHARTXLib.PriceStyle.psStandard)
                {
                    if (Template.SeriesType == STOCKCHARTXLib.SeriesType.stCandleChart)
                        ChangeStyle(true);
                    else
                        ChangeStyle(false);
                }

                this.StockChartX1.set_PriceStyleParam(1, Template.PriceStyleParameter1);
                this.StockChartX1.set_PriceStyleParam(2, Template.PriceStyleParameter2);

                this.StockChartX1.RightEmptySpace = Template.RightEmptySpace;
                this.StockChartX1.ThreeDBars = Template.ThreeDBars;
                this.StockChartX1.ShowXLine = Template.ShowXLine;
                this.StockChartX1.ShowYLine = Template.ShowYLine;
                this.StockChartX1.ShowSeparator = Template.ShowPanelsSeparator;
                this.StockChartX1.DarvasBoxes = Template.DarvasBoxes;
                this.StockChartX1.ScaleType = Template.UseSemiLogScale ? ScaleType.Semilog : ScaleType.Linear;
                this.StockChartX1.ShowIndicatorsInPanelTitle = Template.ShowIndicatorsInPanelTitle;

                this.DrawIndicatorsValuesOnAxis = Template.ShowIndicatorsOnAxis;
                // The template stores colours as OLE integers, which ColorTranslator.FromOle
                // converts to System.Drawing colours. Shadow and volume colours below are instead
                // passed to set_SeriesColor as raw uint values.
                this.StockChartX1.AxisColor = ColorTranslator.FromOle(Template.ForeColor);
                this.StockChartX1.GridColor = ColorTranslator.FromOle(Template.GridColor);
                this.StockChartX1.UpTickColor = ColorTranslator.FromOle(Template.UpTickColor);
                this.StockChartX1.DnTickColor = ColorTranslator.FromOle(Template.DownTickColor);
                this.StockChartX1.OutlineUp = ColorTranslator.FromOle(Template.CandleUpOutline);
                this.StockChartX1.OutlineDn = ColorTranslator.FromOle(Template.CandleDownOutline);
                this.StockChartX1.GradientTopColor = ColorTranslator.FromOle(Template.GradientTopColor);
                this.StockChartX1.GradientBottomColor = ColorTranslator.FromOle(Template.GradientBottomColor);

                // The series name is built from the current symbol plus a resolved suffix, so it
                // must be computed after GetSymbol reflects the chart's symbol.
                this.StockChartX1.set_SeriesColor(GetSymbol() + beeChart.Resources.frmOptimizeParameter.DecodeString(78271920, null, 6, '\n'), (uint)(Template.ShadowColor));
                this.StockChartX1.SeparatorColor = ColorTranslator.FromOle(Template.SeparatorColor);
                this.StockChartX1.set_SeriesColor(GetSymbol() + Charting.SignalColorEditor.DecodeString(0, 1637666696, 19, 2L), (uint)Template.VolumeColor);

                beeChart.Resources.DataManager.ApplyPanelsHeaderFont(this.StockChartX1, Template.ChartFont.FontName, Template.ChartFont.FontSize, Template.ChartFont.FontBold, Template.ChartFont.FontItalic, Template.ChartFont.FontUnderline, Template.ChartFont.FontStrikeOut, 648, 'ʻ');

                // Existing indicators are removed before panels are rebuilt, so the template's
                // indicators replace rather than add to the current ones.
                this.RemoveAllIndicators(false);
                // Both dates stay at DateTime.MinValue when the chart has no series or no bars.
                // The first date is taken only when item 0 is a BarInterface, and the last date
                // only when the last item is not null.
                var bs = GetDataFromChart();
                var fvDate = DateTime.MinValue;
                var lvDate = DateTime.MinValue;
                if (bs != null)
                {
                    if (bs.Count > 0)
                    {
                        var firstItem = bs.GetItem(0);
                        if (firstItem is DataFeed.BarInterface)
                            fvDate = firstItem.Date;

                        firstItem = bs.GetItem(bs.Count - 1);
                        if (firstItem != null)
                            lvDate = firstItem.Date;
                    }
                }

                // add manual orders to chart
                this.ManualChartOrders.Clear();
                // An order is kept only if its date lies within the series range, bounds included.
                // With an empty chart both bounds are MinValue, so any order dated after MinValue
                // is skipped.
                foreach (PrinoTec.EasyScript.Trade t in Template.ManualChartOrders)
                {
                    if ((t.Date < fvDate) || (t.Date > lvDate)) continue;

                    // draw order now
                    STOCKCHARTXLib.SymbolType newSymbol;
                    string newSymbolType;
                    Color c1 = Charting.MainTabsControl.PickColor('Œ', 297), c2 = Charting.MainTabsControl.PickColor('̟', 868), cc = Charting.MainTabsControl.PickColor('ʄ', 767);

                    // Only BUY maps to the buy symbol and prefix, and every other signal value is
                    // drawn as a sell.
                    if (t.Signal == PrinoTec.EasyScript.SignalType.BUY)
                    {
                        newSymbol = STOCKCHARTXLib.SymbolType.soBuySymbolObject;
                        newSymbolType = Charting.IndexRangeEventArgs.ResolveString(31, 5, 1836971094, 15L);
                    }
                    else
                    {
                        newSymbol = STOCKCHARTXLib.SymbolType.soSellSymbolObject;
                        newSymbolType = Charting.IndexRangeEventArgs.ResolveString(29, 2, 1836971098, 15L);
                    }

                    string c = newSymbolType;
                    // The label text is the resolved prefix, the absolute quantity, a resolved
                    // separator, and the price formatted with a resolved culture. A quantity of -5
                    // is shown as 5, so the direction comes from the symbol type alone.
                    newSymbolType = c + Math.Abs(t.Quantity).ToString() + Charting.IndexRangeEventArgs.ResolveString(8, 1, 1836971051, 10L) + t.Price.ToString(beeChart.Resources.beeOptimizationDialogManager.ResolveCulture('Ɍ', 'Ɇ'));
                    Charting.ControllerSelectionForm.GetChartDefaultColors(t.Signal == PrinoTec.EasyScript.SignalType.BUY, ref c1, ref c2, ref cc, 13, '\u000F');

                    // Each symbol key is a fixed prefix plus the trade ID, so two trades with the
                    // same ID produce the same key.
                    string symbolKey = beeChart.Resources.frmOptimizeParameter.DecodeString(78271849, null, 7, '\u0003') + t.ID.ToString();

                    // convert date to index
                    var Index = chartTrade.GetRecordIndexByDate(bs, t.Date);

                    // do not draw orders outside of the series
                    if (Index < 0) continue;

                    // The symbol is placed in panel 0 at record Index + 2, at the trade price.
                    // Only orders that were actually drawn are added to ManualChartOrders.
                    beeChart.Resources.frmObjectProperties.AddSymbol(this.StockChartX1, 0, t.Price, Index + 2, newSymbol, symbolKey, newSymbolType, t.Price, ColorTranslator.ToOle(c1), ColorTranslator.ToOle(c2), ColorTranslator.ToOle(cc), 648, 673);

                    // add strategy manual order to chartForm
                    this.ManualChartOrders.Add(t);
                }
                // A warning with the chart title and both counts is logged whenever some template
                // orders were filtered out by date or by a missing record index.
                if (this.ManualChartOrders.Count != Template.ManualChartOrders.Count)
                    Logger.Main.WarnFormat(beeChart.Resources.DataManager.LookupText(), Title, Template.ManualChartOrders.Count, ManualChartOrders.Count);


                bool HasInvalidPositions = false;

                // The scan stops at the first panel with a negative Y1 or Y2. Any such panel
                // causes the whole layout to be recomputed, not just that panel.
                foreach (beeChart.PanelData pPanel in Template.Panels)
                {
                    if (pPanel.Y1 < 0)
                    {
                        HasInvalidPositions = true;
                        break;
                    }

                    if (pPanel.Y2 < 0)
                    {
                        HasInvalidPositions = true;
                        break;
                    }
                }

                if (HasInvalidPositions)
                {
                    int PanelCount = Template.Panels.Count;

                    // A single panel takes the full height from 0 to 1. This branch is reached
                    // only with at least one panel, because the scan above cannot flag an empty
                    // list.
                    if (PanelCount < 2)
                    {
                        Template.Panels[0].Y1 = 0d;
                        Template.Panels[0].Y2 = 1d;
                    }
                    else
                    {
                        // The height is split into PanelCount + 1 steps, and the first panel takes
                        // two of them. With 3 panels the step is 0.25, so the panels span 0–0.5,
                        // 0.5–0.75 and 0.75–1.0.
                        double step = 1d / (PanelCount + 1d);
                        double oldValue = 0d, newValue = 0d;

                        for (int I = 0; I < PanelCount; I++)
                        {
                            newValue = oldValue + step;

                            // the first panel gets double height
                            if (I == 0)
                                newValue += step;

                            Template.Panels[I].Y1 = oldValue;
                            Template.Panels[I].Y2 = newValue;
                            oldValue = newValue;
                        }
                    }
                }


                // Y1 and Y2 are fractions of the height, scaled by StockChartX1.Height - 20. With
                // a height of 420, a Y2 of 0.5 becomes pixel 200.
                foreach (PanelData PanelData in Template.Panels)
                {
                    // call StockChartX1.AddPanel() only if panel is not existing yet
                    if (StockChartX1.PanelCount < PanelData.Index + 1)
                        StockChartX1.AddPanel();

                    StockChartX1.set_PanelY1(PanelData.Index, (int)(PanelData.Y1 * (StockChartX1.Height - 20)));
                    StockChartX1.set_PanelY2(PanelData.Index, (int)(PanelData.Y2 * (StockChartX1.Height - 20)));

                    // invoke on parent thread to avoid cross thread exception!
                    beeActions.Invoke(StockChartX1, () =>
                    {
                        StockChartX1.set_Indicator(PanelData.Index, PanelData.IndicatorID.ToString(), "");
                        StockChartX1.set_LineStudyColor(PanelData.Index, (uint)(PanelData.IndicatorColor));
                    });

                    // When drawings are excluded, indicators and layout are still applied, and
                    // only the drawing loop is skipped.
                    if (!Template.IncludeDrawings)
                        continue;

                    foreach (DrawingObject d in PanelData.DrawingObjects)
                    {
                        // Horizontal lines get the series start and end dates as X values. They
                        // are skipped when Y1 or Y2 exactly equals -9.87654321E+08, or when both
                        // Y1Value and Y2Value do.
                        if (d.ObjectType == SelectedObjectType.soHorizontalLineObject)
                        {
                            // horizontal lines always span the whole series
                            d.X1Date = fvDate;
                            d.X2Date = lvDate;

                            if (Math.Abs(d.Y1 - -9.87654321E+08) < double.Epsilon)
                                continue;

                            if (Math.Abs(d.Y2 - -9.87654321E+08) < double.Epsilon)
                                continue;

                            if ((Math.Abs(d.Y1Value - -9.87654321E+08) < double.Epsilon) && (Math.Abs(d.Y2Value - -9.87654321E+08) < double.Epsilon))
                                continue;
                        }
                        else if ((d.X1Date > DateTime.MinValue) && (d.X2Date > DateTime.MinValue))
                        {
                            // no data on chart -> nothing to place the drawing on
                            if (!(fvDate > DateTime.MinValue))
                                continue;

                            if (!(lvDate > DateTime.MinValue))
                                continue;

                            // do not draw if object starts or ends outside of the series
                            if ((d.X1Date < fvDate) || (d.X1Date > lvDate))
                                continue;

                            if ((d.X2Date < fvDate) || (d.X2Date > lvDate))
                                continue;

                            if (!(bs is BarSerie))
                                continue;

                            // convert date to index
                            int Index = chartTrade.GetRecordIndexByDate(bs, d.X1Date);

                            if ((Index < 0) || (Index >= bs.Count))
                                continue;

                            d.X1 = Index;

                            // convert date to index
                            Index = chartTrade.GetRecordIndexByDate(bs, d.X2Date);

                            if ((Index < 0) || (Index >= bs.Count))
                                continue;

                            // When the bar found for X2Date is dated later than X2Date, the end
                            // index is moved one record to the right.
                            var bar = bs.GetItem(Index);
                            if ((bar is DataFeed.BarInterface) && (bar.Date > d.X2Date))
                                Index++;

                            d.X2 = Index;
                        }
                        else
                        {
                            // Drawings without usable dates keep their stored X and Y values, and
                            // they are skipped when any of the four exactly equals
                            // -9.87654321E+08.
                            if (Math.Abs(d.X1 - -9.87654321E+08) < double.Epsilon)
                                continue;

                            if (Math.Abs(d.X2 - -9.87654321E+08) < double.Epsilon)
                                continue;

                            if (Math.Abs(d.Y1 - -9.87654321E+08) < double.Epsilon)
                                continue;

                            if (Math.Abs(d.Y2 - -9.87654321E+08) < double.Epsilon)
                                continue;
                        }

                        // Every drawing placed here, whatever branch it came through, has both X
                        // indices shifted by one record before CreateLineStudy2 uses them.
                        d.X1++;
                        d.X2++;

                        // The study has to be created first, because the font, colour, style,
                        // weight, fill and z-order calls that follow all address it by d.Key.
                        beeChart.Resources.chartStrategy.CreateLineStudy2(StockChartX1, d.Key, PanelData.Index, d.ObjectType, d.X1, d.Y1, d.X2, d.Y2, d.Selectable, d.Text, 'Ϳ', '̝');
                        Charting.StrategySettingsForm.SetObjectFont2(StockChartX1, d.Key, d.Font.FontName, d.Font.FontSize, d.Font.FontBold, d.Font.FontItalic, d.Font.FontUnderline, d.Font.FontStrikeOut, '¥', 'µ');
                        Charting.OptimizeParameterForm.SetObjectColor(StockChartX1, d.Key, (uint)d.Color, 181, 213);
                        beeChart.Resources.Common.SetObjectStyle(StockChartX1, d.Key, d.LineStyle, 56, '1');
                        Charting.IndexRangeEventArgs.SetObjectWeight(StockChartX1, d.Key, d.LineWidth, 759, 669);
                        StockChartX1.set_ObjectFillStyle(d.Key, d.FillStyle);
                        StockChartX1.set_ObjectZOrder(d.Key, d.ZOrder);

                        // Line study parameters are numbered from 1, so list element i is written
                        // as parameter i + 1.
                        for (int i = 0; i < d.Parameters.Count; i++)
                            StockChartX1.set_LineStudyParam(d.Key, (short)(i + 1), d.Parameters[i]);

                        // A horizontal line is repositioned at Y1Value across records 0 to
                        // bs.Count - 1, and then skips the general positioning below. It keeps its
                        // created position when Y1Value is NaN or equals -9.87654321E+08, when
                        // Y2Value equals that value, or when there is no series.
                        if (d.ObjectType == SelectedObjectType.soHorizontalLineObject)
                        {
                            if (double.IsNaN(d.Y1Value))
                                continue;

                            if (!(Math.Abs(d.Y1Value - -9.87654321E+08) > double.Epsilon))
                                continue;

                            if (!double.IsNaN(d.Y2Value) && !(Math.Abs(d.Y2Value - -9.87654321E+08) > double.Epsilon))
                                continue;

                            if (bs == null)
                                continue;

                            StockChartX1.SetObjectPosition(d.Key, 0, d.Y1Value, bs.Count - 1, d.Y1Value);
                            continue;
                        }

                        // Each bound stays at -9.87654321E+08 unless the matching Y value is a
                        // number different from it, and it is then passed to SetObjectPosition as
                        // it is.
                        var min = -9.87654321E+08;
                        var max = -9.87654321E+08;

                        if (!double.IsNaN(d.Y1Value) && (Math.Abs(d.Y1Value - -9.87654321E+08) > double.Epsilon))
                            min = d.Y1Value;

                        if (!double.IsNaN(d.Y2Value) && (Math.Abs(d.Y2Value - -9.87654321E+08) > double.Epsilon))
                            max = d.Y2Value;

                        StockChartX1.SetObjectPosition(d.Key, d.X1, min, d.X2, max);
                    }
                }


                // if there is valid last visible record position -> set it
                if ((Template.FirstVisibleRecord >= 0) && (bs != null))
                {
                    // The saved window width is kept but anchored to the right end of the current
                    // series. A template span of 100 to 160 on a 500-bar series shows 60 records
                    // starting at record 440.
                    if (Template.ScrollLastVisibleRecord > 0)
                    {
                        // calculate number of visible records
                        int RecordCount = Template.ScrollLastVisibleRecord - Template.FirstVisibleRecord;

                        // set first visible record
                        int FirstVisibleRecord = bs.Count - RecordCount;

                        this.StockChartX1.FirstVisibleRecord = FirstVisibleRecord;
                        this.StockChartX1.VisibleRecordCount = RecordCount;

                        // update scrollbar
                        UpdateScrollFromChart();
                    }
                }

                // add all drawings to scroll
                if (Template.IncludeDrawings)
                    RestoreHLines(Template.HLines);

                // update chart group
                string ChartGroupName = (Template.ChartGroup != null) ? Template.ChartGroup.Name : string.Empty;
                // The group is looked up by name, and the first match wins. An empty name or a
                // name that is not found sets SelectedChartGroup to null.
                object chartGroup = null;
                if (!String.IsNullOrEmpty(ChartGroupName))
                    chartGroup = calneVo.ChartGroup.Groups.Where(it => it.Name.Equals(ChartGroupName)).FirstOrDefault();

                this.SelectedChartGroup = (calneVo.ChartGroup)chartGroup;
                this.ShowBackgroundSymbol = Template.ShowBackgroundSymbol;

                this.EnableBackgroundText = Template.EnableBackgroundText;
                this.DisplayOpenPositionLine = Template.DisplayOpenPositionLine;
                // The false argument is passed through to SetOrdersToTheRight with the template's
                // setting.
                this.SetOrdersToTheRight(Template.OrdersToTheRight, false);
                this.PriceElement = Template.PriceElement;

                // update ID of options strategy
                this.backtest.OptionsStrategyLinkID = Template.OptionsStrategyLinkID;

                if (ForceRedraw)
                {
                    // complete refresh
                    this.StockChartX1.Update();
                }

                // The strategy and optimizer panels take the template after the chart itself is
                // rebuilt, and before the control is made visible again.
                this.chartHost.OptionsPanel.LoadTemplate(Template);
                // Both panels receive the template only after the chart has been rebuilt, and
                // before the control is shown again.
                this.chartHost.ChartPanel.ApplyTemplate(Template);

                if (ForceRedraw)
                    this.Visible = true;
            }
            catch (Exception ex)
            {
                // After logging the exception, a hidden control is made visible again, so that a
                // failed apply does not leave the chart invisible.
                Logger.Main.Error(ex);

                if (ForceRedraw)
                    this.Visible = true;

                // The template's own ToString text is logged on a new line after a resolved
                // heading, so the failing template can be inspected.
                if (Template != null)
                    Logger.Main.Info(Charting.ControllerSelectionForm.LookupString('\u0083', 4, 1681117262) + Environment.NewLine + Template.ToString());

                // The error is also reported to the user through a task error dialog with resolved
                // title and label texts.
                beeUI.beeDialogs.ShowTaskError(beeChart.Resources.DataManager.LookupTitle(), beeChart.Resources.DataManager.LookupLabel(), true, null);
            }
        }
    }

}
