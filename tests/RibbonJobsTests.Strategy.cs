// The ribbon's option strategy and volatility jobs of 033_AppRibbon (README "The ribbon jobs (033)": 17, 20, 26-30, 32,
// 34-36, 41), run from the window the program's start opens.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Volatility.Controls.Comparison;
using VolatilityCharts;
using Xunit;

namespace Tests.RibbonProgram
{
    public partial class RibbonJobsTests
    {
        // Jobs 17/41, 26, 27, 28, 29, 32, 34, 35: the first tab's strategy, evaluator, Monte Carlo, comparison, conversion
        // search, premium intelligence and market strategy buttons and the application menu's volatility calculator are
        // hidden or disabled for a user without their permissions (full access, conversion search, support, trigger
        // levels, the menu's standard permission), as the user here: no click opens anything.
        [Fact]
        public void Jobs17To35_FirstTabButtons_AreClosedToAUserWithoutTheirPermissions()
        {
            JobResult result = fixture.Run(nameof(ClickPermissionButtons));
            Assert.Null(result.Failure);
            Assert.Equal("False", result["fullAccess"]);
            foreach (string handler in PermissionHandlers)
                Assert.Equal("False", result[handler]);
            Assert.Empty(result.Dialogs);
            Assert.Empty(result.Windows);
            Assert.Equal(result["docked before"], result["docked after"]);
        }

        private static readonly string[] PermissionHandlers =
        {
            "OnSimulationSelected", "OnFeedsSelected", "OnMontecarloClick", "OnWelcomeSelected", "OnConversionSearchClick",
            "OnHelpSelected", "OnTriggerLevelsSelected", "ShowVolatilityCalculator",
        };

        private static void ClickPermissionButtons(RibbonJob job)
        {
            job.Fact("fullAccess", calneVo.UserInfo.HasPermission(calneVo.UserPermissions.FullAccess));
            job.Fact("docked before", Docked(job));
            foreach (string handler in PermissionHandlers)
            {
                object root = handler == "ShowVolatilityCalculator" ? job.Get("settingsPanel.applicationButton") : job.Get("AccountFields.Tab");
                job.Fact(handler, job.Click(job.Item(root, handler)));
            }
            job.Fact("docked after", Docked(job));
        }

        // Jobs 20, 30, 36: the strategy tab's payoff template item, the option chain tab's skew item and the workflow
        // button act on the open strategy view (GetStrategy, the active panel's ctlStrategy); its openers are closed to
        // the user here (job 17), so with none open each click ends in its handler without a dialog or a panel.
        [Fact]
        public void Jobs20_30_36_StrategyItems_ActOnTheOpenStrategyOnly()
        {
            JobResult result = fixture.Run(nameof(ClickStrategyItems));
            Assert.Null(result.Failure);
            Assert.Equal("", result["strategy"]);
            Assert.Equal("True", result["OnPayoffTemplateMenuClick"]);
            Assert.Equal("True", result["OnStartSkewRealTimeOne"]);
            Assert.Equal("True", result["OnManagerToggled"]);
            Assert.Empty(result.Dialogs);
            Assert.Empty(result.Windows);
        }

        private static void ClickStrategyItems(RibbonJob job)
        {
            job.Fact("strategy", job.Call(job.Form, "GetStrategy"));
            object ribbon = job.Get("ribbonControl");
            foreach (string handler in new[] { "OnPayoffTemplateMenuClick", "OnStartSkewRealTimeOne", "OnManagerToggled" })
                job.Fact(handler, job.Click(job.Item(ribbon, handler)));
        }

