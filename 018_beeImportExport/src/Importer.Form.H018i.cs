// The import form the script editor opens (015 frmEditor.7.Import.cs), written from that call: it lists the scripts
// in a file the Exporter saved (Exporter.SaveToFile) and its button writes each one to the folder of its type.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace beeImportExport
{
    public partial class Importer : MetroForm
    {
        private readonly string[] folders;
        private readonly string fileName;
        private readonly ListBox items = new ListBox { Dock = DockStyle.Fill };
        // The button's text is one of the form's texts, which are not in the source.
        private readonly ButtonX importButton = new ButtonX { Dock = DockStyle.Bottom };

        public event EventHandler ImportInitiated;
        public event EventHandler ImportCompleted;

        public Importer(string UserName, string My_FunctionFolder, string My_conditionFolder, string My_expertAdvisorFolder, string My_SignalsFolder, string My_IndicatorFolder, string FileName)
        {
            folders = new[] { My_FunctionFolder, My_conditionFolder, My_expertAdvisorFolder, My_SignalsFolder, My_IndicatorFolder };
            fileName = FileName;
            Controls.Add(items);
            Controls.Add(importButton);
            importButton.Click += ImportScripts;
            using (ZipArchive archive = OpenArchive())
                foreach (ZipArchiveEntry entry in archive.Entries.Where(x => x.Name != ""))
                    items.Items.Add(entry.FullName);
        }

        // The file holds, encrypted, a zip whose top folders are named like the five script folders they came from.
        private ZipArchive OpenArchive()
        {
            return new ZipArchive(new MemoryStream(((Salvataggio)beeEncriptor.Encription.LoadFromFile(fileName))._ZipArchive));
        }

        private void ImportScripts(object sender, EventArgs e)
        {
            ImportInitiated?.Invoke(this, EventArgs.Empty);
            try
            {
                using (ZipArchive archive = OpenArchive())
                    foreach (ZipArchiveEntry entry in archive.Entries.Where(x => x.Name != ""))
                    {
                        string[] path = entry.FullName.Split('/', '\\');
                        string target = Path.Combine(folders.First(f => new DirectoryInfo(f).Name == path[0]), Path.Combine(path.Skip(1).ToArray()));
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                ImportCompleted?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
