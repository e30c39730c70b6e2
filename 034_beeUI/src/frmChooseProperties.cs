/*
 * Dialog that lets the user pick and order a subset of items by moving them between an available
 * list and a selected list; each item is an object paired with a display string. The constructor
 * fills the selected list in the given order, and fills the available list with the remaining
 * items sorted by text. Add, remove, double-click and selection changes all end in UpdateButtons,
 * which keeps the arrow buttons' enabled state in step with both lists. OK copies the selected
 * list, in its shown order, into result, sets DialogResult to OK, raises OnDialogSubmit and
 * closes. Default does the same with Retry and leaves result untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace beeUI
{
    public partial class frmChooseProperties : MetroForm
    {
        /// <summary>
        /// Filled only by OK, as (Tag, Text) pairs in the selected list's display order. That is
        /// the same shape the constructor takes, so it can be passed back in as the selected
        /// argument.
        /// </summary>
        public List<Tuple<object, string>> result = new List<Tuple<object, string>>();

        private IContainer components;
        private beeTableLayoutPanel tableLayoutPanel;
        private ButtonX btnAdd;
        private ButtonX btnAddAll;
        private ButtonX btnRemove;
        private ButtonX btnRemoveAll;
        private ButtonX btnMoveUp;
        private ButtonX btnMoveDown;
        private ButtonX btnOK;
        private ButtonX btnDefault;
        private PanelEx panelButtons;
        private GroupPanel groupPanelAvailable;
        private GroupPanel groupPanelSelected;
        private ColumnHeader columnHeader;
        private ListView lstSelected;
        private ListView lstAvailable;

        /// <summary>
        /// Raised by OK and Default after DialogResult is set and before Close, so handlers can
        /// read DialogResult to tell the two apart. Cancel does not raise it.
        /// </summary>
        public event EventHandler<EventArgs> OnDialogSubmit;

        /// <summary>
        /// Whether the Default button can be used; reads and writes the button's Enabled state
        /// directly.
        /// </summary>
        public bool HasDefault
        {
            get
            {
                return btnDefault.Enabled;
            }

            set
            {
                btnDefault.Enabled = value;
            }
        }

        public frmChooseProperties(List<Tuple<object, string>> selected, List<Tuple<object, string>> available)
        {
            InitializeComponent();

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }

            foreach (object sender in selected)
            {
                // Each selected pair becomes an item showing Item2, with Item1 kept in Tag so OK
                // can hand the object back.
                ListViewItem item = new ListViewItem(((Tuple<object, string>)sender).Item2);
                item.Tag = ((Tuple<object, string>)sender).Item1;
                lstSelected.Items.Add(item);
            }

            foreach (Tuple<object, string> availableItem in available.OrderBy(x => x.Item2).ToList())
            {
                // Items are matched by the ToString form of Item1, not by reference, so an
                // available entry whose key prints the same as a selected one is left out. Item1
                // must be non-null on both sides here.
                if (selected.FirstOrDefault(x => x.Item1.ToString() == availableItem.Item1.ToString()) == null)
                {
                    ListViewItem item = new ListViewItem(availableItem.Item2);
                    item.Tag = availableItem.Item1;
                    lstAvailable.Items.Add(item);
                }
            }

            // A red channel above 127 counts as a light canvas and gets the dark arrow images. For
            // example, R = 240 picks the dark set and R = 30 picks the light set.
            if (StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127)
            {
                btnAdd.Image = Properties.Resources.arrow_right_dark;
                btnAddAll.Image = Properties.Resources.arrow_double_right_dark;
                btnRemove.Image = Properties.Resources.arrow_left_dark;
                btnRemoveAll.Image = Properties.Resources.arrow_double_left_dark;
                btnMoveUp.Image = Properties.Resources.arrow_up_dark;
                btnMoveDown.Image = Properties.Resources.arrow_down_dark;
            }
            else
            {
                btnAdd.Image = Properties.Resources.arrow_right_light;
                btnAddAll.Image = Properties.Resources.arrow_double_right_light;
                btnRemove.Image = Properties.Resources.arrow_left_light;
                btnRemoveAll.Image = Properties.Resources.arrow_double_left_light;
                btnMoveUp.Image = Properties.Resources.arrow_up_light;
                btnMoveDown.Image = Properties.Resources.arrow_down_light;
            }

            // Captions are cleared so these buttons show only their icons.
            btnAdd.Text = string.Empty;
            btnAddAll.Text = string.Empty;
            btnRemove.Text = string.Empty;
            btnRemoveAll.Text = string.Empty;
            btnMoveUp.Text = string.Empty;
            btnMoveDown.Text = string.Empty;
            groupPanelAvailable.BackColor = Color.Transparent;
            groupPanelSelected.BackColor = Color.Transparent;

            UpdateButtons();
        }

        /// <summary>
        /// Remove and Add need a selection in their source list, while the All buttons only need
        /// the source list to be non-empty. The move buttons look only at the first selected index:
        /// with 3 items, index 0 disables Up and index 2 disables Down.
        /// </summary>
        private void UpdateButtons()
        {
            btnRemove.Enabled = lstSelected.Items.Count > 0 && lstSelected.SelectedItems.Count > 0;
            btnAdd.Enabled = lstAvailable.Items.Count > 0 && lstAvailable.SelectedItems.Count > 0;
            btnRemoveAll.Enabled = lstSelected.Items.Count > 0;
            btnAddAll.Enabled = lstAvailable.Items.Count > 0;
            btnMoveUp.Enabled = lstSelected.SelectedIndices != null && lstSelected.SelectedIndices.Count > 0 && lstSelected.SelectedIndices[0] > 0;
            btnMoveDown.Enabled = lstSelected.SelectedIndices != null && lstSelected.SelectedIndices.Count > 0 && !(lstSelected.SelectedIndices[0] == lstSelected.Items.Count - 1);
        }

        private void lstSelected_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void lstAvailable_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Moves only the first selected item, appending it to the end of the selected list.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (lstAvailable.SelectedItems.Count < 1)
            {
                return;
            }

            object selectedItem = lstAvailable.SelectedItems[0];
            // A ListViewItem can belong to only one ListView at a time, so it is removed before it
            // is added to the other list.
            lstAvailable.Items.Remove(selectedItem as ListViewItem);
            lstSelected.Items.Add(selectedItem as ListViewItem);

            (selectedItem as ListViewItem).Selected = true;
            (selectedItem as ListViewItem).EnsureVisible();
            // Focus goes back to the source list so the user can keep adding from it.
            lstAvailable.Focus();
            UpdateButtons();
        }

        /// <summary>
        /// Mirror of btnAdd_Click: moves the first selected item to the end of the available list,
        /// which then no longer follows the sorted order.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lstSelected.SelectedItems.Count < 1)
            {
                return;
            }

            object selectedItem = lstSelected.SelectedItems[0];
            lstSelected.Items.Remove(selectedItem as ListViewItem);
            lstAvailable.Items.Add((ListViewItem)selectedItem);

            (selectedItem as ListViewItem).Selected = true;
            (selectedItem as ListViewItem).EnsureVisible();
            lstSelected.Focus();
            UpdateButtons();
        }

        /// <summary>
        /// BeginUpdate on both lists stops them redrawing once per item while the loop runs.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            lstAvailable.BeginUpdate();
            lstSelected.BeginUpdate();

            // Index 0 is always taken because each removal shifts the rest down. Original order is
            // kept, and the items are appended after those already selected.
            while (lstAvailable.Items.Count > 0)
            {
                ListViewItem selectedItem = lstAvailable.Items[0];
                lstAvailable.Items.Remove(selectedItem);
                lstSelected.Items.Add(selectedItem);
            }

            lstAvailable.EndUpdate();
            lstSelected.EndUpdate();

            lstSelected.Focus();
            UpdateButtons();
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            lstAvailable.BeginUpdate();
            lstSelected.BeginUpdate();

            while (lstSelected.Items.Count > 0)
            {
                ListViewItem selectedItem = lstSelected.Items[0];
                lstSelected.Items.Remove(selectedItem);
                lstAvailable.Items.Add(selectedItem);
            }

            lstAvailable.EndUpdate();
            lstSelected.EndUpdate();

            lstAvailable.Focus();
            UpdateButtons();
        }

        /// <summary>
        /// The item is removed and reinserted one place higher. With the selection at index 2, the
        /// item is removed and then inserted at index 1.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (lstSelected.SelectedIndices == null || lstSelected.SelectedIndices.Count < 1)
            {
                return;
            }

            ListViewItem selectedItem = lstSelected.SelectedItems[0];
            if (selectedItem == null)
            {
                return;
            }

            // The index is read before the removal, because the item has no index once it is out
            // of the list.
            var index = lstSelected.SelectedIndices[0];

            lstSelected.Items.Remove(selectedItem);
            lstSelected.Items.Insert(index - 1, selectedItem);

            // Reselecting the item after reinsertion keeps it as the target for repeated clicks.
            selectedItem.Selected = true;
            selectedItem.EnsureVisible();
            lstSelected.Focus();
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (lstSelected.SelectedIndices == null || lstSelected.SelectedIndices.Count < 1)
            {
                return;
            }

            ListViewItem selectedItem = lstSelected.SelectedItems[0];
            if (selectedItem == null)
            {
                return;
            }

            // Read before removal. Index 1 in a list of 4 is reinserted at 2, and the Down button
            // is disabled for the last index.
            var index = lstSelected.SelectedIndices[0];

            lstSelected.Items.Remove(selectedItem);
            lstSelected.Items.Insert(index + 1, selectedItem);

            selectedItem.Selected = true;
            selectedItem.EnsureVisible();
            lstSelected.Focus();
        }

        private void lstSelected_DoubleClick(object sender, EventArgs e)
        {
            // Both click handlers ignore their arguments, so passing null is enough.
            btnRemove_Click(null, null);
        }

        private void lstAvailable_DoubleClick(object sender, EventArgs e)
        {
            btnAdd_Click(null, null);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With an empty selected list, the dialog stays open and only shows a message.
            if (lstSelected.Items.Count > 0)
            {
                // The list is cleared first, so it holds only the current selection even if OK is
                // reached again.
                result.Clear();

                for (int i = 0; i < lstSelected.Items.Count; i++)
                {
                    object selectedItem = lstSelected.Items[i];
                    if ((ListViewItem)selectedItem == null)
                    {
                        continue;
                    }

                    result.Add(new Tuple<object, string>(
                       ((ListViewItem)selectedItem).Tag,
                        ((ListViewItem)selectedItem).Text
                    ));
                }

                // Set before the event fires so subscribers see OK.
                DialogResult = DialogResult.OK;

                if (OnDialogSubmit != null)
                {
                    OnDialogSubmit(this, EventArgs.Empty);
                }

                Close();
            }
            else
            {
                beeDialogs.ShowTaskMessage(Resources.beeUI.ChoosePropertiesNoSelectionCaption, Resources.beeUI.ChoosePropertiesNoSelectionText, true, null);
            }
        }

        /// <summary>
        /// Closes without touching result or raising OnDialogSubmit.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Retry marks a request for defaults; result keeps whatever it held before.
            DialogResult = DialogResult.Retry;

            if (OnDialogSubmit != null)
            {
                OnDialogSubmit(this, EventArgs.Empty);
            }

            Close();
        }

        private void lstAvailable_Resize(object sender, EventArgs e)
        {
            // The single column fills the client width minus room for a vertical scroll bar and 4
            // pixels. A 300-pixel client with a 17-pixel scroll bar gives a 279-pixel column.
            lstAvailable.Columns[0].Width = lstAvailable.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 4;
        }

        private void lstSelected_Resize(object sender, EventArgs e)
        {
            lstSelected.Columns[0].Width = lstSelected.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 4;
        }

        /// <summary>
        /// Releases the components container, if present, before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
