using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
    // Proxies of the report window and report classes, continuing ReportProxies.Missing.Charts.cs.
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        public partial class TagPerInterval
        {
            // an image of each ribbon button of the window (ႠႷႤ), set before the one that
            // BackTestReport_Aggregate_Summary.SetImage sets (Image): which image property it is is not pinned,
            // so it does nothing
            internal static void Ⴈ<T0, T1>(T1 button, T0 image, int a, char b)
            {
            }
        }
    }
    // Pinned by the twin ResetChart bodies (BackTestReport_ChartDotNet.ChartReset.Designer.cs, obfuscated, and
    // BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.ChartReset.Designer.cs, plain), step by step.
    public partial class FORM_AggregateChart_SettingsForm
    {
        // the chart's areas (ChartAreas.Clear / ChartAreas.Add)
        internal static ChartAreaCollection GetChartAreas<T0>(T0 chart, int a, int b)
        {
            return ((Chart)(object)chart).ChartAreas;
        }

        // the binding source's data (the reports bind it to their performance report; the plain twin,
        // BackTestReport_Time.2.Designer.cs, writes ReportBindingSource.DataSource = this.MyStrategyPerformanceReport)
        internal static void SetDataSource<T0, T1>(T1 bindingSource, T0 data, int a, int b)
        {
            ((System.Windows.Forms.BindingSource)(object)bindingSource).DataSource = data;
        }

        // the window's button setters (beeAnalyzerUI.ControlAccessors.Designer.cs) take the old button's Click handler off
        // with it, where their plain twins (SetButtonItem1, ...) write item.Click -= handler
        internal static void ႳႤ<T0, T1>(T0 item, T1 handler, int a, int b)
        {
            ((BaseItem)(object)item).Click -= (System.EventHandler)(object)handler;
        }
    }

    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        // the chart's legends (Legends.Count > 0)
        internal static LegendCollection GetLegends<T0>(T0 chart, int a, int b)
        {
            return ((Chart)(object)chart).Legends;
        }
    }

    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        // the area's name (chartArea.Name = ...)
        internal static void SetName<T0, T1>(T0 area, T1 name, int a, int b)
        {
            ((ChartArea)(object)area).Name = (string)(object)name;
        }

        // called first by ResetChart; its body is in no file and what it does can't be worked out: it does nothing
        internal void PrepareChartReset()
        {
        }
    }

    public partial class BackTestReport_ChartDotNet
    {
        // PrepareChartReset of the obfuscated pieces (the first step of ResetChart); its body is in no file and
        // what it does can't be worked out: it does nothing
        internal void ႰႠႠ()
        {
        }

        internal static partial class ႣႷႨႥ
        {
            // the series' legend (series.Legend = ...)
            internal static void SetLegend<T0, T1>(T0 series, T1 legend, int a, int b)
            {
                ((Series)(object)series).Legend = (string)(object)legend;
            }
        }
    }

    namespace My.Resources
    {
        internal static partial class Images
        {
            // the series' chart area (series.ChartArea = ...)
            internal static void SetChartArea<T0, T1>(T0 series, T1 area, int a, int b)
            {
                ((Series)(object)series).ChartArea = (string)(object)area;
            }
        }
    }
}

namespace ႷႷ
{
    internal sealed partial class ႼႥ
    {
        // the series' name (series.Name = ...)
        internal static void SetName<T0, T1>(T0 series, T1 name, int a, int b)
        {
            ((System.Windows.Forms.DataVisualization.Charting.Series)(object)series).Name = (string)(object)name;
        }
    }
}

