/*
 * Extends the SuperGrid grid panel with a Type-valued property that is kept on a privately held
 * tag object, not on the panel, so every read and write goes through that one instance.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Instrumentation;
    

namespace beeAnalyzer
{
    public partial class MyGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel

    {
        /// <summary>
        /// Created along with the panel, so the property below has an instance to use from
        /// construction onward.
        /// </summary>
        BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints.TagObject MyTAGOBJ = new BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints.TagObject();


        public MyGridPanel()
        {
        }


        public Type MyBackGroundObject
        {
            get { return (MyTAGOBJ.GOTOREPORT); }
            set { MyTAGOBJ.GOTOREPORT = value; }
        }
    }
}
