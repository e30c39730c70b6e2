using System.Windows.Forms;

namespace beeAnalyzer
{
    // The summary report's one binding source (its accessor pair
    // get_ReportForMonthBindingSource/Set_ReportForMonthBindingSource, BackTestReport_Summary.es_g.cs, the class's only
    // BindingSource accessor) under the name its obfuscated pieces call it (BackTestReport_Summary.cs sets its
    // DataSource to the report; the summary labels bind to it).
    public partial class BackTestReport_Summary
    {
        internal virtual BindingSource ႳႷႳ() { return get_ReportForMonthBindingSource(); }
    }

    // The step every drawing piece of this report calls before it syncs the window's
    // dimension switch; as its twin in the GANTT report (BackTestReport_AGGREGATE_GANTT.ChartMenu.cs): the chart's 3D style
    // follows the dimension (anything but _2D turns it on) and the report keeps the dimension shown.
    public partial class BackTestReport_ChartDotNet
    {
        public void SetNumberDimension(GraphDimensions GraphDimensions)
        {
            GetChart().ChartAreas[0].Area3DStyle.Enable3D = GraphDimensions != GraphDimensions._2D;
            CurrentChartDimension = GraphDimensions;
        }
    }

    // The one chart of these reports under the names more of their pieces give it
    // (as BackTestReport_ChartDotNet.Names.cs does for the others).
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        internal MyChart ChartDataGrid => chart;
        internal MyChart Chart => chart;
    }

    public partial class BackTestReport_AGGREGATE_GANTT
    {
        internal MyChart GetChart() => MyChart;
    }

    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari
    {
        internal MyChart GetChart() => vdoDaFare;
    }

    // The accessors of this report's four controls under the names its designer
    // (BackTestReport_ChartDotNet_SingleNewMeasure.ChartLayout.Designer.cs, ႭႭ) calls them: setters where it creates them, getters
    // where it sets them up, both in the designer's own order (chart, button, two ButtonX), as the plain twin
    // designer of the aggregate charts report (Chart1, Button1, ButtonX1, ButtonX2). The two ButtonX follow the order
    // of their properties (BtnApri, BtnAggiungi), as there.
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        internal void Setchart(MyChart value) { chart = value; }
        internal void SetBtnUpdateGraphSignal(Button value) { BtnUpdateGraphSignal = value; }
        internal void SetBtnApri(DevComponents.DotNetBar.ButtonX value) { BtnApri = value; }
        internal void SetBtnAggiungi(DevComponents.DotNetBar.ButtonX value) { BtnAggiungi = value; }
        internal Button GetBtnUpdateGraphSignal() { return BtnUpdateGraphSignal; }
        internal DevComponents.DotNetBar.ButtonX GetBtnApri() { return BtnApri; }
        internal DevComponents.DotNetBar.ButtonX GetBtnAggiungi() { return BtnAggiungi; }
    }
}
