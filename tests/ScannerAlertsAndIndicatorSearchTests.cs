using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using beeScripts;
using DevComponents.DotNetBar.SuperGrid;
using PrinoTec.EasyScript;
using Xunit;

namespace Tests.ScannerAlertsAndIndicatorSearch
{
    /// <summary>
    /// The scanner's columns: an alert saved in the conditions folder is rebuilt from a column's stored identification
    /// (EditorUtils.GenerateAlert), and the alert dialog (frmAlertProperties) lists it and shows a column's values.
    /// </summary>
    public class ScannerAlertTests : IDisposable
    {
        private readonly string name = "M015b" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string file;

        public ScannerAlertTests()
        {
            file = Path.Combine(calneVo.brameDorFolders.conditionsFolder, name + ".trd");
            var script = new AlertScript { Script0 = "CLOSE > LEVEL AND VOLUME > MINVOL" };
            script.Params.Add(new Param("LEVEL", "Level", 0, 100, 1, false, "10", "", typeof(string)));
            script.Params.Add(new Param("MINVOL", "Volume", 0, 1e9, 1, false, "500", "", typeof(string)));
            ScriptBase.SaveToFile(script, file, "");
            jallaLix.EditorFileList.ReloadAlerts();
        }

        public void Dispose()
        {
            File.Delete(file);
            jallaLix.EditorFileList.ReloadAlerts();
        }

        [Fact]
        public void AColumnsAlertIsRebuiltWithItsStoredValues()
        {
            var id = new AlertIdentification { ScriptName = name };
            id.Parameters["LEVEL"] = "12.5";
            id.Parameters["MINVOL"] = "2000";

            Alert alert = jallaLix.EditorUtils.GenerateAlert(id);

            Assert.Equal("CLOSE > 12.5 AND VOLUME > 2000", alert.AlertScript);
            Assert.Equal(name + "(12.5,2000)" + Environment.NewLine, alert.AlertName);
            Assert.Equal(name, alert.identification.ScriptName);
            Assert.Equal("2000", alert.identification.Parameters["MINVOL"]);

            Alert plain = jallaLix.EditorUtils.GenerateAlert(new AlertIdentification { ScriptName = name });
            Assert.Equal("CLOSE > LEVEL AND VOLUME > MINVOL", plain.AlertScript);
            Assert.Equal(name, plain.AlertName);
            Assert.Null(jallaLix.EditorUtils.GenerateAlert(new AlertIdentification { ScriptName = name + "x" }));
        }

        [Fact]
        public void TheAlertDialogShowsAColumnsAlertWithItsValues()
        {
            var id = new AlertIdentification { ScriptName = name };
            id.Parameters["MINVOL"] = "750";
            Alert column = jallaLix.EditorUtils.GenerateAlert(id);

            using (var dialog = new jallaLix.frmAlertProperties(null, false))
            {
                dialog.Edit(column, false);

                var combo = (System.Windows.Forms.ComboBox)typeof(jallaLix.frmAlertProperties).GetField("comboAlerts", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                var grid = (SuperGridControl)typeof(jallaLix.frmAlertProperties).GetField("gridMain", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                Assert.Equal(name, combo.SelectedItem);
                var rows = grid.PrimaryGrid.Rows.Cast<GridRow>().ToDictionary(r => (string)r.Cells[0].Value, r => (string)r.Cells[1].Value);
                Assert.Equal(new Dictionary<string, string> { { "LEVEL", "10" }, { "MINVOL", "750" } }, rows);
                Assert.False(dialog.chkShowParameters.Checked);
            }
        }
    }

    /// <summary>The indicator search dialog lists the indicator folder for the chart and the watchlist commands.</summary>
    public class IndicatorSearchTests
    {
        [Fact]
        public void SearchListsSubfolderIndicatorsAndTheWatchlistFolderOnlyWhenAsked()
        {
            string tag = "M015b" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string folder = calneVo.brameDorFolders.indicatorFolder;
            string sub = Path.Combine(folder, tag + "Group");
            string watch = Path.Combine(folder, "@");
            Directory.CreateDirectory(sub);
            Directory.CreateDirectory(watch);
            string[] files = { Path.Combine(folder, tag + "Top.otd"), Path.Combine(sub, tag + "Sub.otd"), Path.Combine(watch, tag + "Watch.otd") };
            try
            {
                foreach (string f in files)
                    File.WriteAllText(f, "");

                using (var chart = new brameDor.frmIndicatorSearch(false))
                using (var watchlist = new brameDor.frmIndicatorSearch(true))
                {
                    Assert.Equal(new[] { tag + "Sub", tag + "Top" }, Listed(chart, tag));
                    Assert.Equal(new[] { tag + "Sub", tag + "Top", tag + "Watch" }, Listed(watchlist, tag));

                    var search = (System.Windows.Forms.Control)typeof(brameDor.frmIndicatorSearch).GetField("txtSearch", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(watchlist);
                    search.Text = tag.ToLower() + "w";
                    Assert.Equal(tag + "Watch", watchlist.SelectedIndicator);
                }
            }
            finally
            {
                foreach (string f in files)
                    File.Delete(f);
                Directory.Delete(sub);
            }
        }

        private static string[] Listed(brameDor.frmIndicatorSearch form, string tag)
        {
            var list = (System.Windows.Forms.ListBox)typeof(brameDor.frmIndicatorSearch).GetField("lstIndicators", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            return list.Items.Cast<string>().Where(n => n.StartsWith(tag)).ToArray();
        }
    }
}
