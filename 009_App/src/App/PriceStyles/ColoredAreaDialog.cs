/*
 * Shows a chart's colored areas in a sorted list beside an embedded AreaSeriesEditor, and lets the
 * user apply edits, delete areas or close the dialog. Selecting a list item loads that area into
 * the editor, and renames reported by the editor update the matching item's text. Apply commits
 * the editor through CommitColoredArea and rebuilds the list, reselecting the committed area by
 * its Id. Delete removes each selected area from the chart, drops the items the chart reports as
 * removed, and raises Completed. When the list starts empty, the constructor posts itself a
 * private window message, and that message later runs the apply path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using miraFen;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using StockChartDX;

namespace App.PriceStyles
{
    internal sealed class ColoredAreaDialog : MetroForm
    {
        /// <summary>
        /// Wraps this form's window handle so the constructor can post message 1026 to its own
        /// queue.
        /// </summary>
        private readonly HandleRef MSG;

        private IContainer components;

        private PanelEx pnlMain;

        private beeTableLayoutPanel tblLayout;

        private ButtonX btnApply;

        private ButtonX btnDelete;

        private ButtonX btnClose;

        private ListViewEx lvwColoredAreas;

        private ColumnHeader coArea;

        private ctlChart chart;

        /// <summary>
        /// Chart-side index passed to GetColoredAreas and to the delete call; -1 is the default
        /// when the caller gives none.
        /// </summary>
        private int areaIndex = -1;

        private AreaSeriesEditor areaEditor;

        /// <summary>
        /// Raised only by OnDeleteSelected, after at least one area was removed; callers subscribe
        /// through AddCompletedHandler and RemoveCompletedHandler.
        /// </summary>
        private event EventHandler Completed;

        /// <summary>
        /// Both arguments are optional; with a null chart the list stays empty, so the deferred
        /// apply message is posted.
        /// </summary>
        public ColoredAreaDialog(ctlChart oControl = null, int iIndex = -1)
        {
            this.InitializeComponent();
            base.SuspendLayout();
            if (!base.IsHandleCreated)
            {
                // A window handle must exist before it is wrapped in MSG, so that the message
                // posted below has a target before the form is shown.
                base.CreateHandle();
            }
            this.MSG = new HandleRef(this, base.Handle);
            // The icon is loaded only when the file exists next to the application, so a missing
            // file leaves the default icon.
            string str = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 4, 736735217, 11L), RenkoSettingsControl.ႣႨ(3, 0L, 1868265513));
            if (File.Exists(str))
            {
                base.Icon = new System.Drawing.Icon(str);
            }
            this.chart = oControl;
            this.areaIndex = iIndex;
            AreaSeriesEditor editor = new AreaSeriesEditor();
            editor.Dock = DockStyle.Fill;
            editor.SetChart(oControl);
            editor.SetSelectedIndex(iIndex);
            this.areaEditor = editor;
            // The editor reports renames through this handler, which keeps the list text in step
            // without a full repopulate.
            this.areaEditor.AddAreaSelected(new AreaSeriesEditor.AreaSelectedHandler(this.OnAreaRenamed));
            this.tblLayout.Controls.Add(this.areaEditor, 2, 0);
            this.tblLayout.SetColumnSpan(this.areaEditor, 2);
            this.lvwColoredAreas.SelectedIndexChanged += new EventHandler(this.OnSelectedIndexChanged);
            // PopulateList returns how many items it added, so zero means nothing to select.
            if (this.PopulateList(this.chart, this.areaIndex, null) == 0)
            {
                // PostMessage only queues the message, so OnApply runs after construction, once
                // the message loop dispatches it to WndProc.
                UIExtensions.PostMessage(this.MSG, 1026u, IntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                // Selecting the first item raises SelectedIndexChanged, which loads that area into
                // the editor and enables it.
                ListViewItem listViewItem = this.lvwColoredAreas.Items[0];
                if (listViewItem != null)
                {
                    listViewItem.Selected = true;
                }
            }
            this.lvwColoredAreas.Resize += new EventHandler(this.OnResize);
            base.ResumeLayout();
        }

        public void AddCompletedHandler(EventHandler value)
        {
            this.Completed += value;
        }

        public void RemoveCompletedHandler(EventHandler value)
        {
            this.Completed -= value;
        }

        /// <summary>
        /// Message 1026 is consumed here and never reaches the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 1026)
            {
                this.OnApply(this, EventArgs.Empty);
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Rebuilds the list from the chart and returns the number of items added. A null chart, or
        /// a result from GetColoredAreas that is not a List of ColoredAreaData, yields an empty
        /// list and 0. When selectedId matches an added item's Id, that item is selected.
        /// </summary>
        private int PopulateList(ctlChart oChart, int iIndex, Guid? selectedId = null)
        {
            this.lvwColoredAreas.BeginUpdate();
            this.lvwColoredAreas.Items.Clear();
            if (oChart == null)
            {
                this.lvwColoredAreas.EndUpdate();
                return 0;
            }
            List<ColoredAreaData> coloredAreas = oChart.StockChartX1.GetColoredAreas(iIndex) as List<ColoredAreaData>;
            if (coloredAreas == null)
            {
                this.lvwColoredAreas.EndUpdate();
                return 0;
            }
            int count = 0;
            ListViewItem selectedItem = null;
            // Items are sorted by Name; entries that are null, or for which either of the two
            // lookups below returns null, are skipped and not counted.
            foreach (ColoredAreaData item in coloredAreas.OrderBy(caData => caData.Name))
            {
                if (item == null)
                {
                    continue;
                }
                if (ChartSelectionPanel.GetAreaSeriesId(item, '˟', '˨') == null)
                {
                    continue;
                }
                if (miraFen.Resources.ctlChart.ႳႤ(item, 812, '͈') == null)
                {
                    continue;
                }
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Text = item.Name;
                listViewItem.Tag = item;
                this.lvwColoredAreas.Items.Add(listViewItem);
                if (selectedId.HasValue && selectedId.Value == item.Id)
                {
                    selectedItem = listViewItem;
                }
                count++;
            }
            if (selectedItem != null)
            {
                selectedItem.Selected = true;
            }
            // With nothing selected the editor is disabled, so it cannot edit an area the list no
            // longer shows.
            if (this.lvwColoredAreas.SelectedItems.Count < 1)
            {
                this.areaEditor.Enabled = false;
            }
            this.lvwColoredAreas.EndUpdate();
            return count;
        }

        private void OnClose(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// CommitColoredArea returns the Id of the committed area, and the rebuilt list reselects
        /// the item with that Id.
        /// </summary>
        private void OnApply(object sender, EventArgs e)
        {
            Guid id = this.areaEditor.CommitColoredArea();
            this.PopulateList(this.chart, this.areaIndex, new Guid?(id));
        }

        private void OnDeleteSelected(object sender, EventArgs e)
        {
            if (this.chart == null)
            {
                return;
            }
            // Items are gathered first and removed after the loop, because removing from Items
            // while enumerating it would break the enumeration.
            List<ListViewItem> listViewItems = new List<ListViewItem>();
            foreach (ListViewItem listViewItem in this.lvwColoredAreas.Items)
            {
                if (listViewItem == null || !listViewItem.Selected)
                {
                    continue;
                }
                ColoredAreaData area = listViewItem.Tag as ColoredAreaData;
                if (area == null)
                {
                    continue;
                }
                // Only areas for which this call returns true are removed from the list; the
                // others stay listed.
                if (!ResourceLookup.ႳႭ(this.chart.StockChartX1, this.areaIndex, area.Id, 120, 38))
                {
                    continue;
                }
                listViewItems.Add(listViewItem);
            }
            if (listViewItems.Count < 1)
            {
                return;
            }
            this.lvwColoredAreas.BeginUpdate();
            foreach (ListViewItem listViewItem1 in listViewItems)
            {
                this.lvwColoredAreas.Items.Remove(listViewItem1);
            }
            this.lvwColoredAreas.EndUpdate();
            // After a delete the first remaining item is selected, so the editor reloads it; an
            // empty list disables the editor instead.
            if (this.lvwColoredAreas.Items.Count > 0)
            {
                this.lvwColoredAreas.Items[0].Selected = true;
            }
            else
            {
                this.areaEditor.Enabled = false;
            }
            EventHandler eventHandler = this.Completed;
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Loads the first selected item that carries ColoredAreaData into the editor. When nothing
        /// is selected, the editor keeps its previous area and enabled state.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem listViewItem in this.lvwColoredAreas.Items)
            {
                if (listViewItem == null || !listViewItem.Selected)
                {
                    continue;
                }
                ColoredAreaData tag = listViewItem.Tag as ColoredAreaData;
                if (tag == null)
                {
                    continue;
                }
                this.areaEditor.SetSelectedArea(tag);
                this.areaEditor.Enabled = true;
                return;
            }
        }

        /// <summary>
        /// Finds the item whose area Id matches and changes only its text, so the list is not
        /// resorted until the next PopulateList.
        /// </summary>
        private void OnAreaRenamed(object sender, Guid Id, string strNew)
        {
            foreach (object current in this.lvwColoredAreas.Items)
            {
                ListViewItem property = current as ListViewItem;
                if (property == null)
                {
                    continue;
                }
                ColoredAreaData area = property.Tag as ColoredAreaData;
                if (area == null)
                {
                    continue;
                }
                if (area.Id != Id)
                {
                    continue;
                }
                property.Text = strNew;
                return;
            }
        }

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

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ColoredAreaDialog));
            this.pnlMain = new PanelEx();
            this.tblLayout = new beeTableLayoutPanel();
            this.btnApply = new ButtonX();
            this.btnDelete = new ButtonX();
            this.btnClose = new ButtonX();
            this.lvwColoredAreas = new ListViewEx();
            this.coArea = new ColumnHeader();
            this.pnlMain.SuspendLayout();
            this.tblLayout.SuspendLayout();
            base.SuspendLayout();
            this.pnlMain.CanvasColor = Color.Empty;
            this.pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.tblLayout);
            this.pnlMain.DisabledBackColor = Color.Empty;
            manager.ApplyResources(this.pnlMain, TypeHelpers.ႭႤ(0, 1553595107, typeof(ctlChart.ႭႣႨႷ), 20));
            this.pnlMain.Name = TypeHelpers.ႭႤ(2, 1553595105, typeof(GridExtensions.ႭႭႣႤ), 25);
            this.pnlMain.Style.Alignment = StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            manager.ApplyResources(this.tblLayout, ResourceLookup.Ⴓ(7, null, null, 2009569442));
            this.tblLayout.Controls.Add(this.btnApply, 0, 1);
            this.tblLayout.Controls.Add(this.btnDelete, 1, 1);
            this.tblLayout.Controls.Add(this.btnClose, 3, 1);
            this.tblLayout.Controls.Add(this.lvwColoredAreas, 0, 0);
            this.tblLayout.Name = ResourceLookup.Ⴓ(2, null, null, 2009569447);
            this.btnApply.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.btnApply, miraFen.Resources.ctlChart.Ⴅ(7, 1009522254, null, null));
            this.btnApply.Name = miraFen.Resources.ctlChart.Ⴅ(0, 1009522249, null, null);
            this.btnApply.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnApply.Click += new System.EventHandler(this.OnApply);
            this.btnDelete.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.btnDelete, TypeHelpers.ႭႤ(8, 1553595015, typeof(BarDataGridForm), 6));
            this.btnDelete.Name = TypeHelpers.ႭႤ(5, 1553595018, typeof(miraFen.Resources.CtlPriceStyleCandlesFootprint), 4);
            this.btnDelete.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnDelete.Click += new System.EventHandler(this.OnDeleteSelected);
            this.btnClose.AccessibleRole = AccessibleRole.PushButton;
            manager.ApplyResources(this.btnClose, miraFen.Resources.ctlChart.Ⴅ(7, 1009522197, null, null));
            this.btnClose.Name = miraFen.Resources.ctlChart.Ⴅ(7, 1009522197, null, null);
            this.btnClose.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnClose.Click += new System.EventHandler(this.OnClose);
            this.lvwColoredAreas.Border.Class = miraFen.Resources.ctlChartRibbon.Ⴐ(1, 1049562887, 0);
            this.lvwColoredAreas.Border.CornerType = eCornerType.Square;
            this.lvwColoredAreas.Columns.AddRange(new ColumnHeader[] { this.coArea });
            this.tblLayout.SetColumnSpan(this.lvwColoredAreas, 2);
            manager.ApplyResources(this.lvwColoredAreas, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 0, 736734955, 6L));
            this.lvwColoredAreas.FullRowSelect = true;
            this.lvwColoredAreas.GridLines = false;
            this.lvwColoredAreas.HeaderStyle = ColumnHeaderStyle.None;
            this.lvwColoredAreas.HideSelection = false;
            this.lvwColoredAreas.Name = miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 8, 736734947, 15L);
            this.lvwColoredAreas.UseCompatibleStateImageBehavior = false;
            this.lvwColoredAreas.View = View.Details;
            manager.ApplyResources(this.coArea, miraFen.Resources.Images.Ⴗ(15L, 1376436808, 8));
            manager.ApplyResources(this, ResourceLookup.Ⴓ(0, null, null, 2009569453));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.pnlMain);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = miraFen.Properties.Resources.Ⴄ(null, 0, 1934101682);
            this.pnlMain.ResumeLayout(false);
            this.tblLayout.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void OnResize(object sender, EventArgs e)
        {
            int width;
            Size size = this.lvwColoredAreas.Size;
            // Leaves room for a vertical scrollbar plus an 8-pixel margin; for example, a list 300
            // pixels wide with a 17-pixel scrollbar gives a column 275 pixels wide.
            width = (size.Width - SystemInformation.VerticalScrollBarWidth - 8);
            this.coArea.Width = width;
        }
    }
}
