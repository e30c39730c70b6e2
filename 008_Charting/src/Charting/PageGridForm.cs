/*
 * Shows chart groups as a read-only, two-column grid of names and locations, fed through a static
 * holder that any code in the class can fill. A 100 ms timer takes the holder's contents with
 * Set(null) and, when it gets a non-empty dictionary, rebuilds the grid sorted by key. The ribbon
 * button toggles whether the window stays on top.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace Charting
{
    internal sealed partial class PageGridForm : RibbonForm
    {
        private static ThreadSafeObject<PageGridForm> instance = new ThreadSafeObject<PageGridForm>(null);
        /// <summary>
        /// Holds pending group data as name-to-location pairs; the timer is its only reader here.
        /// </summary>
        private static ThreadSafeObject<Dictionary<string, string>> chartGroupsInformation = new ThreadSafeObject<Dictionary<string, string>>(null);
        private System.ComponentModel.IContainer components;
        private GridColumn gridColumn1;
        private System.Windows.Forms.Timer timer;
        private RibbonControl ribbonControl;
        private System.Windows.Forms.ImageList imageListSmall;
        private OptimizationEstimateControl.ControlLayout controlLayout;

        private PageGridForm()
        {
            InitializeComponent();
            Translate();

            // The window handle is forced into existence during construction rather than waiting
            // for the form to be shown.
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }

            // ReSharper disable once UnusedVariable
            var handle = this.Handle;

            // The icon is read from the Resources folder under the application base directory; if
            // the file is missing, the form keeps its default icon.
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Resources", @"DefaultChartGroup.ico");

            if (File.Exists(file))
            {
                this.Icon = new System.Drawing.Icon(file);
            }

            // These overrides come after the shared style call, so they win over anything it sets
            // for these properties.
            GridStyle.SetSuperGridStyle(controlLayout.Grid, this.Name);

            controlLayout.Grid.PrimaryGrid.ShowRowHeaders = false;
            controlLayout.Grid.PrimaryGrid.AllowEdit = false;
            controlLayout.Grid.PrimaryGrid.ReadOnly = true;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Anything other than a dictionary with at least one entry leaves the current rows as
            // they are.
            var d = chartGroupsInformation.Set(null);

            if (!(d is Dictionary<string, string>) || (d as Dictionary<string, string>).Count < 1)
            {
                return;
            }

            controlLayout.Grid.PrimaryGrid.BeginDataUpdate();
            controlLayout.Grid.PrimaryGrid.Rows.Clear();

            // Rows are sorted by key, so {"b":"x","a":"y"} yields row a then row b.
            using (var p = (d as Dictionary<string, string>).OrderBy(s => s.Key).GetEnumerator())
            {
                while (p.MoveNext())
                {
                    var s = p.Current;
                    var t = new GridRow(s.Key, s.Value);

                    controlLayout.Grid.PrimaryGrid.Rows.Add(t);
                }
            }

            controlLayout.Grid.PrimaryGrid.EndDataUpdate();
        }

        private void buttonBtChartGroups_Click(object sender, EventArgs e)
        {
            this.TopMost = !this.TopMost;
            // Image 5 marks the on-top state; image 4 matches the initial setting in
            // InitializeComponent.
            controlLayout.ButtonItem.ImageIndex = this.TopMost ? 5 : 4;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageGridForm));
            this.controlLayout.Panel = new DevComponents.DotNetBar.PanelEx();
            this.controlLayout.Grid = new beeUI.beeSuperGrid();
            this.gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.controlLayout.Column = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.ribbonControl = new DevComponents.DotNetBar.RibbonControl();
            this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
            this.controlLayout.ButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.controlLayout.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelExChartGroup
            // 
            this.controlLayout.Panel.CanvasColor = System.Drawing.Color.Empty;
            this.controlLayout.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.controlLayout.Panel.Controls.Add(this.controlLayout.Grid);
            this.controlLayout.Panel.DisabledBackColor = System.Drawing.Color.Empty;
            this.controlLayout.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlLayout.Panel.Location = new System.Drawing.Point(5, 27);
            this.controlLayout.Panel.Name = "panelExChartGroup";
            this.controlLayout.Panel.Size = new System.Drawing.Size(290, 271);
            this.controlLayout.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.controlLayout.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controlLayout.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.controlLayout.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.controlLayout.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.controlLayout.Panel.Style.GradientAngle = 90;
            this.controlLayout.Panel.TabIndex = 0;
            // 
            // superGridControl1
            // 
            this.controlLayout.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlLayout.Grid.Location = new System.Drawing.Point(0, 0);
            this.controlLayout.Grid.Name = "superGridControl1";
            this.controlLayout.Grid.PrimaryGrid.AllowEdit = false;
            this.controlLayout.Grid.PrimaryGrid.AllowRowHeaderResize = true;
            this.controlLayout.Grid.PrimaryGrid.AllowRowResize = true;
            this.controlLayout.Grid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.controlLayout.Grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.controlLayout.Grid.PrimaryGrid.Columns.Add(this.gridColumn1);
            this.controlLayout.Grid.PrimaryGrid.Columns.Add(this.controlLayout.Column);
            this.controlLayout.Grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            this.controlLayout.Grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.controlLayout.Grid.PrimaryGrid.Footer.AllowSelection = false;
            this.controlLayout.Grid.PrimaryGrid.Footer.RowHeight = 40;
            this.controlLayout.Grid.PrimaryGrid.Footer.Visible = false;
            this.controlLayout.Grid.PrimaryGrid.GroupByRow.WatermarkText = "Group by";
            this.controlLayout.Grid.PrimaryGrid.MultiSelect = false;
            this.controlLayout.Grid.PrimaryGrid.ReadOnly = true;
            this.controlLayout.Grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.controlLayout.Grid.PrimaryGrid.RowHeaderWidth = 40;
            this.controlLayout.Grid.PrimaryGrid.ShowInsertRow = false;
            this.controlLayout.Grid.PrimaryGrid.ShowRowDirtyMarker = false;
            this.controlLayout.Grid.PrimaryGrid.ShowTreeButtons = true;
            this.controlLayout.Grid.PrimaryGrid.ShowTreeLines = false;
            this.controlLayout.Grid.Size = new System.Drawing.Size(290, 271);
            this.controlLayout.Grid.TabIndex = 0;
            this.controlLayout.Grid.Text = "linqGridControl1";
            // 
            // gridColumn1
            // 
            this.gridColumn1.AllowMoveColumn = false;
            this.gridColumn1.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.gridColumn1.HeaderText = "Group name";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.ReadOnly = true;
            // 
            // repeaterProperties
            // 
            this.controlLayout.Column.AllowMoveColumn = false;
            this.controlLayout.Column.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.ColumnHeader;
            this.controlLayout.Column.HeaderText = "Location";
            this.controlLayout.Column.Name = "gridColumn2";
            this.controlLayout.Column.ReadOnly = true;
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 100;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // ribbonControl
            // 
            this.ribbonControl.BackColor = System.Drawing.SystemColors.Control;
            this.ribbonControl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonControl.CanCustomize = false;
            this.ribbonControl.CaptionVisible = true;
            this.ribbonControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonControl.ForeColor = System.Drawing.Color.Black;
            this.ribbonControl.Images = this.imageListSmall;
            this.ribbonControl.ImagesLarge = this.imageListSmall;
            this.ribbonControl.ImagesMedium = this.imageListSmall;
            this.ribbonControl.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonControl.Location = new System.Drawing.Point(5, 1);
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ribbonControl.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlLayout.ButtonItem});
            this.ribbonControl.Size = new System.Drawing.Size(290, 26);
            this.ribbonControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonControl.SystemText.MaximizeRibbonText = "&Maximize the Ribbon";
            this.ribbonControl.SystemText.MinimizeRibbonText = "Mi&nimize the Ribbon";
            this.ribbonControl.SystemText.QatAddItemText = "&Add to Quick Access Toolbar";
            this.ribbonControl.SystemText.QatCustomizeMenuLabel = "<b>Customize Quick Access Toolbar</b>";
            this.ribbonControl.SystemText.QatCustomizeText = "&Customize Quick Access Toolbar...";
            this.ribbonControl.SystemText.QatDialogAddButton = "&Add >>";
            this.ribbonControl.SystemText.QatDialogCancelButton = "Cancel";
            this.ribbonControl.SystemText.QatDialogCaption = "Customize Quick Access Toolbar";
            this.ribbonControl.SystemText.QatDialogCategoriesLabel = "&Choose commands from:";
            this.ribbonControl.SystemText.QatDialogOkButton = "OK";
            this.ribbonControl.SystemText.QatDialogPlacementCheckbox = "&Place Quick Access Toolbar below the Ribbon";
            this.ribbonControl.SystemText.QatDialogRemoveButton = "&Remove";
            this.ribbonControl.SystemText.QatPlaceAboveRibbonText = "&Place Quick Access Toolbar above the Ribbon";
            this.ribbonControl.SystemText.QatPlaceBelowRibbonText = "&Place Quick Access Toolbar below the Ribbon";
            this.ribbonControl.SystemText.QatRemoveItemText = "Re&move from Quick Access Toolbar";
            this.ribbonControl.TabGroupHeight = 14;
            this.ribbonControl.TabIndex = 4;
            this.ribbonControl.Text = "ribbonControl1";
            // 
            // imageListSmall
            // 
            this.imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmall.ImageStream")));
            this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSmall.Images.SetKeyName(0, "background_group.png");
            this.imageListSmall.Images.SetKeyName(1, "chart2.png");
            this.imageListSmall.Images.SetKeyName(2, "report_picture.png");
            this.imageListSmall.Images.SetKeyName(3, "package_go.png");
            this.imageListSmall.Images.SetKeyName(4, "chart2_new.png");
            this.imageListSmall.Images.SetKeyName(5, "chart2_remove.png");
            // 
            // buttonBtChartGroups
            // 
            this.controlLayout.ButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.controlLayout.ButtonItem.CanCustomize = false;
            this.controlLayout.ButtonItem.ImageIndex = 4;
            this.controlLayout.ButtonItem.Name = "buttonBtChartGroups";
            this.controlLayout.ButtonItem.SymbolColor = System.Drawing.Color.OrangeRed;
            this.controlLayout.ButtonItem.SymbolSize = 14F;
            this.controlLayout.ButtonItem.Tooltip = "Show all chart groups";
            this.controlLayout.ButtonItem.Click += new System.EventHandler(this.buttonBtChartGroups_Click);
            // 
            // frmSelectChartGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.controlLayout.Panel);
            this.Controls.Add(this.ribbonControl);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmSelectChartGroup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select chart group";
            this.controlLayout.Panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

}
