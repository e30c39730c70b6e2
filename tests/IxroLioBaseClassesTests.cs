using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.UI;
using Xunit;

namespace Tests.IxroLioBaseClasses
{
    // 060_IxroLio: the parts that build before 027's core (Global, WorkflowSerializable and its stream support).
    public class GlobalFoldersTests
    {
        [Fact]
        public void InitMovesTheOldDataFolderAndCreatesTheDataFoldersAndEmptiesTheCloneFolder()
        {
            // calneVo.UserFolders puts the user's folders beside the running assemblies (here under tests/bin).
            string docs = calneVo.UserFolders.Documents;
            string root = Path.Combine(docs, "iWasp");
            string old = Path.Combine(docs, "galdaLio");
            string clone = Path.Combine(calneVo.UserFolders.AppData, "Template");
            if (Directory.Exists(root)) Directory.Delete(root, true);
            Directory.CreateDirectory(Path.Combine(old, "Strategies"));
            File.WriteAllText(Path.Combine(old, "Strategies", "s1.str"), "x");
            Directory.CreateDirectory(clone);
            File.WriteAllText(Path.Combine(clone, "stale.tmp"), "x");

            Global.Init();

            Assert.False(Directory.Exists(old));
            Assert.True(File.Exists(Path.Combine(root, "Strategies", "s1.str")));
            foreach (string sub in new[] { "Layout", "Template", "Export", "Images", "Workspaces", "Portfolios", "Volatility",
                "Skew", "Workflows", "Plugins", "SearchTemplates", "Filters", "Compare" })
                Assert.True(Directory.Exists(Path.Combine(root, sub)), sub);
            Assert.Equal(clone, Global.cloneStrategyFolder);
            Assert.True(Directory.Exists(clone));
            Assert.False(File.Exists(Path.Combine(clone, "stale.tmp")));
        }

        [Fact]
        public void ComparisonColorsFollowTheCanvasBrightness()
        {
            MetroColorGeneratorParameters saved = StyleManager.MetroColorGeneratorParameters;
            try
            {
                StyleManager.MetroColorGeneratorParameters = new MetroColorGeneratorParameters(Color.Black, Color.Orange);
                Color[][] dark = Global.GetComparisonColors();
                Assert.Equal(Color.Magenta, dark[1][0]);
                Assert.Equal(Color.White, dark[1][1]);

                StyleManager.MetroColorGeneratorParameters = new MetroColorGeneratorParameters(Color.White, Color.Orange);
                Assert.NotSame(dark, Global.GetComparisonColors());
            }
            finally
            {
                StyleManager.MetroColorGeneratorParameters = saved;
            }
        }
    }

    public class WorkflowSerializableTests
    {
        // A stand-in workflow object: its bytes are one block (as the engine's objects write them) holding a tag and a value.
        private sealed class Sample : WorkflowSerializable
        {
            private const int Tag = 0x60AB;
            public string Value;

            public override void SaveBinaryWriter(BinaryWriter bw)
            {
                using (var ms = new MemoryStream())
                using (var w = new BinaryWriter(ms))
                {
                    w.Write(Tag);
                    w.Write(Value);
                    w.Flush();
                    calneVo.LoadSave.Write(bw, ms);
                }
            }

            public static WorkflowSerializable Read(MemoryStream ms)
            {
                using (var r = new BinaryReader(ms))
                    return r.ReadInt32() == Tag ? new Sample { Value = r.ReadString() } : null;
            }
        }

        private static int otherReads;

        // Registered first: reads (and closes) its copy and refuses it, as a reader of another kind does.
        private static WorkflowSerializable OtherKind(MemoryStream ms)
        {
            otherReads++;
            using (var r = new BinaryReader(ms)) r.ReadInt64();
            return null;
        }

        [Fact]
        public void AWrittenObjectAndANullReadBackThroughTheRegisteredReaders()
        {
            WorkflowSerializable.AddReaderDelegate(OtherKind);
            WorkflowSerializable.AddReaderDelegate(Sample.Read);
            WorkflowSerializable.AddReaderDelegate(Sample.Read);
            otherReads = 0;

            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            SerializationSupport.Write(bw, new Sample { Value = "alert 1" });
            SerializationSupport.Write(bw, (WorkflowSerializable)null);
            SerializationSupport.Write(bw, new Sample { Value = "alert 2" });
            bw.Flush();
            ms.Position = 0;

            var br = new BinaryReader(ms);
            var first = Assert.IsType<Sample>(SerializationSupport.ReadWorkflowSerializable(br));
            Assert.Null(SerializationSupport.ReadWorkflowSerializable(br));
            var second = Assert.IsType<Sample>(SerializationSupport.ReadWorkflowSerializable(br));
            Assert.Equal("alert 1", first.Value);
            Assert.Equal("alert 2", second.Value);
            Assert.Equal(2, otherReads);
            Assert.Equal(ms.Length, ms.Position);
        }
    }

    public class AbstractPartControlTests
    {
        private sealed class Part : AbstractPartControl
        {
            public int FullDraws, FastDraws;
            protected override void INT_FullRedraw() { FullDraws++; }
            protected override void INT_Redraw() { FastDraws++; }
        }

        [Fact]
        public void AShownPartRedrawsFullyFirstThenFastAndADisposedPartDrawsNothing()
        {
            using (var form = new Form())
            {
                var part = new Part();
                form.Controls.Add(part);
                form.Show();
                int fullEvents = 0;
                part.AfterFullRedraw += (s, e) => fullEvents++;

                part.FastRedraw();   // a full redraw is pending at the start
                part.FastRedraw();
                Assert.Equal(1, part.FullDraws);
                Assert.Equal(1, part.FastDraws);
                Assert.Equal(1, fullEvents);

                part.Dispose();
                part.FullRedraw();
                Assert.Equal(1, part.FullDraws);
            }
        }
    }
}
