using System;
using System.Windows.Forms;
using DataFeed;
using IxroLio.Strategy.Forms.Securities;
using Xunit;

namespace Tests.OtcVanillaDialog
{
    /// <summary>056: the OTC vanilla option dialog opens (its table laid out from the counts its resources give) and
    /// offers a call expiring today at strike and notional 0.</summary>
    public class OtcVanillaDialogTests
    {
        [Fact]
        public void TheDialogOpensOnACallExpiringToday()
        {
            using (var form = new FrmAddOTCVanilla())
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal(OptionSeries.CALL, form.OptType);
                Assert.Equal(DateTime.Now.Date, form.Expiry);
                Assert.Equal(0.0, form.Strike);
                Assert.Equal(0.0, form.NotionalAmount);
                form.Close();
            }
        }
    }
}
