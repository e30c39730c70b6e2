/*
 * Packs the files checked in the five top-level branches of TreeList into one password-protected
 * archive. SaveToFile rebuilds a temporary folder, then calls ExportNode once per branch to copy
 * that branch's checked files under a subfolder named after the branch's source folder. It then
 * zips that folder to ExportValue6 and hands the zip's bytes to Encription.SaveToFile with the
 * password. ProgressEx writes "value, separator, ExportCount" into ControlForm as progress, and
 * ExportCompleted is raised when saving ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using Nevron.UI.WinForm.Controls;
using beeEncriptor;

namespace beeImportExport
{
    public partial class Exporter
    {
        /// <summary>
        /// Unless askPassword is set, the password is the value returned by Importer.ႠႳ. Cancelling
        /// the password dialog re-enables the form and returns before the try block, so
        /// ExportCompleted is not raised in that case.
        /// </summary>
        private void SaveToFile(bool askPassword)
        {
            SetEnabled(false);
            string password = Importer.ႠႳ(8, 74295747, 'Ð');
            if (askPassword)
            {
                beeUI.frmScriptPassword frmScriptPassword = new beeUI.frmScriptPassword();
                if (frmScriptPassword.ShowDialog() != DialogResult.OK)
                {
                    SetEnabled(true);
                    return;
                }
                password = frmScriptPassword.txtPassword.Text;
            }

            ControlForm.Visible = true;
            try
            {
                // Any work folder left from an earlier run is deleted first, so the archive holds
                // only the files copied in this run.
                string workPath = Path.Combine(My.MyApplication.GetTempPath('õ', 213), Importer.ႠႳ(2, 74297018, '{'));
                if (Directory.Exists(workPath))
                    new DirectoryInfo(workPath).Delete(true);
                FileSystem.CreateDirectory(workPath);

                DirectoryInfo fi1 = new DirectoryInfo(ExportValue2);
                DirectoryInfo fi2 = new DirectoryInfo(ႳႥ._AlertsPath);
                DirectoryInfo fi3 = new DirectoryInfo(ExportValue3);
                DirectoryInfo fi4 = new DirectoryInfo(ExportValue4);
                DirectoryInfo fi5 = new DirectoryInfo(ExportValue5);

                string path1 = Path.Combine(workPath, fi1.Name);
                string path2 = Path.Combine(workPath, fi2.Name);
                string path3 = Path.Combine(workPath, fi3.Name);
                string path4 = Path.Combine(workPath, fi4.Name);
                string path5 = Path.Combine(workPath, fi5.Name);

                FileSystem.CreateDirectory(path1);
                FileSystem.CreateDirectory(path2);
                FileSystem.CreateDirectory(path3);
                FileSystem.CreateDirectory(path4);
                FileSystem.CreateDirectory(path5);

                DirectoryInfo dest1 = new DirectoryInfo(path1);
                DirectoryInfo dest2 = new DirectoryInfo(path2);
                DirectoryInfo dest3 = new DirectoryInfo(path3);
                DirectoryInfo dest4 = new DirectoryInfo(path4);
                DirectoryInfo dest5 = new DirectoryInfo(path5);

                // Tree node i is paired with the i-th source folder. Each branch is copied into
                // the work-folder subfolder named after the last segment of that source folder.
                ExportNode((NTreeListNode)TreeList.Nodes[0], dest1, ExportValue2);
                ExportNode((NTreeListNode)TreeList.Nodes[1], dest2, ႳႥ._AlertsPath);
                ExportNode((NTreeListNode)TreeList.Nodes[2], dest3, ExportValue3);
                ExportNode((NTreeListNode)TreeList.Nodes[3], dest4, ExportValue4);
                ExportNode((NTreeListNode)TreeList.Nodes[4], dest5, ExportValue5);

                var name = Path.GetRandomFileName();

                string zipped = Path.Combine(SpecialDirectories.Desktop, name);
                zipped = ExportValue6;

                // From here on progress is shown out of 100, replacing the per-file count that
                // ExportNode set.
                ExportCount = 100;
                ProgressEx(0);
                Application.DoEvents();
                if (System.IO.File.Exists(zipped))
                    System.IO.File.Delete(zipped);

                // With includeBaseDirectory false, entries start at the five subfolder names
                // rather than at the work folder itself.
                ZipFile.CreateFromDirectory(workPath, zipped, CompressionLevel.Optimal, false);
                ProgressEx(25);
                Application.DoEvents();
                byte[] zippedBytes = FileSystem.ReadAllBytes(zipped);
                ProgressEx(50);
                // The whole zip is read into memory, wrapped in a Salvataggio and passed with the
                // password to Encription.SaveToFile, which is given the same path as the zip.
                Encription.SaveToFile(new Salvataggio(zippedBytes), zipped, password);
                ProgressEx(75);
                Application.DoEvents();
                if (System.IO.File.Exists(zipped))
                {
                    if (CheckExploreExporter.Checked)
                    {
                        var fi = new FileInfo(zipped);
                        Process.Start(fi.DirectoryName);
                    }
                }

                ProgressEx(100);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Importer.ႠႳ(5, 74296982, 'L'));
            }
            finally
            {
                // These steps run on success and on any exception. The progress form is hidden,
                // the controls are re-enabled and ExportCompleted is raised.
                ControlForm.Visible = false;
                SetEnabled(true);
                // The handler is read into a local first, so an unsubscribe between the null check
                // and the call cannot leave a null delegate to invoke.
                var ev = ႠႠ;
                if (ev is object)
                {
                    ev.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// For example, while the third of four files is copied, ExportCount is 3 and the text
        /// shows 2 with 3 after the separator.
        /// </summary>
        private void ProgressEx(int value)
        {
            ControlForm.Text = value.ToString() + Importer.ႠႳ(5, 74295738, '¥') + ExportCount.ToString();
        }

        public event ExportCompletedEventHandler ExportCompleted
        {
            // This is a lock-free subscribe. The new delegate replaces ႠႠ only if ႠႠ still holds
            // the one that was read. If another thread changed it in between, the loop retries
            // with the newer value.
            add
            {
                var handler = ႠႠ;
                ExportCompletedEventHandler eventHandler;
                do
                {
                    eventHandler = handler;
                    var t = (ExportCompletedEventHandler)Delegate.Combine(eventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref ႠႠ, t, eventHandler);
                }
                while (!(handler == eventHandler));
            }

            remove
            {
                var handler = ႠႠ;
                ExportCompletedEventHandler eventHandler;
                do
                {
                    eventHandler = handler;
                    var t = (ExportCompletedEventHandler)Delegate.Remove(eventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref ႠႠ, t, eventHandler);
                }
                while (!(handler == eventHandler));
            }
        }

        /// <summary>
        /// Only direct children of node are scanned. A child is exported only if it is visible,
        /// checked and tagged with a FileInfo.
        /// </summary>
        private void ExportNode(NTreeListNode node, DirectoryInfo destination, string baseSource)
        {
            var checkNodes = new List<NTreeListNode>();
            foreach (NTreeListNode node1 in node.Nodes)
            {
                if (!node1.Visible)
                    continue;

                if (node1.CheckState != ItemCheckState.Checked)
                    continue;

                if (node1.Tag is null)
                    continue;

                if (!(node1.Tag is FileInfo))
                    continue;

                checkNodes.Add(node1);
            }

            int count = checkNodes.Count;
            int index = -1;
            // ExportCount is set to the last index, so progress runs from 0 to count-1. With no
            // matching files it returns at once and copies nothing.
            ExportCount = count - 1;
            if (count < 1)
                return;

            foreach (var n in checkNodes)
            {
                index += 1;
                ProgressEx(index);
                var n1 = (FileInfo)n.Tag;
                try
                {
                    var imgSplit = new List<string>();
                    string current = n1.DirectoryName;
                    // The directory names between the file and baseSource are collected by walking
                    // up until the path equals baseSource, using an exact, case-sensitive match.
                    // For baseSource C:\A and file C:\A\x\y\f.txt, imgSplit becomes [y, x].
                    while (Operators.CompareString(current, baseSource, false) != 0)
                    {
                        imgSplit.Add(Path.GetFileName(current));
                        current = Path.GetDirectoryName(current);
                    }

                    string destimg = destination.FullName;
                    // The names are taken back off in reverse order, giving destination\x\y for
                    // the example above.
                    while (imgSplit.Count > 0)
                    {
                        destimg = Path.Combine(destimg, imgSplit[imgSplit.Count - 1]);
                        imgSplit.RemoveAt(imgSplit.Count - 1);
                    }

                    System.IO.Directory.CreateDirectory(destimg);
                    destimg = Path.Combine(destimg, n1.Name);

                    FileSystem.CopyFile(n1.FullName, destimg);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Importer.ႠႳ(1, 74296679, 'Ç'));
                }

                Application.DoEvents();
            }
        }

        /// <summary>
        /// Each change to the search text re-filters the tree at once.
        /// </summary>
        private void txtSearchForm_TextChanged(object sender, EventArgs e)
        {
            FilterBySeach(SearchForm.Text);
        }
    }
}
