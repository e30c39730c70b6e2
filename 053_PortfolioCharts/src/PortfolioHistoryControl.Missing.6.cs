using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;

namespace PortfolioCharts
{
    // The holder chartHost PortfolioHistoryControl's designer and pieces read; no file declares the field or its
    // type. Written from them: the controls the designer creates into it, and the chart state the pieces keep there
    // (the pieces' other names for the designer's controls are pointed at these).
    internal sealed partial class PortfolioHistoryControl
    {
        private readonly HistoryChartHost chartHost = new HistoryChartHost();

        internal sealed class HistoryChartHost
        {
            internal IContainer components;
            internal Chart historyChart;
            internal ContextMenuStrip chartMenu;
            internal ToolStripMenuItem periodMenuItem1;
            internal ToolStripMenuItem periodMenuItem4;
            internal ToolStripMenuItem periodMenuItem5;
            internal ToolStripMenuItem periodMenuItem6;
            internal ToolStripMenuItem periodMenuItem7;
            internal ToolStripMenuItem periodMenuItem10;
            internal ToolStripSeparator menuSeparator1;
            internal ToolStripMenuItem historyMenuItem;
            internal ToolStripSeparator menuSeparator2;
            internal ToolStripMenuItem printDialogMenuItem;
            internal beeUI.beeTableLayoutPanel headerTable;
            internal Label headerLabel2;
            internal Label headerLabel5;
            internal Label detailLabel;

            /// <summary>The periodicity the chart shows (the checked period item's tag).</summary>
            internal PeriodicityPair Periodicity;

            /// <summary>The date format of the header value.</summary>
            internal string Title;

            internal DateTime StartDate;

            internal Color LineColor;

            /// <summary>The legend cell that shows the header value.</summary>
            internal LegendCell Legend;

            /// <summary>Set when the chart is ready for the next redraw (mouse selection, timer).</summary>
            internal readonly AutoResetEvent ReadyEvent = new AutoResetEvent(false);
        }
    }
}
