using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using beeImportExport;
using Xunit;

namespace Tests.ExportArchive
{
    public class ExportArchiveTests
    {
        [Fact]
        public void AnExportedArchiveComesBackWholeWithItsPassword()
        {
            string dir = Path.Combine(Path.GetTempPath(), "d018_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "ufn"));
            try
            {
                File.WriteAllText(Path.Combine(dir, "ufn", "double.ufn"), "close * 2");
                string zip = dir + ".zip";
                ZipFile.CreateFromDirectory(dir, zip, CompressionLevel.Optimal, false);
                var archive = new Salvataggio(File.ReadAllBytes(zip));

                // The archive object the exporter encrypts keeps its zip bytes through serialization.
                var stream = new MemoryStream();
                new BinaryFormatter().Serialize(stream, archive);
                stream.Position = 0;
                var back = (Salvataggio)new BinaryFormatter().Deserialize(stream);
                using (var entries = new ZipArchive(new MemoryStream(back._ZipArchive)))
                    Assert.Equal("ufn/double.ufn", Assert.Single(entries.Entries).FullName);

                // The saved file carries the password the import asks for.
                beeEncriptor.Encription.SaveToFile(archive, zip, "pw");
                Assert.Equal("pw", Importer.GetFileUserPassword(zip));
                File.Delete(zip);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AFileThatIsNoExportIsRefused()
        {
            string file = Path.Combine(Path.GetTempPath(), "d018_" + Guid.NewGuid().ToString("N") + ".bee");
            File.WriteAllText(file, "not an export");
            try
            {
                Assert.ThrowsAny<SerializationException>(() => Importer.GetFileUserPassword(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
