namespace beeChart.Resources
{
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class ctlSidebarStrategy
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ctlSidebarStrategy()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("beeChart.Resources.ctlSidebarStrategy", typeof(ctlSidebarStrategy).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string LookupStringOne()
        {
            return ResourceManager.GetString(frmEditData.DecodeString(typeof(ChartHelpers.KeySource), 1554630102, 7), resourceCulture);
        }

        internal static string LookupStringTwo()
        {
            return ResourceManager.GetString(frmOrderCancelOrder.DecodeString(771366859, 6, 0), resourceCulture);
        }

        internal static string LookupStringThree()
        {
            return ResourceManager.GetString(global::Charting.ControllerSelectionForm.LookupString('\u0081', 3, 1681117322), resourceCulture);
        }

        internal static string LookupStringFour()
        {
            return ResourceManager.GetString(global::Charting.IndexRangeEventArgs.ResolveString(26, 5, 1836971424, 5L), resourceCulture);
        }

        internal static bool CompareStrings<T0, T1>(T1 first, T0 second, int tag, short check) where T0 : class where T1 : class
        {
            return (string)(object)first != (string)(object)second;
        }

        internal static global::DevComponents.DotNetBar.SuperGrid.GridFooter GetGridFooter<T0>(T0 panel, char tag, short check) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            return panel.Footer as global::DevComponents.DotNetBar.SuperGrid.GridFooter;
        }

        internal static double GetOrderPValue<T0>(T0 order, char tag, int check) where T0 : global::fenviLin.TradingObjects.Order
        {
            return order.PValue;
        }

        internal static void BindMouseMoveHandler<T0, T1>(T1 chart, T0 handler, short check, char tag) where T1 : global::AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.MouseMoveEvent += (global::AxSTOCKCHARTXLib._DStockChartXEvents_MouseMoveEventHandler)(object)handler;
        }

        internal static DateTime ParseDate<T0>(T0 text, short tag, short check) where T0 : class
        {
            return DateTime.Parse((string)(object)text);
        }

        internal static int AddChartSeries<T0, T1>(T0 chart, T1 name, global::STOCKCHARTXLib.SeriesType seriesType, int panel, short check = default, char tag = default) where T0 : global::AxSTOCKCHARTXLib.AxStockChartX where T1 : class
        {
            return chart.AddSeries((string)(object)name, seriesType, panel);
        }

        internal static int GetPanelY2Value<T0>(T0 chart, int panel, short check, int tag) where T0 : global::AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.get_PanelY2(panel);
        }

        internal static void SetPanelY1<T0>(T0 chart, int panel, int value, char tag, int check) where T0 : global::AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.set_PanelY1(panel, value);
        }

        internal static int GetLastVisibleRecord<T0>(T0 chart, short check, int tag) where T0 : global::AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.LastVisibleRecord;
        }

        internal static double GetTrailingStopPrice<T0>(T0 source, int tag, short check) where T0 : global::DataFeed.IChartSource
        {
            return source.GetCurrentTrailingStopPrice();
        }

        internal static bool IsEmptyReference<T0>(T0 value, int tag, short check)
        {
            return global::Microsoft.VisualBasic.Information.IsNothing((object)value);
        }

        internal static void SetTickMarkStyle<T0>(T0 layout, global::DevComponents.Instrumentation.GaugeMarkerStyle style, short check, short tag) where T0 : global::DevComponents.Instrumentation.TickMarkLayout
        {
            layout.Style = style;
        }

        internal static void SetTickInterval<T0>(T0 tickMark, double interval, short check, char tag) where T0 : global::DevComponents.Instrumentation.GaugeTickMark
        {
            tickMark.Interval = interval;
        }

        internal static bool RunAlertScript<T0, T1>(T0 alert, T1 functionManager, short check, short tag) where T0 : global::PrinoTec.EasyScript.Alert where T1 : global::beeUserFunctionManager.UserFunctionManager
        {
            return alert.RunScript(functionManager);
        }

        internal static bool AreEqual<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : class where T1 : class
        {
            return string.Equals(first as string, second as string);
        }
    }
}
