using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using fenviLin;
using fenviLin.TradingObjects;
using beeOptimizer;
using beeScripts;
using Xunit;

namespace Tests.ResultAnalyzerButtons
{
    public class ResultAnalyzerButtonsTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // A result of the optimizer's back-tester: one combination per LEVEL value, each with its own
        // combination number (the grid's first measure, which it sorts on, highest first).
        internal static OptimizationResult Result(params double[] levels)
        {
            var bars = new SortedList<DateTime, DataFeed.Bar>();
            for (int i = 0; i < 20; i++)
            {
                var dt = new DateTime(2024, 1, 1).AddDays(i);
                double c = 100 + i % 5;
                bars.Add(dt, new DataFeed.Bar(dt, c, c + 0.5, c - 0.5, c, 1000));
            }
            var results = levels.Select((level, k) =>
            {
                var bt = new BackTesterOptimizer("T", 10000, 0, new List<Serie> { new Serie("TEST", "TEST", "TEST", bars, TimeFrame.d_1_days) }, "TEST", TimeFrame.d_1_days, 10000, 1);
                // One long per combination, from bar 0 to bar 4.
                var orders = new LinkedList<Order>();
                foreach (var (record, qty, signal) in new[] { (0, 1d, SignalType.ST_Buy), (4, -1d, SignalType.ST_ExitLong) })
                {
                    double price = bars.Values[record].Close;
                    orders.AddLast(new Order("T", TimeFrame.d_1_days, 0, signal, bars.Keys[record], bars.Keys[record], "TEST", price, price, price, price, qty, 1, 0, 1, record, null));
                }
                var r = bt.Calcola_ByTrade("TEST", "T", TimeFrame.d_1_days, Guid.Empty, BeckTestEngineOptions.CalcoliBase | BeckTestEngineOptions.CalcoliAvanzati, orders, false);
                r._NumeroCombinazione = k;
                return r;
            }).ToArray();
            var combinations = new double[levels.Length, 1];
            for (int k = 0; k < levels.Length; k++) combinations[k, 0] = levels[k];
            return new OptimizationResult(DateTime.Now, new List<Param> { new Param("LEVEL", levels[0]) }, null, combinations, results, 10000, "TEST", "T");
        }

        private static IEnumerable<Control> All(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));

        private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, Any).GetValue(owner);

        private static T Prop<T>(object owner, string name) => (T)owner.GetType().GetProperty(name, Any).GetValue(owner);

        private static List<GridRow> Rows(SuperGridControl grid) =>
            Enumerable.Range(0, grid.PrimaryGrid.VirtualRowCount).Select(i => (GridRow)grid.PrimaryGrid.GetRowFromIndex(i)).ToList();

        private static void Run(OptimizationResult result, Action<ResultAnalyzer, string> job)
        {
            string folder = Path.Combine(Path.GetTempPath(), "x022_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var analyzer = new ResultAnalyzer(result, folder, folder, Optimizer_Chart_Settings.Default_Single_Chart_Settings, folder);
            try
            {
                analyzer.Show();
                Application.DoEvents();
                job(analyzer, folder);
            }
            finally
            {
                analyzer.Close();
                analyzer.Dispose();
                Directory.Delete(folder, true);
            }
        }

        // Answers the window's modal questions as a user would: the question before another result is opened
        // (its third choice, open), then the open-file dialog (the file given). The window itself is passed
        // over: its own dialog fields are not the dialog shown.
        private static Timer Answer(string file)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !(f is ResultAnalyzer)).ToList())
                {
                    var choices = All(form).OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).ToList();
                    if (choices.Count == 3)
                    {
                        choices[2].PerformClick();
                        return;
                    }
                    FieldInfo ownerField = form.GetType().GetFields(Any).FirstOrDefault(f => typeof(CommonDialog).IsAssignableFrom(f.FieldType));
                    if (ownerField?.GetValue(form) is FileDialog dialog)
                    {
                        timer.Stop();
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = file;
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(dialog, new object[] { null, EventArgs.Empty });
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        // The load button opens a saved result (a .binres file as the window saves it) in the window, once the
        // user has chosen to open another result: its grid then lists the loaded result's combinations.
        [Fact]
        public void LoadButton_ShowsTheResultChosenOnDisk()
        {
            Run(Result(92), (analyzer, folder) =>
            {
                string file = Path.Combine(folder, "saved.binres");
                // Saved without its trade lists: 004's Trade is not serializable (README), the figures are.
                OptimizationResult saved = Result(10, 20, 30);
                foreach (BackTestResultsOptimizzer r in saved.VettoreRisultati) r._Trades = null;
                using (var stream = File.Create(file))
                    new BinaryFormatter().Serialize(stream, saved);

                using (Timer timer = Answer(file))
                    Prop<Button>(analyzer, "btnLoad").PerformClick();

                var grid = All(analyzer).OfType<SuperGridControl>().Single(g => g.Name == "ResultGrid");
                List<GridRow> rows = Rows(grid);
                Assert.Equal(3, rows.Count);
                Assert.Equal(new[] { 0, 1, 2 }, rows.Select(r => ((BackTestResultsOptimizzer)r.Tag)._NumeroCombinazione).OrderBy(n => n));
                Assert.EndsWith(" on " + file, analyzer.Text);
            });
        }

        // The first and last buttons make the grid's first or last row the active one; a projection item of the
        // 3D chart's layout menu gives the chart its projection.
        [Fact]
        public void FirstLastButtons_ActivateTheEndRows_AndAProjectionItemSetsTheChartsProjection()
        {
            Run(Result(10, 20, 30), (analyzer, folder) =>
            {
                var grid = All(analyzer).OfType<SuperGridControl>().Single(g => g.Name == "ResultGrid");
                Prop<Button>(analyzer, "GoEnd").PerformClick();
                Assert.Equal(2, grid.PrimaryGrid.ActiveRow.RowIndex);
                Prop<Button>(analyzer, "GoTop").PerformClick();
                Assert.Equal(0, grid.PrimaryGrid.ActiveRow.RowIndex);

                var layoutMenu = Field<ButtonItem>(analyzer, "LayoutChoiceItem");
                ButtonItem isometric = layoutMenu.SubItems.Cast<ButtonItem>().Single(i => Equals(i.Tag, Nevron.GraphicsCore.PredefinedProjection.Isometric));
                isometric.RaiseClick();
                var chart = (Nevron.Chart.WinForm.NChartControl)analyzer.GetType().GetMethod("GetActual3dChart", Any).Invoke(analyzer, null);
                object projection = chart.Charts[0].Projection;
                Assert.Equal(Nevron.GraphicsCore.PredefinedProjection.Isometric, projection.GetType().GetField("predefined", Any).GetValue(projection));
            });
        }
    }
}
