/*
 * A tree node that keeps the analyzer UI, the report bar and a strategy performance report in one
 * ReportHost, and opens reports for its child nodes. Each Open_Report_ method passes a fixed child
 * node and the stored bar to ApriUnReportSpecifico, then narrows the result with as, so a report
 * of another type comes back as null.
 */
using fenviLin;
using calneVo;
using beeUI;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Ribbon;
using Nevron.UI.WinForm.Controls;
using System.Windows.Forms;


namespace beeAnalyzer
{
    public partial class MyNTreeNode_RootSignal : MyNTreeNode

    {


        /// <summary>
        /// The constructor fills this once, and all three Open_Report_ methods read the UI and the
        /// bar from it.
        /// </summary>
        private BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.ReportHost MyTagPerPoints = new BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerPoints.ReportHost();


        public MyNTreeNode_RootSignal(beeAnalyzerUI MybeeAnalyzerUI, Bar MyBarraDeiReport,StrategyPerformanceReport MyStrategyPerformanceReport)

        {

            MyTagPerPoints.MybeeAnalyzerUI =  MybeeAnalyzerUI as beeAnalyzerUI;
            MyTagPerPoints.MyBarraDeiReport = MyBarraDeiReport as Bar;

            MyTagPerPoints.MyStrategyPerformanceReportDALLAGGREGAZIONINEMU = MyStrategyPerformanceReport;
            

        }


        public BackTestReport_Summary Open_Report_Summary()

        {


            BackTestReportBase_Signal MyBackTestReport = null;

            // If the child at index 0 is non-null and not a MyNTreeNode, the explicit cast throws
            // InvalidCastException before any report opens.
            var MyBackTestReporta =
                    MyTagPerPoints.MybeeAnalyzerUI.ApriUnReportSpecifico((MyNTreeNode)this.Nodes[0], MyTagPerPoints.MyBarraDeiReport, true);

                MyBackTestReport  = MyBackTestReporta as BackTestReport_Summary ;

            return MyBackTestReport as BackTestReport_Summary;

        }


        public BackTestReport_Trades Open_Report_Trades()

        {


            BackTestReportBase_Signal MyBackTestReport = null;

            // Same flow as Open_Report_Summary, but for the child at index 2.
            var MyBackTestReporta =
                    MyTagPerPoints.MybeeAnalyzerUI.ApriUnReportSpecifico((MyNTreeNode)this.Nodes[2], MyTagPerPoints.MyBarraDeiReport, true);

            MyBackTestReport  = MyBackTestReporta as BackTestReport_Trades ;

            return MyBackTestReport as BackTestReport_Trades;

        }

        public BackTestReport_ChartDotNet Open_Report_Chart()

        {


            BackTestReportBase_Signal MyBackTestReport = null;

            // Uses the child at index 12, so this node needs at least 13 children.
            var MyBackTestReporta =
                    MyTagPerPoints.MybeeAnalyzerUI.ApriUnReportSpecifico((MyNTreeNode)this.Nodes[12], MyTagPerPoints.MyBarraDeiReport, true);

            MyBackTestReport  = MyBackTestReporta as BackTestReport_ChartDotNet ;

            return MyBackTestReport as BackTestReport_ChartDotNet;

        }

    }
}
