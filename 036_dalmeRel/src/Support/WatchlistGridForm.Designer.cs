// Written: the money-management form's InitializeComponent is in no file of the source. It creates the fields the form
// declares (and its ProgressForm.ColumnSettings holder), adds them to the form and hooks the handlers the class holds, in
// the plainest form: no texts, no sizes; the grid fills the form above the button row. The holder's OkButton and ApplyButton
// are not created: no line of the form uses them (its OK is btnOk).
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using beeUI;

namespace Support
{
    internal sealed partial class WatchlistGridForm
    {
        private void InitializeComponent()
        {
            _Columns.Components = new Container();
            _Columns.SummaryGrid = new beeSuperGrid();
            _Columns.FooterPanel = new PanelEx();
            _Columns.ButtonLayout = new beeTableLayoutPanel();
            btnOk = new ButtonX();
            _Columns.CancelButton = new ButtonX();
            contextMenuStripValues = new ContextMenuStrip(_Columns.Components);
            miApplyToAll = new ToolStripMenuItem();
            miApplyProportionally = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            miClearOthers = new ToolStripMenuItem();
            miClearAll = new ToolStripMenuItem();
            _Columns.GridContextMenu = new ContextMenuStrip(_Columns.Components);
            _Columns.GridContextMenuItem = new ToolStripMenuItem();
            miConfirmNone = new ToolStripMenuItem();
            contextMenuStripEnabled = new ContextMenuStrip(_Columns.Components);
            miEnableAll = new ToolStripMenuItem();
            miDisableAll = new ToolStripMenuItem();
            _Columns.FooterPanel.SuspendLayout();
            SuspendLayout();

            _Columns.SummaryGrid.Dock = DockStyle.Fill;
            // Grid_CellClick takes the grid's mouse arguments (a right click opens a menu): the grid's cell mouse-down gives them.
            _Columns.SummaryGrid.CellMouseDown += Grid_CellClick;

            _Columns.ButtonLayout.Dock = DockStyle.Fill;
            _Columns.ButtonLayout.ColumnCount = 2;
            _Columns.ButtonLayout.Controls.Add(btnOk, 0, 0);
            _Columns.ButtonLayout.Controls.Add(_Columns.CancelButton, 1, 0);
            btnOk.Click += btnOk_Click;
            _Columns.CancelButton.Click += btnCancel_Click;

            _Columns.FooterPanel.Dock = DockStyle.Bottom;
            _Columns.FooterPanel.Controls.Add(_Columns.ButtonLayout);

            // The values menu (a right click on a take profit, stop loss or trailing column).
            contextMenuStripValues.Items.AddRange(new ToolStripItem[] { miApplyToAll, miApplyProportionally, toolStripSeparator1, miClearOthers, miClearAll });
            miApplyToAll.Click += miApplyToAll_Click;
            miApplyProportionally.Click += miApplyProportionally_Click;
            miClearOthers.Click += miClearOthers_Click;
            miClearAll.Click += miClearAll_Click;

            // The confirmation column's menu: its items are miConfirmAll and miConfirmNone (Grid_CellClick).
            _Columns.GridContextMenu.Items.AddRange(new ToolStripItem[] { _Columns.GridContextMenuItem, miConfirmNone });
            _Columns.GridContextMenuItem.Click += miConfirmAll_Click;
            miConfirmNone.Click += miConfirmNone_Click;

            contextMenuStripEnabled.Items.AddRange(new ToolStripItem[] { miEnableAll, miDisableAll });
            miEnableAll.Click += miEnableAll_Click;
            miDisableAll.Click += miDisableAll_Click;

            Controls.Add(_Columns.SummaryGrid);
            Controls.Add(_Columns.FooterPanel);
            _Columns.FooterPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
