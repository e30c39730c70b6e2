/*
 * Nests a private holder class inside the chart report that stores one tooltip string, set through
 * its constructor.
 */
using beeAnalyzer._SUPPORT;
using beeAnalyzer.controller;
using fenviLin;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    public partial class BackTestReport_ChartDotNet : BackTestReportBase_Signal
    {
        private class TagPerPoints
        {
            public TagPerPoints(string ToolTip)
            {
                this.ToolTip = ToolTip;
            }

            /// <summary>
            /// Public and writable, and stored without any check, so a null argument stays null.
            /// </summary>
            public string ToolTip;
        }
    }
}
