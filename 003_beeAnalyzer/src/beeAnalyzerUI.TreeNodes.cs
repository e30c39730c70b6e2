/*
 * Handles two chart-template actions on the form and defines holder classes that build report
 * windows. One handler sets up a file dialog with the default template folder, a filter, a title
 * and extension handling. On OK it writes the current single-signal chart settings to the chosen
 * file. The other handler reads a chosen file into a settings object, installs it in the complete
 * report's template, pushes it to each chart report and orders-stats report the controller returns
 * as opened, then redraws them. The holder classes keep a node, a performance report and the form
 * in public fields, and each factory method hands those fields to one report constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using fenviLin;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI : RibbonForm
    {
        /// <summary>
        /// Saves the current single-signal chart settings as a template. ႤႷႰ() is called again for
        /// every step, so the settings only add up to one configured dialog if it returns the same
        /// instance each time. The file is written only when ShowDialog returns OK; Cancel leaves
        /// no file.
        /// </summary>
        private void ႭႳႨ(object sender, EventArgs e)
        {
            BackTestReport_AGGREGATE_GANTT.ႰႨ<FileDialog, string>(ႤႷႰ(), DefaultSignalChartTemplateFolder, 245, 228);
            My.Resources.Icon_Resource.SetFilter<string, FileDialog>(ႤႷႰ(), BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 12, 1061733536), 545, 527);
            My.Resources.Icon_Resource.SetFilterIndex<FileDialog>(ႤႷႰ(), 0, '\u00AA', 227);
            BackTestReport_Annual.SetTitle<FileDialog, string>(ႤႷႰ(), BackTestReport_Summary.ႳႳ(6, 1568492520, typeof(controller.ႣႷႨႼ)), '\u0363', 769);
            BackTestReport_Daily.SetRestoreDirectory<FileDialog>(ႤႷႰ(), true, '\u01B8', 472);
            BackTestReport_AGGREGATE_GANTT.ႰႨ<FileDialog, string>(ႤႷႰ(), BackTestReport_Summary.ႳႳ(0, 1568492510, typeof(beeAnalyzerUI)), 936, 954);
            // AddExtension makes the dialog append the filter's default extension when the typed
            // name has none.
            ႤႷႰ().AddExtension = true;
            if (ႤႷႰ().ShowDialog() == DialogResult.OK)
            {
                string fileName = ႤႷႰ().FileName;
                // Save_inFile gets the full path chosen in the dialog; nothing here catches its
                // exceptions, so they leave the click handler.
                MyReportCompleto.MyReportGeneralTemplate._MySingleSignal_Chart_Settings.Save_inFile(fileName);
            }
        }

        /// <summary>
        /// Loads a chart template from a file and applies it to the open reports. The dialog is
        /// shown through a helper that returns a DialogResult, and anything but OK ends the handler
        /// before any file is read.
        /// </summary>
        private void ႭႳႼ(object sender, EventArgs e)
        {
            BackTestReport_AGGREGATE_GANTT.ႰႨ<FileDialog, string>(ႤႷႼ(), DefaultSignalChartTemplateFolder, 524, 541);
            My.Resources.Icon_Resource.SetFilter<string, FileDialog>(ႤႷႼ(), BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 31, 1061733541), 566, 536);
            My.Resources.Icon_Resource.SetFilterIndex<FileDialog>(ႤႷႼ(), 0, '\u00BC', 245);
            InformativaPersonalizzata.Ⴐ<FileDialog, string>(ႤႷႼ(), global::ႷႷ.ႼႠ.Ⴀ(1376379825, 4, typeof(TagPerRibbonBar)), 432, 389);
            BackTestReport_Daily.SetRestoreDirectory<FileDialog>(ႤႷႼ(), true, '\u0265', 517);
            BackTestReport_Annual.SetTitle<FileDialog, string>(ႤႷႼ(), BackTestReport_Summary.ႳႳ(1, 1568492543, typeof(BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerPoints)), '\u0391', 1011);
            if (My.Resources.AggregateComparisonColumns.Ⴓ<CommonDialog>(ႤႷႼ(), 288, 375) != DialogResult.OK)
            {
                return;
            }

            // The file name comes back as object and is converted with 'as string' below, so a
            // non-string value reaches the loader as null.
            object fileName = MyChart.GetFileName<FileDialog>(ႤႷႼ(), 857, '\u0352');
            try
            {
                object settings = controller.ႣႷႼႣ.ႣႷ<string>(fileName as string, 594, 632);
                object openedCharts = controller.Graphs.GET_BackTestReport_AllOpened_ChartDotNet(myUiController);
                // 'as' yields null when the controller returns another list type; the Select on
                // the next line then throws, and the catch below absorbs it.
                List<BackTestReport_ChartDotNet> chartReports = openedCharts as List<BackTestReport_ChartDotNet>;
                List<MyChart> charts = chartReports.Select(report => report.ႨႼ()).ToList();
                // The direct cast throws InvalidCastException when the loaded object is not
                // SingleSignal_Chart_Settings. That happens before any chart is passed the
                // settings, so a wrong file leaves the template and the charts unchanged.
                global::ႷႷ.ႼႨ.GetMyReportGeneralTemplate<CompleteReport>(MyReportCompleto, 259, 306)._MySingleSignal_Chart_Settings = (SingleSignal_Chart_Settings)settings;

                // Every chart is passed the settings first and redrawn only in the second loop, so
                // if one apply call throws, no chart report has been redrawn yet.
                foreach (MyChart chart in charts)
                {
                    global::ႷႷ.ChartSettingsApplier.ႭႭ(chart, (SingleSignal_Chart_Settings)settings);
                }

                foreach (BackTestReport_ChartDotNet report in chartReports)
                {
                    report.RedrawChart();
                }

                // Orders-stats reports are handled the same way, but their charts come from
                // Get_MyChart. Here the settings are passed with 'as', which cannot yield null at
                // this point because the cast above has already succeeded.
                object openedOrdersStats = controller.Graphs.GET_BackTestReport_AllOpened_ReportOfT<BackTestReport_OrdersStats>(myUiController);
                List<BackTestReport_OrdersStats> ordersStatsReports = openedOrdersStats as List<BackTestReport_OrdersStats>;
                List<MyChart> ordersStatsCharts = ordersStatsReports.Select(report => report.Get_MyChart()).ToList();

                foreach (MyChart chart in ordersStatsCharts)
                {
                    global::ႷႷ.ChartSettingsApplier.ႭႭ(chart, settings as SingleSignal_Chart_Settings);
                }

                foreach (BackTestReport_OrdersStats report in ordersStatsReports)
                {
                    report.RedrawChart();
                }
            }
            catch (Exception ex)
            {
                // Any exception from loading, casting or applying is recorded and then cleared at
                // once. A failed load therefore shows no message, and charts updated before the
                // failure keep the new settings.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Holds one set of values for a single-signal measure report. bt() passes the fields to
        /// the constructor as they stand and reads the controller from the form in bs, so every
        /// field must be set before bt() runs.
        /// </summary>
        internal sealed class ႣႷႤႤ
        {
            public MyNTreeNode_Signal Ⴀ;
            public StrategyPerformanceReport br;
            public List<DateTime> Ⴈ;
            public List<double> Ⴅ;
            public List<string> Ⴓ;
            public string Ⴃ;
            public string Ⴗ;
            public beeAnalyzerUI bs;

            internal BackTestReport_ChartDotNet_SingleNewMeasure bt()
            {
                return new BackTestReport_ChartDotNet_SingleNewMeasure(Ⴀ, br, bs._myUiController, bs, Ⴈ, Ⴅ, Ⴓ, Ⴃ, Ⴗ);
            }
        }

        /// <summary>
        /// Follows the same pattern as the class above for the aggregate measure report, with Ⴃ
        /// supplying both the form and its controller.
        /// </summary>
        internal sealed class ႣႷႤႨ
        {
            public MyNTreeNode_AGGREGATE Ⴍ;
            public AggregatePerfomanceReport Ⴄ;
            public List<DateTime> bu;
            public List<double> Ⴐ;
            public List<string> Ⴗ;
            public string bv;
            public string bw;
            public beeAnalyzerUI Ⴃ;

            internal BackTestReport_AGGREGATE_SingleNewMeasure bx()
            {
                return new BackTestReport_AGGREGATE_SingleNewMeasure(Ⴍ, Ⴄ, Ⴃ._myUiController, Ⴃ, bu, Ⴐ, Ⴗ, bv, bw);
            }
        }

        /// <summary>
        /// Builds the aggregate report windows. Every factory shares the performance report Ⴅ and
        /// takes its own node field, so that field must be set before its factory is called. cc
        /// supplies the form, its controller and its image manager.
        /// </summary>
        internal sealed class ႣႷႤႼ
        {
            public MyNTreeNode_AGGREGATE Ⴓ;
            public AggregatePerfomanceReport Ⴅ;
            public MyNTreeNode_AGGREGATE Ⴐ;
            public List<BackTestResults> bz;
            public Dictionary<BackTestResults, MyNTreeNode> Ⴗ;
            public MyNTreeNode_AGGREGATE Ⴈ;
            public MyNTreeNode_AGGREGATE ca;
            public MyNTreeNode_AGGREGATE cb;
            public MyNTreeNode_AGGREGATE Ⴃ;
            public MyNTreeNode_AGGREGATE Ⴀ;
            public MyNTreeNode_AGGREGATE Ⴄ;
            public MyNTreeNode_AGGREGATE Ⴍ;
            public beeAnalyzerUI cc;

            internal BackTestReport_Aggregate_Summary cd()
            {
                // A ref argument must match the parameter's type exactly. The controller is
                // therefore copied into an IDynamicHelpViewer local, passed by reference and cast
                // back afterwards, and the later factories repeat this. The cast throws
                // InvalidCastException if the constructor stores a viewer that is not a
                // controller.
                IDynamicHelpViewer viewer = cc._myUiController;
                BackTestReport_Aggregate_Summary report = new BackTestReport_Aggregate_Summary(Ⴓ, Ⴅ, ref viewer, cc._MyImageManager);
                cc._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_AGGREGATE_Comparision ce()
            {
                // ႳႣႳ() is called before the controller is copied. Its result goes to the
                // constructor along with the BackTestResults list bz, the dictionary Ⴗ and the
                // node Ⴓ that the summary factory also uses.
                Bar bar = cc.ႳႣႳ();
                IDynamicHelpViewer viewer = cc._myUiController;
                BackTestReport_AGGREGATE_Comparision report = new BackTestReport_AGGREGATE_Comparision(cc, bar, Ⴐ, Ⴅ, bz, ref viewer, cc._MyImageManager, cc.ႳႣ.ႣႣ, Ⴓ, Ⴗ);
                cc._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_AGGREGATE_Annual cf()
            {
                IDynamicHelpViewer viewer = cc._myUiController;
                BackTestReport_AGGREGATE_Annual report = new BackTestReport_AGGREGATE_Annual(Ⴈ, Ⴅ, ref viewer, cc._MyImageManager);
                cc._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_AGGREGATE_Monthly cg()
            {
                IDynamicHelpViewer viewer = cc._myUiController;
                BackTestReport_AGGREGATE_Monthly report = new BackTestReport_AGGREGATE_Monthly(ca, Ⴅ, ref viewer, cc._MyImageManager);
                cc._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_AGGREGATE_Weekly ch()
            {
                IDynamicHelpViewer viewer = cc._myUiController;
                BackTestReport_AGGREGATE_Weekly report = new BackTestReport_AGGREGATE_Weekly(cb, Ⴅ, ref viewer, cc._MyImageManager);
                cc._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_AGGREGATE_Daily ci()
            {
                IDynamicHelpViewer viewer = cc._myUiController;
                BackTestReport_AGGREGATE_Daily report = new BackTestReport_AGGREGATE_Daily(Ⴃ, Ⴅ, ref viewer, cc._MyImageManager);
                cc._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_AGGREGATE_ChartDotNet_Equity cj()
            {
                Bar bar = cc.ႳႣႳ();
                IDynamicHelpViewer viewer = cc._myUiController;
                BackTestReport_AGGREGATE_ChartDotNet_Equity report = new BackTestReport_AGGREGATE_ChartDotNet_Equity(cc, bar, Ⴀ, Ⴅ, bz, ref viewer, cc._MyImageManager, cc.ႳႣ.ႣႣ, Ⴓ, Ⴗ);
                cc._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_AGGREGATE_GANTT ck()
            {
                Bar bar = cc.ႳႣႳ();
                IDynamicHelpViewer viewer = cc._myUiController;
                BackTestReport_AGGREGATE_GANTT report = new BackTestReport_AGGREGATE_GANTT(cc, bar, Ⴄ, Ⴅ, bz, ref viewer, cc._MyImageManager, cc.ႳႣ.ႣႣ, Ⴓ, Ⴗ);
                cc._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari cl()
            {
                // Here the controller is passed by value, so nothing the constructor does to its
                // parameter reaches cc._myUiController.
                return new BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari(cc, Ⴍ, Ⴅ, cc.ႳႣႳ(), cc._myUiController, bz, cc.ႳႣ.ႣႣ);
            }
        }

        internal sealed partial class ႣႷႨႷ
        {
            /// <summary>
            /// Each factory below combines the strategy report cm with one node field and the form
            /// cn. Only Ⴍ, Ⴄ, Ⴃ and Ⴀ are read by the methods shown here.
            /// </summary>
            public MyNTreeNode_Signal Ⴍ;
            public StrategyPerformanceReport cm;
            public MyNTreeNode_Signal Ⴄ;
            public MyNTreeNode_Signal Ⴃ;
            public MyNTreeNode_Signal Ⴀ;
            public MyNTreeNode_Signal Ⴓ;
            public MyNTreeNode_Signal Ⴗ;
            public MyNTreeNode_Signal Ⴈ;
            public MyNTreeNode_Signal Ⴅ;
            public MyNTreeNode_Signal Ⴐ;
            public MyNTreeNode_Signal Ⴜ;
            public MyNTreeNode_Signal ႤႭ;
            public MyNTreeNode_Signal ႤႤ;
            public MyNTreeNode_Signal ႤႣ;
            public beeAnalyzerUI cn;

            internal BackTestReport_Summary co()
            {
                IDynamicHelpViewer viewer = cn._myUiController;
                BackTestReport_Summary report = new BackTestReport_Summary(Ⴍ, cm, ref viewer, cn._MyImageManager);
                cn._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_WinLoss cp()
            {
                IDynamicHelpViewer viewer = cn._myUiController;
                BackTestReport_WinLoss report = new BackTestReport_WinLoss(Ⴄ, cm, ref viewer, cn._MyImageManager);
                cn._myUiController = (controller)viewer;
                return report;
            }

            internal BackTestReport_Trades cq()
            {
                IDynamicHelpViewer viewer = cn._myUiController;
                BackTestReport_Trades report = new BackTestReport_Trades(Ⴃ, cm, ref viewer, cn._MyImageManager);
                cn._myUiController = (controller)viewer;
                return report;
            }

            /// <summary>
            /// Passes the form's controller field itself by ref, so a reassignment inside the
            /// constructor lands directly in cn._myUiController without the copy and cast. It uses
            /// the same node Ⴃ as cq().
            /// </summary>
            internal BackTestReport_OrdersStats cr()
            {
                return new BackTestReport_OrdersStats(Ⴃ, cm, ref cn._myUiController, cn._MyImageManager);
            }

            /// <summary>
            /// Passes the controller by value, as cl() does in the aggregate builder.
            /// </summary>
            internal BackTestReport_Analysis cs()
            {
                return new BackTestReport_Analysis(Ⴀ, cm, cn._myUiController, cn._MyImageManager);
            }
        }
    }
}
