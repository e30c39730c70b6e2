// The chart jobs of the ribbon (2, 5, 6, 7), run from the window the start opens.
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.RibbonProgram
{
    public partial class RibbonJobsTests
    {
        // Job 2: the chart tab's closeWorkspaceButton opens FrmSelectChart; its symbol button asks the one connected feed
        // (IB) in its SymbolSelectionForm, where the test's symbol is typed; OK docks a daily ctlChart of that symbol, whose
        // bars the TWS stand-in serves from the test's bar file, on a canvas with room for them.
        [Fact]
        public void Job02_ChartButton_OpensFrmSelectChart_WhoseSymbolButtonAsksTheIbFeed()
        {
            JobResult result = fixture.RunWithin(180, nameof(OpenChart));
            Assert.Null(result.Failure);
            Assert.Empty(result.Errors);
            Assert.Equal(new[] { "FrmSelectChart", "SymbolSelectionForm" }, result.Dialogs.Select(d => d.Substring(0, d.IndexOf('|'))));
            Assert.Equal(RibbonWindowFixture.Symbol + "|Interactive Brokers - TWS", result["chart"]);
            Assert.Equal(RibbonWindowFixture.Bars().Count().ToString(), result["bars"]);
            Assert.Equal("True", result["room"]);
            Assert.Equal("applied", result["periodicity"]);
        }

        private static void OpenChart(RibbonJob job)
        {
            // The window at the size a user gives it (it opens at the form's default size).
            job.Form.Size = new System.Drawing.Size(1580, 960);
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
                return;
            Control chart = job.Find("ctlChart").Last();
            var symbol = (DataFeed.SymbolSelection)job.Get("SymbolSelection", job.Call(chart, "GetChartSelection"));
            job.Fact("chart", symbol.Symbol + "|" + symbol.DataFeed);
            job.WaitFor(() => (int)job.Get("StockChartX1.RecordCount", chart) >= RibbonWindowFixture.Bars().Count(), 60);
            job.Fact("bars", job.Get("StockChartX1.RecordCount", chart));
            // The chart's canvas has room below the series header, and the periodicity step the chart runs once its
            // bars are in (ctlChart.ApplyPeriodicity) ends without an exception.
            job.Fact("room", (int)job.Get("StockChartX1.Height", chart) > (int)job.Get("objectProperties.SeriesHeader.Height", chart));
            job.Call(chart, "ApplyPeriodicity");
            job.Fact("periodicity", "applied");
        }

        // Job 5: the Chart tab's (tabChart) crosshair button flips its check and hands it to ctlChart2's static
        // RibbonSetCrosshairStatus, which a ctlChart2 reads (crosshairStatusGetter); it looks up no chart.
        [Fact]
        public void Job05_CrosshairButton_FlipsTheCrosshairStatusOfCtlChart2()
        {
            JobResult result = fixture.Run(nameof(ToggleCrosshair));
            Assert.Null(result.Failure);
            Assert.Equal("True|True", result["crosshair"]);
            Assert.Equal("False|False", result["crosshairOff"]);
        }

        private static void ToggleCrosshair(RibbonJob job)
        {
            var crosshairStatus = (System.Delegate)typeof(beeChart.ctlChart2).GetField("crosshairStatusGetter", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            var crosshair = (DevComponents.DotNetBar.ButtonItem)job.Item(job.Get("RiskPanel.ChartTab"), "OnCrosshairToggled");
            job.Click(crosshair);
            job.Fact("crosshair", crosshair.Checked + "|" + crosshairStatus.DynamicInvoke());
            job.Click(crosshair);
            job.Fact("crosshairOff", crosshair.Checked + "|" + crosshairStatus.DynamicInvoke());
        }
    }
}
