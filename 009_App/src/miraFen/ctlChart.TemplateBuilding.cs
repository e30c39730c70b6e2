/*
 * Captures the chart's current state into a new ChartTemplate, or returns null when no chart
 * selection exists. The method reads drawings and indicator placement per panel from StockChartX1,
 * then stores that panel list in the shared panelsByPeriodicity map under the current periodicity
 * and interval. It then fills the template with display settings, orders, horizontal lines, price
 * style parameters, the drawings of every timeframe recorded so far, and indicators. Indicator
 * panel indexes are corrected from the mapping built in the first loop, and the template's panel
 * layout is rebuilt last.
 */
using DataFeed;
using DevComponents.DotNetBar;
using PrinoTec.EasyScript;
using StockChartDX;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using unvell.D2DLib;
using beeOptimizer;
using System.Runtime.CompilerServices;
namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        private ChartTemplate BuildChartTemplate()
        {
            List<string> objects;
            PanelData panel;
            if (ChartSelection == null)
                return null;
            // Each index from 0 to PanelCount minus one is visited. When GetObjectsByPanelIndex
            // returns null, the continue skips that panel entirely, so it gets no PanelData entry
            // in panels and its indicators are not mapped.
            int count = StockChartX1.PanelCount;
            var panels = new List<PanelData>();
            var indicatorPanels = new Dictionary<string, int>();
            for (int i = 0; i < count; i++)
            {
                panel = new PanelData { Index = i };
                objects = StockChartX1.GetObjectsByPanelIndex(i);
                if (objects == null)
                    continue;
                foreach (string key in objects)
                {
                    var drawing = StockChartX1.GetDrawingObjectData(key); // ChartTools.GetDrawingObject: the control holds it as GetDrawingObjectData
                    // Null results and objects of any other type fail this test and are left out
                    // of the saved drawings.
                    if (!(drawing is DrawingObject))
                    {
                        continue;
                    }
                    panel.DrawingObjects.Add(drawing);
                }
                panels.Add(panel);
                objects = StockChartX1.GetIndicatorsPerPanelIndex(i);
                if ((objects != null))
                {
                    // Dictionary.Add throws on a duplicate key, so an indicator name reported for
                    // two panels stops the build.
                    foreach (string key in objects)
                        indicatorPanels.Add(key, i);
                }
            }

            //Save drawings
            var periodicityPair = new PeriodicityPair(Periodicity, Interval);
            // The update lambda ignores the old value, so the current timeframe's list replaces
            // whatever was stored earlier. Entries for other timeframes stay in the map across
            // calls and are all copied into the template below.
            panelsByPeriodicity.AddOrUpdate(periodicityPair, panels, (t, oldValue) =>
            {
                oldValue = panels;
                return oldValue;
            });
            // OrdersSymbol is stored only when it differs from the chart's own symbol, and is null
            // when CompareForOrders returns 0. ShadowColor and VolumeColor are always written as 0
            // rather than read from the chart.
            var template = new ChartTemplate
            {
                Selection = new ChartSelection(ChartSelection),
                OrdersSymbol = EffectiveOrdersSymbol != null && EffectiveOrdersSymbol.CompareForOrders(ChartSelection?.SymbolSelection) == 0 ? null : EffectiveOrdersSymbol, // CompareTo: SymbolSelection compares as CompareForOrders
                HistoricalDataID = objectProperties.CurrentId.Value,
                HistoricalSeriesPanelIndex = objectProperties.HistoricalPanelIndex,
                PriceStyle = CurrentPriceStyle,
                RightEmptySpace = StockChartX1.ScrollLastVisibleRecord,
                ThreeDBars = StockChartX1.ThreeDStyle,
                ShowXLine = StockChartX1.XGrid, // ScrollLines.ShowVerticalLine: the control holds its vertical grid lines as XGrid
                ShowYLine = StockChartX1.YGrid, // ScrollLines.ShowHorizontalLine: held as YGrid
                ShowPanelsSeparator = StockChartX1.HorizontalSeparators, // the control holds the panel separators under this name (ctlChart.ChartSettings)
                DarvasBoxes = StockChartX1.DarvasBoxes,
                UseSemiLogScale = StockChartX1.ScaleType == YAxisScaleType.SEMILOG,
                ForeColor = StockChartX1.ChartForeColor.ToInt(),
                GridColor = StockChartX1.GridColor.ToInt(),
                UpTickColor = StockChartX1.UpColor.ToInt(),
                DownTickColor = StockChartX1.DownColor.ToInt(),
                CandleUpOutline = StockChartX1.CandleUpOutlineColor.ToInt(),
                CandleDownOutline = StockChartX1.CandleDownOutlineColor.ToInt(),
                GradientTopColor = StockChartX1.BackGradientTop.ToInt(),
                GradientBottomColor = StockChartX1.BackGradientBottom.ToInt(),
                ShadowColor = 0,
                SeparatorColor = StockChartX1.HorizontalSeparatorColor.ToInt(),
                VolumeColor = 0,
                ShowBackgroundSymbol = ShowBackgroundSymbol,
                FirstVisibleRecord = StockChartX1.FirstVisibleRecord,
                ScrollLastVisibleRecord = StockChartX1.ScrollLastVisibleRecord,
                DisplayOpenPositionLine = DisplayOpenPositionLine,
                EnableBackgroundText = EnableBackgroundText,
                IncludeDrawings = IncludeDrawingsInTemplate,
                OrdersToTheRight = OrdersToTheRight,
                PriceElement = PriceElement,
                ShowIndicatorsInPanelTitle = StockChartX1.ShowIndicatorsInPanelTitle,
                ShowIndicatorsOnAxis = StockChartX1.AlwaysShowLastTick,
                ShowOrdersAccount = ShowTradingAccount,
                OptionsStrategyLinkID = OptionsStrategyLinkID,
            };

            template.HistoricalSeriesHeaderPosition = D2DPoint.NaN;
            template.ChartFont = ChartFont.FromFont(StockChartX1.Font); // the template holds a ChartFont
            //Manual orders
            template.ManualChartOrders.AddRange(ManualChartOrders);
            // The signals, backtest and strategy settings are stored as new instances built from
            // the chart's current values.
            template.ChartGroup = SelectedChartGroup;
            template.SignalsStyle = new ChartSignalsStyle(SignalsStyle);
            template.BacktestSettings = new ChartBacktestSettings(BacktestSettings);
            template.StrategySettings = new ChartStrategySettings(StrategySettings);
            foreach (var hLine in GetHorizontalLines())
            {
                // Each key is added or overwritten with the latest value. If GetHorizontalLines
                // yields a key twice, the later line wins.
                template.HLines.AddOrUpdate(hLine.Key, hLine.Value, (t, oldValue) =>
                {
                    oldValue = hLine.Value;
                    return oldValue;
                });
            }

            foreach (var item in PriceStyleParametersMap)
            {
                // Null parameter sets are stored as null, and any other set is stored as the
                // result of CreateCopy.
                var parameters = item.Value == null ? null : item.Value.CreateCopy(); // Copy: held as CreateCopy
                template.PriceStyleParametersMap.AddOrUpdate(item.Key, parameters, (t, oldValue) =>
                {
                    oldValue = parameters;
                    return oldValue;
                });
            }

            // This includes the list stored above for the current timeframe, so the template
            // carries the drawings of every timeframe captured so far.
            foreach (var item in panelsByPeriodicity)
            {
                template.DrawingsPerTimeframe.AddOrUpdate(item.Key, item.Value, (t, oldValue) =>
                {
                    oldValue = item.Value;
                    return oldValue;
                });
            }

            // The template receives the same indicator objects that Indicators holds. The
            // PanelIndex assignment below therefore also changes the chart's own entries.
            foreach (var item in Indicators)
            {
                template.Indicators.AddOrUpdate(item.Key, item.Value, (t, oldValue) =>
                {
                    oldValue = item.Value;
                    return oldValue;
                });
            }

            foreach (var item in template.Indicators)
            {
                var indicator = item.Value;
                if (indicator == null)
                    continue;
                // An indicator is matched by its GroupName against the names collected per panel.
                // When there is no match, it keeps whatever PanelIndex it already had.
                if (indicatorPanels.TryGetValue(item.Value.GroupName, out int panelIndex))
                    item.Value.PanelIndex = panelIndex;
            }

            // The panel list is rebuilt from scratch, one entry per current panel, with position
            // and status read live. The drawing lists are taken from the PanelData built earlier,
            // and a panel skipped there gets null DrawingObjects.
            template.Panels.Clear();
            for (int i = 0; i < count; i++)
            {
                template.Panels.Add(new PanelData
                {
                    Index = i,
                    Y1 = StockChartX1.GetPanelY1(i),
                    Y2 = StockChartX1.GetPanelY2(i),
                    Status = StockChartX1.GetPanelStatus(i),
                    DrawingObjects = panels.FirstOrDefault(u => u.Index == i)?.DrawingObjects,
                    ColoredAreas = StockChartX1.GetColoredAreas(i)
                });
            }

            // The chart's OpenPositionSettings object is assigned directly to the template.
            template.OpenPositionSettings = StockChartX1.OpenPositionSettings;
            return template;
        }
    }
}
