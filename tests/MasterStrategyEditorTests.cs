using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.DesignControls;
using Xunit;

namespace Tests.MasterStrategyEditor
{
    /// <summary>055: the master strategy editor (CtlMasterStrategy, 033's master strategy panel), on a form with a master
    /// strategy the test makes: it shows one design tab per sub-strategy and the notes, and its start button takes the
    /// edited notes into the master and raises OnStartSearch with the master.</summary>
    public class MasterStrategyEditorTests
    {
        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        [Fact]
        public void ItShowsATabPerSubStrategyAndStartsTheSearchWithTheEditedMaster()
        {
            var master = new SearchMasterStrategy { Notes = "first notes" };
            master.Strategies.Add(new SearchParameters { Name = "Alpha" });
            master.Strategies.Add(new SearchParameters { Name = "Beta" });

            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var editor = new CtlMasterStrategy(master) { Dock = DockStyle.Fill };
                form.Controls.Add(editor);
                form.Show();
                Application.DoEvents();

                object parts = Field(editor, "dataView");
                var tabs = (SuperTabControl)Field(parts, "designTabControl");
                Assert.Equal(new[] { "Alpha", "Beta" }, tabs.Tabs.Cast<SuperTabItem>().Select(t => t.Text).ToArray());
                Assert.Equal(0, tabs.SelectedTabIndex);
                var notes = (TextBox)Field(editor, "searchTextBox");
                Assert.Equal("first notes", notes.Text);

                object sender = null;
                editor.OnStartSearch += (s, e) => sender = s;
                notes.Text = "edited notes";
                ((ButtonX)Field(parts, "completeButton")).PerformClick();

                Assert.Same(master, sender);
                Assert.Equal("edited notes", master.Notes);
            }
        }
    }

    public class SearchParametersFileTests
    {
        [Fact]
        public void SavedTradingClassFiltersLoadBack()
        {
            var parameters = new SearchParameters();
            parameters.TradingClassFilters.Add("SPX", new TradingClassFilter { FilterType = TradingClassFilterType.UserDefined, CustomTradingClass = "SPXW" });
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ssp");
            try
            {
                Assert.True(parameters.SaveToFile(file));
                var loaded = SearchParameters.LoadFromFile(file, false, out Exception ex);
                Assert.Null(ex);
                Assert.Equal(new[] { "SPX" }, loaded.TradingClassFilters.Keys.ToArray());
                Assert.Equal(TradingClassFilterType.UserDefined, loaded.TradingClassFilters["SPX"].FilterType);
                Assert.Equal("SPXW", loaded.TradingClassFilters["SPX"].CustomTradingClass);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }
    }
}
