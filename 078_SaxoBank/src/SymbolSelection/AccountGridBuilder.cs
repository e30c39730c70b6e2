/*
 * Sets up a grid panel to list accounts in two columns, name and description, as a read-only,
 * single-selection tree without row headers.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;

namespace SymbolSelection
{
    internal sealed class AccountGridBuilder
    {
        public static void ConfigureColumns(GridPanel gridPanel)
        {
            // A null panel is skipped without error, so callers need no check.
            if (gridPanel == null)
                return;

            // The name column takes the leftover width, while the description column is only as
            // wide as its header text.
            GridColumn name = new GridColumn()
            {
                ReadOnly = false,
                AutoSizeMode = ColumnAutoSizeMode.Fill,
                HeaderText = SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.colName,
                Name = "colAccountName",
                Visible = true
            };

            GridColumn description = new GridColumn()
            {
                ReadOnly = false,
                AutoSizeMode = ColumnAutoSizeMode.ColumnHeader,
                HeaderText = SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.colDescription,
                Name = "colAccountDescription",
                Visible = true
            };

            // Columns are appended, so calling this twice on one panel adds duplicate columns.
            gridPanel.Columns.Add(name);
            gridPanel.Columns.Add(description);

            gridPanel.ShowRowHeaders = false;
            // Tree buttons and lines are turned on so nested rows can be expanded and collapsed.
            gridPanel.ShowTreeButton = true;
            gridPanel.ShowTreeButtons = true;
            gridPanel.ShowTreeLines = true;
            gridPanel.AllowEdit = false;
            gridPanel.ReadOnly = true;
            gridPanel.MultiSelect = false;
        }
    }
}
