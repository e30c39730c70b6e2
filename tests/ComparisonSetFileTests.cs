using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Volatility.Controls.Comparison;
using VolatilityCharts;
using Xunit;

namespace Tests.ComparisonSetFile
{
    /// <summary>061: a comparison set saved to a file opens again as a new historical/implied comparison view (the
    /// static loader 033 calls): the file picked in the open dialog is read back with one row per underlying.</summary>
    public class ComparisonSetFileTests
    {
        // A runner block as ComparisonRunner.Save writes it (see HistoricalImpliedComparisonView): marker, version 2, symbol, last price,
        // historical volatility, status, implied volatility per horizon, enabled flag.
        static ComparisonRunner Runner(string symbol, double historical)
        {
            using (var block = new MemoryStream())
            using (var writer = new BinaryWriter(block))
            {
                writer.Write(995326662);
                writer.Write(2);
                SerializationExtensions.WriteSymbolSelection(writer, new SymbolSelection { Symbol = symbol, DataFeed = "TV9Feed" }, 0, 0);
                writer.Write(double.NaN);
                writer.Write(historical);
                writer.Write((int)RunStatus.OK);
                writer.Write(1);
                writer.Write(0);
                writer.Write(0.2);
                writer.Write(false);
                writer.Flush();
                using (var framed = new MemoryStream())
                {
                    using (var frameWriter = new BinaryWriter(framed))
                        calneVo.LoadSave.Write(frameWriter, block);
                    using (var reader = new BinaryReader(new MemoryStream(framed.ToArray())))
                        return ComparisonRunner.Load(reader);
                }
            }
        }

        [Fact]
        public void ASavedComparisonSetOpensAsANewViewWithItsRows()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ComparisonSetFile_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "set.bin");
            var set = new SnapshotCache();
            set.CacheEntries["CCC"] = Runner("CCC", 0.3);
            set.CacheEntries["AAA"] = Runner("AAA", 0.24);
            Exception error;
            Assert.True(set.SaveToFile(file, out error));

            // The set's feed counts as connected (the loader refuses a set whose feeds are not).
            DataManager.ConnectedDataFeeds["TV9Feed"] = null;
            string savedFolder = IxroLio.UI.Global.hvivCompareFolder;
            IxroLio.UI.Global.hvivCompareFolder = folder;
            var timer = new Timer { Interval = 200 };
            // The open dialog runs its own loop; the timer types the file's path into it and presses its default button.
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.AcceptButton != null && FileNameBox(f) != null);
                if (dialog == null) return;
                timer.Stop();
                FileNameBox(dialog).Text = file;
                dialog.AcceptButton.PerformClick();
            };
            try
            {
                using (var host = new Form())
                {
                    host.Show();
                    timer.Start();
                    var view = CtlHistoricalImpliedComparison.LoadFromFile(true) as CtlHistoricalImpliedComparison;
                    Assert.NotNull(view);
                    using (view)
                    {
                        var grid = (SuperGridControl)typeof(CtlHistoricalImpliedComparison).GetField("superGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                        Assert.Equal(new[] { "AAA", "CCC" }, grid.PrimaryGrid.Rows.Cast<GridRow>().Select(r => (string)r.Cells[0].Value));
                        Assert.Equal(0.24, (double)grid.PrimaryGrid.Rows.Cast<GridRow>().First().Cells[3].Value, 6);
                    }
                }
            }
            finally
            {
                timer.Dispose();
                IDataFeed removed;
                DataManager.ConnectedDataFeeds.TryRemove("TV9Feed", out removed);
                IxroLio.UI.Global.hvivCompareFolder = savedFolder;
                Directory.Delete(folder, true);
            }
        }

        // The dialog's editable combo box is the file name box (its file type box is a drop-down list).
        static ComboBox FileNameBox(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is ComboBox box && box.DropDownStyle == ComboBoxStyle.DropDown) return box;
                ComboBox inner = FileNameBox(c);
                if (inner != null) return inner;
            }
            return null;
        }
    }
}
