using System;
using System.IO;
using System.Linq;
using beeExpertGenerator;
using RichTextEditing;
using Xunit;

namespace Tests.ExpertGeneratorRules
{
    // Job 9, the expert generator [016]: the rules (conditions) of an expert, built through the generator's panel and
    // kept by its file.
    public class ExpertGeneratorTests
    {
        [Fact]
        public void PanelAddsConditionAndSavedExpertKeepsItsRules()
        {
            var data = new GeneratorData();
            var rule = new ConditionData { Name = "Rule", AdvisorText = "%s [up|down]", Script = new beeScripts.AlertScript("close > open"), HasChart = true, ChartWidth = 640 };
            rule.SubItems.Add(new ConditionData { Name = "Sub", AdvisorText = "deeper" });
            data.Conditions.Add(rule);
            string file = Path.GetTempFileName();
            try
            {
                using (var panel = new GeneratorPanel())
                {
                    panel.CurrentGenerator = data;
                    panel.ApplyRunnerSettings(); // the condition tabs' AddCondition
                }
                Assert.Equal(2, data.Conditions.Count);
                Assert.Equal(-1, data.Conditions[1].ChartNumViewBars);
                Assert.Equal(570, data.Conditions[1].ChartWidth);

                Assert.True(data.SaveToFile(file));
                var loaded = GeneratorData.LoadFromFile(file, false, out Exception error) as GeneratorData;
                Assert.Null(error);
                Assert.Equal(data.ID, loaded.ID);
                Assert.Equal(new[] { "Rule", "" }, loaded.Conditions.Select(c => c.Name));
                Assert.Equal("close > open", loaded.Conditions[0].Script.Script0);
                Assert.Equal("%s [up|down]", loaded.Conditions[0].AdvisorText);
                Assert.True(loaded.Conditions[0].HasChart);
                Assert.Equal(640, loaded.Conditions[0].ChartWidth);
                Assert.Equal("deeper", loaded.Conditions[0].SubItems.Single().AdvisorText);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AdvisorTextTakesNameAndResolvesGroupsInnerFirst()
        {
            Assert.Equal("AAPL: up", new TextGenerator("%s: [[up]]", "AAPL", null).Text);
            // a closing bracket before the first opening one stops the resolving
            Assert.Equal("a] [b]", new TextGenerator("a] [b]", "AAPL", null).Text);
        }

        [Fact]
        public void AdvisorTextTakesVariableValue()
        {
            var results = new System.Collections.Concurrent.ConcurrentDictionary<string, PrinoTec.EasyScript.Variable>();
            results["x"] = new PrinoTec.EasyScript.Variable { Value = 1.5 };
            // a script key is reached as %0 plus the key
            Assert.Equal("AAPL 1.5", new TextGenerator("%s %0x", "AAPL", results).Text);
        }

        [Fact]
        public void MissingConditionIsFlaggedAndReadingGoesOn()
        {
            using (var ms = new MemoryStream())
            {
                using (var w = new BinaryWriter(ms, System.Text.Encoding.UTF8, true))
                {
                    ExpertSerializer.WriteConditionData(w, null);
                    ExpertSerializer.WriteConditionData(w, new ConditionData { Name = "Next" });
                }
                ms.Position = 0;
                using (var r = new BinaryReader(ms))
                {
                    Assert.Null(ExpertSerializer.ReadConditionData(r));
                    Assert.Equal("Next", ExpertSerializer.ReadConditionData(r).Name);
                }
            }
        }
    }
}
