using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using beeAnalyzer;
using DataFeed;
using DockContainerItem = DevComponents.DotNetBar.DockContainerItem;
using fenviLin;
using fenviLin.TradingObjects;
using Xunit;

namespace Tests.BacktestReportWindow
{
    // The backtest report window (003_beeAnalyzer) through its controller: its project saved to disk, closed and opened
    // again by the window's project handlers (beeAnalyzerUI.WindowEvents.Designer.cs), the save-before-closing question obeyed;
    // its chart report drawn, switched between 2D and 3D by the window's switch, and saved as an image; the window
    // shown runs its setup, and a report label's figures show on its micro chart.
    public class ProjectTests
    {
        private static readonly DateTime T0 = new DateTime(2024, 1, 2);
        private static readonly string[] Images = { "", "Target.png", "Scope16.png" };

        private static BackTestResults Backtest()
        {
            double[] closes = { 100, 101, 102, 104, 103, 102 };
            var bars = new SortedList<DateTime, Bar>();
            for (int i = 0; i < closes.Length; i++)
                bars.Add(T0.AddDays(i), new Bar(T0.AddDays(i), closes[i], closes[i] + 1, closes[i] - 1, closes[i], 1000));
            var serie = new Serie("S", "S", "EURUSD", bars, TimeFrame.d_1_days);
            var orders = new List<Order>
            {
                new Order("TS", TimeFrame.d_1_days, 0, SignalType.ST_Buy, T0.AddDays(2), T0.AddDays(2), "EURUSD", 102, 102, 102, 102, 10, 1, 1, 1, 2, null),
                new Order("TS", TimeFrame.d_1_days, 0, SignalType.ST_Sell, T0.AddDays(4), T0.AddDays(4), "EURUSD", 103, 103, 103, 103, -10, 1, 1, 1, 4, null),
            };
            var bt = new BackTester("bt", 10000, 1, new List<Serie> { serie }, orders, new List<beeScripts.Param>(), 0.5);
            return bt.Calcola("TS", "EURUSD", TimeFrame.d_1_days, ItaretionMethod.ByExecutedOrders, Guid.NewGuid(),
                BeckTestEngineOptions.CalcoliBase | BeckTestEngineOptions.CalcoliAvanzati | BeckTestEngineOptions.Liste);
        }

