using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Charting;
using App.ChartSettings;
using StockChartDX;
using Xunit;

namespace Tests.ChartPriceStyleDialog
{
    /// <summary>
    /// The chart's price-style dialog (App.ChartSettings.EditDataForm, which ctlChart opens when a style's parameters
    /// are asked for) over a chart opened on feed bars (tests/ChartOnFeedBarsTests.cs): it hosts the style's editor, and its OK
    /// has the chart take the editor's parameters.
    /// </summary>
    public class PriceStyleDialogTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void Ok_has_the_chart_take_the_editors_parameters()
        {
            Tests.ChartOnFeedBars.ChartOpensOnFeedBarsTests.WithChart(30, (form, chart) =>
            {
                bool hosted = false;
                OhlcStyleEditor editor = null;
                int idles = 0;
                // Once the modal dialog is idle on screen, press Apply and OK (as their buttons do); if the dialog is still
                // open a while later, cancel it so the test fails instead of waiting.
                EventHandler onIdle = (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<EditDataForm>().FirstOrDefault();
                    if (dialog == null || !dialog.Visible || !dialog.IsHandleCreated) return;
                    if (!hosted && (editor = FindEditor(dialog)) != null)
                    {
                        hosted = true;
                        var controls = typeof(EditDataForm).GetField("es", Any).GetValue(dialog);
                        Click((Control)controls.GetType().GetField("buttonApply", Any).GetValue(controls));
                        Click((Control)typeof(EditDataForm).GetField("AcceptButton", Any).GetValue(dialog));
                    }
                    else if (++idles > 50)
                        dialog.DialogResult = DialogResult.Cancel;
                };
                var args = new OnChangeChartStyleParametersEventArgs { Style = PriceStyleEnum.psOHLCBars };
                Application.Idle += onIdle;
                try
                {
                    typeof(miraFen.ctlChart).GetMethod("OnChangeChartStyleParameters", Any).Invoke(chart, new object[] { chart.StockChartX1, args });
                }
                finally { Application.Idle -= onIdle; }
                Assert.True(hosted);
                Assert.True(args.Result);
                Assert.Empty(Application.OpenForms.OfType<EditDataForm>());
                Assert.Same(editor.GetStyleParameters(), chart.StockChartX1.GetPriceStyleParam(PriceStyleEnum.psOHLCBars));
            });
        }

        private static void Click(Control button) =>
            typeof(Control).GetMethod("OnClick", Any).Invoke(button, new object[] { EventArgs.Empty });

        private static OhlcStyleEditor FindEditor(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is OhlcStyleEditor editor) return editor;
                var found = FindEditor(child);
                if (found != null) return found;
            }
            return null;
        }
    }
}
