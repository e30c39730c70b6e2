using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using Xunit;

namespace Tests.VolatilityCalculatorWindow
{
    /// <summary>
    /// 059 volatility calculator window (frmVolatilityCalculator), opened as the main program opens it: it holds the
    /// calculator (whose implied volatility is tested in VolatilityCalculatorAndSimulation), and on showing it takes at least 330 by 330 and
    /// otherwise the size of its client area.
    /// </summary>
    public class VolatilityCalculatorWindowTests
    {
        private static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        [Fact]
        public void TheWindowHoldsTheCalculatorAndTakesItsLeastSizeOrItsClientSize()
        {
            using (var window = new frmVolatilityCalculator())
            {
                window.Show();
                Pump();
                // The designer gives the window no size, so its client area is under 330 by 330.
                Assert.Equal(new Size(330, 330), window.ClientSize);
                Assert.Single(window.Controls.OfType<ctlVolatilityCalculator>());
            }
            using (var window = new frmVolatilityCalculator())
            {
                window.ClientSize = new Size(420, 360);
                window.Show();
                Pump();
                Assert.Equal(new Size(420, 360), window.ClientSize);
            }
        }
    }
}
