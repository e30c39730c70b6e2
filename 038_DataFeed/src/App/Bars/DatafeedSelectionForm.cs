/*
 * Shows a borderless, always-on-top window listing key/value pairs in a read-only two-column grid,
 * with a clickable picture that closes it. The constructor builds the controls and locks the grid
 * against user edits. PopulateGrid can be called from any thread: it moves to the UI thread,
 * replaces the grid rows with the items sorted by key, and then shows the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Bars
{
    internal sealed class DatafeedSelectionForm : Form
    {
        private IContainer components;
        private PictureBox pictureBox1;
        private beeUI.beeSuperGrid sgDataFeeds;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gcDatafeed;
        private beeUI.beeTableLayoutPanel ctlContainer;
        private DevComponents.DotNetBar.PanelEx pnlTitle;
        private System.Windows.Forms.Label _lblTitle;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gcStatus;

        public DatafeedSelectionForm() : base()
        {
            InitializeComponent();
            // These grid settings are applied here because the grid only exists once
            // InitializeComponent has run. They hide the group-by row and stop users from adding,
            // deleting or resizing rows and from dragging columns.
            sgDataFeeds.Font = Font;
            ((DevComponents.DotNetBar.SuperGrid.GridElement)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)sgDataFeeds).PrimaryGrid.GroupByRow).Visible = false;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)sgDataFeeds
                )
                .PrimaryGrid.AllowRowDelete = false;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)sgDataFeeds
                ).PrimaryGrid.AllowRowHeaderResize = false;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)sgDataFeeds)
                .PrimaryGrid.AllowRowInsert = false;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)sgDataFeeds
                ).PrimaryGrid.AllowRowResize = false;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)sgDataFeeds
                ).PrimaryGrid.ColumnDragBehavior = DevComponents.DotNetBar.SuperGrid.ColumnDragBehavior.None;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)sgDataFeeds
                ).PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
        }

        /// <summary>
        /// Returns quietly and leaves the form hidden when action or its Items is null. An empty
        /// Items still clears the grid and shows the form.
        /// </summary>
        public void PopulateGrid(DataFeed.MarginsItem action)
        {
            if (action == null || action.Items == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has re-run this method, so
                // all grid work happens on the control's own thread.
                Invoke(new MethodInvoker(() => PopulateGrid(action)));
                return;
            }
            // EndDataUpdate is in the finally block so the grid always leaves batch-update mode,
            // even if adding a row throws partway through.
            try
            {
                ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)sgDataFeeds).PrimaryGrid.BeginDataUpdate();
                ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)sgDataFeeds).PrimaryGrid.Rows.Clear();
                // Sorting makes the row order independent of the source order, so keys "B" then
                // "A" are listed as A, B. Rows from any earlier call were cleared just above.
                var items = action.Items.OrderBy(item => item.Key);
                using (var enumerator = items.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var item = enumerator.Current;
                        // The key fills the first column (gcDatafeed) and the value fills the
                        // second (gcStatus), matching the order the columns were added in
                        // InitializeComponent.
                        var row = new DevComponents.DotNetBar.SuperGrid.GridRow(item.Key, item.Value);
                        ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)sgDataFeeds).PrimaryGrid.Rows.Add(row);
                    }
                }
            }
            finally
            {
                ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)sgDataFeeds
                    ).PrimaryGrid.EndDataUpdate();
            }
            // Shows the form without blocking (modeless). Repeated calls refresh the rows of the
            // same instance.
            Show();
        }

        /// <summary>
        /// The picture box has a hand cursor and serves as the close button of this borderless
        /// form.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while controls are created and resource-based properties are
        /// applied, then resumed at the end so the layout runs once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatafeedSelectionForm));
            this.ctlContainer = new beeUI.beeTableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlTitle = new DevComponents.DotNetBar.PanelEx();
            this._lblTitle = new System.Windows.Forms.Label();
            this.sgDataFeeds = new beeUI.beeSuperGrid();
            this.gcDatafeed = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gcStatus = new DevComponents.DotNetBar.SuperGrid.GridColumn();

            this.ctlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();

            this.ctlContainer.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);

            resources.ApplyResources(this.ctlContainer, "_container");
            this.ctlContainer.Controls.Add(this.pictureBox1, 3, 0);
            this.ctlContainer.Controls.Add(this._lblTitle, 1, 1);
            this.ctlContainer.Controls.Add(this.sgDataFeeds, 1, 2);
            this.ctlContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this.ctlContainer.Name = "_container";
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.pictureBox1, "_dvMarketSide");
            this.pictureBox1.Name = "_dvMarketSide";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);

            this.pnlTitle.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlTitle.Controls.Add(this.ctlContainer);
            this.pnlTitle.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pnlTitle, "pnlTitle");
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTitle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTitle.Style.GradientAngle = 90;

            resources.ApplyResources(this._lblTitle, "_lblTitle");
            this.ctlContainer.SetColumnSpan(this._lblTitle, 2);
            this._lblTitle.Name = "_lblTitle";

            this.ctlContainer.SetColumnSpan(this.sgDataFeeds, 2);
            resources.ApplyResources(this.sgDataFeeds, "sgDataFeeds");
            this.sgDataFeeds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sgDataFeeds.Name = "sgDataFeeds";

            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).PrimaryGrid.ColumnHeader.RowHeaderWidth = 40;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).PrimaryGrid.Columns.Add(this.gcDatafeed);
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).PrimaryGrid.Columns.Add(this.gcStatus);
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).PrimaryGrid.GroupByRow.WatermarkText = "Drag a column header here to group by";
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).PrimaryGrid.MultiSelect = false;
                        ((DevComponents.DotNetBar.SuperGrid.GridContainer)(((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).
                PrimaryGrid)).ReadOnly = true;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).PrimaryGrid.RowHeaderIndexOffset = 1;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).PrimaryGrid.RowHeaderWidth = 40;
                        ((DevComponents.DotNetBar.SuperGrid.GridContainer)(((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).
                PrimaryGrid)).ShowCheckBox = false;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).PrimaryGrid.ShowDropShadow = false;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).PrimaryGrid.ShowRowGridIndex = true;
            ((DevComponents.DotNetBar.SuperGrid.GridContainer)(((DevComponents.DotNetBar.SuperGrid.SuperGridControl)(this.sgDataFeeds)).
                PrimaryGrid)).ShowTreeButton = false;

            this.gcDatafeed.AllowEdit = false;
            this.gcDatafeed.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.gcDatafeed.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.gcDatafeed, "gcDatafeed");
            this.gcDatafeed.Name = "gcDatafeed";
            this.gcDatafeed.ReadOnly = true;
            this.gcStatus.AllowEdit = false;
            this.gcStatus.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.gcStatus.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.gcStatus, "gcStatus");
            this.gcStatus.Name = "gcStatus";
            this.gcStatus.ReadOnly = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTitle);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSelectDatafeedMultiple";
            this.TopMost = true;
            this.ctlContainer.ResumeLayout(false);
            this.ctlContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal sealed class ChartItem
        {
            internal System.Collections.Generic.Dictionary<DataFeed.ChartSourceAssetElement, DataFeed.QuantityAmountSelection> selections;
            internal DevComponents.DotNetBar.ButtonX button;
            internal System.Windows.Forms.Label label;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx comboBox;
            internal System.Windows.Forms.ContextMenuStrip contextMenu;
            internal System.Windows.Forms.ToolStripSeparator menuSeparator;
            internal System.Windows.Forms.ToolStripMenuItem firstMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem secondMenuItem;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn firstColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn secondColumn;
            internal System.Windows.Forms.ToolStripMenuItem thirdMenuItem;
            internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel;

            internal ChartItem()
            {
            }
        }
    }
}
