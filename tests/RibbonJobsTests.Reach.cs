// Where a person's mouse meets the ribbon window's jobs: the application button, the first tab's button and the OK of
// the job dialogs, run from the window the start opens.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.RibbonProgram
{
    public partial class RibbonJobsTests
    {
        // The application button (jobs 1, 10, 28, 40), the first tab's button after another tab was chosen (jobs 8, 13, 14),
        // and the OK of FrmSelectChart (job 2) and of frmConnectDataFeed (job 1): the topmost control at each centre, found
        // from the form down, is that button, and no window or panel lies over it.
        [Fact]
        public void Reach_TheMouseMeetsTheApplicationButtonTheFirstTabAndTheDialogsOk()
        {
            JobResult result = fixture.Run(nameof(MeetButtons));
            Assert.Null(result.Failure);
            Assert.Equal("launcher shown False|ButtonItem|ButtonItem|ButtonX|ButtonX", "launcher shown " + result["launcherShown"] + "|"
                + string.Join("|", new[] { "applicationButton", "firstTab", "FrmSelectChart", "frmConnectDataFeed" }.Select(k => result[k])));
        }

        private static void MeetButtons(RibbonJob job)
        {
            job.Fact("launcherShown", Application.OpenForms.Cast<Form>().Any(f => f.GetType().FullName == "App.Ribbon.MainForm" && f.Visible));
            job.Fact("applicationButton", Met(job.Form, ButtonOf(job.Form, job.Get("settingsPanel.applicationButton"))));
            ((Button)ButtonOf(job.Form, job.Get("ChartGroup.ChartTab"))).PerformClick();
            Application.DoEvents();
            Control firstTab = ButtonOf(job.Form, job.Get("AccountFields.Tab"));
            job.Fact("firstTab", Met(job.Form, firstTab));
            ((Button)firstTab).PerformClick();
            job.OnDialog(dialog =>
            {
                Application.DoEvents();
                job.Fact(dialog.GetType().Name, Met(dialog, (Control)job.Get(dialog.GetType().Name == "FrmSelectChart" ? "btnOk" : "btOK", dialog)));
                return false;
            });
            job.Click(job.Item(job.Get("ChartGroup.ChartTab"), "OnCloseWorkspaceClick"));
            job.Click(job.Item(job.Get("settingsPanel.applicationButton"), "ConnectDataFeedAsync"));
        }

        private static Control ButtonOf(Form form, object item)
        {
            return RibbonJob.Descendants(form).First(c => c.Tag == item && c.Visible);
        }

        // What the mouse meets at the centre of target: the topmost visible control there, from the form down; "ButtonItem"
        // or "ButtonX" where that is target, else the type of the control that covers it.
        private static string Met(Form form, Control target)
        {
            Point point = target.PointToScreen(new Point(target.Width / 2, target.Height / 2));
            Control at = form, next;
            while ((next = at.GetChildAtPoint(at.PointToClient(point), GetChildAtPointSkip.Invisible)) != null)
                at = next;
            return at != target ? at.GetType().Name : target.Tag is DevComponents.DotNetBar.BaseItem ? "ButtonItem" : target.GetType().Name;
        }
    }
}
