using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using beeScripts;
using DevComponents.DotNetBar.Metro;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Nevron.UI.WinForm.Controls;

namespace beeImportExport;

public partial class Exporter : MetroForm
{
    private void AddFilesTreeNode<T>(NTreeListNode parentNode, string folder) where T : ScriptBase
    {
        try
        {
            List<Tuple<FileInfo, bool>> list = GetScriptsFileList<T>(folder).OrderBy(item => item.Item1.Name).ToList();
            foreach (Tuple<FileInfo, bool> item in list)
            {
                try
                {
                    NTreeListNode nTreeListNode = new NTreeListNode();
                    FileInfo fileInfo = item.Item1;
                    nTreeListNode.Tag = fileInfo;
                    parentNode.Nodes.Add(nTreeListNode);
                    NTreeListNodeImageSubItem imageSubItem = new NTreeListNodeImageSubItem();
                    imageSubItem.Column = ႠႤႠ().Columns[1];
                    NTreeListNodeStringSubItem stringSubItem = new NTreeListNodeStringSubItem(My.MyApplication.ႠႰ<string>(My.MyApplication.GetName<FileInfo>(item.Item1, 958, 934), 'ɧ', 623));
                    stringSubItem.Column = ႠႤႠ().Columns[2];
                    nTreeListNode.SubItems.Add(imageSubItem);
                    nTreeListNode.SubItems.Add(stringSubItem);
                    Bitmap bitmap = new Bitmap(imageSubItem.Column.Width, 8);
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        object stateColor = Interaction.IIf(item.Item2, My.Resources.Icone.Ⴈ(55, 88), My.Resources.Icone.Ⴈ(671, 751));
                        Color color = stateColor != null ? (Color)stateColor : default(Color);
                        using (Brush brush = new SolidBrush(color))
                        {
                            graphics.FillRectangle(brush, new Rectangle(0, 0, imageSubItem.Column.Width, 8));
                        }
                    }
                    imageSubItem.Image = bitmap;
                    nTreeListNode.CheckStyle = ItemCheckStyle.CheckBox;
                }
                catch (Exception val)
                {
                    ProjectData.SetProjectError(val);
                    Exception ex = val;
                    MessageBox.Show(ex.Message, "Exporter.RaiseEvent_ExportCompleted");
                    ProjectData.ClearProjectError();
                }
            }
        }
        catch (Exception val)
        {
            ProjectData.SetProjectError(val);
            Exception ex = val;
            MessageBox.Show(ex.Message, "Exporter.AddFilesTreeNode");
            ProjectData.ClearProjectError();
        }
    }

    private List<Tuple<FileInfo, bool>> GetScriptsFileList<T>(string folder) where T : ScriptBase
    {
        List<Tuple<FileInfo, bool>> list = new List<Tuple<FileInfo, bool>>();
        try
        {
            ReadOnlyCollection<string> files = Microsoft.VisualBasic.FileIO.FileSystem.GetFiles(folder, Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories);
            ExportCount = files.Count;
            int num = 0;
            foreach (string file in files)
            {
                num = checked(num + 1);
                ႠႨႥ(num);
                bool flag = true;
                FileInfo fileInfo = null;
                try
                {
                    try
                    {
                        fileInfo = new FileInfo(file);
                        ScriptBase.LoadFromFile<T>(file, "");
                    }
                    catch (Exception val)
                    {
                        ProjectData.SetProjectError(val);
                        flag = false;
                        ProjectData.ClearProjectError();
                    }
                }
                finally
                {
                    list.Add(new Tuple<FileInfo, bool>(fileInfo, flag));
                }
                Application.DoEvents();
            }
        }
        catch (Exception val)
        {
            ProjectData.SetProjectError(val);
            Exception ex = val;
            MessageBox.Show(ex.Message, "GetScriptsFileList");
            ProjectData.ClearProjectError();
        }
        return list;
    }

    private List<Tuple<FileInfo, bool>> GetScriptsFileList<T>(string folder, List<string> files) where T : ScriptBase
    {
        ReadOnlyCollection<string> readOnlyCollection = new ReadOnlyCollection<string>(files);
        List<Tuple<FileInfo, bool>> list = new List<Tuple<FileInfo, bool>>();
        ExportCount = readOnlyCollection.Count;
        int num = 0;
        foreach (string file in readOnlyCollection)
        {
            num = checked(num + 1);
            ႠႨႥ(num);
            bool flag = true;
            FileInfo fileInfo = null;
            try
            {
                fileInfo = new FileInfo(file);
                ScriptBase.LoadFromFile<T>(file, "");
            }
            catch (Exception val)
            {
                ProjectData.SetProjectError(val);
                flag = false;
                ProjectData.ClearProjectError();
            }
            finally
            {
                list.Add(new Tuple<FileInfo, bool>(fileInfo, flag));
            }
            Application.DoEvents();
        }
        return list;
    }

    private void EmptyEventHandler(object sender, EventArgs e)
    {
    }

    private void SetControlsEnabled(bool enabled)
    {
        ႠႤႳ().Enabled = enabled;
        ႠႤႰ().Enabled = enabled;
        ႠႤႼ().Enabled = enabled;
        ႠႠႠ().Enabled = enabled;
    }

    private void BrowseFile_Click(object sender, EventArgs e)
    {
        ႠႰ.ႼႰ.ႨႤ<string, FileDialog>(ႠႠႥ(), ExportValue6, 'Ș', 600);
        ႠႰ.ႼႰ.ႨႤ<string, FileDialog>(ႠႠႥ(), Importer.ႠႳ(2, 74297085, '\u0016'), 'Ο', 990);
        ႠႰ.ႼႰ.ႨႤ<string, FileDialog>(ႠႠႥ(), Importer.ႠႳ(1, 74297061, '8'), 'Ͻ', 959);
        ႠႰ.ႼႰ.ႨႤ<string, FileDialog>(ႠႠႥ(), string.Empty, '6', 9);
        ႠႰ.ႼႰ.ႨႤ<string, FileDialog>(ႠႠႥ(), Importer.ႠႳ(3, 74297026, 'r'), 'Ʉ', 519);
        if (ႠႠႥ().ShowDialog() == DialogResult.OK)
        {
            ExportValue6 = ႠႠႥ().FileName;
            ႠႨႳ(false);
        }
    }

    private void BrowseFileInFolder_Click(object sender, EventArgs e)
    {
        ႠႰ.ႼႰ.ႨႤ<string, FileDialog>(ႠႠႥ(), ExportValue6, '͞', 798);
        ႠႰ.ႼႰ.ႨႤ<string, FileDialog>(ႠႠႥ(), Importer.ႠႳ(3, 74297084, 'M'), 'Į', 367);
        ႠႰ.ႼႰ.ႨႤ<string, FileDialog>(ႠႠႥ(), Importer.ႠႳ(6, 74297058, '\u0080'), '̯', 877);
        ႠႰ.ႼႰ.ႨႤ<string, FileDialog>(ႠႠႥ(), string.Empty, 'ù', 198);
        ႠႰ.ႼႰ.ႨႤ<string, FileDialog>(ႠႠႥ(), Importer.ႠႳ(7, 74297030, '7'), '˰', 691);
        ႠႠႥ().InitialDirectory = ExportValue6;
        if (ႠႠႥ().ShowDialog() == DialogResult.OK)
        {
            ExportValue6 = ႠႠႥ().FileName;
            ႠႨႳ(true);
        }
    }
}
