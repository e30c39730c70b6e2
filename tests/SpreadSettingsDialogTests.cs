using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ButtonX = DevComponents.DotNetBar.ButtonX;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using lorriTix;
using Xunit;

namespace Tests.SpreadSettingsDialog
{
    // 024_lorriTix: the spread view's settings dialog (ctlSpreadViewControl.ShowProperties, SpreadGridViews.SpreadViewForm) shows the
    // pair's parameters clamped to each input's range and, on OK, writes the edit back into the same parameters and template,
    // the crosshair colour rebuilt from the picker's colour and the opacity slider.
    public class SpreadSettingsDialogTests
    {
        static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        static IEnumerable<Control> All(Control root) =>
            root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        [Fact]
        public void SettingsDialogShowsTheClampedParametersAndWritesTheEditBackOnOk()
        {
            var parameters = new CointegrationParams { paramSineWavePeriod = 1000 };
            var template = new SpreadViewTemplate { crosshairAreaColor = Color.FromArgb(128, 10, 20, 30) };
            using (var form = new SpreadGridViews.SpreadViewForm(parameters, template))
            {
                form.Show();
                var sine = Field<IntegerInput>(form, "intSineWavePeriod");
                Assert.Equal(250, sine.Value);
                Assert.Equal(128, Field<Slider>(form, "sliderCrosshairAlpha").Value);

                sine.Value = 40;
                Assert.Equal(1000, parameters.paramSineWavePeriod);
                All(form).OfType<ButtonX>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();

                Assert.Equal(40, parameters.paramSineWavePeriod);
                Assert.Equal(9, parameters.paramMACDSignal);
                Assert.Equal(Color.FromArgb(128, 10, 20, 30).ToArgb(), template.crosshairAreaColor.ToArgb());
            }
        }
    }
}
