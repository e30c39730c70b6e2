// The chart jobs of the ribbon (2, 5, 6, 7), run from the window the start opens.
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.StepU033
{
    public partial class StepU033RibbonJobsTests
    {
        // Job 2: the chart tab's closeWorkspaceButton opens FrmSelectChart; its symbol button asks the one connected feed
        // (IB) in its SymbolSelectionForm, where the test's symbol is typed; OK docks a daily ctlChart of that symbol, whose
        // bars the TWS stand-in serves from the test's bar file.
        [Fact]
        public void Job02_ChartButton_OpensFrmSelectChart_WhoseSymbolButtonAsksTheIbFeed()
        {
            JobResult result = fixture.RunWithin(180, nameof(OpenChart));
            Assert.Null(result.Failure);
            Assert.Empty(result.Errors);
            Assert.Equal(new[] { "FrmSelectChart", "SymbolSelectionForm" }, result.Dialogs.Select(d => d.Substring(0, d.IndexOf('|'))));
            Assert.Equal(RibbonWindowFixture.Symbol + "|Interactive Brokers - TWS", result["chart"]);
            Assert.Equal(RibbonWindowFixture.Bars().Count().ToString(), result["bars"]);
        }

        private static void OpenChart(RibbonJob job)
        {
            Control chart = DockChart(job);
            if (chart == null)
                return;
            var symbol = (DataFeed.SymbolSelection)job.Get("SymbolSelection", job.Call(chart, "GetChartSelection"));
            job.Fact("chart", symbol.Symbol + "|" + symbol.DataFeed);
            job.Fact("bars", job.Get("StockChartX1.RecordCount", chart));
        }

        // The chart of the test's symbol docked as job 2 docks it, with its bars loaded; null when none docks.
        private static Control DockChart(RibbonJob job)
        {
            int before = job.Find("ctlChart").Count();
            job.OnDialog(dialog =>
            {
                if (dialog.GetType().Name == "SymbolSelectionForm")
                    ((TextBox)job.Get("symbolTextBox", dialog)).Text = job.Symbol;
                else
                {
                    // A daily chart, as the test's bars are.
                    var periods = (ComboBox)job.Get("cboPeriodicity", dialog);
                    periods.SelectedIndex = periods.Items.Cast<object>().ToList().FindIndex(i => System.Convert.ToInt32(job.Get("Value", i)) == (int)DataFeed.Periodicity.Daily);
                    ((Button)job.Get("cboSelectSymbol", dialog)).PerformClick();
                }
                ((Button)job.Get(dialog.GetType().Name == "SymbolSelectionForm" ? "okButton" : "btnOk", dialog)).PerformClick();
                return true;
            });
            job.Click(job.Item(job.Get("ChartGroup.ChartTab"), "OnCloseWorkspaceClick"));
            if (!job.WaitFor(() => job.Find("ctlChart").Count() > before, 30))
                return null;
            Control chart = job.Find("ctlChart").Last();
            job.WaitFor(() => (int)job.Get("StockChartX1.RecordCount", chart) >= RibbonWindowFixture.Bars().Count(), 60);
            return chart;
        }

        // Jobs 5 and 7, with job 2's chart open. Job 5: the Chart tab's (tabChart) crosshair button flips its check and
        // hands it to ctlChart2's static RibbonSetCrosshairStatus; a ctlChart2 reads the button (OnGetCrosshairStatus),
        // while the docked ctlChart keeps its own crosshair (StockChartControl.HasCrossHairs, the chart tab's button).
        // Job 7: buttonExportFirst asks in frmIndicatorSearch for an indicator of the indicator folder (the test saves
        // one) and hands it to the active ctlChart's AddIndicator, whose parameters dialog stops in its designer: the first
        // output's resource key and name are hidden text whose key the decoder's table does not hold (015
        // FrmIndicatorParameters2.6.cs:187), so no indicator is added.
        [Fact]
        public void Jobs05_07_ChartTabItems_ActOnTheOpenChart()
        {
            JobResult result = fixture.RunWithin(240, nameof(ChartTabItems));
            Assert.Null(result.Failure);
            Assert.Equal("True|True|False", result["crosshair"]);
            Assert.Equal("False|False", result["crosshairOff"]);
            Assert.Equal(new[] { "FrmSelectChart", "SymbolSelectionForm", "frmIndicatorSearch" }, result.Dialogs.Select(d => d.Substring(0, d.IndexOf('|'))));
            Assert.Equal("IndexOutOfRangeException in ctlEditorExpert.DecodeString < FrmIndicatorParameters2.InitializeComponent < FrmIndicatorParameters2..ctor"
                + " < ctlChart.AddIndicator < SuperGridView.AddChartIndicator < MainRibbonForm.OnAddIndicatorClick < MainRibbonForm.OnExportClick", result["stop"]);
            Assert.Equal("", result["chartIndicators"]);
        }

        private static void ChartTabItems(RibbonJob job)
        {
            Control chart = DockChart(job);
            if (chart == null)
                return;
            var crosshairStatus = (System.Delegate)typeof(beeChart.ctlChart2).GetField("crosshairStatusGetter", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            object tabChart = job.Get("RiskPanel.ChartTab");
            var crosshair = (DevComponents.DotNetBar.ButtonItem)job.Item(tabChart, "OnCrosshairToggled");
            bool chartCrosshair = StockChartDX.StockChartControl.HasCrossHairs;
            job.Click(crosshair);
            job.Fact("crosshair", crosshair.Checked + "|" + crosshairStatus.DynamicInvoke() + "|" + (StockChartDX.StockChartControl.HasCrossHairs != chartCrosshair));
            job.Click(crosshair);
            job.Fact("crosshairOff", crosshair.Checked + "|" + crosshairStatus.DynamicInvoke());

            string name = "UJM" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            string file = System.IO.Path.Combine(calneVo.brameDorFolders.indicatorFolder, name + ".otd");
            beeScripts.ScriptBase.SaveToFile(new beeScripts.IndicatorScript { ShortName = name }, file, "");
            job.Fact("indicator", name);
            try
            {
                job.OnDialog(dialog =>
                {
                    ((ListBox)job.Get("lstIndicators", dialog)).SelectedItem = name;
                    ((DevComponents.DotNetBar.ButtonX)job.Get("btnOK", dialog)).PerformClick();
                    return true;
                });
                try
                {
                    job.Click(job.Item(tabChart, "OnExportClick"));
                }
                catch (System.Exception ex)
                {
                    // Where the job stops: the frames of the program's own classes under the click.
                    job.Fact("stop", ex.GetType().Name + " in " + string.Join(" < ", new System.Diagnostics.StackTrace(ex).GetFrames().Select(f => f.GetMethod()).Where(m => m?.DeclaringType?.Namespace != null && !m.DeclaringType.Namespace.StartsWith("System") && !m.DeclaringType.Namespace.StartsWith("DevComponents") && !m.DeclaringType.Namespace.StartsWith("Tests")).Select(m => m.DeclaringType.Name + "." + m.Name).Distinct()));
                }
                var indicators = (System.Collections.IDictionary)job.Get("Indicators", chart);
                job.Fact("chartIndicators", string.Join(",", indicators.Values.Cast<object>().Select(i => job.Get("Script.Name", i))));
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }
    }
}
