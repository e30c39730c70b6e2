namespace beeChart.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class chartStrategy
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal chartStrategy()
        {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("beeChart.Resources.chartStrategy", global::Charting.ChartSettingsPanel.GetTypeAssembly<global::System.Type>(typeof(chartStrategy), 481, 443));
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static string Lookup(string key, char check1, char check2)
        {
            return frmOptimizeParameter.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, key, resourceCulture, check1, check2);
        }

        internal static string GetResourceText01()
        {
            return Lookup(frmOrderCancelOrder.DecodeString(771366019, 6, 7), '̦', ';');
        }

        internal static string GetResourceText02()
        {
            return Lookup(frmOptimizeParameter.DecodeString(78272077, null, 4, '('), 'Χ', 'Ͽ');
        }

        internal static string GetResourceText03()
        {
            return Lookup(frmOrderCancelOrder.DecodeCachedString(14, 9L, 1442576541, 4), 'ϓ', '\u038B');
        }

        internal static string GetResourceText04()
        {
            return Lookup(frmOptimizeParameter.DecodeString(78272092, null, 5, '*'), 'Á', '\u0099');
        }

        internal static string GetResourceText05()
        {
            return Lookup(frmOptimizeParameter.DecodeString(78272125, null, 4, '\u001C'), 'ŵ', 'ĭ');
        }

        internal static string GetResourceText06()
        {
            return Lookup(global::Charting.IndexRangeEventArgs.ResolveString(1, 2, 1836971398, 9L), 'j', '2');
        }

        internal static string GetResourceText07()
        {
            return Lookup(frmEditData.DecodeString(typeof(global::Charting.OptimizationRunner.OptimizationState), 1554630345, 4), 'ζ', 'Ϯ');
        }

        internal static string GetResourceText08()
        {
            return Lookup(frmOrderCancelOrder.DecodeCachedString(12, 10L, 1442576629, 7), 'j', '2');
        }

        internal static string GetResourceText09()
        {
            return Lookup(frmOrderCancelOrder.DecodeCachedString(14, 5L, 1442576613, 7), 'ů', 'ķ');
        }

        internal static string GetResourceText10()
        {
            return Lookup(frmOrderCancelOrder.DecodeCachedString(14, 1L, 1442576529, 5), 'Ǯ', 'ƶ');
        }

        internal static string GetResourceText11()
        {
            return Lookup(global::Charting.SignalColorEditor.DecodeString(1, 1637666132, 12, 14L), '͵', '̭');
        }

        internal static string GetResourceText12()
        {
            return Lookup(frmEditData.DecodeString(typeof(global::Charting.OrderQuantityView), 1554630280, 3), 'ľ', 'Ŧ');
        }

        internal static string GetResourceText13()
        {
            return Lookup(global::Charting.SignalColorEditor.DecodeString(1, 1637666065, 1, 10L), 'Ţ', 'ĺ');
        }

        internal static string GetResourceText14()
        {
            return Lookup(global::Charting.ControllerSelectionForm.LookupString('%', 1, 1681117327), 'Λ', 'σ');
        }

        internal static string GetResourceText15()
        {
            return Lookup(frmOrderCancelOrder.DecodeCachedString(15, 4L, 1442576677, 4), 'ρ', 'Ι');
        }

        internal static string GetResourceText16()
        {
            return Lookup(global::Charting.IndexRangeEventArgs.ResolveString(19, 2, 1836971452, 0L), 'ȃ', 'ɛ');
        }

        internal static string GetResourceText17()
        {
            return Lookup(frmEditData.DecodeString(typeof(ctlChart2), 1554630287, 1), '\u0083', 'Û');
        }

        internal static string GetResourceText18()
        {
            return Lookup(frmOrderCancelOrder.DecodeString(771366884, 0, 17), '\u0002', 'Z');
        }

        internal static string GetResourceText19()
        {
            return Lookup(frmEditData.DecodeString(typeof(global::Charting.ExpertListControl.StaticHelper), 1554630375, 4), 'ǀ', 'Ƙ');
        }

        internal static string GetResourceText20()
        {
            return Lookup(frmOrderCancelOrder.DecodeString(771366852, 2, 16), 'ȸ', 'ɠ');
        }

        internal static string GetResourceText21()
        {
            return Lookup(frmOrderCancelOrder.DecodeCachedString(9, 5L, 1442576680, 2), '¤', 'ü');
        }

        internal static string GetResourceText22()
        {
            return Lookup(frmEditData.DecodeString(typeof(ctlChart2.PanelContext), 1554630302, 1), 'C', '\u001B');
        }

        internal static string GetResourceText23()
        {
            return Lookup(global::Charting.SignalColorEditor.DecodeString(6, 1637666060, 10, 10L), 'Ĭ', 'Ŵ');
        }

        internal static string GetResourceText24()
        {
            return Lookup(global::Charting.IndexRangeEventArgs.ResolveString(2, 5, 1836971486, 5L), 'ɷ', 'ȯ');
        }

        internal static string GetResourceText25()
        {
            return Lookup(frmOrderCancelOrder.DecodeString(771366857, 4, 22), 'Έ', 'ϐ');
        }

        internal static string GetResourceText26()
        {
            return Lookup(global::Charting.IndexRangeEventArgs.ResolveString(23, 1, 1836971428, 5L), 'ɍ', 'ȕ');
        }

        internal static string GetResourceText27()
        {
            return Lookup(frmEditData.DecodeString(typeof(global::Charting.ChartExtensions), 1554630097, 0), '˅', 'ʝ');
        }

        internal static string GetResourceText28()
        {
            return Lookup(global::Charting.ControllerSelectionForm.LookupString('j', 7, 1681117326), 'd', '<');
        }

        internal static string GetResourceText29()
        {
            return Lookup(global::Charting.ControllerSelectionForm.LookupString('Z', 0, 1681117541), 'Γ', 'ϋ');
        }

        internal static string GetResourceText30()
        {
            return Lookup(global::Charting.IndexRangeEventArgs.ResolveString(14, 5, 1836971481, 0L), '̑', '͉');
        }

        internal static string GetResourceText31()
        {
            return Lookup(frmOrderCancelOrder.DecodeCachedString(11, 5L, 1442576593, 7), '̟', '͇');
        }

        internal static string GetResourceText32()
        {
            return Lookup(frmOptimizeParameter.DecodeString(78272040, null, 5, 'S'), '̓', '͋');
        }

        internal static string GetResourceText33()
        {
            return Lookup(global::Charting.IndexRangeEventArgs.ResolveString(18, 5, 1836971459, 2L), 'ď', 'ŗ');
        }

        internal static string GetResourceText34()
        {
            return Lookup(frmOrderCancelOrder.DecodeCachedString(3, 13L, 1442576600, 3), '϶', 'ή');
        }

        internal static string GetResourceText35()
        {
            return Lookup(frmOrderCancelOrder.DecodeString(771366910, 7, 27), 'Ď', 'Ŗ');
        }

        internal static string GetResourceText36()
        {
            return Lookup(global::Charting.SignalColorEditor.DecodeString(4, 1637666103, 14, 13L), '̅', '͝');
        }

        internal static string GetResourceText37()
        {
            return Lookup(frmOrderCancelOrder.DecodeString(771366829, 7, 10), 'ω', 'Α');
        }

        internal static string GetResourceText38()
        {
            return Lookup(frmEditData.DecodeString(typeof(global::Charting.SignalColorEditor), 1554630298, 2), 'ʞ', 'ˆ');
        }

        internal static string GetResourceText39()
        {
            return Lookup(frmOptimizeParameter.DecodeString(78272040, null, 0, 'S'), '¤', 'ü');
        }

        internal static string GetResourceText40()
        {
            return Lookup(global::Charting.SignalColorEditor.DecodeString(0, 1637666069, 8, 10L), 'ǀ', 'Ƙ');
        }

        internal static string GetResourceText41()
        {
            return Lookup(frmOrderCancelOrder.DecodeString(771366902, 4, 26), '̄', '͜');
        }

        internal static string GetResourceText42()
        {
            return Lookup(frmEditData.DecodeString(typeof(ctlChartRibbon), 1554630292, 6), '͞', '̆');
        }

        internal static global::System.DateTime GetSignalTime<T0>(T0 order, char check1, short check2) where T0 : global::fenviLin.TradingObjects.Order
        {
            return order.Data_Generazione_Segnale;
        }

        internal static string FormatMessage<T0, T1>(T0 format, T1 argument, int check1, char check2) where T0 : class
        {
            return string.Format(format as string, (object)argument);
        }

        internal static void SetRowHeaderWidth<T0>(T0 panel, int width, int check1, short check2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.RowHeaderWidth = width;
        }

        internal static void LogInfo<T0, T1>(T0 logger, T1 message, char check1, int check2) where T0 : global::zalneBex.Logger
        {
            logger.Info((object)message);
        }

        internal static global::calneVo.StrategyExecMode GetExecMode<T0>(T0 settings, int check1, char check2) where T0 : global::calneVo.StrategySettings
        {
            return settings.ExecMode;
        }

        internal static double GetNetDividendAmount<T0>(T0 entry, int check1, char check2) where T0 : global::renlaVel.DividendEntry
        {
            return global::renlaVel.Dividends.GetNetDividend(entry);
        }

        internal static global::DevComponents.DotNetBar.SuperTabControlBox GetControlBox<T0>(T0 tabControl, char check1, short check2) where T0 : global::DevComponents.DotNetBar.SuperTabControl
        {
            return tabControl.ControlBox;
        }

        internal static global::STOCKCHARTXLib.PriceStyle GetPriceStyle<T0>(T0 chart, short check1, char check2) where T0 : global::AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.PriceStyle;
        }

        internal static bool HasDarvasBoxes<T0>(T0 chart, char check1, short check2) where T0 : global::AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.DarvasBoxes;
        }

        internal static void CreateLineStudy2<T0, T1, T2>(T2 chart, T1 key, int studyType, global::STOCKCHARTXLib.SelectedObjectType objectType, int x1, double y1, int x2, double y2, bool option, T0 text, char check1, char check2) where T0 : class where T1 : class where T2 : global::AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.CreateLineStudy(key as string, studyType, objectType, x1, y1, x2, y2, option, text as string);
        }

        internal static global::brameDor.ScriptedIndicator GetScriptedIndicator<T0>(T0 form, char check1, short check2) where T0 : global::brameDor.FrmIndicatorParameters2
        {
            return form.IndicatorItem as global::brameDor.ScriptedIndicator;
        }

        internal static bool IsInSession<T0>(T0 source, global::System.DateTime time, char check1, short check2) where T0 : global::DataFeed.IChartSource
        {
            return source.IsInSession(time);
        }

        internal static void LogInfoFormat<T0, T1>(T0 logger, T1 format, object[] args, int check1, int check2) where T0 : global::zalneBex.Logger where T1 : class
        {
            logger.InfoFormat(format as string, args);
        }

        internal static object CloneChartSource<T0>(T0 source, int check1, short check2) where T0 : global::DataFeed.IChartSource
        {
            return source.Clone();
        }

        internal static global::DataFeed.IDataFeed GetDataFeed<T0>(T0 selection, short check1, short check2) where T0 : global::DataFeed.SymbolSelection
        {
            return global::DataFeed.AvailableDataFeeds.GetBySymbolSelection(selection) as global::DataFeed.IDataFeed;
        }

        internal static void SetTabStyle<T0>(T0 tabControl, global::DevComponents.DotNetBar.eSuperTabStyle style, int check1, int check2) where T0 : global::DevComponents.DotNetBar.SuperTabControl
        {
            tabControl.TabStyle = style;
        }

        internal static bool HasSettingsChanged<T0>(T0 control, short check1, int check2) where T0 : global::DataFeed.IChartSourceAssetsSettingsControl
        {
            return control.Changed;
        }

        internal static global::System.Windows.Forms.MouseButtons GetMouseButton<T0>(T0 args, short check1, short check2) where T0 : global::System.Windows.Forms.MouseEventArgs
        {
            return args.Button;
        }

        internal static void SetCapInnerBevel<T0>(T0 pointer, float bevel, short check1, int check2) where T0 : global::DevComponents.Instrumentation.GaugePointer
        {
            pointer.CapInnerBevel = bevel;
        }

        internal static global::DevComponents.Instrumentation.GaugePointerCollection GetGaugePointers<T0>(T0 scale, int check1, char check2) where T0 : global::DevComponents.Instrumentation.GaugeScale
        {
            return scale.Pointers;
        }

        internal static global::System.TimeSpan GetTimeDifference(ref global::System.DateTime time, global::System.DateTime other, int check1, short check2)
        {
            return time.Subtract(other);
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string GetStartMessage()
        {
            return string.Empty;
        }

        internal static string GetCompletedMessage()
        {
            return string.Empty;
        }

        internal static string SignalIgnoredLog()
        {
            return string.Empty;
        }

        internal static string OrderCreateFailedTitle()
        {
            return string.Empty;
        }

        internal static string OrderCreateFailedMessage()
        {
            return string.Empty;
        }

        internal static string OrderPlaceFailedTitle()
        {
            return string.Empty;
        }

        internal static string OrderPlaceFailedMessage()
        {
            return string.Empty;
        }

        internal static string OrderPlacedLog()
        {
            return string.Empty;
        }

        internal static string GetErrorTitle()
        {
            return string.Empty;
        }

        internal static string GetErrorMessageFormat()
        {
            return string.Empty;
        }

        internal static string OpenPositionText()
        {
            return string.Empty;
        }

        internal static string NoPositionText()
        {
            return string.Empty;
        }

        internal static string BacktestStartedLog()
        {
            return string.Empty;
        }

        internal static string GetDrawnFormat()
        {
            return string.Empty;
        }

        internal static string FinishedMessage()
        {
            return string.Empty;
        }

        internal static string LogMessage()
        {
            return string.Empty;
        }

        internal static string ReadyText()
        {
            return string.Empty;
        }

        internal static string PendingEditTitle()
        {
            return string.Empty;
        }

        internal static string PendingEditText()
        {
            return string.Empty;
        }

        internal static string ReplaceScriptTitle()
        {
            return string.Empty;
        }

        internal static string ReplaceScriptText()
        {
            return string.Empty;
        }

        internal static string OpenPositionTitle()
        {
            return string.Empty;
        }

        internal static string RunningTitle()
        {
            return string.Empty;
        }

        internal static string BacktestLogFormat()
        {
            return string.Empty;
        }

        internal static string RunningFormat()
        {
            return string.Empty;
        }

        internal static string FinishedFormat()
        {
            return string.Empty;
        }

        internal static string LogFormat()
        {
            return string.Empty;
        }

        internal static double GetValue<T0>(T0 value, int key1, int key2) where T0 : calneVo.ThreadSafeDouble
        {
            return value.Value;
        }

        internal static double GetDoubleValue<T0>(T0 value, int key1, int key2) where T0 : calneVo.ThreadSafeDouble
        {
            return value.Value;
        }

        internal static int GetCount(DataFeed.BarSerieInterface serie, int key1, int key2)
        {
            return serie.Count;
        }
    }
}
