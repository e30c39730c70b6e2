// The chart jobs of the ribbon (2, 5, 6, 7), run from the window the start opens.
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.StepU033
{
    public partial class StepU033RibbonJobsTests
    {
        // Job 2: the chart tab's closeWorkspaceButton opens FrmSelectChart; its symbol button asks the one connected feed
        // (IB) for a symbol, in the feed's SymbolSelectionForm.
        [Fact]
        public void Job02_ChartButton_OpensFrmSelectChart_WhoseSymbolButtonAsksTheIbFeed()
        {
            JobResult result = fixture.RunWithin(120, nameof(OpenChart));
            Assert.Null(result.Failure);
            Assert.Empty(result.Errors);
            Assert.Equal(new[] { "FrmSelectChart", "SymbolSelectionForm" }, result.Dialogs.Select(d => d.Substring(0, d.IndexOf('|'))));
        }

        private static void OpenChart(RibbonJob job)
        {
            job.OnDialog(dialog =>
            {
                if (dialog.GetType().Name == "FrmSelectChart")
                    ((Button)job.Get("cboSelectSymbol", dialog)).PerformClick();
                return false;
            });
            job.Click(job.Item(job.Get("ChartGroup.ChartTab"), "OnCloseWorkspaceClick"));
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
