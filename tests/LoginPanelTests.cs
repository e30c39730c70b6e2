using System.Linq;
using DataFeed;
using IB;
using Xunit;

namespace Tests.IbLoginPanel
{
    /// <summary>
    /// The IB feed's login panel (OrderEntry.LoginPanel): switching between its small and large
    /// layouts keeps what the user typed in its boxes.
    /// </summary>
    public class LoginPanelTests
    {
        [Fact]
        public void LayoutSwitchKeepsTheEnteredClientId()
        {
            var login = (LoginControl)new IBDataFeed().GetLoginControl();
            var clientId = login.Controls.Find("txtOtpSecret", true).Single();
            clientId.Text = "8";

            login.SmallLayout();
            Assert.Equal("8", clientId.Text);
            login.LargeLayout();
            Assert.Equal("8", clientId.Text);
        }
    }
}
