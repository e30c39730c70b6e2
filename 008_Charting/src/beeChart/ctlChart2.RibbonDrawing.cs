/*
 * Ribbon command handlers for a chart control. They build several chart controls from saved
 * template files, load or save a template for the current chart, clear drawings, and arm drawing
 * tools. Every drawing handler builds a ChartDefaults that describes the object to place, stores
 * it in the shared chartState field and sets the StockChartX mouse pointer, so calling any handler
 * replaces the tool that was armed before. RibbonLoadChart reads and checks every selected file
 * first and confirms the data feeds before it constructs any control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using calneVo;
using zalneBex;
using Charting;
using DataFeed;
using STOCKCHARTXLib;

namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        /// <summary>
        /// Every drawing handler casts this value to MousePointer, so all tools use the same
        /// pointer while a drawing is pending.
        /// </summary>
        private const int MousePointerCrossHair = 3;

        /// <summary>
        /// Each symbol kind pairs by name with an object type below; the symbol handlers count
        /// objects of the paired type to number the new symbol's title.
        /// </summary>
        private const SymbolType BuySymbolType = (SymbolType)8;
        private const SymbolType SellSymbolType = (SymbolType)9;
        private const SymbolType ExitSymbolType = (SymbolType)10;

        private const ObjectType BuySymbolObject = ObjectType.otCleanBuySymbolObject;
        private const ObjectType SellSymbolObject = ObjectType.otCleanSellSymbolObject;
        private const ObjectType ExitSymbolObject = ObjectType.otCleanExitSymbolObject;

        /// <summary>
        /// Values the shape handlers assign to ChartDefaults.Study. HorizontalLineStudy serves both
        /// the alert line and the plain horizontal line, which differ only in IsReadOnly and in the
        /// identifier prefix.
        /// </summary>
        private const StudyType EllipseStudy = 0;
        private const StudyType RectangleStudy = (StudyType)1;
        private const StudyType SpeedLinesStudy = (StudyType)3;
        private const StudyType GannFanStudy = (StudyType)4;
        private const StudyType TironeLevelsStudy = (StudyType)9;
        private const StudyType QuadrantLinesStudy = (StudyType)10;
        private const StudyType RaffRegressionStudy = (StudyType)11;
        private const StudyType FreeHandStudy = (StudyType)13;
        private const StudyType HorizontalLineStudy = (StudyType)14;
        private const StudyType VerticalLineStudy = (StudyType)15;
        private const StudyType PercentLineStudy = (StudyType)16;

        // -----------------------------------------------------------------------------------------------------------------
        public static List<ctlChart2> RibbonLoadChart()
        {
            // Any exception is logged and returns null, the same result as a cancelled dialog, an
            // empty selection or a disconnected feed.
            try
            {
                // The multi-select open dialog starts in the chart folder and yields an array of
                // paths, or null when nothing is chosen.
                var fileNames = Resources.beeAnalyzerDialogManager.OpenMultiSelectFiles<string, string>(
                    Resources.chartStrategy.FormatMessage<string, object>(IndexRangeEventArgs.ResolveString(26, 2, 1836971210, 2L),
                        Resources.ctlChart.LocalizedText66(), 480, '\u01FE'),
                    brameDorFolders.chartFolder, 927, '\u0395');
                // With no selection the method returns null, not an empty list.
                if (fileNames == null || fileNames.Length < 1)
                    return null;

                var charts = new List<ctlChart2>();
                // The set removes duplicate feed names, so a feed that three templates require is
                // checked and listed once.
                var dataFeeds = new HashSet<string>();
                var chartTemplates = new List<ChartTemplate>();

                // The first pass only reads and checks files; no control is created until every
                // collected feed is confirmed connected.
                foreach (var fileName in fileNames)
                {
                    // A file that fails any check is skipped without a message: an invalid file, a
                    // result that is not a ChartTemplate, a template without a Source, or a null
                    // feed list.
                    if (!ChartOptionsForm.IsValidFile<string>(fileName, '\u01A8', 468)) continue;
                    var file = frmSelectChartGroup.LoadChartTemplate<string>(fileName, 245, 183);
                    if (!(file is ChartTemplate)) continue;
                    if (file.Source == null) continue;
                    var requiredDataFeeds = file.Source.GetRequiredDataFeeds();
                    // A null feed list drops the template entirely; it is not treated as a
                    // template that needs no feeds.
                    if (requiredDataFeeds == null) continue;
                    foreach (var dataFeed in requiredDataFeeds) dataFeeds.Add(dataFeed);
                    chartTemplates.Add(file);
                }

                // The check covers the union of all templates' feeds, so one disconnected feed
                // cancels every chart, even those whose own feeds are connected.
                if (!DataManager.CheckAllDataFeedsConnected(dataFeeds))
                {
                    // The message joins every required feed name from the set, not only the
                    // disconnected ones.
                    var message = Resources.chartSignal.FormatText<string, object, object>(Resources.Common.GetResourceString(),
                        string.Join(IndexRangeEventArgs.ResolveString(6, 5, 1836971368, 5L), dataFeeds),
                        BacktestChartPanel.GetConnectedFeedName(964, '\u03E0'), '\u03EA', '\u03A8');
                    TextWrapper.ShowErrorDialog<IWin32Window, string, string>(Resources.Common.GetLocalizedText(),
                        message, false, null, 298, 305);
                    return null;
                }

                foreach (var item in chartTemplates)
                {
                    var file = item;
                    if (file == null) continue;
                    if (file.Source == null) continue;
                    // Each control is built from the template's Source and docked to fill its
                    // parent. The template is stored in AutoApplyTemplate and is not applied here.
                    var control = new ctlChart2(file.Source);
                    control.Dock = DockStyle.Fill;
                    var chart2 = control;
                    chart2.AutoApplyTemplate = file;
                    charts.Add(chart2);
                }

                // The list follows the order of the selected files that passed the checks.
                return charts;
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
                return null;
            }
        }

        /// <summary>
        /// Opens a single-file dialog in the template folder; an empty result means the user
        /// cancelled, and the method returns.
        /// </summary>
        public void RibbonLoadTemplate()
        {
            var filename = Resources.frmOrderCancelOrder.OpenDialogText<string, string, string>(
                Resources.chartStrategy.FormatMessage<string, object>(SignalColorEditor.DecodeString(1, 1637666173, 25, 4L),
                    Resources.ctlChartRibbon.GetStringThree(), 789, '\u030B'),
                brameDorFolders.templateFolder,
                Resources.frmEditData.DecodeString(typeof(Resources.DataManager), 1554630103, 1), '\u01CE', 428);
            if (ChartExtensions.IsStringEmpty<string>(filename, 265, 335)) return;
            var chartTemplate = frmSelectChartGroup.LoadChartTemplate<string>(filename, 245, 183);
            // The type test also rejects a null result from LoadChartTemplate.
            if (chartTemplate is ChartTemplate)
            {
                // The template is applied to this chart first and then passed to
                // ApplyTemplateToCharts.
                ApplyChartTemplate(chartTemplate, true, false);
                ApplyTemplateToCharts(chartTemplate);
            }
        }

        /// <summary>
        /// Asks for a path in the template folder; a cancelled dialog or a null template from
        /// GetChartTemplate returns without saving or telling the user.
        /// </summary>
        public void RibbonSaveTemplate()
        {
            var filenameToSave =
                SaveDialog(
                    Resources.chartStrategy.FormatMessage<string, object>(SignalColorEditor.DecodeString(8, 1637666164, 10, 8L),
                        Resources.ctlChartRibbon.GetStringThree(), 118, 'h'),
                    brameDorFolders.templateFolder);
            if (ChartExtensions.IsStringEmpty<string>(filenameToSave, 258, 324)) return;
            var template = GetChartTemplate();
            if (template == null) return;
            ChartTemplate.Save(template, filenameToSave);
        }
        // -----------------------------------------------------------------------------------------------------------------
        public void RibbonDrawClearAll()
        {
            {
                // Deletes drawings, clears the panel's objects and refreshes the options panel.
                // AddManualOrderSymbols runs after this, so manual order symbols survive a
                // clear-all; moving that call in front of the clearing would remove them again.
                DeleteDrawings(true);
                chartHost.ChartPanel.ClearObjects();
                chartHost.OptionsPanel.PopulateParameters();
            }
            AddManualOrderSymbols();
        }

        public void RibbonDrawText()
        {
            // The text tool starts selected and visible.
            var drawingTool = new ChartDefaults()
            {
                IsSelected = true,
                IsVisible = true
            };
            Guid guid = Resources.ctlChartRibbon.CreateGuid(73, 'J');
            // The title is formatted from a newly created GUID, so each text tool gets a title of
            // its own.
            drawingTool.Title = TradeParams.FormatValue<string>(ref guid,
                SignalColorEditor.DecodeString(6, 1637666657, 8, 8L), 414, 411);
            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawBuySymbol()
        {
            // The buy symbol is locked. Its title joins a prefix with the current number of
            // BuySymbolObject objects on the chart, so titles differ as long as earlier symbols
            // stay; deleting one can make a later title repeat an existing one.
            var drawingTool = new ChartDefaults
            {
                IsLocked = true,
                SymbolKind = BuySymbolType,
                Title = Resources.frmObjectProperties.ConcatStrings<string, string>(
                    IndexRangeEventArgs.ResolveString(4, 7, 1836971092, 0L),
                    DataEditorControl.ConvertToText(
                        ProgressPanel.GetObjectCount2<AxStockChartX>(StockChartX1, BuySymbolObject, 992, '\u03D5'), 331, 360),
                    525, 553),
                IsVisible = true
            };
            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawSellSymbol()
        {
            // Same pattern as the buy symbol, but it counts SellSymbolObject objects for the
            // title.
            var drawingTool = new ChartDefaults
            {
                IsLocked = true,
                SymbolKind = SellSymbolType,
                Title = Resources.frmObjectProperties.ConcatStrings<string, string>(
                    IndexRangeEventArgs.ResolveString(16, 4, 1836971100, 7L),
                    DataEditorControl.ConvertToText(
                        ProgressPanel.GetObjectCount2<AxStockChartX>(StockChartX1, SellSymbolObject, 837, '\u0370'), 335, 364),
                    324, 352),
                IsVisible = true
            };

            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawExitSymbol()
        {
            // Same pattern again, counting ExitSymbolObject objects; the prefix comes from a
            // different lookup than the buy and sell prefixes.
            var drawingTool = new ChartDefaults
            {
                IsLocked = true,
                SymbolKind = ExitSymbolType,
                Title = Resources.frmObjectProperties.ConcatStrings<string, string>(
                    ControllerSelectionForm.LookupString('l', 2, 1681117872),
                    DataEditorControl.ConvertToText(
                        ProgressPanel.GetObjectCount2<AxStockChartX>(StockChartX1, ExitSymbolObject, 75, '~'), 55, 20),
                    622, 586),
                IsVisible = true
            };

            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawAlertLine()
        {
            var drawingTool = new ChartDefaults();

            var prefix = Resources.frmOptimizeParameter.DecodeString(78272105, null, 5, '\u00B4');
            Guid guid = Resources.ctlChartRibbon.CreateGuid(663, '\u0294');
            // The identifier joins a prefix with a new GUID, so every alert line gets a distinct
            // identifier even when several are drawn.
            drawingTool.Identifier = Resources.frmObjectProperties.ConcatStrings<string, string>(prefix,
                guid.ToString(), 1012, 976);

            drawingTool.IsExpanded = true;
            // IsReadOnly set to true is the only property that separates this tool from the
            // horizontal line tool, apart from the prefix.
            drawingTool.IsReadOnly = true;
            drawingTool.Study = HorizontalLineStudy;
            drawingTool.IsVisible = true;
            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawHorizontalLine()
        {
            var drawingTool = new ChartDefaults();
            var prefix = Resources.frmOptimizeParameter.DecodeString(78272108, null, 0, '\u00F7');
            Guid guid = Resources.ctlChartRibbon.CreateGuid(679, '\u02A4');
            // Same identifier scheme as the alert line, with its own prefix and a new GUID.
            drawingTool.Identifier = Resources.frmObjectProperties.ConcatStrings<string, string>(prefix,
                guid.ToString(), 592, 628);

            drawingTool.IsExpanded = true;
            // The line stays editable, unlike the alert line.
            drawingTool.IsReadOnly = false;
            drawingTool.Study = HorizontalLineStudy;
            drawingTool.IsVisible = true;
            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawVerticalLine()
        {
            var drawingTool = new ChartDefaults();
            var prefix = Resources.frmOrderCancelOrder.DecodeString(771366789, 7, 1);
            Guid guid = Resources.ctlChartRibbon.CreateGuid(677, '\u02A6');
            // The vertical line uses the same prefix-plus-GUID identifier but reads its prefix
            // through a different decoder.
            drawingTool.Identifier = Resources.frmObjectProperties.ConcatStrings<string, string>(prefix,
                guid.ToString(), 175, 139);

            drawingTool.IsExpanded = true;
            drawingTool.IsReadOnly = false;
            drawingTool.Study = VerticalLineStudy;
            drawingTool.IsVisible = true;
            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawTrendLine()
        {
            // The trend line leaves Study at its default and sets IsActive rather than IsExpanded,
            // unlike the study-based handlers that follow.
            var drawingTool = new ChartDefaults();

            drawingTool.IsVisible = true;
            drawingTool.IsActive = true;

            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawPercentLine()
        {
            // From here on each shape handler differs only in the Study value; each sets
            // IsExpanded and IsVisible and then arms the pointer.
            var drawingTool = new ChartDefaults
            {
                IsExpanded = true,
                Study = PercentLineStudy,
                IsVisible = true
            };
            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawEllipse()
        {
            var drawingTool = new ChartDefaults
            {
                IsExpanded = true,
                Study = EllipseStudy,
                IsVisible = true
            };
            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawRectangle()
        {
            var drawingTool = new ChartDefaults
            {
                IsExpanded = true,
                Study = RectangleStudy,
                IsVisible = true
            };
            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawFreeHand()
        {
            // The free-hand tool uses the same three-property pattern with FreeHandStudy.
            var drawingTool = new ChartDefaults
            {
                IsExpanded = true,
                Study = FreeHandStudy,
                IsVisible = true
            };
            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawSpeedLines()
        {
            var drawingTool = new ChartDefaults
            {
                IsExpanded = true,
                Study = SpeedLinesStudy,
                IsVisible = true
            };
            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawGannFan()
        {
            // The Gann fan follows the same pattern with GannFanStudy.
            var drawingTool = new ChartDefaults
            {
                IsExpanded = true,
                Study = GannFanStudy,
                IsVisible = true
            };
            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawTironeLevels()
        {
            var drawingTool = new ChartDefaults
            {
                IsExpanded = true,
                Study = TironeLevelsStudy,
                IsVisible = true
            };
            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawQuadrantLines()
        {
            var drawingTool = new ChartDefaults
            {
                IsExpanded = true,
                Study = QuadrantLinesStudy,
                IsVisible = true
            };
            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }

        public void RibbonDrawRaffRegression()
        {
            // The last study handler; as with the others, the new tool replaces whatever
            // chartState held before.
            var drawingTool = new ChartDefaults
            {
                IsExpanded = true,
                Study = RaffRegressionStudy,
                IsVisible = true
            };
            chartState = drawingTool;
            StockChartX1.MousePointer = (MousePointer)MousePointerCrossHair;
        }
    }
}
