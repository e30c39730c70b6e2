using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using beeScripts;
using Xunit;

namespace Tests.IndicatorEditorFiles
{
    /// <summary>The indicator settings record (IndicatorSnapshot) the editor writes and reads again.</summary>
    public class IndicatorSnapshotTests
    {
        private static readonly Type SnapshotType = Type.GetType("IndicatorSerialization.IndicatorSnapshot, 015_jallaLix", true);

        private static object RoundTrip(object snapshot)
        {
            var ms = new MemoryStream();
            SnapshotType.GetMethod("Save", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(snapshot, new object[] { new BinaryWriter(ms) });
            ms.Position = 0;
            return SnapshotType.GetMethod("Load", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new BinaryReader(ms) });
        }

        [Fact]
        public void SavedSettingsComeBackWithSwitchesParametersAndOutputs()
        {
            object snapshot = Activator.CreateInstance(SnapshotType, true);
            SnapshotType.GetField("IsVisible").SetValue(snapshot, true);
            SnapshotType.GetField("IsReversed").SetValue(snapshot, false);
            SnapshotType.GetField("IsEnabled").SetValue(snapshot, true);
            var parameters = (Dictionary<string, string>)SnapshotType.GetField("Parameters").GetValue(snapshot);
            parameters["Period"] = "14";
            parameters["Source"] = "Close";
            var outputs = (List<TIndicatorOutput>)SnapshotType.GetField("Outputs").GetValue(snapshot);
            outputs.Add(new TIndicatorOutput("Line", Color.Red, Color.Transparent, 2, 3, true));

            object loaded = RoundTrip(snapshot);

            Assert.NotNull(loaded);
            Assert.True((bool)SnapshotType.GetField("IsVisible").GetValue(loaded));
            Assert.False((bool)SnapshotType.GetField("IsReversed").GetValue(loaded));
            Assert.True((bool)SnapshotType.GetField("IsEnabled").GetValue(loaded));
            var p = (Dictionary<string, string>)SnapshotType.GetField("Parameters").GetValue(loaded);
            Assert.Equal("14", p["Period"]);
            Assert.Equal("Close", p["Source"]);
            var o = Assert.Single((List<TIndicatorOutput>)SnapshotType.GetField("Outputs").GetValue(loaded));
            Assert.Equal("Line", o.Name);
            Assert.Equal(Color.Red.ToArgb(), o.DefaultColor.ToArgb());
            Assert.Equal(2, o.LineStyle);
            Assert.Equal(3, o.Width);
            Assert.True(o.ShowInWatchlist);
        }

