using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using beeImportExport;
using beeScripts;
using Xunit;

namespace Tests.StepH018i
{
    /// <summary>A file saved as the Exporter saves it is imported by the Importer into the script folders of its types.</summary>
    public class ImporterTests
    {
        private static string[] MakeFolders(string root)
        {
            return new[] { "Functions", "Conditions", "Experts", "Strategies", "Indicators" }
                .Select(name => Directory.CreateDirectory(Path.Combine(root, name)).FullName).ToArray();
        }

        [Fact]
        public void ExportedScriptsAreImportedIntoTheirFoldersBetweenTheTwoEvents()
        {
            string root = Path.Combine(Path.GetTempPath(), "h018i_" + Guid.NewGuid().ToString("N"));
            string[] source = MakeFolders(Path.Combine(root, "export"));
            string[] target = MakeFolders(Path.Combine(root, "to"));
            string exportFile = Path.Combine(root, "scripts.bee");
            try
            {
                ScriptBase.SaveToFile(new IndicatorScript { Script = "a = close", ShortName = "H018I" }, Path.Combine(source[4], "h018i.otd"), "");
                ScriptBase.SaveToFile(new ExpertScript { Script_Buy = "close > open" }, Path.Combine(source[2], "h018i.exp"), "");

                // As Exporter.SaveToFile writes it: the five folders zipped at the archive's root, the zip in a
                // Salvataggio, saved encrypted with the password (the Exporter form itself can't be created here:
                // its image list's stream is a hidden resource).
                ZipFile.CreateFromDirectory(Path.Combine(root, "export"), exportFile, CompressionLevel.Optimal, false);
                beeEncriptor.Encription.SaveToFile(new Salvataggio(File.ReadAllBytes(exportFile)), exportFile, "pw");

                var importer = new Importer("user", target[0], target[1], target[2], target[3], target[4], exportFile);
                var events = "";
                importer.ImportInitiated += (s, e) => events += "initiated;" + Directory.GetFiles(target[4]).Length + ";";
                importer.ImportCompleted += (s, e) => events += "completed";
                importer.Show();
                Assert.Equal(2, importer.Controls.OfType<ListBox>().Single().Items.Count);
                importer.Controls.OfType<Button>().Single().PerformClick();
                importer.Close();

                Assert.Equal("initiated;0;completed", events);
                Assert.Equal(File.ReadAllBytes(Path.Combine(source[4], "h018i.otd")), File.ReadAllBytes(Path.Combine(target[4], "h018i.otd")));
                Assert.Equal(File.ReadAllBytes(Path.Combine(source[2], "h018i.exp")), File.ReadAllBytes(Path.Combine(target[2], "h018i.exp")));
                Assert.Equal("a = close", ScriptBase.LoadFromFile<IndicatorScript>(Path.Combine(target[4], "h018i.otd"), "").Script);
                Assert.Equal(2, Directory.GetFiles(Path.Combine(root, "to"), "*", SearchOption.AllDirectories).Length);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
