/*
 * Restores saved chart templates onto this chart control and finds indicators by name.
 * SetChartTemplate reads a template file and passes any ChartTemplate it contains to
 * ApplyChartTemplate. ApplyTemplate rebuilds one panel from a template: it adds the template's
 * indicators for that panel, draws its colored areas on StockChartX1, and copies those areas into
 * the panel entry of the template held in objectProperties. FindIndicatorByGroup looks through
 * Indicators by group or series name. The concurrent queues and wrapper fields hold state that
 * other threads can hand to the control.
 */
using DataFeed;
using MetaStockDataFeed;
using StockChartDX;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using System.Runtime.InteropServices;
using System.Media;
using renlaVel;
using brameDor;
using DevComponents.WinForms;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using beeAnalyzer;
using System.Reflection;
using miraFen.Resources;
using zalneBex;
using DevComponents.Instrumentation;
using fenviLin;
using jallaLix;
using beeOptimizer;
using System.Linq.Expressions;
using DevComponents.DotNetBar.Controls;
using System.Drawing.Imaging;
using DevComponents.DotNetBar.SuperGrid;
using System.Web;
using System.Data.SQLite;
using calneVo;
using beeScripts;
using beeUI;
using TradingRoom;
using App.Charting;
using static miraFen.FileTreeMgr;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        readonly ConcurrentQueue<Dividends> dividendQueue = new ConcurrentQueue<Dividends>();
        readonly ConcurrentQueue<MetastockImporter_.GeneraBarSeriesCompletedEventArg> barSeriesCompletedQueue = new ConcurrentQueue<MetastockImporter_.GeneraBarSeriesCompletedEventArg>();
        readonly ConcurrentQueue<RealMarketOrder> pendingOrders = new ConcurrentQueue<RealMarketOrder>();
        readonly ThreadSafeBool busyFlag = new ThreadSafeBool();
        readonly ConcurrentQueue<Tuple<OrderChartHost, double, double, bool, double?>> pendingPriceUpdates = new ConcurrentQueue<Tuple<OrderChartHost, double, double, bool, double?>>();
        private static string defaultChartName;
        string lastSymbol;
        private readonly object syncRoot = new object();
        private double lastPrice = 0;
        private readonly ConcurrentQueue<PendingAction> pendingActions2 = new ConcurrentQueue<PendingAction>();
        public StockChartDX.StockChartControl StockChartX1;
        private readonly ThreadSafeObject<DataFeed.Tick> lastTick = new ThreadSafeObject<DataFeed.Tick>();
        internal readonly System.Runtime.InteropServices.HandleRef ChartHandle;
        internal MainTabsControl chartHost;
        private static OnGetActiveChartDelegate activeChartGetter;
        private static System.EventHandler activeChartChanged;
        private frmObjectProperties.ChartWorkerState objectProperties;
        private System.EventHandler selectionChanged;

        /// <summary>
        /// Returns without any error for a blank name, a missing file, or a file whose object is
        /// not a ChartTemplate. useFreeze is passed through, and the last two flags are always
        /// false and true.
        /// </summary>
        public void SetChartTemplate(string fileName, bool useFreeze)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                return;

            if (!File.Exists(fileName))
                return;

            var templateAsObject = FileTreeMgr.ObjectLoadFromFile(fileName, 20, 30);

            if (templateAsObject is ChartTemplate)
                ApplyChartTemplate(templateAsObject as ChartTemplate, useFreeze, false, true);
        }

        /// <summary>
        /// Does nothing, and never freezes the chart, if either the incoming template or the
        /// current template in objectProperties is null.
        /// </summary>
        private void ApplyTemplate(ChartTemplate chartTemplate, int panelIndex, bool useFreeze)
        {
            if (chartTemplate == null)
                return;

            var currentTemplate = objectProperties.TemplateHolder.Value;

            if (currentTemplate == null)
                return;

            // Freeze sits inside the try, so the finally always unfreezes and calls Update. That
            // happens even when the panel lookup returns early or an indicator add throws.
            try
            {
                if (useFreeze)
                {
                    StockChartX1.Freeze(true);
                }

                // panelData comes from the current template and is the target. The source panel is
                // looked up separately in chartTemplate further down. With no current panel at
                // this index, nothing is applied.
                var panelData = currentTemplate.Panels?.FirstOrDefault(item => item.Index == panelIndex);

                if (panelData == null)
                    return;

                // The current panel's list is emptied first. It then holds only what
                // AddToColoredAreas contributes plus the copies appended below.
                panelData.ColoredAreas.Clear();
                FrmColoredAreas.AddToColoredAreas(StockChartX1, panelIndex);

                // An indicator is skipped when its entry is null, when it belongs to another
                // panel, when it has no script, or when parsing the "Market" property returns
                // null.
                foreach (var indicator in chartTemplate.Indicators)
                {
                    var indicatorData = indicator.Value;
                    if (indicatorData == null) continue;
                    if (indicatorData.PanelIndex != panelIndex) continue;
                    if (indicatorData.Script == null) continue;

                    var groupName = string.Empty;
                    var scriptProps = indicatorData.Script.GetProperties<ScriptedIndicator>();
                    var mi = scriptProps.ParseStringValue("Market", ref groupName);
                    if (mi == null)
                        continue;

                    var indicator1 = AddIndicator(indicatorData.Script, indicatorData.PanelIndex, false, -1, indicatorData.GroupName, indicatorData.SeriesNames);
                    // The saved Position is applied only when AddIndicator returns a
                    // TChartIndicator, so a null result is simply passed over.
                    if (indicator1 is TChartIndicator)
                    {
                        indicator1.Position = indicatorData.Position;
                    }
                }

                var panel = chartTemplate.Panels?.FirstOrDefault(item => item.Index == panelIndex);

                // If the incoming template has no panel at this index, or that panel has no area
                // list, no areas are drawn and the cleared list stays as AddToColoredAreas left
                // it.
                if (panel?.ColoredAreas != null)
                {
                    foreach (var coloredAreaData in panel.ColoredAreas)
                    {
                        if (coloredAreaData == null) continue;

                        // Another version's area members (TimeSpanSize, TimeSpanPosition, TimeSpanSizeOption, Price,
                        // PriceBaseValue, PriceOption), pointed at this version's ColoredAreaData and its AddColoredArea.
                        StockChartX1.AddColoredArea(
                            panel.Index,
                            coloredAreaData.ID,
                            coloredAreaData.Name,
                            coloredAreaData.Series1,
                            coloredAreaData.Series2,
                            coloredAreaData.DrawingMode,
                            coloredAreaData.Color,
                            coloredAreaData.ColorWhen1GreaterThan2,
                            coloredAreaData.ColorWhen1LessThan2);

                        // A new ColoredAreaData built from the template entry is stored, not the
                        // entry object itself.
                        panelData.ColoredAreas.Add(new ColoredAreaData(coloredAreaData));
                    }
                }
            }
            finally
            {
                if (useFreeze)
                {
                    StockChartX1.Freeze(false);
                    StockChartX1.Update();
                }
            }
        }

        /// <summary>
        /// Returns the first TChartIndicator, in Indicators enumeration order, whose GroupName
        /// matches. If its GroupName does not match, any of its series names may match instead.
        /// Returns null when nothing matches. For example, "macd" finds an indicator grouped as
        /// "MACD".
        /// </summary>
        private TChartIndicator FindIndicatorByGroup(string indicatorGroupName)
        {

            foreach (var item in Indicators)
            {
                var indicator = item.Value;
                if (indicator is TChartIndicator)
                {
                    // Compare with ignoreCase true uses the current culture's rules, and zero
                    // means equal.
                    if (string.Compare(indicator.GroupName, indicatorGroupName, true) == 0)
                    {
                        return indicator;
                    }
                    else
                    {
                        var ps = indicator.SeriesNames;
                        foreach (var series in ps)
                        {
                            if (string.Compare(series.Value, indicatorGroupName, true) == 0)
                            {
                                return indicator;
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
