// The symbol grid's controls and state that SymbolGridControl's designer (SymbolGridControl.InitializeComponent.cs) and code keep in
// the BarChart ChartLayout holder; the holder in BarChart.Designer.cs names another version's controls.
namespace BarChart.Resources
{
    internal partial class BarChart
    {
        internal sealed partial class ChartLayout
        {
            internal global::DevComponents.DotNetBar.PanelEx GridPanel;
            internal global::beeUI.beeTableLayoutPanel GridLayout;
            internal global::DevComponents.DotNetBar.ButtonX LeftButton;
            internal global::DevComponents.DotNetBar.ButtonX RightButton;
            internal global::beeUI.beeSuperGrid SymbolGrid;
            internal global::DevComponents.DotNetBar.PanelEx LegendPanel;
            internal global::beeUI.beeTableLayoutPanel LegendLayout;
            internal global::System.Windows.Forms.Panel WhiteSwatch;
            internal global::System.Windows.Forms.Panel BlueSwatch;
            internal global::System.Windows.Forms.Panel RedSwatch;
            internal global::System.Windows.Forms.Panel PlainSwatch;
            internal global::System.Windows.Forms.Label LegendLabel;
            internal global::System.Windows.Forms.PictureBox CloseButton;
            internal global::System.Threading.Timer ResizeTimer;
            internal global::System.Collections.Generic.IList<int> SymbolFilter;
            internal global::System.EventHandler Changed;
            internal global::System.EventHandler SelectionChanged;
            internal global::System.EventHandler SelectionConfirmed;
            internal bool IsLoaded;
        }
    }
}
