using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests.RibbonProgram
{
    public class RibbonProgramMembersTests
    {
        // The workspace (save and open from the application menu) keeps its price distribution and market strategy panels:
        // what the save writes for each is read back, and the sections after them still read in step.
        [Fact]
        public void WorkspaceKeepsPriceDistributionAndMarketStrategyPanels()
        {
            var workspace = new brameDor.MainWindowWorkspace();
            Guid dpd = Guid.NewGuid(), market = Guid.NewGuid();
            workspace.DPDs.Add(dpd, new IxroLio.Tools.DpdWorkspaceData { StrikeStep = 2.5 });
            workspace.MarketStrategyTools.Add(market, new IxroLio.Tools.DpdWorkspaceData { StrikeStep = 7 });
            workspace.OptionsStrategiesFileNames.Add(Guid.NewGuid(), "after.strategy");

            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            typeof(brameDor.MainWindowWorkspace).GetMethod("SaveWorkspace", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(workspace, new object[] { writer });
            writer.Flush();
            stream.Position = 0;
            var loaded = (brameDor.MainWindowWorkspace)typeof(brameDor.MainWindowWorkspace)
                .GetMethod("LoadWorkspace", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new BinaryReader(stream) });

            Assert.NotNull(loaded);
            Assert.Equal(2.5, loaded.DPDs[dpd].StrikeStep);
            Assert.Equal(7, loaded.MarketStrategyTools[market].StrikeStep);
            Assert.Contains("after.strategy", loaded.OptionsStrategiesFileNames.Values);
        }

        // The optimizer's code search with the first letters of a code lists the longer codes that
        // start with them.
        [Fact]
        public void CodeSearchWithTheFirstTwoLettersListsTheLongerCodes()
        {
            var assembly = typeof(brameDor.MainWindowWorkspace).Assembly;
            Type cache = assembly.GetType("App.Ribbon.SnapshotCache");
            object kind = Enum.ToObject(assembly.GetType("App.Ribbon.ItemFilter"), 1);
            object item = Activator.CreateInstance(assembly.GetType("App.Ribbon.TitledNotifier"), new object[] { kind, "Sample", null });
            cache.GetMethod("Store").Invoke(null, new object[] { "ZQA1X", "Sample", item });

            var found = (System.Collections.Generic.SortedDictionary<string, string>)cache.GetMethod("GetMatching").Invoke(null, new object[] { "zq", kind });

            Assert.True(found.ContainsKey("ZQA1X"));
        }

        // The update check ranks a published version whose part grows to two digits (1.10) above
        // the running one (1.9).
        [Fact]
        public void UpdateCheckFindsAVersionWhosePartGrowsToTwoDigits()
        {
            Type checker = typeof(brameDor.MainWindowWorkspace).Assembly.GetType("App.Ribbon.UpdateChecker");
            FieldInfo current = checker.GetField("ProductVersion");
            FieldInfo completed = checker.GetField("_CheckCompleted", BindingFlags.Static | BindingFlags.NonPublic);
            PropertyInfo latest = checker.GetProperty("LatestVersion");
            object oldCurrent = current.GetValue(null), oldCompleted = completed.GetValue(null), oldLatest = latest.GetValue(null);
            try
            {
                current.SetValue(null, "1.9.0.0");
                latest.SetValue(null, "1.10.0.0");
                completed.SetValue(null, true);

                Assert.True((bool)checker.GetProperty("IsLatestVersionNewer").GetValue(null));
            }
            finally
            {
                current.SetValue(null, oldCurrent);
                latest.SetValue(null, oldLatest);
                completed.SetValue(null, oldCompleted);
            }
        }
    }
}
