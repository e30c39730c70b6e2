using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    internal sealed partial class PayoffChartForm
    {
        /// <summary>
        /// The controls SelectionDialog's designer creates and lays out. No file held the class; its fields are
        /// typed by what the designer assigns to them.
        /// </summary>
        internal sealed class PanelControls
        {
            public PanelEx Panel;
            public beeUI.beeTableLayoutPanel TableLayout;
            public Label Title;
        }

        /// <summary>
        /// The colour pickers and labels PortfolioSettingsControl2's designer creates and lays out. No file held the
        /// class; its fields are typed by what the designer assigns to them.
        /// </summary>
        internal sealed class ColorPickerControls
        {
            public ColorPickerButton ColorProfit;
            public ColorPickerButton ColorLoss;
            public ColorPickerButton ColorBreakEven;
            public ColorPickerButton ColorExpiry;
            public ColorPickerButton ColorSpot;
            public ColorPickerButton ColorGrid;
            public ColorPickerButton ColorBackground;
            public beeUI.beeTableLayoutPanel TableLayout;
            public Label LabelStart;
            public Label LabelLow;
            public Label LabelHigh;
            public Label LabelMid;
            public Label LabelEnd;
            public Label LabelStatus;
            public Label LabelTitle;
            public PanelEx Panel;
        }
    }
}
