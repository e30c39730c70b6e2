using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using galdaLio.Analysis;
using IxroLio.UI.Forms.Portfolio;
using Xunit;

namespace Tests.AnalysisOutputsDialog
{
    // 060's analysis outputs dialog (IxroLio.UI.Forms.Portfolio.FrmAnalysisOutputSetup, which 033's EditAnalysisOutputs and
    // OnEditAnalysisOutputs open for the portfolio's or the strategy's grid): it shows the given outputs in their order,
    // the rest by name, and on OK hands back the chosen ones in the order shown.
    public class AnalysisOutputsDialogTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static T Field<T>(FrmAnalysisOutputSetup form, string name) => (T)typeof(FrmAnalysisOutputSetup).GetField(name, Any).GetValue(form);

        private static void Click(FrmAnalysisOutputSetup form, string handler) => typeof(FrmAnalysisOutputSetup).GetMethod(handler, Any).Invoke(form, new object[] { null, EventArgs.Empty });

        [Fact]
        public void TheDialogAddsAnOutputAndHandsBackTheShownOrder()
        {
            using (var form = new FrmAnalysisOutputSetup(new List<AnalysisMeasureType> { AnalysisMeasureType.Vega, AnalysisMeasureType.Delta }))
            {
                form.Show();
                Application.DoEvents();
                var available = Field<ListView>(form, "listAvailable");
                var selected = Field<ListView>(form, "listSelected");
                Assert.Equal(new[] { "Vega", "Delta" }, selected.Items.Cast<ListViewItem>().Select(i => i.Text));
                var names = available.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                Assert.Equal(Enum.GetValues(typeof(AnalysisMeasureType)).Length - 2, names.Count);
                Assert.Equal(names.OrderBy(n => n), names);
                Assert.Null(form.Result);

                ListViewItem first = available.Items[0];
                first.Selected = true;
                Click(form, "BtnAdd_Click");
                Click(form, "BtnOk_Click");

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(new List<AnalysisMeasureType> { AnalysisMeasureType.Vega, AnalysisMeasureType.Delta, (AnalysisMeasureType)first.Tag }, form.Result);
            }
        }
    }
}
