/*
 * Builds a ChartTemplate snapshot of the chart control's current state so it can be stored and
 * reapplied later. GetChartTemplate first hands off to the control's owning thread when needed. It
 * then copies display settings from the StockChartX1 component and the control's own properties,
 * and walks every panel to collect its drawing objects with their bar dates and parameters. Last,
 * it copies the strategy and backtest settings from the host's options and chart panels. Any
 * exception is reported to the user, logged, and turned into a null result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using DataFeed;
using STOCKCHARTXLib;

using PrinoTec.EasyScript;

using zalneBex;
using calneVo;
using beeAnalyzer;


namespace beeChart
{
    public partial class ctlChart2
    {

        /// <summary>
        /// Returns null when the control is disposed or disposing, and also when any step inside
        /// the try block throws.
        /// </summary>
        public ChartTemplate GetChartTemplate()
        {
            if (IsDisposed || Disposing)
            {
                return null;
            }

            // When the current managed thread id differs from barCount, the work goes through
            // Invoke with CurrentTemplate, and that call's result is returned cast to
            // ChartTemplate. The reads from StockChartX1 below therefore run only on the matching
            // thread.
            if (Thread.CurrentThread.ManagedThreadId != barCount)
            {
                return (ChartTemplate)this.Invoke(new Func<ChartTemplate>(CurrentTemplate));
            }

            try
            {
                // Selection and SelectedChart are cleared explicitly, so the template never
                // carries a selection state.
                ChartTemplate chart = new ChartTemplate();
                chart.Selection = null;
                chart.SelectedChart = null;

                chart.Source = backtest.Source;
                chart.ShowOrdersAccount = ShowTradingAccount;

                chart.PriceStyle = (PriceStyle)StockChartX1.PriceStyle;
                // The series type, shadow color and volume color are read per symbol, using the
                // symbol returned by GetSymbol.
                chart.SeriesType = StockChartX1.get_SeriesType(GetSymbol());

                // The price style's extra parameters are read by their 1-based indexes 1 and 2.
                chart.PriceStyleParameter1 = StockChartX1.get_PriceStyleParameter(1);
                chart.PriceStyleParameter2 = StockChartX1.get_PriceStyleParameter(2);

                chart.RightEmptySpace = StockChartX1.RightEmptySpace;
                chart.ThreeDBars = StockChartX1.ThreeDBars;

                chart.ShowXLine = StockChartX1.XLine;
                chart.ShowYLine = StockChartX1.YLine;

                chart.ShowPanelsSeparator = StockChartX1.ShowPanelsSeparator;
                chart.DarvasBoxes = StockChartX1.DarvasBoxes;
                // The scale type is saved only as a flag: true for semi-log, false for any other
                // scale type.
                chart.UseSemiLogScale = StockChartX1.ScaleType == ScaleType.SemiLog;
                chart.ShowBackgroundSymbol = ShowBackgroundSymbol;
                chart.ShowIndicatorsInPanelTitle = StockChartX1.ShowIndicatorsInPanelTitle;
                chart.ShowIndicatorsOnAxis = DrawIndicatorsValuesOnAxis;

                // The component's color values go through ToColor so the template holds Color
                // values rather than the component's own color type.
                chart.ForeColor = StockChartX1.ForeColor.ToColor();
                chart.GridColor = StockChartX1.GridColor.ToColor();

                chart.UpTickColor = StockChartX1.UpTickColor.ToColor();
                chart.DownTickColor = StockChartX1.DownTickColor.ToColor();

                chart.CandleUpOutline = StockChartX1.CandleUpOutline.ToColor();
                chart.CandleDownOutline = StockChartX1.CandleDownOutline.ToColor();

                chart.GradientTopColor = StockChartX1.GradientTopColor.ToColor();
                chart.GradientBottomColor = StockChartX1.GradientBottomColor.ToColor();

                chart.ShadowColor = StockChartX1.get_ShadowColor(GetSymbol()).ToColor();
                chart.SeparatorColor = StockChartX1.SeparatorColor.ToColor();

                chart.VolumeColor = StockChartX1.get_VolumeColor(GetSymbol()).ToColor();

                // The font is copied field by field into a new ChartFont, with the font size
                // truncated to an int.
                chart.ChartFont = new ChartFont()
                {
                    FontName = StockChartX1.ChartFont.FontName,
                    FontSize = (int)StockChartX1.ChartFont.FontSize,
                    FontBold = StockChartX1.ChartFont.FontBold,
                    FontItalic = StockChartX1.ChartFont.FontItalic,
                    FontUnderline = StockChartX1.ChartFont.FontUnderline,
                    FontStrikeOut = StockChartX1.ChartFont.FontStrikeOut
                };

                // The first visible record and the scroll position of the last visible record
                // together keep the visible range, so it can be restored.
                chart.FirstVisibleRecord = StockChartX1.FirstVisibleRecord;
                chart.ScrollLastVisibleRecord = StockChartX1.ScrollLastVisibleRecord;

                chart.DisplayOpenPositionLine = DisplayOpenPositionLine;
                chart.IncludeDrawings = IncludeDrawingsInTemplate;

                chart.OrdersToTheRight = OrdersToTheRight;
                chart.PriceElement = PriceElement;

                // Horizontal lines are collected by GetAllHLines in addition to being captured
                // below as drawing objects.
                chart.HLines = GetAllHLines();

                chart.ChartGroup = SelectedChartGroup;
                chart.EnableBackgroundText = EnableBackgroundText;
                chart.SignalsStyle = SignalsStyle;

                //indikátory
                chart.Indicators = indicators;

                //add orders
                chart.ManualChartOrders = new List<Trade>(ManualChartOrders);

                //načte kresby z grafu
                BarSerieInterface bars = GetDataFromChart();
                // GetObjectNames is read as a string array. Any other result becomes null, and an
                // empty array then replaces it, so the panel loop still adds every panel, each
                // with an empty drawing list.
                var sections = StockChartX1.GetObjectNames() as string[];

                if (sections == null)
                {
                    sections = Array.Empty<string>();
                }

                //first panel get items on chart
                for (int i = 0; i <= StockChartX1.PanelCount - 1; i++)
                {

                    // A new drawing list is built for each panel, and the full name list is
                    // scanned once per panel.
                    List<DrawingObject> dlist = new List<DrawingObject>();

                    foreach (var name in sections)
                    {
                        // Names reserved for signals, the axes, the system layer, background text,
                        // the wizard, favorites and chart state are skipped, so only user drawings
                        // are stored.
                        if (name == "ChartSignal")
                        {
                            continue;
                        }

                        if (name == "chartSignal:")
                        {
                            continue;
                        }

                        if (name == "XChart" || name == "YChart")
                        {
                            continue;
                        }

                        if (name == "System")
                        {
                            continue;
                        }

                        if (name == "BackgroundText")
                        {
                            continue;
                        }

                        if (name == "EndingWizard")
                        {
                            continue;
                        }

                        if (name == "Favorites")
                        {
                            continue;
                        }

                        if (name == "ChartState")
                        {
                            continue;
                        }

                        SelectedObjectType type = StockChartX1.ObjectType(name);
                        // An object is kept only on the pass whose panel index matches its own, so
                        // each drawing is stored under exactly one panel.
                        if (StockChartX1.get_SelectedObjectPanelIndex(name) != i)
                        {
                            continue;
                        }

                        // The component's record numbers are 1-based and are converted to 0-based
                        // bar indexes. For example, start record 1 gives x1 = 0, the first bar in
                        // bars.
                        int x1 = StockChartX1.get_SelectedObjectStartRecord(name) - 1;
                        int x2 = StockChartX1.get_SelectedObjectEndRecord(name) - 1;

                        DateTime dtx1 = DateTime.MinValue;
                        DateTime dtx2 = DateTime.MinValue;

                        // A date is resolved only when the index falls inside the bar series and
                        // the item is a BarInterface. Otherwise the date stays DateTime.MinValue.
                        if (x1 >= 0)
                        {
                            if (x1 < bars.Count)
                            {
                                var bar = bars.GetItem(x1);
                                if (bar is BarInterface sbar)
                                {
                                    dtx1 = sbar.Date;
                                }
                            }
                        }

                        // When the start and end indexes are equal, the end date reuses the start
                        // date instead of being looked up again.
                        if (x1 == x2)
                        {
                            dtx2 = dtx1;
                        }
                        else if (x2 >= 0)
                        {
                            if (x2 < bars.Count)
                            {
                                var o = bars.GetItem(x2);
                                if (o is BarInterface bar2)
                                {
                                    dtx2 = bar2.Date;
                                }
                            }
                        }

                        double y1 = (double)StockChartX1.get_SelectedObjectStartValue(name);
                        double y2 = (double)StockChartX1.get_SelectedObjectEndValue(name);

                        // For horizontal lines, both Y1Value and Y2Value take the price from
                        // GetHLinePrice. The raw start and end values are still stored separately
                        // in Y1 and Y2.
                        if (type == SelectedObjectType.soHorizontalLineObject)
                        {
                            y1 = (double)GetHLinePrice(name);
                            y2 = y1;
                        }

                        List<double> parameters = new List<double>();

                        // Object parameters are read from index 1 upward, with the loop variable
                        // offset by one. Reading stops at the first value equal to -987654321, so
                        // parameters before it are kept in order and the stop value itself is
                        // never added.
                        for (int j = 0; j < int.MaxValue; j++)
                        {

                            double ret = Convert.ToDouble(StockChartX1.get_SelectedObjectParameter(name, (short)(j + 1)));

                            // Comparing the difference against double.Epsilon works here as an
                            // exact-equality test on the stop value.
                            if (Math.Abs(ret - (-987654321)) < double.Epsilon)
                                break;
                            parameters.Add(ret);

                        }

                        // Each drawing keeps its zero-based indexes and its resolved dates, so it
                        // can be repositioned either by record or by date.
                        dlist.Add(new DrawingObject() { Key = name
                            , ObjectType = type
                            , X1 = x1, Y1 = (double)StockChartX1.get_SelectedObjectStartValue(name), Y1Value = y1
                            , X2 = x2, Y2 = (double)StockChartX1.get_SelectedObjectEndValue(name), Y2Value = y2
                            , X1Date = dtx1, X2Date = dtx2
                            , Selectable = StockChartX1.get_SelectedObjectSelectable(name)
                            , Text = StockChartX1.get_SelectedObjectText(name)

                            , Font = new ChartFont()
                            {
                                FontName = StockChartX1.get_SelectedObjectFontName(name),
                                FontSize = (int)StockChartX1.get_SelectedObjectFontSize(name),
                                FontBold = StockChartX1.get_SelectedObjectFontBold(name),
                                FontItalic = StockChartX1.get_SelectedObjectFontItalic(name),
                                FontUnderline = StockChartX1.get_SelectedObjectFontUnderline(name),
                                FontStrikeOut = StockChartX1.get_SelectedObjectFontStrikeOut(name)
                            },
                            Color = StockChartX1.get_SelectedObjectColor(name).ToColor(),
                            LineStyle = StockChartX1.get_SelectedObjectLineStyle(name),
                            LineWidth = StockChartX1.get_SelectedObjectLineWidth(name),
                            FillStyle = StockChartX1.get_SelectedObjectFillStyle(name),
                            ZOrder = StockChartX1.get_SelectedObjectZOrder(name),
                            Parameters = parameters
                        });

                    }

                    //kresby na panelu
                    PanelData p2 = new PanelData() { Index = i, Y1 = (double)StockChartX1.get_PanelY1(i) / (double)(StockChartX1.Height - 20), Y2 = (double)StockChartX1.get_PanelY2(i) / (double)(StockChartX1.Height - 20), DrawingObjects = dlist };
                    // Panel Y1 and Y2 are stored as fractions of the control height minus 20. For
                    // example, with a height of 520 and a PanelY1 of 250, the stored Y1 is 0.5.
                    chart.Panels.Add(p2);

                }

                //backtest settings
                chart.StrategySettings.Name = chartHost.OptionsPanel.GetStrategyName();
                // The quantity mode depends on the combo box: index 0 means a fixed quantity, and
                // any other index means an amount.
                chart.StrategySettings.Settings.QuantityAmountMode = chartHost.OptionsPanel.signalCombo.SelectedIndex == 0
                    ? QuantityAmountMode.FixedQuantity
                    : calneVo.QuantityAmountMode.Amount;
                ((ChartBacktestSettings)chart.StrategySettings).Settings.QuantityAmount = (double)chartHost.OptionsPanel.quantityInput.Value;
                //proměnné strategie
                chart.StrategySettings.Parameters.Clear();
                // Parameters are cleared and then refilled from the engine's reported values. With
                // AddOrUpdate, a repeated key keeps the value seen last.
                foreach (var chartStrategySetting in chartHost.OptionsPanel.Engine.reportValues)
                {
                    chart.StrategySettings.Parameters.AddOrUpdate(chartStrategySetting.Key, chartStrategySetting.Value, (name, val) => chartStrategySetting.Value);
                }

                // Assigning a new StrategySettings replaces the Settings object whose mode and
                // amount were set above. When the engine has settings, the template therefore
                // keeps the copied engine settings instead.
                if (chartHost.OptionsPanel.Engine.settings != null)
                {
                    chart.StrategySettings.Settings = new StrategySettings(chartHost.OptionsPanel.Engine.settings);
                }
                chart.StrategySettings.Orders = chartHost.OptionsPanel.Engine.GetOrders();
                chart.StrategySettings.RealMarket = chartHost.OptionsPanel.Engine.IsDeferred;

                // This writes to the backtest source as a side effect: when a strategy name is set
                // and the chart has bars, the date of the first bar becomes the source's first bar
                // date.
                if (!string.IsNullOrEmpty(chart.StrategySettings.Name) && bars.Count > 0)
                {
                    backtest.Source.SetFirstBarDateTime(bars.GetItem(0).Date);
                }

                // Reading Value on HasBacktestOpenPosition throws if it has no value, and that
                // exception ends up in the catch below.
                chart.StrategySettings.HasBacktestOpenPosition = chartHost.OptionsPanel.Engine.HasBacktestOpenPosition.Value;

                // The backtest settings follow the same steps as the strategy settings, but read
                // from the chart panel's signal box, quantity input and optimizer.
                chart.BacktestSettings.Name = chartHost.ChartPanel.GetStrategyName();
                chart.BacktestSettings.Settings.QuantityAmountMode = chartHost.ChartPanel.signalBox.SelectedIndex == 0
                    ? calneVo.QuantityAmountMode.FixedQuantity
                    : calneVo.QuantityAmountMode.Amount;
                chart.BacktestSettings.Settings.QuantityAmount = (double)chartHost.ChartPanel.quantityInput.Value;

                //proměnné strategie
                chart.BacktestSettings.Parameters.Clear();
                foreach (var chartStrategySetting in chartHost.ChartPanel.Optimizer.reportValues)
                {
                    chart.BacktestSettings.Parameters.AddOrUpdate(chartStrategySetting.Key, chartStrategySetting.Value, (name, val) => chartStrategySetting.Value);
                }
                // As with the strategy settings, copied optimizer settings replace the mode and
                // amount assigned just above.
                if (chartHost.ChartPanel.Optimizer.settings != null)
                {
                    chart.BacktestSettings.Settings = new StrategySettings(chartHost.ChartPanel.Optimizer.settings);
                }

                //assing optionstrategy
                chart.OptionsStrategyLinkID = backtest.OptionsStrategyLinkID;

                // The finished template is returned only when every step above has completed
                // without an exception.
                return chart;
            }
            catch (Exception ex)
            {
                // The hint text is formatted with the chart's Title, shown in a task error dialog
                // and logged together with the exception, and the method then returns null.
                string message = string.Format(beeChart.Resources.DataManager.LookupHint(), Title);
                beeUI.beeDialogs.ShowTaskError(beeChart.Resources.DataManager.LookupMessage(), message, true, null);
                Logger.Main.Error("GetChartTemplate", ex);
            }

            return null;
        }

    }
}
