namespace PortfolioCharts
{
    using System.Windows.Forms;
    using DevComponents.DotNetBar.SuperGrid;

    // Wrappers GridPartControl, PayoffAnalysisControl.Construction, SimulationAnalysisView and
    // the report (ixrolio.portfolio_decompiled) call on ChartHelper, which no file holds. The grid flags follow the designer order
    // the calls keep (002's ctlPortfolio.InitializeComponent: ReadOnly before RowHeaderIndexOffset, ShowTreeButtons after ShowRowGridIndex); the
    // controls' call after InitializeComponent is their twins' CreateControl (PayoffChartControl, AnalysisChartControl).
    internal static partial class ChartHelper
    {
        internal static void SetContainerFlag<T0>(T0 container, bool value, int key1, int key2) where T0 : GridContainer
        {
            switch (key1 ^ key2)
            {
                case 105: container.ReadOnly = value; break;
                case 106: container.ShowTreeButton = value; break;
            }
        }

        internal static void SetContainerOption<T0>(T0 container, bool value, int key1, int key2) where T0 : GridContainer => SetContainerFlag(container, value, key1, key2);

        internal static void ApplyDefaultStyle<T0>(T0 control, int key1, int key2) where T0 : Control => control.CreateControl();

        internal static void ConfigureControl(Control control) => control.CreateControl();

        internal static string PadLeftText<T0>(T0 text, int width, int key1, int key2) where T0 : class => ((string)(object)text).PadLeft(width);
    }
}
