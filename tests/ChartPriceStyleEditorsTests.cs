using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Charting;
using App.ChartSettings;
using StockChartDX;
using Xunit;

namespace Tests.ChartPriceStyleEditors
{
    /// <summary>
    /// The chart's price-style dialog (App.ChartSettings.EditDataForm, tests/ChartPriceStyleDialogTests.cs for the OHLC style) for
    /// the other styles that have an editor: ctlChart opens it with the style's editor, and OK has the chart take the
    /// editor's parameters; the footprint editor's preset buttons confirm the dialog themselves.
    /// </summary>
    public class PriceStyleEditorsTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Theory]
        [InlineData(PriceStyleEnum.psCandleVolume)]
        [InlineData(PriceStyleEnum.psCandleFootprint)]
        [InlineData(PriceStyleEnum.psThreeLineBreak)]
        [InlineData(PriceStyleEnum.psLineOnClose)]
        [InlineData(PriceStyleEnum.psHeikinAshi)]
        [InlineData(PriceStyleEnum.psArea)]
        [InlineData(PriceStyleEnum.psEquiVolume)]
        [InlineData(PriceStyleEnum.psEquiVolumeShadow)]
        public void Dialog_hosts_the_styles_editor_and_ok_applies_it(PriceStyleEnum style)
        {
            bool result = ShowDialog(style, editor => Click((Control)typeof(EditDataForm).GetField("AcceptButton", Any).GetValue(editor.FindForm())));
            Assert.True(result);
        }

        [Fact]
        public void Footprint_preset_confirms_the_dialog_with_its_colours()
        {
            CandlesFootprintParameters applied = null;
            bool result = ShowDialog(PriceStyleEnum.psCandleFootprint,
                editor => Click((Control)typeof(CandlesFootprintEditor).GetField("buttonColors", Any).GetValue(editor)),
                chart => applied = chart.StockChartX1.GetPriceStyleParam(PriceStyleEnum.psCandleFootprint) as CandlesFootprintParameters);
            Assert.True(result);
            Assert.Equal(Color.Green.ToArgb(), applied.LeftColor.ToGDIColor().ToArgb());
            Assert.Equal(Color.Red.ToArgb(), applied.RightColor.ToGDIColor().ToArgb());
        }

        // Opens a chart (tests/ChartOnFeedBarsTests.cs), has it open the dialog of the style, and once the modal dialog is idle on
        // screen with the style's editor in it, acts on the editor; if the dialog is still open a while later, cancels it
        // so the test fails instead of waiting. Gives the chart's result, after the dialog has closed.
        private static bool ShowDialog(PriceStyleEnum style, Action<PriceStyleEditor> act, Action<miraFen.ctlChart> after = null)
        {
            bool result = false;
            Tests.ChartOnFeedBars.ChartOpensOnFeedBarsTests.WithChart(30, (form, chart) =>
            {
                bool hosted = false;
                int idles = 0;
                EventHandler onIdle = (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<EditDataForm>().FirstOrDefault();
                    if (dialog == null || !dialog.Visible || !dialog.IsHandleCreated) return;
                    var editor = FindEditor(dialog);
                    if (!hosted && editor != null && editor.GetPriceStyle() == style)
                    {
                        hosted = true;
                        act(editor);
                    }
                    else if (++idles > 50)
                        dialog.DialogResult = DialogResult.Cancel;
                };
                var args = new OnChangeChartStyleParametersEventArgs { Style = style };
                Application.Idle += onIdle;
                try
                {
                    typeof(miraFen.ctlChart).GetMethod("OnChangeChartStyleParameters", Any).Invoke(chart, new object[] { chart.StockChartX1, args });
                }
                finally { Application.Idle -= onIdle; }
                Assert.True(hosted);
                Assert.Empty(Application.OpenForms.OfType<EditDataForm>());
                result = args.Result;
                after?.Invoke(chart);
            });
            return result;
        }

        private static void Click(Control button) =>
            typeof(Control).GetMethod("OnClick", Any).Invoke(button, new object[] { EventArgs.Empty });

        private static PriceStyleEditor FindEditor(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is PriceStyleEditor editor) return editor;
                var found = FindEditor(child);
                if (found != null) return found;
            }
            return null;
        }
    }
}