        // Runs the job; every file dialog it opens is answered with the file (as a user picks it and presses OK).
        private static int Answering(string file, Action job)
        {
            int answered = 0;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    var owner = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                    if (!(owner?.GetValue(form) is FileDialog dialog))
                        continue;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = file;
                    typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    answered++;
                }
            };
            string cwd = Directory.GetCurrentDirectory();
            timer.Start();
            try
            {
                job();
            }
            finally
            {
                timer.Dispose();
                Directory.SetCurrentDirectory(cwd);
            }
            return answered;
        }

        // the window's handler, run as its button's click runs it
        private static int Click(beeAnalyzerUI window, string handler, string file)
            => Answering(file, () => typeof(beeAnalyzerUI).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { null, EventArgs.Empty }));

        private static List<MyNTreeNode> Tree(beeAnalyzerUI window)
            => ((Nevron.UI.WinForm.Controls.NTreeViewEx)typeof(beeAnalyzerUI).GetField("nTreeViewEx1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).Nodes.Cast<MyNTreeNode>().ToList();

        // the window's 2D/3D switch
        private static DevComponents.DotNetBar.SwitchButtonItem Switch(beeAnalyzerUI window)
            => (DevComponents.DotNetBar.SwitchButtonItem)typeof(beeAnalyzerUI).GetMethod("GetSwitchButtonItem1", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, null);

        private static List<DockContainerItem> Tabs(beeAnalyzerUI window)
            => ((DevComponents.DotNetBar.Bar)typeof(beeAnalyzerUI).GetField("ReportsBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).Items.OfType<DockContainerItem>().ToList();

        private sealed class Answers : IDialogManager
        {
            public RichiestaSalvataggioSuChiusuraReport_ReturnValues OnClose;
            public int Asked;
            public MostraRichiestaSalvataggioSuReportAperto_ReturnValues RichiestaSalvataggioSuReportAperto(string t, string m, controller.ImageType i, IWin32Window f) => throw new NotSupportedException();
            public RichiestaSalvataggioSuChiusuraReport_ReturnValues RichiestaSalvataggioSuChiusuraReport(string t, string m, controller.ImageType i, IWin32Window f) { Asked++; return OnClose; }
            public RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport(string t, string m, controller.ImageType i, IWin32Window f)
                => RichiestaSalvataggioSuRichiestaDiAperturaNuovoReportReport_ReturnValues.No_ApriIlNuovoReporteNONSalvareIlReportAttuale;
            public bool ErroreDiSalavataggioSuDiscoVuoiChiudereUgualmente(string t, string m, controller.ImageType i, IWin32Window f) => throw new NotSupportedException();
        }

        private static void InFolder(Action<string> test)
        {
            string folder = Path.Combine(Path.GetTempPath(), "BacktestReportWindow_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string name in Images)
                SingletonImagesManager.getInstance().MyImagesCollection[name] = new System.Drawing.Bitmap(16, 16);
            try
            {
                test(folder);
            }
            finally
            {
                Directory.Delete(folder, true);
                foreach (string name in Images)
                    SingletonImagesManager.getInstance().MyImagesCollection.TryRemove(name, out _);
            }
        }

        [Fact]
        public void Project_SavedClosedAndOpenedAgain()
        {
            InFolder(folder =>
            {
                BackTestResults result = Backtest();
                var report = new CompleteReport(new List<BackTestResults> { result }) { ReportName = "Project1" };
                var window = new beeAnalyzerUI(report, folder, folder, folder, false, folder, folder, folder, folder, folder, GeneralReportTemplateApplicationMode_Enum.LoadFromDefaultFile);
                try
                {
                    string file = Path.Combine(folder, "project.rep");
                    Assert.Equal(1, Click(window, "OnSaveProjectClick", file));
                    Assert.True(new FileInfo(file).Length > 0);

                    // closed (the window's setting saves nothing first): no backtest in the tree, no report tab
                    Assert.Equal(0, Click(window, "OnCloseProjectClick", file));
                    Assert.Empty(window.MyReportCompleto.MyBackTestResultCollection);
                    Assert.Empty(Tree(window));
                    Assert.Empty(Tabs(window));

                    // opened: the saved backtest with its trades, its summary and chart tabs open again
                    Assert.Equal(1, Click(window, "OnOpenProjectClick", file));
                    Assert.Equal("Project1", window.MyReportCompleto.ReportName);
                    BackTestResults back = window.MyReportCompleto.MyBackTestResultCollection.Single();
                    Assert.Equal(result._Trades.Select(t => t.Profit), back._Trades.Select(t => t.Profit));
                    Assert.IsType<MyNTreeNode_RootSignal>(Tree(window).Single());
                    Assert.Equal(new[] { typeof(BackTestReport_Summary), typeof(BackTestReport_ChartDotNet) }, Tabs(window).Select(t => t.Control.Controls[0].GetType()));
                }
                finally
                {
                    window.Dispose();
                }
            });
        }

        [Fact]
        public void Close_AsksWhetherToSaveFirst()
        {
            InFolder(folder =>
            {
                var window = new beeAnalyzerUI(new CompleteReport(new List<BackTestResults> { Backtest() }), folder, folder, folder, false, folder, folder, folder, folder, folder, GeneralReportTemplateApplicationMode_Enum.LoadFromDefaultFile);
                var answers = new Answers();
                window.myIDialogManager = answers;
                try
                {
                    string file = Path.Combine(folder, "closed.rep");
                    controller ctl = window.myUiController;

                    // Cancel: the project stays open, nothing saved
                    answers.OnClose = RichiestaSalvataggioSuChiusuraReport_ReturnValues.CancellaRichiesta;
                    ctl.ChiudiIlProgettoCorrente(true, true);
                    Assert.Single(window.MyReportCompleto.MyBackTestResultCollection);
                    Assert.Single(Tree(window));

                    // OK: saved, then closed
                    answers.OnClose = RichiestaSalvataggioSuChiusuraReport_ReturnValues.OK_SalvaIlReportPrimaDiChiudere;
                    Assert.Equal(1, Answering(file, () => ctl.ChiudiIlProgettoCorrente(true, true)));
                    Assert.True(File.Exists(file));
                    Assert.Empty(Tree(window));
                    Assert.Equal(2, answers.Asked);
                }
                finally
                {
                    window.Dispose();
                }
            });
        }

        [Fact]
        public void ChartReport_DrawnIn2DOr3DAndSavedAsImage()
        {
            InFolder(folder =>
            {
                var window = new beeAnalyzerUI(new CompleteReport(new List<BackTestResults> { Backtest() }), folder, folder, folder, false, folder, folder, folder, folder, folder, GeneralReportTemplateApplicationMode_Enum.LoadFromDefaultFile);
                try
                {
                    // the chart report is the one shown last; shown with its ribbon (its drawing buttons), its MAE %
                    // chart plots the trade and the switch marks 2D
                    var chart = Assert.IsType<BackTestReport_ChartDotNet>(window.Current_BackTestReportBase);
                    window.myUiController.RIBBON_AggiornaRibbonInBaseANuovoReportInMostra(chart, true);
                    controller.Graphs.MostraGraphs_Draw_MaximumAdverseExcursion_Perc(window.myUiController);
                    Assert.Equal(ChartType.Maximum_Adverse_Excursion_perc, chart.CurrentChartType);
                    Assert.NotEmpty(window.myUiController.ChartDotnet.Series.SelectMany(x => x.Points));
                    Assert.True(Switch(window).Value);

                    // the switch turned off draws the chart in 3D, on again in 2D
                    Switch(window).Value = false;
                    Assert.True(window.myUiController.ChartDotnet.ChartAreas[0].Area3DStyle.Enable3D);
                    Assert.Equal(GraphDimensions._3D, chart.CurrentChartDimension);
                    Switch(window).Value = true;
                    Assert.False(window.myUiController.ChartDotnet.ChartAreas[0].Area3DStyle.Enable3D);

                    // the ticker caption carries the ticker as its text
                    beeAnalyzer.Tools.Chart_Insert_TradeMarkTitle(window.myUiController.ChartDotnet, System.Drawing.Color.Black, true, "EURUSD");
                    Assert.Contains(window.myUiController.ChartDotnet.Titles, t => t.Text == "EURUSD");

                    string image = Path.Combine(folder, "chart.png");
                    controller.Graphs.SalvaImmagineGrafico(window.myUiController, image);
                    Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(image).Take(4));
                }
                finally
                {
                    window.Dispose();
                }
            });
        }

        [Fact]
        public void ShownWindow_ShowsReportFiguresOnItsMicroChart()
        {
            InFolder(folder =>
            {
                var window = new beeAnalyzerUI(new CompleteReport(new List<BackTestResults> { Backtest() }), folder, folder, folder, false, folder, folder, folder, folder, folder, GeneralReportTemplateApplicationMode_Enum.LoadFromDefaultFile);
                try
                {
                    // shown, the window runs its setup (its Load handlers), which registers its micro chart
                    window.Show();
                    Application.DoEvents();
                    var summary = (BackTestReport_Summary)Tabs(window)[0].Control.Controls[0];
                    var micro = window._MicroChartCol.Single();
                    var figures = summary.MyStrategyPerformanceReport.WinLossWinningTradeAnalysisNumberoOfWinningTrades;
                    summary.AssegnaMicrochart(nameof(StrategyPerformanceReport.WinLossWinningTradeAnalysisNumberoOfWinningTrades), "T");
                    Assert.True(micro.Visible);
                    Assert.Equal(figures.Select(v => double.IsNaN(v) ? 0 : v), micro.DataPoints);

                    // a figure that is not a series hides it
                    summary.AssegnaMicrochart("NoSuchFigure", "T");
                    Assert.False(micro.Visible);
                }
                finally
                {
                    window.Dispose();
                }
            });
        }
    }
}
