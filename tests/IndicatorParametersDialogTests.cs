using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using beeScripts;
using DevComponents.DotNetBar.SuperGrid;
using Xunit;

namespace Tests.IndicatorParametersDialog
{
    /// <summary>Job 7 (OnAddIndicatorClick): the indicator parameters dialog lists a saved indicator's parameters and OK builds the watchlist indicator.</summary>
    public class IndicatorParametersTests
    {
        [Fact]
        public void NamedIndicatorListsItsParametersAndOkBuildsTheIndicatorWithTheEditedValuesAndShownOutputs()
        {
            string name = "W2Test" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string file = Path.Combine(calneVo.brameDorFolders.indicatorFolder, name + ".otd");
            var script = new IndicatorScript { Script = "a = close", ShortName = name };
            script.Params.Add(new Param("Period", "14"));
            script.Params.Add(new Param("Price", "Close"));
            script.Outputs.Add(new TIndicatorOutput("Line", Color.Red, Color.Empty, 0, 1, true));
            script.Outputs.Add(new TIndicatorOutput("Hidden", Color.Green, Color.Empty, 0, 1, false));
            script.Outputs.Add(new TIndicatorOutput("Signal", Color.Blue, Color.Empty, 0, 1, true));
            try
            {
                ScriptBase.SaveToFile(script, file, "");
                using (var form = new dalmeRel.frmDataManagerIndicatorParameters2(name))
                {
                    form.Show();
                    object state = typeof(dalmeRel.frmDataManagerIndicatorParameters2).GetField("indicatorState", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    var grid = (SuperGridControl)state.GetType().GetField("ParameterGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(state);
                    var rows = grid.PrimaryGrid.Rows.Cast<GridRow>().ToList();
                    Assert.Equal(new[] { "Period", "Price" }, rows.Select(r => (string)r.Cells[0].Value));
                    Assert.Equal(new[] { "14", "Close" }, rows.Select(r => (string)r.Cells[1].Value));
                    Assert.Equal(0, grid.PrimaryGrid.DataUpdateCount);

                    rows[0].Cells[1].Value = "20";
                    ((IButtonControl)form.AcceptButton).PerformClick();

                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    Assert.Equal("20", form.IndicatorItem.Script.script.Params[0].ValueObj);
                    Assert.Equal(new[] { name + " - Line(20,Close)", name + " - Signal(20,Close)" }, form.IndicatorItem.Series.Select(s => s.Name));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
