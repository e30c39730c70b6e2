using System.Threading;
using Xunit;

namespace Tests.FendetixLogin
{
    public class FendetixLoginControlTests
    {
        // The Fendetix login control needs an environment, an access key and a secret: an empty key or an
        // empty secret is refused, whitespace passes (only null or empty text is rejected), all three filled is accepted.
        [Fact]
        public void LoginControl_RefusesAnEmptyKeyOrSecret()
        {
            bool emptyKey = true, emptySecret = true, blankKey = false, filled = false;
            System.Exception error = null;
            var t = new Thread(() =>
            {
                try
                {
                    using (var ctl = new App.Trading.LoginForm2())
                    {
                        var key = (System.Windows.Forms.TextBox)Field(ctl, "m_tbAccessKey");
                        var secret = (System.Windows.Forms.TextBox)Field(ctl, "m_tbAccessSecret");
                        key.Text = ""; secret.Text = "s";
                        emptyKey = ctl.ValidateLoginParameters();
                        key.Text = "k"; secret.Text = "";
                        emptySecret = ctl.ValidateLoginParameters();
                        key.Text = " "; secret.Text = "s";
                        blankKey = ctl.ValidateLoginParameters();
                        key.Text = "k"; secret.Text = "s";
                        filled = ctl.ValidateLoginParameters();
                    }
                }
                catch (System.Exception ex) { error = ex; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(10000));
            Assert.Null(error);
            Assert.False(emptyKey);
            Assert.False(emptySecret);
            Assert.True(blankKey);
            Assert.True(filled);
        }

        private static object Field(object o, string name) =>
            o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(o);
    }
}
