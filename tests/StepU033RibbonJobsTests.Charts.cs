// The chart jobs of the ribbon (2, 5, 7), run from the window the start opens.
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.StepU033
{
    public partial class StepU033RibbonJobsTests
    {
        // Job 2: the chart tab's closeWorkspaceButton opens FrmSelectChart; its symbol button asks the one connected feed
        // (IB) in its SymbolSelectionForm, where the test's symbol is typed; OK docks a ctlChart of that symbol, whose bars
        // the TWS stand-in serves from the test's bar file.
        [Fact]
        public void Job02_ChartButton_OpensAChartOfTheTypedSymbol_WithTheServedBars()
        {
            JobResult result = fixture.RunWithin(180, nameof(OpenChart));
            Assert.True(result.Failure == null, result.Failure + "\n" + string.Join("\n", result.Dialogs.Concat(result.Errors)));
            Assert.Equal(new[] { "FrmSelectChart", "SymbolSelectionForm" }, result.Dialogs.Select(d => d.Substring(0, d.IndexOf('|'))));
            Assert.Equal(RibbonWindowFixture.Symbol + "|Interactive Brokers - TWS", result["chart"]);
            Assert.Equal(RibbonWindowFixture.Bars().Count().ToString(), result["bars"]);
        }

        private static object OpenChart(RibbonJob job)
        {
            int before = job.Find("ctlChart").Count();
            job.OnDialog(dialog =>
            {
                if (dialog.GetType().Name == "SymbolSelectionForm")
                {
                    ((TextBox)job.Get("symbolTextBox", dialog)).Text = job.Symbol;
                    ((Button)job.Get("okButton", dialog)).PerformClick();
                    return true;
                }
                ((Button)job.Get("cboSelectSymbol", dialog)).PerformClick();
                job.Fact("tag", job.Get("cboSelectSymbol.Tag", dialog) is DataFeed.SymbolSelection t ? t.Symbol + "|" + t.DataFeed : "none");
                ((Button)job.Get("btnOk", dialog)).PerformClick();
                job.Fact("result", dialog.DialogResult);
                return true;
            });
            job.Click(job.Item(job.Get("ChartGroup.ChartTab"), "OnCloseWorkspaceClick"));
            job.WaitFor(() => job.Find("ctlChart").Count() > before, 30);
            Control chart = job.Find("ctlChart").LastOrDefault();
            job.Result.Failure += string.Join(";", job.Result.Facts.Select(f => f.Key + "=" + f.Value)) + " windows " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name));
            if (chart == null) return null;
            var symbol = (DataFeed.SymbolSelection)job.Get("SymbolSelection", job.Call(chart, "GetChartSelection"));
            job.Fact("chart", symbol.Symbol + "|" + symbol.DataFeed);
            int bars = RibbonWindowFixture.Bars().Count();
            job.WaitFor(() => (int)job.Get("StockChartX1.RecordCount", chart) >= bars, 60);
            job.Fact("bars", job.Get("StockChartX1.RecordCount", chart));
            return chart;
        }
    }
}
