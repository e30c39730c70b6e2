using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using beeChart;
using beeUI;
using DevComponents.DotNetBar;
using Xunit;

namespace Tests.ChartClearAll
{
    public class ChartClearAllTests
    {
        // Answers the chart's question with the given choice (100: the first button, yes).
        private static Timer Answer(int choice)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                frmTaskDialog dialog = Application.OpenForms.OfType<frmTaskDialog>().FirstOrDefault(f => f.Visible);
                if (dialog == null)
                    return;
                timer.Stop();
                var choices = (List<LabelX>)typeof(frmTaskDialog).GetField("btnList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(choices.Single(c => (int)c.Tag == choice), new object[] { EventArgs.Empty });
            };
            timer.Start();
            return timer;
        }

        private static int Drawings(ctlChart2 chart) => ((string[])chart.StockChartX1.GetObjectNames()).Length;

        // The chart's drawings removal ("clear all" calls it) asks first: declined, the chart keeps its drawings;
        // confirmed, they are gone.
        [Fact]
        public void ClearAll_RemovesTheChartsDrawingsOnlyOnceConfirmed()
        {
            beeDialogs.Initialize();
            using (var form = new Form())
            {
                var chart = new ctlChart2(null) { Dock = DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                Application.DoEvents();
                chart.StockChartX1.AddUserTrendLine("trend1");
                chart.StockChartX1.AddUserDefinedText("note1");

                using (Answer(101))
                    chart.DeleteDrawings();
                Assert.Equal(2, Drawings(chart));

                using (Answer(100))
                    chart.DeleteDrawings();
                Assert.Equal(0, Drawings(chart));
                chart.Closing.Value = true;
            }
        }
    }
}