        [Fact]
        public void ARecordOfAnotherKindIsNotRead()
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            calneVo.LoadSave.Write(w, new MemoryStream(BitConverter.GetBytes(12345)));
            ms.Position = 0;
            object loaded = SnapshotType.GetMethod("Load", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new BinaryReader(ms) });
            Assert.Null(loaded);
        }
    }

    /// <summary>An indicator file saved by the editor (ScriptBase.SaveToFile) is loaded again.</summary>
    public class IndicatorFileTests
    {
        [Fact]
        public void SavedIndicatorLoadsAgainWithOutputsAndItsPassword()
        {
            var script = new IndicatorScript { Script = "a = close", ShortName = "MYIND", Overlay = true };
            script.Params.Add(new Param("Period", "Period", 1, 100, 1, false, "14", "", typeof(string)));
            script.Outputs.Add(new TIndicatorOutput("Main", Color.Blue, Color.Empty, 0, 2, false));
            string file = Path.Combine(Path.GetTempPath(), "m015_" + Guid.NewGuid().ToString("N") + ".otd");
            try
            {
                ScriptBase.SaveToFile(script, file, "secret");

                var loaded = new IndicatorScript(ScriptBase.LoadEncriptedScriptBaseFromFile<IndicatorScript>(file, "secret").Get_ScriptBase());

                Assert.Equal("a = close", loaded.Script);
                Assert.Equal("MYIND", loaded.ShortName);
                Assert.True(loaded.Overlay);
                Assert.Equal("14", Assert.Single(loaded.Params).Value);
                Assert.Equal(Color.Blue.ToArgb(), Assert.Single(loaded.Outputs).DefaultColor.ToArgb());
                Assert.Equal("secret", beeImportExport.Importer.GetFileUserPassword(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }

    /// <summary>An indicator file in the indicator folder is listed by its name and loaded by the editor's file list.</summary>
    public class EditorFileListTests
    {
        [Fact]
        public void SavedIndicatorIsListedAndLoadedWithWhiteLinesRecolouredForTheCanvas()
        {
            string name = "M015Test" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string file = Path.Combine(calneVo.brameDorFolders.indicatorFolder, name + ".otd");
            var script = new IndicatorScript { Script = "a = close", ShortName = name };
            script.Outputs.Add(new TIndicatorOutput("White", Color.White, Color.Empty, 0, 1, false));
            script.Outputs.Add(new TIndicatorOutput("Red", Color.Red, Color.Empty, 0, 1, false));
            try
            {
                ScriptBase.SaveToFile(script, file, "");

                Assert.Equal(file, jallaLix.EditorFileList.GetIndicatorFileName(" " + name.ToUpper() + " "));
                IndicatorScript loaded = jallaLix.EditorFileList.GetIndicator(name, out string loadedFile);

                Assert.Equal(file, loadedFile);
                Assert.Equal("a = close", loaded.Script);
                Color contrast = calneVo.Extensions.InverseBW(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor);
                Assert.Equal(Color.FromArgb(255, contrast).ToArgb(), loaded.Outputs[0].DefaultColor.ToArgb());
                Assert.Equal(Color.Red.ToArgb(), loaded.Outputs[1].DefaultColor.ToArgb());
                Assert.Equal(string.Empty, jallaLix.EditorFileList.GetIndicatorFileName(name + "x"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }

    /// <summary>A parameter declaration of a script split into its arguments.</summary>
    public class ScriptArgumentParserTests
    {
        private static readonly Type ParserType = Type.GetType("IndicatorSerialization.ScriptArgumentParser, 015_jallaLix", true);

        private static object Parse(string text) => Activator.CreateInstance(ParserType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { text }, null);

        [Fact]
        public void ArgumentsAreSplitAtCommasOutsideQuotes()
        {
            object parser = Parse(" Period , 14, \"a, b\" ");
            Assert.Equal(new List<string> { "Period", "14", "a, b" }, (List<string>)ParserType.GetField("Arguments", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(parser));
            Assert.Equal("", ParserType.GetField("ErrorMessage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(parser));
        }

        [Fact]
        public void AnUnclosedQuoteIsAnError()
        {
            object parser = Parse("Period, \"14");
            Assert.NotEqual("", ParserType.GetField("ErrorMessage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(parser));
        }
    }

    /// <summary>An advisor's message with its bracketed parts resolved for the signal side (ExpertAdvisor.ParseMessage).</summary>
    public class ExpertAdvisorMessageTests
    {
        [Fact]
        public void AClosingBracketBeforeTheFirstBracketStaysAndEachSideKeepsItsPart()
        {
            var advisor = new jallaLix.ExpertAdvisor("EA", "", "", "", "a > b <buy textlocals.sell text>");

            Assert.Equal("a > b buy text", advisor.ParseMessage(jallaLix.ExpertAdvisor.BuyOrSell.Buy));
            Assert.Equal("a > b sell text", advisor.ParseMessage(jallaLix.ExpertAdvisor.BuyOrSell.Sell));
        }
    }

    /// <summary>A script's text with its parameters' values put in (EditorUtils.GetCurrentScript).</summary>
    public class CurrentScriptTests
    {
        [Fact]
        public void AParameterWithNoValueIsReplacedByNothing()
        {
            var script = new IndicatorScript { Script = "a = close + OFFSET * PERIOD" };
            script.Params.Add(new Param("OFFSET", "Offset", 0, 10, 1, false, null, "", typeof(string)));
            script.Params.Add(new Param("PERIOD", "Period", 1, 100, 1, false, "14", "", typeof(string)));

            Assert.Equal("a = close +  * 14", jallaLix.EditorUtils.GetCurrentScript(script.Script, script));
        }
    }
}
