using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace beeUI
{
    public partial class frmChooseProperties
    {
        /// <summary>
        /// The available list on the left, add/remove buttons, the selected list and its up/down
        /// buttons on the right, and Default, OK and Cancel below.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel = new beeTableLayoutPanel();
            groupPanelAvailable = new GroupPanel();
            groupPanelSelected = new GroupPanel();
            lstAvailable = new ListView();
            lstSelected = new ListView();
            columnHeader = new ColumnHeader();
            panelButtons = new PanelEx();
            btnAdd = new ButtonX();
            btnAddAll = new ButtonX();
            btnRemove = new ButtonX();
            btnRemoveAll = new ButtonX();
            btnMoveUp = new ButtonX();
            btnMoveDown = new ButtonX();
            btnOK = new ButtonX();
            btnDefault = new ButtonX();
            ButtonX btnCancel = new ButtonX();
            var listButtons = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, Dock = DockStyle.Fill };
            var orderButtons = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, Dock = DockStyle.Fill };
            SuspendLayout();

            foreach (var list in new[] { lstAvailable, lstSelected })
            {
                list.Dock = DockStyle.Fill;
                list.View = View.Details;
                list.HeaderStyle = ColumnHeaderStyle.None;
                list.FullRowSelect = true;
                list.HideSelection = false;
            }
            lstAvailable.Columns.Add(new ColumnHeader());
            lstSelected.Columns.Add(columnHeader);
            lstAvailable.SelectedIndexChanged += lstAvailable_SelectedIndexChanged;
            lstAvailable.DoubleClick += lstAvailable_DoubleClick;
            lstAvailable.Resize += lstAvailable_Resize;
            lstSelected.SelectedIndexChanged += lstSelected_SelectedIndexChanged;
            lstSelected.DoubleClick += lstSelected_DoubleClick;
            lstSelected.Resize += lstSelected_Resize;
            groupPanelAvailable.Dock = DockStyle.Fill;
            groupPanelAvailable.Controls.Add(lstAvailable);
            groupPanelSelected.Dock = DockStyle.Fill;
            groupPanelSelected.Controls.Add(lstSelected);

            foreach (var button in new[] { btnAdd, btnAddAll, btnRemove, btnRemoveAll, btnMoveUp, btnMoveDown })
            {
                button.Size = new Size(30, 30);
                button.Style = eDotNetBarStyle.StyleManagerControlled;
            }
            btnAdd.Click += btnAdd_Click;
            btnAddAll.Click += btnAddAll_Click;
            btnRemove.Click += btnRemove_Click;
            btnRemoveAll.Click += btnRemoveAll_Click;
            btnMoveUp.Click += btnMoveUp_Click;
            btnMoveDown.Click += btnMoveDown_Click;
            listButtons.Controls.AddRange(new Control[] { btnAdd, btnAddAll, btnRemove, btnRemoveAll });
            orderButtons.Controls.AddRange(new Control[] { btnMoveUp, btnMoveDown });

            btnOK.Text = "OK";
            btnCancel.Text = "Cancel";
            btnDefault.Text = "Default";
            foreach (var button in new[] { btnOK, btnCancel, btnDefault })
            {
                button.Size = new Size(90, 26);
                button.Style = eDotNetBarStyle.StyleManagerControlled;
            }
            btnDefault.Location = new Point(6, 7);
            btnOK.Anchor = btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Location = new Point(430, 7);
            btnCancel.Location = new Point(526, 7);
            btnOK.Click += btnOK_Click;
            btnCancel.Click += btnCancel_Click;
            btnDefault.Click += btnDefault_Click;
            panelButtons.Dock = DockStyle.Fill;
            panelButtons.Size = new Size(622, 40);
            panelButtons.Controls.AddRange(new Control[] { btnDefault, btnOK, btnCancel });

            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40f));
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
            tableLayoutPanel.Controls.Add(groupPanelAvailable, 0, 0);
            tableLayoutPanel.Controls.Add(listButtons, 1, 0);
            tableLayoutPanel.Controls.Add(groupPanelSelected, 2, 0);
            tableLayoutPanel.Controls.Add(orderButtons, 3, 0);
            tableLayoutPanel.Controls.Add(panelButtons, 0, 1);
            tableLayoutPanel.SetColumnSpan(panelButtons, 4);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(640, 440);
            Controls.Add(tableLayoutPanel);
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
