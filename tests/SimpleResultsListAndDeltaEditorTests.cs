using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.SimpleDesign;
using Xunit;

namespace Tests.SimpleResultsListAndDeltaEditor
{
    /// <summary>055: the simple results list (CtlSimpleResultsList), opened on a form with results the test makes: it lists
    /// the engine's results, and a filter row of its filter grid, once active, keeps only the results that pass it.</summary>
    public class SimpleResultsListTests
    {
        private static SearchResultStrategyInfo Result(int index, double maxProfit)
        {
            var result = new SearchResultStrategyInfo { ResultIndex = index };
            result.StrategyProperties[StrategyContext.Properties.MaxProfit] = maxProfit;
            return result;
        }

        private static object Holder(CtlSimpleResultsList list) =>
            typeof(CtlSimpleResultsList).GetField("viewState", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);

        private static SuperGridControl Grid(CtlSimpleResultsList list, string name) =>
            (SuperGridControl)Holder(list).GetType().GetField(name).GetValue(Holder(list));

        // The results the list shows, in its order: the result each virtual row of the results grid is filled with.
        private static List<SearchResultStrategyInfo> Listed(CtlSimpleResultsList list)
        {
            GridPanel panel = Grid(list, "ResultsGrid").PrimaryGrid;
            return Enumerable.Range(0, panel.VirtualRowCount).Select(i => (SearchResultStrategyInfo)panel.GetRowFromIndex(i).Tag).ToList();
        }

        private static void PumpUntil(Func<bool> done)
        {
            for (var until = DateTime.Now.AddSeconds(5); !done() && DateTime.Now < until; Thread.Sleep(10))
                Application.DoEvents();
        }

        // Lets the posted cell edit (AddFilter's BeginInvoke) run before the form goes.
        private static void Settle()
        {
            for (var until = DateTime.Now.AddMilliseconds(600); DateTime.Now < until; Thread.Sleep(10))
                Application.DoEvents();
        }

        // The list queues its filter reload (FilterResults) on the program's delayed-actions worker, which only the program's
        // startup starts; the test leaves that worker alone and runs the queued reload itself.
        private static void Reload(CtlSimpleResultsList list) =>
            typeof(CtlSimpleResultsList).GetMethod("FilterResults", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, null);

        [Fact]
        public void TheListShowsTheResultsAndAnActiveFilterRowKeepsThosePassingIt()
        {
            SearchResultStrategyInfo low = Result(1, 100), high = Result(2, 250), loss = Result(3, -300);
            var engine = new SearchEngine();
            engine.Results.AddRange(new[] { low, high, loss });
            using (var form = new Form { Width = 900, Height = 700 })
            {
                var list = new CtlSimpleResultsList(engine) { Dock = DockStyle.Fill };
                form.Controls.Add(list);
                form.Show();
                PumpUntil(() => Grid(list, "ResultsGrid").PrimaryGrid.VirtualRowCount == 3);
                Assert.Equal(new[] { low, high, loss }, Listed(list));
                var countLabel = (Label)typeof(CtlSimpleResultsList).GetField("countLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
                Assert.Equal("3", countLabel.Text);

                // A new filter row (max profit greater than 150) filters nothing until it is switched active.
                list.AddFilter();
                GridPanel filters = Grid(list, "FiltersGrid").PrimaryGrid;
                var row = (GridRow)filters.Rows.Single();
                var filter = (CtlSimpleResultsList.ResultItem)row.Tag;
                filter.StrategyProperties = StrategyContext.Properties.MaxProfit;
                filter.Operator = SearchOperator.GREATER;
                filter.Threshold = 150;
                Reload(list);
                Assert.Equal(3, Listed(list).Count);

                row.Cells[(int)CtlSimpleResultsList.ResultColumn.Active].Value = true;
                Assert.True(filter.IsActive);
                Reload(list);
                Assert.Equal("1", countLabel.Text);
                Assert.Equal(new[] { high }, Listed(list));

                // Exact compares the figure by its magnitude: the loss of 300 passes too.
                row.Cells[(int)CtlSimpleResultsList.ResultColumn.Exact].Value = true;
                Assert.True(filter.IsExact);
                Reload(list);
                Assert.Equal("2", countLabel.Text);
                Assert.Equal(new[] { high, loss }, Listed(list));

                // Deleting the row drops the filter: all results are listed again, in result order.
                row.Cells[0].IsSelected = true;
                list.DeleteSelectedFilters();
                Reload(list);
                Assert.Equal("3", countLabel.Text);
                Assert.Empty(filters.Rows);
                Assert.Equal(new[] { low, high, loss }, Listed(list));
                Settle();
            }
        }
    }
}

namespace Tests.SimpleResultsListAndDeltaEditor
{
    /// <summary>055: the option-delta editor (SearchPanels.SearchResultsPanel, which LegEditorControl opens for a leg), on a
    /// form: it shows the leg's delta and stores the edited value back only when its store button's handler runs.</summary>
    public class OptionDeltaEditorTests
    {
        [Fact]
        public void TheEditorShowsTheDeltaAndStoresTheEditedValueOnlyOnStore()
        {
            using (var form = new Form { Width = 400, Height = 300 })
            {
                var options = new SearchOptionDelta { Delta = 0.25 };
                var editor = new SearchPanels.SearchResultsPanel { Dock = DockStyle.Fill, SearchOptions = options };
                form.Controls.Add(editor);
                form.Show();
                object parts = typeof(SearchPanels.SearchResultsPanel).GetField("cp", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
                var input = (DevComponents.Editors.DoubleInput)parts.GetType().GetField("ValueInput", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(parts);
                Assert.Equal(0.25, input.Value);

                int finished = 0;
                editor.SearchFinished += (s, e) => finished++;
                input.Value = 0.4;
                Assert.Equal(0.25, options.Delta);
                typeof(SearchPanels.SearchResultsPanel).GetMethod("BtnShowSearchSettingsPanel_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { null, EventArgs.Empty });
                Assert.Equal(0.4, options.Delta);
                Assert.Equal(1, finished);
            }
        }
    }
}
