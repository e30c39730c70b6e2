using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using IxroLio.Tools.LongShortPremiumIntelligence;
using PremiumIntelligenceUi;
using Xunit;

namespace Tests.PremiumIntelligencePanel
{
    /// <summary>059: the premium intelligence panel (CtlPremiumIntelligence) opens on a form and takes saved results as
    /// 033's workspace restore gives them (SetWorkspaceData); its grid shows one row per result, its series filter keeps
    /// only the matching rows, and closing the form disposes it.</summary>
    public class PremiumIntelligenceTests
    {
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        private static PremiumIntelligenceData Results(SymbolSelection underlying) => new PremiumIntelligenceData
        {
            FileName = "premium.pil",
            SymbolDefinitions = new SymbolDefinitionList { Symbols = new HashSet<SymbolDefinition> { new SymbolDefinition { Symbol = underlying } } },
            Results = new List<PIEntry>
            {
                new PIEntry { Underlying = underlying, Series = OptionSeries.CALL, Strike = 95 },
                new PIEntry { Underlying = underlying, Series = OptionSeries.PUT, Strike = 100 },
                new PIEntry { Underlying = underlying, Series = OptionSeries.CALL, Strike = 105 }
            }
        };

        // The grid's rows come from a background filter pass and a posted message: pump until they are in.
        private static List<PIEntry> Rows(CtlPremiumIntelligence panel, int expected)
        {
            var grid = Field<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(Field<PremiumIntelligenceGrid>(panel, "entryGrid"), "superGrid");
            for (var until = DateTime.Now.AddSeconds(5); DateTime.Now < until && grid.PrimaryGrid.VirtualRowCount != expected; System.Threading.Thread.Sleep(10))
                Application.DoEvents();
            return Enumerable.Range(0, grid.PrimaryGrid.VirtualRowCount)
                .Select(i => ((DevComponents.DotNetBar.SuperGrid.GridRow)grid.PrimaryGrid.GetRowFromIndex(i)).Tag as PIEntry).ToList();
        }

        [Fact]
        public void SavedResultsShowOneRowEachAndClosingDisposesThePanel()
        {
            var data = Results(new SymbolSelection { Symbol = "PREMA" });
            CtlPremiumIntelligence panel;
            using (var form = new Form { Width = 1000, Height = 600 })
            {
                panel = new CtlPremiumIntelligence { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                panel.SetWorkspaceData(data);
                Assert.Equal(data.Results, Rows(panel, 3));
                Assert.True(panel.HasEntries);
                form.Close();
            }
            Assert.True(panel.IsDisposed);
            Assert.True(Field<PremiumIntelligenceGrid>(panel, "entryGrid").IsDisposed);
        }

        [Fact]
        public void TheSeriesFilterKeepsOnlyThatSeriesRows()
        {
            var data = Results(new SymbolSelection { Symbol = "PREMB" });
            using (var form = new Form { Width = 1000, Height = 600 })
            {
                var panel = new CtlPremiumIntelligence { Dock = DockStyle.Fill, OptionSeriesFilter = OptionSeries.PUT };
                form.Controls.Add(panel);
                form.Show();
                panel.SetWorkspaceData(data);
                Assert.Equal(new[] { data.Results[1] }, Rows(panel, 1));
            }
        }

        [Fact]
        public void ASavedColumnListIsReadBack()
        {
            var stream = new System.IO.MemoryStream();
            using (var writer = new System.IO.BinaryWriter(stream, System.Text.Encoding.UTF8, true))
            {
                writer.Write(783451926);
                writer.Write(1);
                writer.Write(2);
                writer.Write(5);
                writer.Write(7);
            }
            stream.Position = 0;
            var indices = new List<int>();
            var read = typeof(PremiumIntelligenceGrid).GetMethod("TryReadIndexList", BindingFlags.Static | BindingFlags.NonPublic);
            Assert.True((bool)read.Invoke(null, new object[] { new System.IO.BinaryReader(stream), indices }));
            Assert.Equal(new[] { 5, 7 }, indices);
        }

        [Fact]
        public void TheIvRankPercentileChangesTheShortRawScore()
        {
            var raw = typeof(PIEntry).GetMethod("ComputeShortPremiumRaw", BindingFlags.Static | BindingFlags.NonPublic);
            Func<double, double> score = rank => (double)raw.Invoke(null, new object[] { 0.3, 0.02, 0.1, -0.05, 2.0, 100.0, 0.25, rank, 30 });
            Assert.True(score(20.0) > 0.0);
            Assert.True(score(80.0) > score(20.0));
        }
    }
}
