/*
 * Shows the subfolders of one per-user folder as a checkable list and deletes the checked ones.
 * The constructor fills the list with bare folder names. Delete_Click rebuilds the parent path,
 * joins each checked name back onto it, removes that folder with its contents, and then closes the
 * form.
 */
namespace ComboEditing
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;
    using SymbolManager2.Properties;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    internal sealed partial class FileBrowserForm : MetroForm
    {
        private ButtonX deleteButton;
        private ButtonX closeButton;
        private ListViewEx listView;
        private ColumnHeader columnHeader;
        private PurchaseOrderControl.FormControls formControls = new PurchaseOrderControl.FormControls();

        public FileBrowserForm()
        {
            this.InitializeComponent();
            // The icon is applied only if the file exists, so a missing file leaves the default
            // form icon.
            string iconPath = AppDomain.CurrentDomain.BaseDirectory + Resources.DecodeString(2042843754, null, 2) + FormText.DecodeString(7, 1083013945, 19);
            if (File.Exists(iconPath))
            {
                base.Icon = new Icon(iconPath);
            }
            // CreateDirectory does nothing when the folder already exists, and it lets
            // GetDirectories below succeed on first use, which then yields an empty list.
            object path = Path.Combine(SymbolSettingsForm2.GetUserFolder('ι', 908), ColumnMappingWizard.DecodeString(4, null, 1188766250));
            Directory.CreateDirectory((string) path);
            object obj4 = Directory.GetDirectories((string) path);
            // Only the last path segment is stored, so each item's text is a bare subfolder name
            // that Delete_Click later recombines with the parent folder.
            for (int i = 0; i < ((string[]) obj4).Length; i++)
            {
                object obj3 = Path.GetFileName(((string[]) obj4)[i]);
                this.listView.Items.Add((string) obj3);
            }
        }

        private void FileBrowserForm_Load(object sender, EventArgs e)
        {
            SymbolSettingsForm2.SetMainFormInstance<Form>(this, 635, 546);
        }

        private void SelectAll_Click(object sender, EventArgs e)
        {
            foreach (object obj2 in this.listView.Items)
            {
                // The type test skips any entry that is not a ListViewItem.
                if (obj2 is ListViewItem)
                {
                    ((ListViewItem) obj2).Checked = true;
                }
            }
        }

        private void ListView_Resize(object sender, EventArgs e)
        {
            ColumnHeader header = this.listView.Columns[0];
            Size size = this.listView.Size;
            // This keeps the single column inside the visible area. For example, a 300-pixel list
            // with a 17-pixel scroll bar gives a column 279 pixels wide.
            header.Width = size.Width - SystemInformation.VerticalScrollBarWidth - 4;
        }

        private void SelectNone_Click(object sender, EventArgs e)
        {
            foreach (object obj2 in this.listView.Items)
            {
                if (obj2 is ListViewItem)
                {
                    ((ListViewItem) obj2).Checked = false;
                }
            }
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            // The refresh and DoEvents paint the wait cursor before the deletions, which can be
            // slow.
            Application.UseWaitCursor = true;
            this.Refresh();
            Application.DoEvents();
            // The first exception ends the loop silently, so any checked folders after the failing
            // one are left in place.
            try
            {
                string folder = Path.Combine(SymbolSettingsForm2.GetUserFolder('ȧ', 530), ColumnMappingWizard.DecodeString(4, null, 1188766250));
                Directory.CreateDirectory(folder);
                foreach (object obj2 in this.listView.Items)
                {
                    if (obj2 is ListViewItem && ((ListViewItem) obj2).Checked)
                    {
                        // Passing true deletes the folder recursively, including all files and
                        // subfolders.
                        Directory.Delete(Path.Combine(folder, ((ListViewItem) obj2).Text), true);
                    }
                }
            }
            catch
            {
            }
            // These lines run whether or not the loop finished, so the cursor is always reset and
            // the form always closes.
            Application.UseWaitCursor = false;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.formControls.Components != null)
            {
                this.formControls.Components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
