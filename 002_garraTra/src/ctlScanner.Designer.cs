// The scanner's designer code is not in the source: written from the fields and handlers its pieces use.
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace garraTra
{
    public partial class ctlScanner
    {
        private void InitializeComponent()
        {
            Columns.Components = new System.ComponentModel.Container();
            Icons = new ImageList(Columns.Components);
            refreshTimer = new System.Windows.Forms.Timer(Columns.Components);
            exportDialog = new SaveFileDialog();
            Columns.OpenDialog = new OpenFileDialog();
            superGrid = new beeUI.beeSuperGrid();
            Columns.ColumnFirst = new GridColumn { Name = "columnSymbol", HeaderText = "Symbol" };
            SymbolColumn = new GridColumn { Name = "columnName", HeaderText = "Name" };
            Columns.ColumnSecond = new GridColumn { Name = "columnPeriod", HeaderText = "Period" };
            barsColumn = new GridColumn { Name = "columnBars", HeaderText = "Bars" };
            Columns.ColumnThird = new GridColumn { Name = "columnLast", HeaderText = "Last" };
            alertColumn = new GridColumn { Name = "columnScan", HeaderText = "Scan" };
            superGrid.PrimaryGrid.Columns.Add(Columns.ColumnFirst);
            superGrid.PrimaryGrid.Columns.Add(SymbolColumn);
            superGrid.PrimaryGrid.Columns.Add(Columns.ColumnSecond);
            superGrid.PrimaryGrid.Columns.Add(barsColumn);
            superGrid.PrimaryGrid.Columns.Add(Columns.ColumnThird);
            superGrid.PrimaryGrid.Columns.Add(alertColumn);
            superGrid.Dock = DockStyle.Fill;
            superGrid.CellClick += OnGridCellClick;
            superGrid.CellDoubleClick += OnGridCellDoubleClick;

            contextMenu = new ContextMenuStrip(Columns.Components);
            contextMenuItem = new ToolStripMenuItem("Remove symbol");
            viewMenuItem = new ToolStripMenuItem("Columns...");
            menuSeparator = new ToolStripSeparator();
            contextMenu.Items.AddRange(new ToolStripItem[] { contextMenuItem, menuSeparator, viewMenuItem });
            contextMenuItem.Click += OnRemoveSymbolClick;
            viewMenuItem.Click += OnChooseColumnsClick;
            superGrid.ContextMenuStrip = contextMenu;

            // Every item of both menus is a ToolStripMenuItem: the menu handlers cast each item to one.
            periodMenu = new ContextMenuStrip(Columns.Components);
            minute1MenuItem = new ToolStripMenuItem();
            minute5MenuItem = new ToolStripMenuItem();
            Columns.MenuItemMoveDown = new ToolStripMenuItem();
            Columns.MenuItemProperties = new ToolStripMenuItem();
            minute30MenuItem = new ToolStripMenuItem();
            chooseItem = new ToolStripMenuItem();
            dailyMenuItem = new ToolStripMenuItem();
            weeklyMenuItem = new ToolStripMenuItem();
            periodMenu.Items.AddRange(new ToolStripItem[] { minute1MenuItem, minute5MenuItem, Columns.MenuItemMoveDown, Columns.MenuItemProperties, minute30MenuItem, chooseItem, dailyMenuItem, weeklyMenuItem });

            Columns.ContextMenu = new ContextMenuStrip(Columns.Components);
            columnsMenuItem = new ToolStripMenuItem("50");
            limit100MenuItem = new ToolStripMenuItem("100");
            Columns.MenuItemCopy = new ToolStripMenuItem("150");
            limit200MenuItem = new ToolStripMenuItem("200");
            exportMenuItem = new ToolStripMenuItem("250");
            Columns.MenuItemPaste = new ToolStripMenuItem("500");
            Columns.MenuItemDelete = new ToolStripMenuItem("1000");
            Columns.MenuItemRename = new ToolStripMenuItem("1500");
            limit2000MenuItem = new ToolStripMenuItem("2000");
            Columns.MenuItemMoveUp = new ToolStripMenuItem("2500");
            addItem = new ToolStripMenuItem("5000");
            Columns.ContextMenu.Items.AddRange(new ToolStripItem[] { columnsMenuItem, limit100MenuItem, Columns.MenuItemCopy, limit200MenuItem, exportMenuItem, Columns.MenuItemPaste, Columns.MenuItemDelete, Columns.MenuItemRename, limit2000MenuItem, Columns.MenuItemMoveUp, addItem });

            // The conditions side: the list of alert columns and its buttons.
            gridPanelHost = new PanelEx { Dock = DockStyle.Fill };
            gridPanel = new PanelEx { Dock = DockStyle.Right, Width = 220 };
            gridSplitter = new ExpandableSplitter { Dock = DockStyle.Right, ExpandableControl = gridPanel };
            columnHeader = new ColumnHeader { Text = "Conditions" };
            Columns.ListView = new ListViewEx { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            Columns.ListView.Columns.Add(columnHeader);
            layoutPanel = new beeUI.beeTableLayoutPanel { Dock = DockStyle.Bottom, Height = 62, ColumnCount = 2, RowCount = 1 };
            Columns.PanelLeft = new PanelEx { Dock = DockStyle.Fill };
            Columns.PanelRight = new PanelEx { Dock = DockStyle.Fill };
            Columns.ButtonAdd = new ButtonX { Text = "Add symbols", Dock = DockStyle.Top };
            Columns.ButtonRemove = new ButtonX { Text = "Add condition", Dock = DockStyle.Top };
            Columns.ButtonEdit = new ButtonX { Text = "Edit condition", Dock = DockStyle.Top };
            Columns.ButtonClear = new ButtonX { Text = "Remove condition", Dock = DockStyle.Top };
            Columns.ButtonAdd.Click += OnAddSymbolsClick;
            Columns.PanelLeft.Controls.Add(Columns.ButtonEdit);
            Columns.PanelLeft.Controls.Add(Columns.ButtonRemove);
            Columns.PanelRight.Controls.Add(Columns.ButtonAdd);
            Columns.PanelRight.Controls.Add(Columns.ButtonClear);
            layoutPanel.Controls.Add(Columns.PanelLeft, 0, 0);
            layoutPanel.Controls.Add(Columns.PanelRight, 1, 0);
            gridPanel.Controls.Add(Columns.ListView);
            gridPanel.Controls.Add(layoutPanel);
            gridPanelHost.Controls.Add(superGrid);

            Controls.Add(gridPanelHost);
            Controls.Add(gridSplitter);
            Controls.Add(gridPanel);
            Name = "ctlScanner";
            Size = new System.Drawing.Size(900, 500);
        }

        private void ConfigureColumn(GridColumn column, bool allowEdit)
        {
            column.AllowEdit = allowEdit;
        }
    }
}
