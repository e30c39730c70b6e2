/*
 * Fills the exporter's resource tree with script files, grouped under five checkable root nodes
 * for UfnScript, AlertScript, ExpertScript, StrategyScript and IndicatorScript files.
 * LoadScripts() builds each root, sets ExportValue1, and hands the root and a folder path to
 * AddFilesTreeNode. The generic LoadScripts<T> turns a scanned file list into child rows, each
 * with a colored status bar and a text column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using beeScripts;

using Microsoft.VisualBasic;

using Nevron.UI.WinForm.Controls;

namespace beeImportExport {
    public partial class Exporter : DevComponents.DotNetBar.Metro.MetroForm {
        /// <summary>
        /// While the tree is rebuilt, FolderWatcher is shown and commands are disabled. Both are
        /// restored only after all five categories are filled and the roots are unchecked.
        /// </summary>
        public void LoadScripts() {
            TreeListResources.Nodes.Clear();
            FolderWatcher.Visible = true;
            EnableCommands(false);

            // Each root is added to TreeListResources before it is filled, so child nodes attach
            // to a node that is already in the tree. The image index picks its icon from
            // TreeListImageList.
            var uFunctions = new NTreeListNode();
            uFunctions.Image = TreeListImageList.Images[5];
            uFunctions.CheckStyle = ItemCheckStyle.CheckBox;
            uFunctions.Text = "Funzioni Utente";
            TreeListResources.Nodes.Add(uFunctions);
            // ExportValue1 gets a new value just before each category is filled, so each fill call
            // sees the value set for its own category.
            ExportValue1 = Importer.ႠႳ(0, 74295726, '\u0092');
            this.AddFilesTreeNode<UfnScript>(uFunctions, ExportValue2);
            uFunctions.Expand();

            var altri = new NTreeListNode();
            altri.Image = TreeListImageList.Images[3];
            altri.CheckStyle = ItemCheckStyle.CheckBox;
            altri.Text = Importer.ႠႳ(3, 74295697, 'æ');
            TreeListResources.Nodes.Add(altri);
            ExportValue1 = Importer.ႠႳ(3, 74295686, '8');
            // Unlike the other categories, this one takes its folder from ႳႥ._AlertsPath instead
            // of an ExportValue field.
            this.AddFilesTreeNode<AlertScript>(altri, ႳႥ._AlertsPath);
            altri.Expand();

            var experts = new NTreeListNode();
            experts.Image = TreeListImageList.Images[4];
            experts.CheckStyle = ItemCheckStyle.CheckBox;
            experts.Text = "Expert Advisors";
            TreeListResources.Nodes.Add(experts);
            ExportValue1 = Importer.ႠႳ(0, 74295399, 'À');
            this.AddFilesTreeNode<ExpertScript>(experts, ExportValue3);
            experts.Expand();

            var strategie = new NTreeListNode();
            strategie.Image = TreeListImageList.Images[7];
            strategie.CheckStyle = ItemCheckStyle.CheckBox;
            strategie.Text = "Strategie";
            TreeListResources.Nodes.Add(strategie);
            ExportValue1 = Importer.ႠႳ(4, 74295384, 'ò');
            this.AddFilesTreeNode<StrategyScript>(strategie, ExportValue4);
            strategie.Expand();

            var indicatori = new NTreeListNode();
            indicatori.Image = TreeListImageList.Images[6];
            indicatori.CheckStyle = ItemCheckStyle.CheckBox;
            indicatori.Text = Importer.ႠႳ(5, 74295364, '¢');
            TreeListResources.Nodes.Add(indicatori);
            ExportValue1 = Importer.ႠႳ(5, 74295345, 'Ë');
            this.AddFilesTreeNode<IndicatorScript>(indicatori, ExportValue5);
            indicatori.Expand();
            // ExpandAll runs after the per-root Expand calls, so any deeper levels added by the
            // fills are opened as well.
            TreeListResources.ExpandAll();

            FolderWatcher.Visible = false;

            // Only the top-level roots are reset to Unchecked; the loop does not descend into
            // child nodes.
            foreach (NTreeListNode node in TreeListResources.Nodes) {
                node.CheckState = ItemCheckState.Unchecked;
            }

            EnableCommands(true);
        }

        private void LoadScripts<T>(NTreeListNode parentNode, string path, List<string> filters) where T : ScriptBase {
            try
            {
                List<Tuple<FileInfo, bool>> list = GetScriptsFileList<T>(path, filters);

                // The sort key is lowercased with .mqh, .mq5 and .mq4 removed. For example,
                // "Zeta.mq4" sorts as "zeta" and "alpha.MQ5" as "alpha", so alpha comes first
                // whatever the extension or case.
                List<Tuple<FileInfo, bool>>.Enumerator enumerator = list.OrderBy((Tuple<FileInfo, bool> a) => a.Item1.Name.ToLower().Replace(".mqh", "").Replace(".mq5", "").Replace(".mq4", "")).ToList().GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        Tuple<FileInfo, bool> key = enumerator.Current;
                        try
                        {
                            NTreeListNode child = new NTreeListNode();
                            // The FileInfo is kept in Tag so that later code can get the file back
                            // from a checked node.
                            child.Tag = key.Item1;
                            parentNode.Nodes.Add(child);
                            NTreeListNodeImageSubItem subitem = new NTreeListNodeImageSubItem();
                            subitem.Column = TreeListResources.Columns[1];
                            NTreeListNodeStringSubItem subitem2 = new NTreeListNodeStringSubItem(My.MyApplication.ႠႰ<string>(My.MyApplication.GetName<FileInfo>(key.Item1, 6, 30), 'ˍ', 709));
                            subitem2.Column = TreeListResources.Columns[2];
                            child.SubItems.Add(subitem);
                            child.SubItems.Add(subitem2);
                            // The status image is one bar, 8 pixels high and as wide as column 1
                            // when the row is built.
                            Bitmap bitmap = new Bitmap(subitem.Column.Width, 8);
                            using (Graphics graphics = Graphics.FromImage(bitmap))
                            {
                                // Item2 chooses which of the two colors is used. Because IIf is an
                                // ordinary function, both colors are computed before one is
                                // picked.
                                object color = Interaction.IIf(key.Item2, My.Resources.Icone.Ⴈ(761, 662), My.Resources.Icone.Ⴈ(662, 742));
                                // A null color gives default(Color), whose channels are all zero,
                                // so the bar is drawn fully transparent.
                                using (SolidBrush brush = new SolidBrush(color == null ? default(Color) : (Color)color))
                                {
                                    graphics.FillRectangle(brush, new Rectangle(0, 0, subitem.Column.Width, 8));
                                }
                            }
                            subitem.Image = bitmap;
                            child.CheckStyle = ItemCheckStyle.CheckBox;
                        }
                        catch (Exception ex)
                        {
                            // A failure on one file shows its message and the loop moves on to the
                            // next file, so the remaining files still get rows.
                            Exception attention_mysqlException = ex;
                            MessageBox.Show(attention_mysqlException.Message, "Si è verificato un Errore");
                        }
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            catch (Exception ex2)
            {
                // If building or sorting the list fails, the message is shown and the parent node
                // is left without any new children.
                Exception attention_mysqlException2 = ex2;
                MessageBox.Show(attention_mysqlException2.Message, "Si è verificato un Errore");
            }
        }
    }
}
