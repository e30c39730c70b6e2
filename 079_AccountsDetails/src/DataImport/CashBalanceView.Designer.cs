using XRemoting.Data;
using XRemoting.Utils;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Resources;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.DotNetBar.Charting;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Suggestions;
using DevComponents.DotNetBar.Charting.Data;

namespace DataImport
{
    internal sealed partial class CashBalanceView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern1 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            DevComponents.DotNetBar.SuperGrid.Style.Thickness thickness1 = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding1 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding2 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern2 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            DevComponents.DotNetBar.SuperGrid.Style.Thickness thickness2 = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding3 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding4 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern3 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.primaryGrid = new beeUI.beeSuperGrid();
            this.PropertyColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.ValueColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.primaryGrid);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(726, 429);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            // 
            // primaryGrid
            // 
            borderPattern1.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.NotSet;
            borderPattern1.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.NotSet;
            borderPattern1.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.NotSet;
            borderPattern1.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.NotSet;
            this.primaryGrid.DefaultVisualStyles.CellStyles.Default.BorderPattern = borderPattern1;
            thickness1.Bottom = 1;
            thickness1.Left = 1;
            thickness1.Right = 1;
            thickness1.Top = 1;
            this.primaryGrid.DefaultVisualStyles.CellStyles.Default.BorderThickness = thickness1;
            this.primaryGrid.DefaultVisualStyles.CellStyles.Default.Font = new System.Drawing.Font(AccountTabsControl.DecodeString(28, null, 1774447206, 8), 8.25F);
            padding1.Bottom = 2;
            padding1.Left = 2;
            padding1.Right = 2;
            padding1.Top = 2;
            this.primaryGrid.DefaultVisualStyles.CellStyles.Default.ImagePadding = padding1;
            padding2.Left = 2;
            padding2.Right = 2;
            this.primaryGrid.DefaultVisualStyles.CellStyles.Default.Padding = padding2;
            borderPattern2.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.NotSet;
            borderPattern2.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.NotSet;
            borderPattern2.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.NotSet;
            borderPattern2.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.NotSet;
            this.primaryGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderPattern = borderPattern2;
            thickness2.Bottom = 1;
            thickness2.Left = 1;
            thickness2.Right = 1;
            thickness2.Top = 1;
            this.primaryGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderThickness = thickness2;
            padding3.Bottom = 2;
            padding3.Left = 2;
            padding3.Right = 2;
            padding3.Top = 2;
            this.primaryGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.ImagePadding = padding3;
            padding4.Left = 2;
            padding4.Right = 2;
            this.primaryGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.Padding = padding4;
            this.primaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.Font = new System.Drawing.Font(AccountTabsControl.DecodeString(31, null, 1774447212, 2), 8.25F);
            borderPattern3.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            borderPattern3.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            borderPattern3.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            borderPattern3.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            this.primaryGrid.DefaultVisualStyles.GridPanelStyle.BorderPattern = borderPattern3;
            this.primaryGrid.DefaultVisualStyles.GridPanelStyle.Font = new System.Drawing.Font(AccountTabsControl.DecodeString(2, null, 1774447206, 8), 8.25F);
            this.primaryGrid.DefaultVisualStyles.GridPanelStyle.HeaderHLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            this.primaryGrid.DefaultVisualStyles.GridPanelStyle.HeaderVLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            this.primaryGrid.DefaultVisualStyles.GridPanelStyle.HorizontalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Dot;
            this.primaryGrid.DefaultVisualStyles.GridPanelStyle.VerticalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            this.primaryGrid.DefaultVisualStyles.GroupHeaderStyles.Default.Font = new System.Drawing.Font(AccountTabsControl.DecodeString(25, null, 1774447208, 6), 8.25F);
            this.primaryGrid.DefaultVisualStyles.TitleStyles.Default.Font = new System.Drawing.Font(AccountTabsControl.DecodeString(15, null, 1774447210, 4), 8.25F);
            this.primaryGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.primaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
            this.primaryGrid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.primaryGrid.LicenseKey = OblaRel.frmMIFID2.DecodeString(6, 4, 375725164);
            this.primaryGrid.Location = new System.Drawing.Point(0, 0);
            this.primaryGrid.Name = AccountTabsControl.DecodeString(19, null, 1774448283, 0);
            this.primaryGrid.PrimaryGrid.AllowEdit = false;
            this.primaryGrid.PrimaryGrid.AllowRowHeaderResize = true;
            this.primaryGrid.PrimaryGrid.AllowRowResize = true;
            this.primaryGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.primaryGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.primaryGrid.PrimaryGrid.Columns.Add(this.PropertyColumn);
            this.primaryGrid.PrimaryGrid.Columns.Add(this.ValueColumn);
            this.primaryGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            this.primaryGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.primaryGrid.PrimaryGrid.GroupByRow.WatermarkText = "drag a column header here to group by that column";
            this.primaryGrid.PrimaryGrid.MultiSelect = false;
            this.primaryGrid.PrimaryGrid.ReadOnly = true;
            this.primaryGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.primaryGrid.PrimaryGrid.RowHeaderWidth = 40;
            this.primaryGrid.PrimaryGrid.ShowCheckBox = false;
            this.primaryGrid.PrimaryGrid.ShowDropShadow = false;
            this.primaryGrid.PrimaryGrid.ShowRowGridIndex = true;
            this.primaryGrid.PrimaryGrid.ShowTreeButton = false;
            this.primaryGrid.Size = new System.Drawing.Size(726, 429);
            this.primaryGrid.TabIndex = 0;
            this.primaryGrid.Text = "beeSuperGrid1";
            // 
            // PropertyColumn
            // 
            this.PropertyColumn.AllowEdit = false;
            this.PropertyColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.PropertyColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.PropertyColumn.HeaderText = "Property";
            this.PropertyColumn.Name = "PropertyColumn";
            this.PropertyColumn.ReadOnly = true;
            this.PropertyColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // ValueColumn
            // 
            this.ValueColumn.AllowEdit = false;
            this.ValueColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.ValueColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.ValueColumn.HeaderText = "Value";
            this.ValueColumn.Name = "ValueColumn";
            this.ValueColumn.ReadOnly = true;
            this.ValueColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // CashBalanceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(AccountTabsControl.DecodeString(28, null, 1774446756, 8), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Name = OblaRel.Properties.Resources.DecodeString(null, 'I', 0, 211913700);
            this.Size = new System.Drawing.Size(726, 429);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private beeUI.beeSuperGrid primaryGrid;
        private GridColumn PropertyColumn;
        private GridColumn ValueColumn;

    }
}
