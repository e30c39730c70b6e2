using System;
using System.Windows.Forms;

namespace Ui.Helpers
{
	internal sealed partial class SymbolSearchPanel : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (this.Selections != null) this.Selections.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Selections_CollectionChanged);
				if (components != null) 
				{
					components.Dispose();
					components = null;
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.Grid = new beeUI.beeSuperGrid();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel = new DevComponents.DotNetBar.PanelEx();
            this.contextMenu.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Grid
            // 
            this.Grid.ContextMenuStrip = this.contextMenu;
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            SearchResultsPanel.SetExpandButtonType(this.Grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 360, 331);
            this.Grid.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAC traduction712F88AB9";
            this.Grid.Location = new System.Drawing.Point(0, 0);
            this.Grid.Name = "Grid";
            SearchOptionsPanel.ApplyGridPanelFlags(this.Grid.PrimaryGrid, false, 611, 590);
            SearchOptionsPanel.ApplyGridPanelFlags(this.Grid.PrimaryGrid, true, 269, 291);
            this.Grid.PrimaryGrid.AllowRowHeaderResize = true;
            this.Grid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.Grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            DaysToExpiryEditor.ConfigureGridPanel(this.Grid.PrimaryGrid, 24, 242, 231);
            this.Grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.Grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.Grid.PrimaryGrid.GroupByRow.WatermarkText = "";
            this.Grid.PrimaryGrid.MultiSelect = false;
            StrategyEditor.ConfigureGridContainer(this.Grid.PrimaryGrid, true, 742, '\u02EE');
            DaysToExpiryEditor.ConfigureGridPanel(this.Grid.PrimaryGrid, 1, 232, 254);
            this.Grid.PrimaryGrid.RowHeaderWidth = 40;
            this.Grid.PrimaryGrid.ShowTreeButton = false;
            this.Grid.PrimaryGrid.ShowTreeButtons = false;
            SearchOptionsPanel.ApplyGridPanelFlags(this.Grid.PrimaryGrid, true, 933, 906);
            StrategyEditor.ConfigureGridContainer(this.Grid.PrimaryGrid, false, 274, '\u011B');
            this.Grid.PrimaryGrid.VirtualRowHeight = 24;
            this.Grid.Size = new System.Drawing.Size(460, 588);
            this.Grid.TabIndex = 0;
            this.Grid.Text = "";
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshMenuItem,
            this.menuSeparator,
            this.selectAllMenuItem,
            this.unselectAllMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(136, 76);
            // 
            // refreshMenuItem
            // 
            this.refreshMenuItem.Name = "refreshMenuItem";
            this.refreshMenuItem.Size = new System.Drawing.Size(135, 22);
            this.refreshMenuItem.Text = "Refresh";
            this.refreshMenuItem.Click += new System.EventHandler(this.refreshMenuItem_Click);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Name = "menuSeparator";
            this.menuSeparator.Size = new System.Drawing.Size(132, 6);
            // 
            // selectAllMenuItem
            // 
            this.selectAllMenuItem.Name = "selectAllMenuItem";
            this.selectAllMenuItem.Size = new System.Drawing.Size(135, 22);
            this.selectAllMenuItem.Text = "Select All";
            this.selectAllMenuItem.Click += new System.EventHandler(this.selectAllMenuItem_Click);
            // 
            // unselectAllMenuItem
            // 
            this.unselectAllMenuItem.Name = "unselectAllMenuItem";
            this.unselectAllMenuItem.Size = new System.Drawing.Size(135, 22);
            this.unselectAllMenuItem.Text = "Unselect All";
            this.unselectAllMenuItem.Click += new System.EventHandler(this.unselectAllMenuItem_Click);
            // 
            // panel
            // 
            this.panel.CanvasColor = System.Drawing.Color.Empty;
            this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.Grid);
            this.panel.DisabledBackColor = System.Drawing.Color.Empty;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(460, 588);
            this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            this.panel.TabIndex = 1;
            // 
            // SymbolSearchPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CtlSimpleResultsList";
            this.Size = new System.Drawing.Size(460, 588);
            this.contextMenu.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        private beeUI.beeSuperGrid Grid;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem refreshMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator;
        private System.Windows.Forms.ToolStripMenuItem selectAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectAllMenuItem;
        private DevComponents.DotNetBar.PanelEx panel;
    }
}
