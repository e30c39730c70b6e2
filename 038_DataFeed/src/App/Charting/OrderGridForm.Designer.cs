using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;

namespace App.Charting
{
    internal sealed partial class OrderGridForm : Form
    {
        private beeUI.beeTableLayoutPanel tableLayoutPanelCommandArrangement;

        private beeUI.beeSuperGrid multiSelectionGrid;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn4;

        private System.ComponentModel.IContainer components = null;

        public OrderGridForm()
        {
            this.InitializeComponent();

            this.multiSelectionGrid.Font = this.Font;
            this.multiSelectionGrid.AllowDrop = false;

            // Adjust properties of background grid
            this.multiSelectionGrid.PrimaryGrid.GroupByRow.Visible = false;

            this.multiSelectionGrid.PrimaryGrid.AllowRowDelete = false;
            this.multiSelectionGrid.PrimaryGrid.AllowRowHeaderResize = false;
            this.multiSelectionGrid.PrimaryGrid.AllowRowInsert = false;
            this.multiSelectionGrid.PrimaryGrid.AllowRowResize = false;
            this.multiSelectionGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.multiSelectionGrid.PrimaryGrid.ColumnDragBehavior = DevComponents.DotNetBar.SuperGrid.ColumnDragBehavior.None;
        }

        public void RefreshMargins(MarginsItem uomModel)
        {
            if (uomModel == null)
            {
                return;
            }

            if (uomModel.Items == null)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate { this.RefreshMargins(uomModel); };
                this.Invoke(method);
                return;
            }

            try
            {
                // Prevent updating UI while loading grid
                this.multiSelectionGrid.PrimaryGrid.BeginDataUpdate();

                this.multiSelectionGrid.PrimaryGrid.Rows.Clear();

                using (var uomItemsCollection = uomModel.Items.OrderBy(x => x.Key).GetEnumerator())
                {
                    while (true)
                    {
                        if (!uomItemsCollection.MoveNext()) { break; }

                        var providerItem = uomItemsCollection.Current;
                        GridRow dataItem = new GridRow(providerItem.Key, providerItem.Value);
                        this.multiSelectionGrid.PrimaryGrid.Rows.Add(dataItem);
                    }
                }
            }
            finally
            {
                // Make sure that grid gets updated again in case of exception
                this.multiSelectionGrid.PrimaryGrid.EndDataUpdate();
            }

            this.Show();
        }

        /// <summary>
        /// User clicked the close image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderGridForm));
            this.tableLayoutPanelCommandArrangement = new beeUI.beeTableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelExContent = new DevComponents.DotNetBar.PanelEx();
            this.label18 = new System.Windows.Forms.Label();
            this.multiSelectionGrid = new beeUI.beeSuperGrid();
            this.gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.tableLayoutPanelCommandArrangement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelExContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelCommandArrangement
            // 
            this.tableLayoutPanelCommandArrangement.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanelCommandArrangement, "tableLayoutPanelCommandArrangement");
            this.tableLayoutPanelCommandArrangement.Controls.Add(this.pictureBox1, 3, 0);
            this.tableLayoutPanelCommandArrangement.Controls.Add(this.label18, 1, 1);
            this.tableLayoutPanelCommandArrangement.Controls.Add(this.multiSelectionGrid, 1, 2);
            this.tableLayoutPanelCommandArrangement.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanelCommandArrangement.Name = "tableLayoutPanelCommandArrangement";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelExContent
            // 
            this.panelExContent.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExContent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExContent.Controls.Add(this.tableLayoutPanelCommandArrangement);
            this.panelExContent.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelExContent, "panelExContent");
            this.panelExContent.Name = "panelExContent";
            this.panelExContent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExContent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExContent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExContent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExContent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExContent.Style.GradientAngle = 90;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.tableLayoutPanelCommandArrangement.SetColumnSpan(this.label18, 2);
            this.label18.Name = "label18";
            // 
            // multiSelectionGrid
            // 
            this.tableLayoutPanelCommandArrangement.SetColumnSpan(this.multiSelectionGrid, 2);
            resources.ApplyResources(this.multiSelectionGrid, "multiSelectionGrid");
            this.multiSelectionGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiSelectionGrid.Name = "multiSelectionGrid";
            // 
            // 
            // 
            this.multiSelectionGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.multiSelectionGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.multiSelectionGrid.PrimaryGrid.Columns.Add(this.gridColumn1);
            this.multiSelectionGrid.PrimaryGrid.Columns.Add(this.gridColumn4);
            this.multiSelectionGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.multiSelectionGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.multiSelectionGrid.PrimaryGrid.GroupByRow.WatermarkText = resources.GetString("resource.WatermarkText");
            this.multiSelectionGrid.PrimaryGrid.MultiSelect = false;
            this.multiSelectionGrid.PrimaryGrid.ReadOnly = true;
            this.multiSelectionGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.multiSelectionGrid.PrimaryGrid.RowHeaderWidth = 40;
            this.multiSelectionGrid.PrimaryGrid.ShowCheckBox = false;
            this.multiSelectionGrid.PrimaryGrid.ShowDropShadow = false;
            this.multiSelectionGrid.PrimaryGrid.ShowRowGridIndex = true;
            this.multiSelectionGrid.PrimaryGrid.ShowTreeButton = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AllowEdit = false;
            this.gridColumn1.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.gridColumn1.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.ReadOnly = true;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AllowEdit = false;
            this.gridColumn4.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.gridColumn4.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.ReadOnly = true;
            // 
            // OrderGridForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelExContent);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSelectMultiAssetChart";
            this.TopMost = true;
            this.tableLayoutPanelCommandArrangement.ResumeLayout(false);
            this.tableLayoutPanelCommandArrangement.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelExContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private DevComponents.DotNetBar.PanelEx panelExContent;
        private System.Windows.Forms.Label label18;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1;
    }
}
