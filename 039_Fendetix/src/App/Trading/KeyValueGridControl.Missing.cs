using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Trading
{
    /// <summary>
    /// An account's summary in one tab of AccountsTabsControl: a grid of its names and values. Its body is
    /// in no file; written from its caller (one row per entry, in the dictionary's order).
    /// </summary>
    internal sealed partial class KeyValueGridControl : UserControl
    {
        private beeUI.beeSuperGrid grid;
        private GridColumn nameColumn;
        private GridColumn valueColumn;

        public KeyValueGridControl(SortedDictionary<string, string> values)
        {
            InitializeComponent();
            if (values == null)
                return;
            foreach (KeyValuePair<string, string> item in values)
                grid.PrimaryGrid.Rows.Add(new GridRow(item.Key, item.Value));
        }

        private void InitializeComponent()
        {
            this.grid = new beeUI.beeSuperGrid();
            this.nameColumn = new GridColumn();
            this.valueColumn = new GridColumn();
            this.SuspendLayout();
            this.grid.Dock = DockStyle.Fill;
            this.grid.Name = "grid";
            this.grid.PrimaryGrid.Columns.Add(this.nameColumn);
            this.grid.PrimaryGrid.Columns.Add(this.valueColumn);
            this.Controls.Add(this.grid);
            this.Name = "KeyValueGridControl";
            this.ResumeLayout(false);
        }
    }
}
