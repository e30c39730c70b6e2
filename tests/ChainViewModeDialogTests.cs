using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using galdaLio.Strategies;
using IxroLio.Chain.Forms;
using Xunit;

namespace Tests.ChainViewModeDialog
{
    /// <summary>Job 20 of 047: FrmSelectChainViewMode, the dialog the ribbon opens when the stored chain mode is Ask, returns the picked view.</summary>
    public class SelectChainViewModeTests
    {
        private static readonly MethodInfo OnKeyUp = typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic);

        private static void Press(Form form, Keys key) => OnKeyUp.Invoke(form, new object[] { new KeyEventArgs(key) });

        // The dialog takes no pick until its ready timer has ticked (250 ms after Shown).
        private static void Pump(int ms)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        [Fact]
        public void PickedPanelIsReturnedOnceReadyAndStoredOnlyFromTheSecondComboItem()
        {
            int stored = beeSettings.Iceberg.Chain.Mode;
            try
            {
                beeSettings.Iceberg.Chain.Mode = (int)ChainViewMode.Ask;
                using (var form = new FrmSelectChainViewMode())
                {
                    form.Show();
                    Press(form, Keys.D2);
                    Assert.True(form.Visible);
                    Assert.Equal(DialogResult.None, form.DialogResult);
                    Pump(500);
                    Press(form, Keys.D2);
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    Assert.Equal(ChainViewMode.Simple, form.Result);
                    Assert.Equal((int)ChainViewMode.Ask, beeSettings.Iceberg.Chain.Mode);
                }
                using (var form = new FrmSelectChainViewMode())
                {
                    form.Show();
                    ((ComboBox)form.Controls.Find("cbChainPriceMode", true)[0]).SelectedIndex = 1;
                    Pump(500);
                    Press(form, Keys.NumPad1);
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    Assert.Equal(ChainViewMode.Normal, form.Result);
                    // The ribbon reads the stored mode back and asks no more.
                    Assert.Equal(ChainViewMode.Normal, (ChainViewMode)beeSettings.Iceberg.Chain.Mode);
                }
                using (var form = new FrmSelectChainViewMode())
                {
                    form.Show();
                    Pump(500);
                    Press(form, Keys.Escape);
                    Assert.Equal(DialogResult.Cancel, form.DialogResult);
                }
            }
            finally
            {
                beeSettings.Iceberg.Chain.Mode = stored;
            }
        }
    }
}
