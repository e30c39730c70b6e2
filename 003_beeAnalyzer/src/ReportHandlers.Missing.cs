// Event handlers the report classes hook (through their accessors, designers and
// constructors) and no file holds, each of the type of the delegate that hooks it. Their bodies are in no file, and
// no named handler of the class is hooked by nothing for the same control and event, so each does nothing. (The
// monthly grid's, the GANTT chart's mouse-move and selection, and the equity chart's double-click and mouse-down
// events go to their named handlers: BackTestReport_Monthly.Grid.Designer.cs, _AGGREGATE_GANTT.ChartMenu.cs/.PrePaint.cs, _Equity.ChartEvents.cs.)
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity
    {
        private void ႥႣ(object sender, EventArgs e)
        {
        }

        private void ႥႭ(object sender, EventArgs e)
        {
        }

        private void ႥႰ(object sender, EventArgs e)
        {
        }

        private void ႥႷ(object sender, EventArgs e)
        {
        }

        private void ႥႼ(object sender, EventArgs e)
        {
        }

        private void ႨႥ(object sender, MouseEventArgs e)
        {
        }

        private void ႨႷ(object sender, EventArgs e)
        {
        }

        private void ႨႼ(object sender, EventArgs e)
        {
        }

        private void ႼႳ(object sender, EventArgs e)
        {
        }

        private void ႼႷ(object sender, CursorEventArgs e)
        {
        }
    }

    public partial class BackTestReport_AGGREGATE_GANTT
    {
        private void ႠႠ(object sender, EventArgs e)
        {
        }

        private void ႠႤ(object sender, EventArgs e)
        {
        }

        private void ႠႥ(object sender, EventArgs e)
        {
        }

        private void ႠႨ(object sender, EventArgs e)
        {
        }

        private void ႠႭ(object sender, EventArgs e)
        {
        }

        private void ႠႷ(object sender, EventArgs e)
        {
        }

        private void ႨႠ(object sender, EventArgs e)
        {
        }

        private void ႨႣ(object sender, EventArgs e)
        {
        }

        private void ႨႥ(object sender, EventArgs e)
        {
        }

        private void ႨႭ(object sender, EventArgs e)
        {
        }

        private void ႨႼ(object sender, EventArgs e)
        {
        }

        private void ႭႨ(object sender, MouseEventArgs e)
        {
        }

        private void ႭႰ(object sender, ChartPaintEventArgs e)
        {
        }

        private void ႼႨ(object sender, EventArgs e)
        {
        }

        private void ႼႷ(object sender, EventArgs e)
        {
        }
    }

    public partial class BackTestReport_AGGREGATE_Monthly
    {
        private void MySuperGrid1_RowHeaderClick(object sender, GridRowHeaderClickEventArgs e)
        {
        }

        private void MySuperGrid_CellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
        }
    }

    public partial class BackTestReport_AGGREGATE_SingleNewMeasure
    {
        private void ႤႣႤ(object sender, EventArgs e)
        {
        }

        private void ႤႣႣ(object sender, CursorEventArgs e)
        {
        }

        private void ႥႤ(object sender, EventArgs e)
        {
        }

        private void ႥႨ(object sender, EventArgs e)
        {
        }

        private void ႥႭ(object sender, EventArgs e)
        {
        }

        private void ႥႳ(object sender, EventArgs e)
        {
        }

        private void ႨႷ(object sender, EventArgs e)
        {
        }

        private void ႨႼ(object sender, EventArgs e)
        {
        }

        private void ႼႨ(object sender, MouseEventArgs e)
        {
        }

        private void ႼႭ(object sender, MouseEventArgs e)
        {
        }

        private void ႼႰ(object sender, ChartPaintEventArgs e)
        {
        }

        private void ႼႼ(object sender, EventArgs e)
        {
        }
    }

    public partial class BackTestReport_ChartDotNet
    {
        private void ႭႭ(object sender, EventArgs e)
        {
        }

        private void ႭႳ(object sender, EventArgs e)
        {
        }

        private void ႭႼ(object sender, EventArgs e)
        {
        }

        private void ႰႠႣ(object sender, CursorEventArgs e)
        {
        }

        private void ႰႠႰ(object sender, EventArgs e)
        {
        }

        private void ႼႨ(object sender, EventArgs e)
        {
        }

        private void ႼႭ(object sender, MouseEventArgs e)
        {
        }

        private void ႼႰ(object sender, EventArgs e)
        {
        }

        private void ႼႳ(object sender, EventArgs e)
        {
        }

        private void ႼႷ(object sender, MouseEventArgs e)
        {
        }

        private void ႼႼ(object sender, ChartPaintEventArgs e)
        {
        }
    }

    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        private void ႷႠႨ(object sender, EventArgs e)
        {
        }

        private void ႼႨ(object sender, EventArgs e)
        {
        }

        private void ႼႭ(object sender, EventArgs e)
        {
        }

        private void ႼႳ(object sender, EventArgs e)
        {
        }

        private void ႥႥ(object sender, EventArgs e)
        {
        }

        private void ႥႼ(object sender, EventArgs e)
        {
        }

        private void ႨႤ(object sender, EventArgs e)
        {
        }

        private void ႷႠႠ(object sender, ChartPaintEventArgs e)
        {
        }

        private void ႷႠႣ(object sender, CursorEventArgs e)
        {
        }

        private void ႷႠႭ(object sender, EventArgs e)
        {
        }

        private void ႼႰ(object sender, MouseEventArgs e)
        {
        }

        private void ႼႷ(object sender, EventArgs e)
        {
        }

        private void ႼႼ(object sender, MouseEventArgs e)
        {
        }
    }

    public partial class BackTestReport_Summary
    {
        private void ႨႣႷ(object sender, EventArgs e)
        {
        }
    }

    public partial class BackTestReport_Summary_Piramiding
    {
        private void ႨႤႣ(object sender, EventArgs e)
        {
        }
    }
}
