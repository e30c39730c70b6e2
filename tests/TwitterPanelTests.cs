using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using garraTra;
using Xunit;

namespace Tests.TwitterPanel
{
    /// <summary>
    /// 002's Twitter panel up to the sign-in (the service is a sign-in host: TweetSharp stand-in).
    /// </summary>
    public class TwitterPanelTests
    {
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        [Fact]
        public void Opens_OnTheAuthorization_ThenEnterInThePinBox_ShowsTheTimelinePacedByTheHourlyLimit()
        {
            using (var form = new Form())
            using (var panel = new ctlTwitter { Dock = DockStyle.Fill })
            {
                form.Controls.Add(panel);
                form.Show();
                Application.DoEvents();
                Assert.True(Field<Control>(panel, "panelAuthentication").Visible);

                var pin = Field<TextBox>(panel, "tbPin");
                pin.Text = "1234";
                typeof(ctlTwitter).GetMethod("textBox_KeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { pin, new KeyEventArgs(Keys.Enter) });
                Assert.False(Field<Control>(panel, "panelAuthentication").Visible);

                // The timeline is read on a pool thread and laid out on the UI thread; then the refresh timer is paced by the hourly limit.
                var timer = Field<System.Windows.Forms.Timer>(panel, "timer");
                for (int i = 0; i < 200 && !timer.Enabled; i++) { Application.DoEvents(); Thread.Sleep(10); }
                Assert.True(timer.Enabled);
                Assert.Equal(3600000 / 150, timer.Interval);
                Assert.Empty(Field<FlowLayoutPanel>(panel, "flowLayoutPanel").Controls);
            }
        }
    }
}
