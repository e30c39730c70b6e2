using System.ComponentModel;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;

namespace App.OrderEntry
{
    internal sealed partial class PropertyGridView
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            Panel = new DevComponents.DotNetBar.PanelEx();
            dgv = new beeUI.beeSuperGrid();
            colSetting = new GridColumn();
            colValue = new GridColumn();
            Panel.SuspendLayout();
            SuspendLayout();
            // 
            // Panel
            // 
            Panel.CanvasColor = System.Drawing.SystemColors.Control;
            Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            Panel.Controls.Add(dgv);
            Panel.DisabledBackColor = System.Drawing.Color.Empty;
            Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            Panel.Location = new System.Drawing.Point(0, 0);
            Panel.Name = "Panel";
            Panel.Size = new System.Drawing.Size(700, 468);
            Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            Panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            Panel.Style.GradientAngle = 90;
            Panel.TabIndex = 2;
            // 
            // dgv
            // 
            dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            dgv.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            dgv.Location = new System.Drawing.Point(0, 0);
            dgv.Name = "dgv";
            dgv.PrimaryGrid.AutoGenerateColumns = false;
            dgv.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            dgv.PrimaryGrid.ColumnHeader.RowHeight = 40;
            dgv.PrimaryGrid.Columns.Add(colSetting);
            dgv.PrimaryGrid.Columns.Add(colValue);
            dgv.DefaultVisualStyles.CellStyles.Default.Border = new BorderPattern { Bottom = LinePattern.None, Left = LinePattern.None, Right = LinePattern.None, Top = LinePattern.None };
            dgv.DefaultVisualStyles.CellStyles.Default.BorderThickness = new Thickness { Bottom = 1, Left = 1, Right = 1, Top = 1 };
            dgv.DefaultVisualStyles.CellStyles.Default.Font = new System.Drawing.Font("Segoe UI", 8.25f);
            dgv.DefaultVisualStyles.CellStyles.Default.Margin = new Padding { Bottom = 2, Left = 2, Right = 2, Top = 2 };
            dgv.DefaultVisualStyles.CellStyles.Default.Padding = new Padding { Left = 2, Right = 2 };
            dgv.DefaultVisualStyles.CellStyles.ReadOnlySelected.Border = new BorderPattern { Bottom = LinePattern.None, Left = LinePattern.None, Right = LinePattern.None, Top = LinePattern.None };
            dgv.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderThickness = new Thickness { Bottom = 1, Left = 1, Right = 1, Top = 1 };
            dgv.DefaultVisualStyles.CellStyles.ReadOnlySelected.Margin = new Padding { Bottom = 2, Left = 2, Right = 2, Top = 2 };
            dgv.DefaultVisualStyles.CellStyles.ReadOnlySelected.Padding = new Padding { Left = 2, Right = 2 };
            dgv.DefaultVisualStyles.ColumnHeaderStyles.Default.Font = new System.Drawing.Font("Segoe UI", 8.25f);
            dgv.DefaultVisualStyles.GridPanelStyle.Border = new BorderPattern { Bottom = LinePattern.Solid, Left = LinePattern.Solid, Right = LinePattern.Solid, Top = LinePattern.Solid };
            dgv.DefaultVisualStyles.GridPanelStyle.Font = new System.Drawing.Font("Segoe UI", 8.25f);
            dgv.DefaultVisualStyles.GridPanelStyle.HeaderHLinePattern = LinePattern.Solid;
            dgv.DefaultVisualStyles.GridPanelStyle.HeaderVLinePattern = LinePattern.Solid;
            dgv.DefaultVisualStyles.GridPanelStyle.HorizontalLinePattern = LinePattern.Dot;
            dgv.DefaultVisualStyles.GridPanelStyle.VerticalLinePattern = LinePattern.Solid;
            dgv.DefaultVisualStyles.GroupHeaderStyles.Default.Font = new System.Drawing.Font("Segoe UI", 8.25f);
            dgv.DefaultVisualStyles.TitleStyles.Default.Font = new System.Drawing.Font("Segoe UI", 8.25f);
            dgv.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            dgv.PrimaryGrid.FilterLevel = FilterLevel.None;
            dgv.PrimaryGrid.GroupByRow.WatermarkText = "Drop here to group by column";
            dgv.PrimaryGrid.MultiSelect = false;
            dgv.PrimaryGrid.ReadOnly = true;
            dgv.PrimaryGrid.RowHeaderIndexOffset = 1;
            dgv.PrimaryGrid.RowHeaderWidth = 40;
            dgv.PrimaryGrid.ShowCheckBox = false;
            dgv.PrimaryGrid.ShowDropShadow = false;
            dgv.PrimaryGrid.ShowRowGridIndex = true;
            dgv.PrimaryGrid.ShowTreeButton = false;
            dgv.Size = new System.Drawing.Size(700, 468);
            dgv.TabIndex = 1;
            dgv.Text = "SuperGridControl1";
            // 
            // colSetting
            // 
            colSetting.AllowEdit = false;
            colSetting.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            colSetting.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            colSetting.HeaderText = LannoVia.Properties.Resources.SETTINGS;
            colSetting.Name = "GridColumn1";
            colSetting.ReadOnly = true;
            colSetting.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // colValue
            // 
            colValue.AllowEdit = false;
            colValue.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            colValue.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            colValue.HeaderText = LannoVia.Properties.Resources.Values;
            colValue.Name = "colValue";
            colValue.ReadOnly = true;
            colValue.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // PropertyGridView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 14.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(Panel);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            ForeColor = System.Drawing.Color.White;
            Name = "ctlSettings";
            Size = new System.Drawing.Size(700, 468);
            Panel.ResumeLayout(false);
            ResumeLayout(false);
        }

        private DevComponents.DotNetBar.PanelEx Panel;
        private beeSuperGrid dgv;
        private GridColumn colSetting;
        private GridColumn colValue;
    }
}
