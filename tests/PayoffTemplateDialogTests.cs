using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using galdaLio.Strategies;
using IxroLio.Payoff.Controls;
using IxroLio.Payoff.Forms;
using Xunit;

namespace Tests.PayoffTemplateDialog
{
    /// <summary>052: the payoff charts compound's settings action opens the payoff template dialog on its strategy, and the
    /// dialog's OK writes the colours picked on its payoff details tab into the strategy's payoff template.</summary>
    public class PayoffTemplateDialogTests
    {
        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        [Fact]
        public void OkWritesThePickedBreakEvenColourIntoTheStrategysTemplate()
        {
            var strategy = new StrategyContext();
            Color before = strategy.PayoffTemplate.BepColor;
            Color picked = before.ToArgb() == Color.Magenta.ToArgb() ? Color.Olive : Color.Magenta;
            bool seen = false;
            Color shown = Color.Empty;
            // The compound shows the dialog modally: once it is idle on screen, pick a colour on the payoff details tab
            // (as the colour picker would) and press OK.
            EventHandler onIdle = (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<frmPayoffTemplateSettings>().FirstOrDefault();
                if (dialog == null || seen || !dialog.Modal || !dialog.Visible || !dialog.IsHandleCreated) return;
                seen = true;
                var details = Field(dialog, "payoffDetailsSettings");
                shown = ((ColorPickerButton)Field(details, "btnBepColor")).SelectedColor;
                ((ColorPickerButton)Field(details, "btnBepColor")).SelectedColor = picked;
                ((ButtonX)Field(dialog, "buttonOK")).PerformClick();
            };
            using (var form = new Form { Width = 900, Height = 600 })
            {
                var compound = new ctlChartsCompound { Dock = DockStyle.Fill };
                form.Controls.Add(compound);
                form.Show();
                compound.Strategy = strategy;
                Application.Idle += onIdle;
                try
                {
                    compound.GetType().GetMethod("OpenTemplateEditor", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(compound, new object[] { compound, EventArgs.Empty });
                }
                finally { Application.Idle -= onIdle; }
                Assert.True(seen);
                // The dialog showed the template's colour, and OK wrote the picked one back and closed it.
                Assert.Equal(before.ToArgb(), shown.ToArgb());
                Assert.Empty(Application.OpenForms.OfType<frmPayoffTemplateSettings>());
                Assert.Equal(picked.ToArgb(), strategy.PayoffTemplate.BepColor.ToArgb());
                compound.Strategy = null;
                compound.Dispose();
            }
        }
    }
}
