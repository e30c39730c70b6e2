/*
 * Shows a headerless, single-column, single-selection DotNetBar list in details view, and keeps
 * that column matching the control's width on every resize.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Windows.Forms;

namespace beeUI
{
    public partial class beeCheckBoxList: ListViewEx
    {
        private ColumnHeader columnHeader1;
       

        public beeCheckBoxList()
        {
            this.columnHeader1 = new ColumnHeader();

            this.BackgroundStyle.Class = ElementStyleClassKeys.ListViewKey;
            this.BackgroundStyle.Corner = DevComponents.DotNetBar.eCornerType.Square;
            this.DisabledBackColor = System.Drawing.Color.Empty;
            this.FullRowSelect = true;
            this.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.MultiSelect = false;
            // In details view, item text shows only through columns, so this one column holds
            // every row.
            this.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
            this.UseCompatibleStateImageBehavior = false;
            this.View = System.Windows.Forms.View.Details;
        }

        protected override void OnResize(EventArgs e)
        {
            // A 200-pixel-wide control gets a 196-pixel column. This is set before the base call
            // raises Resize, so handlers see the new width.
            this.columnHeader1.Width = Width - 4;
            base.OnResize(e);
        }
    }
}
