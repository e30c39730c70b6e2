/*
 * Reads the public properties of the given object by reflection and shows each as a label-value
 * row in a two-column, read-only grid sorted by label. A non-blank DescriptionAttribute replaces
 * the property name as the label. All the work is done once in the constructor, after
 * InitializeComponent has built the grid, its columns and the hosting panel. A null object or an
 * object without properties leaves the grid with no rows added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using System.ComponentModel;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Drawing;

namespace Trading.Ui
{
    /// <summary>
    /// User control listing the properties of an account summary.
    /// </summary>
    internal sealed partial class PropertyGridControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGridControl"/> class.
        /// </summary>
        /// <param name="listing">The account summary.</param>
        public PropertyGridControl(AccountSummary listing)
        {
            //
            // Build form.
            //
            InitializeComponent();

            //
            // Set defaults.
            //
            ctlText.Font = this.Font;

            // Returns before any grid update begins, so the grid keeps its designed, row-less
            // state.
            if (listing == null)
            {
                return;
            }

            //
            // Get all listed properties for the summary.
            //
            var     listed_properties = listing.GetType().GetProperties();

            // GetProperties returns only public properties; a type with none needs no grid work.
            if (listed_properties.Length < 1)
            {
                return;
            }

            // Keyed by display label rather than property name, so two properties can collide on
            // one key.
            var     values = new Dictionary<string, string>();

            //
            // Iterate over properties.
            //
            foreach (var listed_property in listed_properties)
            {
                var     name = listed_property.Name;
                // Only the first DescriptionAttribute found is used for the label.
                var     attributes            =
                    listed_property.GetCustomAttributes(
                    typeof(System.ComponentModel.DescriptionAttribute),
                    true);

                if (attributes != null && attributes.Length != 0)
                {
                    var     description      =
                        (attributes[0] as
                        System.ComponentModel.DescriptionAttribute);

                    // A blank or whitespace description keeps the plain property name as the
                    // label.
                    if (!String.IsNullOrWhiteSpace(description.Description))
                    {
                        name = description.Description;
                    }
                }

                //
                // Handle duplicates.
                //
                if (values.ContainsKey(name))
                {
                    // The later property wins; for two properties both described as "Balance",
                    // only the second value is shown.
                    values.Remove(name);
                }

                // A null property value is shown as an empty cell.
                values.Add(
                    name,
                    (listed_property.GetValue(listing, null) ?? "").ToString());
            }

            if (values.Count < 1)
            {
                return;
            }

            //
            // Start preparing data update.
            //
            ctlText.PrimaryGrid.BeginDataUpdate();
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)ctlText.PrimaryGrid).Rows.Clear();

            // Sorting by the label gives, for example, "Balance" before "Equity", whatever the
            // declaration order.
            foreach (var data in
                values.OrderBy(k => k.Key))
            {
                // Cell order matches the column order added in InitializeComponent: label first,
                // then value.
                var     row_grid = new DevComponents.DotNetBar.SuperGrid.GridRow(
                    new Object[] { data.Key, data.Value });

                ((DevComponents.DotNetBar.SuperGrid.GridPanel)ctlText.PrimaryGrid).Rows.Add(row_grid);
            }

            // Closes the BeginDataUpdate above so the grid redraws once after all rows are added.
            ctlText.PrimaryGrid.EndDataUpdate();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it can be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// </summary>
        private void InitializeComponent()
        {
            var     cellBorder         = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            var     cellThickness      = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
            var     cellImagePadding   = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            var     cellPadding        = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            var     selectedBorder     = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
            var     selectedThickness  = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
            var     selectedImagePadding =
                new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            var     selectedPadding    = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            var     panelBorder        = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();

            ctlText                        = new beeUI.beeSuperGrid();
            colName                        = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            colValue                       = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            pnlMain                        = new DevComponents.DotNetBar.PanelEx();
            pnlMain.SuspendLayout();
            base.SuspendLayout();

            //
            // ctlText
            //
            cellBorder.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            cellBorder.Left   = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            cellBorder.Right  = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            cellBorder.Top    = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            ctlText.DefaultVisualStyles.CellStyles.Default.BorderPattern = cellBorder;
            cellThickness.Bottom = 1;
            cellThickness.Left   = 1;
            cellThickness.Right  = 1;
            cellThickness.Top    = 1;
            ctlText.DefaultVisualStyles.CellStyles.Default.BorderThickness = cellThickness;
            ctlText.DefaultVisualStyles.CellStyles.Default.Font        =
                new System.Drawing.Font(SymbolDetailsPanel.DecodeString(1063059304, 6, 9), 8.25f);
            cellImagePadding.Bottom = 2;
            cellImagePadding.Left   = 2;
            cellImagePadding.Right  = 2;
            cellImagePadding.Top    = 2;
            ctlText.DefaultVisualStyles.CellStyles.Default.ImagePadding = cellImagePadding;
            cellPadding.Bottom = 2;
            cellPadding.Left   = 2;
            cellPadding.Right  = 2;
            cellPadding.Top    = 2;
            ctlText.DefaultVisualStyles.CellStyles.Default.Padding = cellPadding;
            selectedBorder.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            selectedBorder.Left   = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            selectedBorder.Right  = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            selectedBorder.Top    = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            ctlText.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderPattern = selectedBorder;
            selectedThickness.Bottom = 1;
            selectedThickness.Left   = 1;
            selectedThickness.Right  = 1;
            selectedThickness.Top    = 1;
            ctlText.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderThickness = selectedThickness;
            selectedImagePadding.Bottom = 2;
            selectedImagePadding.Left   = 2;
            selectedImagePadding.Right  = 2;
            selectedImagePadding.Top    = 2;
            ctlText.DefaultVisualStyles.CellStyles.ReadOnlySelected.ImagePadding = selectedImagePadding;
            selectedPadding.Bottom = 2;
            selectedPadding.Left   = 2;
            selectedPadding.Right  = 2;
            selectedPadding.Top    = 2;
            ctlText.DefaultVisualStyles.CellStyles.ReadOnlySelected.Padding = selectedPadding;
            ctlText.DefaultVisualStyles.ColumnHeaderStyles.Default.Font        =
                new System.Drawing.Font(SymbolDetailsPanel.DecodeString(1063059306, 4, 17), 8.25f);
            panelBorder.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            panelBorder.Left   = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            panelBorder.Right  = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            panelBorder.Top    = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            ctlText.DefaultVisualStyles.GridPanelStyle.BorderPattern = panelBorder;
            ctlText.DefaultVisualStyles.GridPanelStyle.Font        =
                new System.Drawing.Font(SymbolDetailsPanel.DecodeString(1063059305, 7, 8), 8.25f);
            ctlText.DefaultVisualStyles.GridPanelStyle.HeaderHLinePattern    =
                DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            ctlText.DefaultVisualStyles.GridPanelStyle.HorizontalLinePattern =
                DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            ctlText.DefaultVisualStyles.GridPanelStyle.TreeLinePattern       =
                DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Dot;
            ctlText.DefaultVisualStyles.GridPanelStyle.VerticalLinePattern   =
                DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
            ctlText.DefaultVisualStyles.GroupHeaderStyles.Default.Font        =
                new System.Drawing.Font(SymbolDetailsPanel.DecodeString(1063059311, 1, 23), 8.25f);
            ctlText.DefaultVisualStyles.HeaderStyles.Default.Font        =
                new System.Drawing.Font(SymbolDetailsPanel.DecodeString(1063059302, 8, 24), 8.25f);
            ctlText.Dock = System.Windows.Forms.DockStyle.Fill;
            SymbolDetailsPanel.SetExpandButtonType(ctlText, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 147, 175);
            ctlText.FilterExprColors.SysFunction = LannoVia.Resources.ErrCodes.GetHighlightColor(599, 'ɠ');
            ctlText.LicenseKey = QuoteRecord.DecodeString(1, 1849356919, '}');
            ctlText.Location          = (new System.Drawing.Point(0, 0));
            ctlText.Name = LannoVia.Properties.Resources.DecryptString(864817603, 2L, null, 3);
            ctlText.PrimaryGrid.AllowEdit        =
                (false);
            SymbolSelectionForm.ApplyGridPanelOptions(ctlText.PrimaryGrid, true, 630, 'ȯ');
            SymbolGridControl.ApplyGridPanelOptions(ctlText.PrimaryGrid, true, 916, 1001);
            ctlText.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            ctlText.PrimaryGrid.ColumnHeader.RowHeight = 40;
            ctlText.PrimaryGrid.Columns.Add(colName);
            ctlText.PrimaryGrid.Columns.Add(colValue);
            ctlText.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            ctlText.PrimaryGrid.FilterLevel       =
                DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            ctlText.PrimaryGrid.GroupByRow.WatermarkText =
                LannoVia.Properties.Resources.DecryptString(864819511, 2L, null, 5);
            ctlText.PrimaryGrid.MultiSelect = (false);
            ctlText.PrimaryGrid.ReadOnly = true;
            ctlText.PrimaryGrid.RowHeaderIndexOffset = 1;
            ctlText.PrimaryGrid.RowHeaderWidth = 40;
            ctlText.PrimaryGrid.ShowCheckBox = false;
            ctlText.PrimaryGrid.ShowDropShadow  = (false);
            ctlText.PrimaryGrid.ShowRowGridIndex = true;
            ctlText.PrimaryGrid.ShowTreeButton = false;
            ctlText.Size = new System.Drawing.Size(700, 468);
            ctlText.TabIndex = 1;
            ctlText.Text = LannoVia.Properties.Resources.DecryptString(864819960, 15L, null, 5);
            //
            // colName
            //
            colName.AllowEdit                        =
                (false);
            colName.AutoSizeMode                     = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            colName.ColumnSortMode                   =
                DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            colName.HeaderText                       =
                LannoVia.Properties.Resources.DecryptString(864819950, 2L, null, 3);
            colName.Name = LannoVia.Properties.Resources.DecryptString(864819936, 10L, null, 6);
            colName.ReadOnly                         =
                (true);
            colName.SortIndicator                    =
                DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            //
            // colValue
            //
            colValue.AllowEdit                        =
                (false);
            colValue.AutoSizeMode                     = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            colValue.ColumnSortMode                   =
                DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            colValue.HeaderText                       =
                LannoVia.Properties.Resources.DecryptString(864819928, 11L, null, 1);
            colValue.Name = LannoVia.Properties.Resources.DecryptString(864819921, 2L, null, 0);
            colValue.ReadOnly                         =
                (true);
            colValue.SortIndicator                    =
                DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            //
            // pnlMain
            //
            pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
            pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            pnlMain.Controls.Add(ctlText);
            pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(0, 0);
            pnlMain.Name = SymbolDetailsPanel.DecodeString(1063057793, 8, 18);
            pnlMain.Size = new System.Drawing.Size(700, 468);
            pnlMain.Style.Alignment                         =
                System.Drawing.StringAlignment.Center;
            pnlMain.Style.BackColor1.ColorSchemePart       =
                (DevComponents.DotNetBar.eColorSchemePart.PanelBackground);
            pnlMain.Style.BackColor2.ColorSchemePart       =
                (DevComponents.DotNetBar.eColorSchemePart.PanelBackground2);
            pnlMain.Style.Border                           =
                (DevComponents.DotNetBar.eBorderType.SingleLine);
            pnlMain.Style.BorderColor.ColorSchemePart      =
                (DevComponents.DotNetBar.eColorSchemePart.PanelBorder);
            pnlMain.Style.ForeColor.ColorSchemePart        =
                (DevComponents.DotNetBar.eColorSchemePart.PanelText);
            pnlMain.Style.GradientAngle                     = 90;
            pnlMain.TabIndex                      = 2;
            this.AutoScaleDimensions             =
                new System.Drawing.SizeF(7f, 14f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add((System.Windows.Forms.Control)pnlMain);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(OrderEntryPanel.DecodeString('\u008B', 5, 1955417612), 9f,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ForeColor = System.Drawing.Color.White;
            this.Name                    =
                LannoVia.Resources.ErrCodes.DecodeString(268000432, 2, 7, 12);
            this.Size                    = new System.Drawing.Size(700, 468);
            pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Variables

        /// <summary>
        /// Grid that receives one row per label-value pair in the constructor.
        /// </summary>
        private beeUI.beeSuperGrid     ctlText;

        private DevComponents.DotNetBar.SuperGrid.GridColumn
                colName;

        private DevComponents.DotNetBar.SuperGrid.GridColumn
                colValue;

        private System.ComponentModel.IContainer components;

        private DevComponents.DotNetBar.PanelEx        pnlMain;

        #endregion
    }
}
