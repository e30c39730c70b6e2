/*
 * Builds the header panel, the read-only virtual-mode grid, the context menu and the combo boxes,
 * and wires their events.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using DataFeed;

namespace garraTra
{
    public partial class ctlPortfolio : ctlBasePortfolio
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlPortfolio));
            this.components = new System.ComponentModel.Container();
            this.tableLayout = new beeTableLayoutPanel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.grid = new beeSuperGrid();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.removeColumnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.removeGroupingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.valueLabel = new System.Windows.Forms.Label();
            this.changeLabel = new System.Windows.Forms.Label();
            this.countLabel = new System.Windows.Forms.Label();
            this.portfolioComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.viewComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.headerPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayout.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayout, "tableLayoutPanel1");
            this.tableLayout.Controls.Add(this.titleLabel, 0, 0);
            this.tableLayout.Controls.Add(this.grid, 0, 1);
            this.tableLayout.Controls.Add(this.valueLabel, 4, 0);
            this.tableLayout.Controls.Add(this.changeLabel, 0, 2);
            this.tableLayout.Controls.Add(this.countLabel, 1, 2);
            this.tableLayout.Controls.Add(this.portfolioComboBox, 1, 0);
            this.tableLayout.Controls.Add(this.viewComboBox, 5, 0);
            this.tableLayout.Name = "tableLayoutPanel1";
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "label1");
            this.titleLabel.AutoEllipsis = true;
            this.titleLabel.Name = "label1";
            // 
            // grid
            // 
            this.grid.BackColor = System.Drawing.Color.White;
            this.tableLayout.SetColumnSpan(this.grid, 6);
            this.grid.ContextMenuStrip = this.contextMenu;
            resources.ApplyResources(this.grid, "superGridControl");
            this.grid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.grid.Name = "superGridControl";
            // 
            // grid.PrimaryGrid
            // 
            this.grid.PrimaryGrid.AllowEdit = false;
            this.grid.PrimaryGrid.AllowRowHeaderResize = true;
            this.grid.PrimaryGrid.AllowRowResize = true;
            this.grid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.grid.PrimaryGrid.DefaultRowHeight = 24;
            this.grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            this.grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.grid.PrimaryGrid.MultiSelect = false;
            this.grid.PrimaryGrid.ReadOnly = true;
            this.grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.grid.PrimaryGrid.RowHeaderWidth = 40;
            this.grid.PrimaryGrid.ShowEditingImage = false;
            this.grid.PrimaryGrid.ShowRowDirtyMarker = false;
            this.grid.PrimaryGrid.ShowRowGridIndex = true;
            this.grid.PrimaryGrid.ShowTreeButtons = false;
            this.grid.PrimaryGrid.VirtualMode = true;
            this.grid.PrimaryGrid.VirtualRowHeight = 24;
            this.grid.ColumnMoved += OnColumnChanged;
            this.grid.LoadVirtualRow += OnVirtualRowNeeded;
            this.grid.SelectionChanged += OnSelectedCellsChanged;
            this.grid.SortChanged += OnSortChanged;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sortMenuItem,
            this.menuSeparator,
            this.removeColumnMenuItem,
            this.groupSeparator,
            this.removeGroupingMenuItem,
            this.menuItem});
            this.contextMenu.Name = "ႷႤ.Ⴄ";
            resources.ApplyResources(this.contextMenu, "ႷႤ.Ⴄ");
            this.contextMenu.Opening += UpdateMenuState;
            // 
            // sortMenuItem
            // 
            this.sortMenuItem.Name = "ႥႳ";
            resources.ApplyResources(this.sortMenuItem, "ႥႳ");
            this.sortMenuItem.Click += ApplySelectionList;
            // 
            // menuSeparator
            // 
            this.menuSeparator.Name = "ႥႨ";
            resources.ApplyResources(this.menuSeparator, "ႥႨ");
            // 
            // removeColumnMenuItem
            // 
            this.removeColumnMenuItem.Name = "ႷႤ.Ⴓ";
            resources.ApplyResources(this.removeColumnMenuItem, "ႷႤ.Ⴓ");
            // The three items after the book entry are the column chooser, load layout and save layout, wired to the
            // handlers of ctlPortfolio.MenuHandlers.cs in the order they stand there (as 053's PortfolioPartControl menu). Five
            // other wirings of this designer are repointed the same way to the handlers the class's pieces hold
            // (superGridControl_ColumnMoved to .6.cs's OnColumnChanged, contextMenu_Opening and sortMenuItem_Click to
            // .8.cs's UpdateMenuState and ApplySelectionList, the two combo boxes' handlers to .7.cs's
            // OnAccountSelected and OnPortfolioUpdate), and the class keeps no clicked-column or grouping state that a
            // remove handler would need.
            this.removeColumnMenuItem.Click += ChooseColumnsClicked;
            // 
            // groupSeparator
            // 
            this.groupSeparator.Name = "ႷႠ";
            resources.ApplyResources(this.groupSeparator, "toolStripSeparator2");
            // 
            // removeGroupingMenuItem
            // 
            this.removeGroupingMenuItem.Name = "ႷႣ";
            resources.ApplyResources(this.removeGroupingMenuItem, "toolStripMenuItem2");
            this.removeGroupingMenuItem.Click += RestoreColumnLayout;
            // 
            // menuItem
            // 
            this.menuItem.Name = "ႷႥ";
            resources.ApplyResources(this.menuItem, "toolStripMenuItem3");
            this.menuItem.Click += StoreColumnLayout;
            // 
            // valueLabel
            // 
            resources.ApplyResources(this.valueLabel, "label2");
            this.valueLabel.Name = "ႥႠ";
            // 
            // changeLabel
            // 
            resources.ApplyResources(this.changeLabel, "label4");
            this.changeLabel.Name = "ႥႣ";
            // 
            // countLabel
            // 
            this.tableLayout.SetColumnSpan(this.countLabel, 4);
            resources.ApplyResources(this.countLabel, "label3");
            this.countLabel.Name = "ႥႥ";
            // 
            // portfolioComboBox
            // 
            this.portfolioComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tableLayout.SetColumnSpan(this.portfolioComboBox, 3);
            this.portfolioComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.portfolioComboBox.DisplayMember = "Text";
            this.portfolioComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.portfolioComboBox, "ႷႤ.Ⴍ");
            this.portfolioComboBox.Name = "ႷႤ.Ⴍ";
            this.portfolioComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.portfolioComboBox.SelectedIndexChanged += OnAccountSelected;
            // 
            // viewComboBox
            // 
            this.viewComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.viewComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.viewComboBox.DisplayMember = "Text";
            this.viewComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.viewComboBox, "comboBoxEx1");
            this.viewComboBox.Name = "ႷႤ.Ⴐ";
            this.viewComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.viewComboBox.SelectedIndexChanged += OnPortfolioUpdate;
            // 
            // headerPanel
            // 
            this.headerPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.headerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.headerPanel.Controls.Add(this.tableLayout);
            resources.ApplyResources(this.headerPanel, "panelEx2");
            this.headerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.headerPanel.Name = "ႥႷ";
            this.headerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.headerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.headerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.headerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.headerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.headerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.headerPanel.Style.GradientAngle = 90;
            // 
            // ctlPortfolio
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.headerPanel);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "ၔ";
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
