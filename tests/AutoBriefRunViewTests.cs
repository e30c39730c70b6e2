using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Search.Engine.AutoBrief;
using IxroLio.Search.UI.AutoBrief;
using Xunit;

namespace Tests.AutoBriefRunView
{
    /// <summary>055: the AutoBrief run view (CtlAutoBriefRunning, which 033 shows while an AutoBrief runs), on a form: it
    /// shows the runner's state and underlying, its progress, and its stop button cancels the run it was given.</summary>
    public class AutoBriefRunningTests
    {
        private static T Field<T>(CtlAutoBriefRunning view, string name) =>
            (T)typeof(CtlAutoBriefRunning).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);

        [Fact]
        public void TheViewShowsTheRunnersProgressAndItsStopButtonCancelsTheRun()
        {
            using (var cancel = new CancellationTokenSource())
            using (var form = new Form { Width = 800, Height = 600 })
            {
                var view = new CtlAutoBriefRunning(cancel) { Dock = DockStyle.Fill };
                var without = new CtlAutoBriefRunning();
                form.Controls.Add(view);
                form.Controls.Add(without);
                form.Show();
                Application.DoEvents();

                Label status = Field<Label>(view, "lblStatus"), message = Field<Label>(view, "lblMessage");
                var progress = Field<ProgressBarX>(view, "progressBarX");
                ButtonX stop = Field<ButtonX>(view, "btnStop");
                Assert.True(stop.Visible);
                Assert.False(Field<ButtonX>(without, "btnStop").Visible);

                // The runner's state goes in one label, the underlying being worked on in the other; 3 of 12 done.
                view.OnStateChanged(new OnRunnerStateChangedEventArgs { State = "Scanning chains", UnderlyingName = "SPY", Total = 12, Completed = 3 });
                Assert.Equal("Scanning chains", message.Text);
                Assert.Equal("SPY", status.Text);
                Assert.Equal(12, progress.Maximum);
                Assert.Equal(3, progress.Value);

                // No texts leave the labels as they are; a total of 0 resets the bar.
                view.OnStateChanged(new OnRunnerStateChangedEventArgs { Total = 0, Completed = 0 });
                Assert.Equal("Scanning chains", message.Text);
                Assert.Equal("SPY", status.Text);
                Assert.Equal(100, progress.Maximum);
                Assert.Equal(0, progress.Value);

                // A second run on the same view: the run ends when both have counted down, and the count stays at 0.
                view.IncrementRunCounter();
                Assert.False(view.DecrementRunCounter());
                Assert.True(view.DecrementRunCounter());
                Assert.True(view.DecrementRunCounter());

                stop.PerformClick();
                Assert.True(cancel.IsCancellationRequested);
                Assert.False(stop.Enabled);
            }
        }
    }
}