namespace beeAnalyzer
{
    // Proxies whose bodies stand in the tree under plain names: the body's own key check (the XOR of its two
    // keys) equals the XOR of the keys at every call site, and its parameter types and constraints take the
    // call's arguments. Each forwards with the keys, so the body's check decides as it does for its own callers.
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        public partial class TagPerInterval
        {
            // GetTradeValue of this class (keys XOR 54 at the 3 calls: EntryEff)
            internal static double ႰႣ<T0>(T0 trade, int a, int b) where T0 : fenviLin.TradingObjects.Trade
            {
                return GetTradeValue(trade, a, b);
            }
        }
    }

    public partial class BackTestReport_ChartDotNet
    {
        internal static partial class ႣႷႨႥ
        {
            // ControlAccessors.GetTradeValue (keys XOR 49 at the 10 calls: CumProfit)
            internal static double GetTradeValue<T0>(T0 trade, int a, int b) where T0 : fenviLin.TradingObjects.Trade
            {
                return ControlAccessors.GetTradeValue(trade, a, b);
            }

            // ControlAccessors.AddSeconds (keys XOR 64)
            internal static System.DateTime AddSeconds(ref System.DateTime date, double seconds, int a, int b)
            {
                return ControlAccessors.AddSeconds(ref date, seconds, (short)a, b);
            }
        }

        internal sealed partial class ႣႷႨႤ
        {
            // TradePointsBuilder.SetReportTemplate (keys XOR 79)
            internal static void SetReportTemplate<T0, T1>(T1 report, T0 template, int a, char b) where T0 : fenviLin.ReportGeneralTemplate where T1 : fenviLin.CompleteReport
            {
                TradePointsBuilder.SetReportTemplate(report, template, a, b);
            }
        }
    }

    public partial class BackTestReport_Summary_Piramiding
    {
        // the body of SelectFirstRibbonTab (BackTestReport_Summary_Piramiding.4.Designer.cs, flattened, left out)
        internal static bool SelectFirstVisibleRibbonTab<T0>(T0 ribbon, char a, char b) where T0 : DevComponents.DotNetBar.RibbonControl
        {
            return ribbon.SelectFirstVisibleRibbonTab();
        }
    }
}

namespace beeAnalyzer
{
    public partial class MyNRichTextLabel
    {
        // the tab item's Tag (the window tests it for the report it holds and casts it to that report, as its plain
        // pieces do with the selected tab's Tag, beeAnalyzerUI.ChartTemplates.cs / .7.cs)
        internal static object GetTag<T0>(T0 item, int a, int b)
        {
            return ((BaseItem)(object)item).Tag;
        }
    }

    public partial class beeAnalyzerUI
    {
        // the selected report tab (the plain twin, AggregateChartSettings_Click in beeAnalyzerUI.ChartButtons.cs, reads
        // SuperTabControl_Reports.SelectedTab where SaveChartImageButton_Click reads this getter)
        internal SuperTabItem GetSelectedTab()
        {
            return SuperTabControl_Reports.SelectedTab;
        }
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        // called by the reports right after binding their data source (BackTestReport_Time.2.Designer.cs); its body
        // is in no file and what it does with the binding source can't be worked out: it does nothing
        internal static void AssegnaHandlerGridClickAControllo(System.Windows.Forms.BindingSource bindingSource)
        {
        }

        // the obfuscated pieces' name of AssegnaHandlerGridClickAControllo (the same step of the twin constructors)
        internal static void ႠႤ<T0>(T0 bindingSource, int a, int b)
        {
            AssegnaHandlerGridClickAControllo((System.Windows.Forms.BindingSource)(object)bindingSource);
        }
    }

    public partial class BackTestReport_Summary_Piramiding
    {
        // the plain pieces' name of its binding source (the one its getter ႥႷ returns)
        internal System.Windows.Forms.BindingSource ResultBindingSource => ႥႷ();
    }
}

namespace beeAnalyzer
{
    public partial class BackTestReport_Annual
    {
        // the trade's exit date: the pieces read it as a DateTime beside ႷႷ.ႼႷ.Ⴜ (StartDate), and 004's Trade has
        // two DateTime members, StartDate and EndDate
        internal static System.DateTime GetEndDate<T0>(T0 trade, int a, int b) where T0 : fenviLin.TradingObjects.Trade
        {
            return trade.EndDate;
        }
    }
}

namespace beeAnalyzer
{
    // Proxies whose bodies stand in the same class under plain names (InformativaPersonalizzata.Designer.cs), of the
    // same shape (parameter and constraint types); they forward with the keys.
    public partial class InformativaPersonalizzata
    {
        // GetObjectValue (RuntimeHelpers.GetObjectValue, which the VB compiler puts around object values)
        internal static object Ⴍ<T0>(T0 value, int a, int b)
        {
            return GetObjectValue(value, (short)a, b);
        }

        // SetFileName (the dialog's file name)
        internal static void Ⴐ<T0, T1>(T0 dialog, T1 fileName, int a, int b) where T0 : System.Windows.Forms.FileDialog where T1 : class
        {
            SetFileName(dialog, fileName, (short)a, b);
        }
    }
}