        // Job 29: the historical/implied comparison tab's btnAction, with no comparison open, reads the comparison file
        // picked in its open dialog (a saved set of the test's symbol on the connected feed) into a new docked
        // CtlHistoricalImpliedComparison; btnExport then removes the selected underlying from the active comparison.
        [Fact]
        public void Job29_ComparisonTab_OpensASavedComparison_AndRemovesTheSelectedUnderlying()
        {
            JobResult result = fixture.Run(nameof(OpenComparisonFile));
            Assert.True(result.Failure == null, result.Failure);
            Assert.Equal(new[] { "DialogForm|Open" }, result.Dialogs);
            // Each row names its underlying as the IB feed identifies it (symbol, then its kind and exchange).
            Assert.Equal(new[] { Symbol, "ZZZ" }, result["rows"].Split(',').Select(r => r.Substring(0, r.IndexOf('0'))));
            Assert.Equal(new[] { "ZZZ" }, result["rows after export"].Split(',').Select(r => r.Substring(0, r.IndexOf('0'))));
        }

        private const string Symbol = RibbonWindowFixture.Symbol;

        private static void OpenComparisonFile(RibbonJob job)
        {
            string feed = DataFeed.DataManager.ConnectedDataFeeds.Keys.First();
            string file = Path.Combine(Path.GetDirectoryName(job.BarFile), "comparison.bin");
            var set = new SnapshotCache();
            set.CacheEntries[job.Symbol] = ComparisonRow(job.Symbol, feed, 0.24);
            set.CacheEntries["ZZZ"] = ComparisonRow("ZZZ", feed, 0.3);
            Assert.True(set.SaveToFile(file, out Exception error), error?.ToString());
            job.OnDialog(dialog =>
            {
                FileNameBox(dialog).Text = file;
                dialog.AcceptButton.PerformClick();
                return true;
            });
            object comparisonTab = job.Get("ribbonControl");
            job.Click(job.Item(comparisonTab, "OnComparisonAction"));
            var item = RibbonJob.Items(job.Form).OfType<DockContainerItem>().Single(i => i.Control.Controls.Count > 0 && i.Control.Controls[0] is CtlHistoricalImpliedComparison);
            var view = (CtlHistoricalImpliedComparison)item.Control.Controls[0];
            var grid = (SuperGridControl)job.Get("superGrid", view);
            job.Fact("rows", string.Join(",", grid.PrimaryGrid.Rows.Cast<GridRow>().Select(r => r.Cells[0].Value)));
            // The user selects the panel and the symbol's row (the DotNetBar stand-in keeps no active panel of its own).
            ((DotNetBarManager)job.Get("barManager")).ActiveDockContainerItem = item;
            grid.PrimaryGrid.Rows.Cast<GridRow>().First(r => ((string)r.Cells[0].Value).StartsWith(job.Symbol)).IsSelected = true;
            job.Click(job.Item(comparisonTab, "OnComparisonExport"));
            job.Fact("rows after export", string.Join(",", grid.PrimaryGrid.Rows.Cast<GridRow>().Select(r => r.Cells[0].Value)));
        }

        // A runner block as ComparisonRunner.Save writes it (as ComparisonSetFile): marker, version 2, symbol, last price, historical
        // volatility, status, implied volatility per horizon, enabled flag.
        private static ComparisonRunner ComparisonRow(string symbol, string feed, double historical)
        {
            using (var block = new MemoryStream())
            using (var writer = new BinaryWriter(block))
            {
                writer.Write(995326662);
                writer.Write(2);
                SerializationExtensions.WriteSymbolSelection(writer, new DataFeed.SymbolSelection { Symbol = symbol, DataFeed = feed }, 0, 0);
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

        // The open dialog's editable combo box is its file name box.
        private static ComboBox FileNameBox(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is ComboBox box && box.DropDownStyle == ComboBoxStyle.DropDown)
                    return box;
                ComboBox inner = FileNameBox(c);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        private static string Docked(RibbonJob job)
        {
            return string.Join(",", RibbonJob.Items(job.Form).OfType<DockContainerItem>().Select(i => i.Control?.Controls.Cast<Control>().FirstOrDefault()?.GetType().Name));
        }
    }
}
