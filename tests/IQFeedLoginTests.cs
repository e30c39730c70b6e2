using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.IQFeedLogin
{
    public class IQFeedLoginTests
    {
        // The IQFeed login panel (App.Feed.LoginForm): the product ID is checked before the password,
        // and only both filled in pass.
        [Fact]
        public void IQFeedLoginRequiresProductIdThenPassword()
        {
            bool[] results = new bool[3];
            Exception error = null;
            // Own thread: beeDialogs shows no modal window off the UI thread (no main form here).
            Thread thread = new Thread(() =>
            {
                try
                {
                    Type type = Type.GetType("App.Feed.LoginForm, 068_App", true);
                    var login = (DataFeed.LoginControl)Activator.CreateInstance(type, true);
                    var user = (TextBox)type.GetField("loginText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(login);
                    var password = (TextBox)((Control)login).Controls.Find("uxPasswordText", true)[0];
                    user.Text = ""; password.Text = "secret";
                    results[0] = login.ValidateLoginParameters();
                    user.Text = "PRODUCT"; password.Text = "";
                    results[1] = login.ValidateLoginParameters();
                    password.Text = "secret";
                    results[2] = login.ValidateLoginParameters();
                }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            Assert.Null(error);
            Assert.False(results[0]);
            Assert.False(results[1]);
            Assert.True(results[2]);
        }
    }
}
