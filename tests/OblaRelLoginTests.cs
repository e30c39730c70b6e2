using System;
using System.Windows.Forms;
using DevComponents.Editors.DateTimeAdv;
using Xunit;

namespace Tests.OblaRelLogin
{
    /// <summary>079: the OblaRel feed hands out its login panel and turns the login down while the user name is empty.</summary>
    public class OblaRelFeedTests
    {
        [Fact]
        public void FeedRejectsLoginPanelWithEmptyUserName()
        {
            var feed = new OblaRel.OblaRel();
            using (var login = feed.GetLoginControl())
            {
                Assert.IsType<AccountsDetails.LoginPanel>(login);
                Control Find(string name) => login.Controls.Find(name, true)[0];
                Find("txtPassword").Text = "secret";
                Find("txtIdentificationCode").Text = "AB12CD34";
                ((DateTimeInput)Find("dtBirthday")).Value = new DateTime(1980, 3, 3);
                Find("txtUserId").Text = string.Empty;
                Assert.False(feed.ValidateLoginParameters(login));
                Find("txtUserId").Text = "12345";
                Assert.True(feed.ValidateLoginParameters(login));
            }
        }
    }
}
