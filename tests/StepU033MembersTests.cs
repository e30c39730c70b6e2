using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests.StepU033
{
    public class StepU033MembersTests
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
    }
}
