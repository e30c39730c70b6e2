using System.Threading;
using Xunit;

namespace Tests.LannoViaLogin
{
    public class LannoViaLoginControlTests
    {
        // The LannoVia feed's login control takes the server's IP address: an empty field or a host name
        // does not parse as an address and is refused (the error window goes nowhere off the UI thread
        // without a main form), a plain address is accepted.
        [Fact]
        public void LoginControl_AcceptsOnlyAnIpAddress()
        {
            bool empty = true, host = true, address = false;
            string ip = null;
            System.Exception error = null;
            var t = new Thread(() =>
            {
                try
                {
                using (var ctl = new LannoVia.ctlLogin())
                {
                    ctl.txtIPAddress.Text = "";
                    empty = ctl.ValidateLoginParameters();
                    ctl.txtIPAddress.Text = "localhost";
                    host = ctl.ValidateLoginParameters();
                    ctl.txtIPAddress.Text = "127.0.0.1";
                    address = ctl.ValidateLoginParameters();
                    ip = ctl.GetIP();
                }
                }
                catch (System.Exception ex) { error = ex; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(10000));
            Assert.Null(error);
            Assert.False(empty);
            Assert.False(host);
            Assert.True(address);
            Assert.Equal("127.0.0.1", ip);
        }
    }
}
