/*
 * Runs a dialog that lists a chart's colored areas by name and edits the selected one in an
 * embedded ColoredAreaEditor. The constructor fills the list from the chart and selects the first
 * entry. Selecting an entry loads its ColoredAreaData into the editor, and name edits in the
 * editor flow back into the list text. Saving asks the editor to store its area, then rebuilds the
 * list with the saved area selected. Deleting removes the selected areas from the chart and the
 * list, then raises Refreshed. When the chart has no areas, a private window message is posted so
 * that a save runs after construction and stores the editor's area as the first one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using StockChartDX;
using beeUI;
using miraFen;

namespace ChartDialogs
{
    /// <summary>
    /// Defines the <see cref="ColoredAreasForm" />
    /// </summary>
    internal sealed class ColoredAreasForm
        : MetroForm
    {
        #region Member Variables

        /// <summary>
        /// Defines the _HANDLE
        /// </summary>
        private readonly HandleRef _HANDLE;

        /// <summary>
        /// Defines the _control
        /// </summary>
        private readonly ctlChart _control;

        /// <summary>
        /// Defines the _chartOffset
        /// </summary>
        private readonly int _chartOffset;

        /// <summary>
        /// Defines the components
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Defines the m_panel
        /// </summary>
        private PanelEx m_panel;

        /// <summary>
        /// Defines the m_tableLayoutPanel
        /// </summary>
        private beeTableLayoutPanel m_tableLayoutPanel;

        /// <summary>
        /// Defines the btnSave
        /// </summary>
        private ButtonX btnSave;

        /// <summary>
        /// Defines the btnDelete
        /// </summary>
        private ButtonX btnDelete;

        /// <summary>
        /// Defines the btnClose
        /// </summary>
        private ButtonX btnClose;

        /// <summary>
        /// Defines the m_ListView
        /// </summary>
        private ListViewEx m_ListView;

        /// <summary>
        /// Defines the colName
        /// </summary>
        private ColumnHeader colName;

        /// <summary>
        /// Defines the m_areaEditor
        /// </summary>
        private ColoredAreaEditor m_areaEditor;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ColoredAreasForm"/> class.
        /// </summary>
        /// <param name="InChart">The inChart<see cref="ctlChart"/></param>
        /// <param name="InChartOffset">The inChartOffset<see cref="int"/></param>
        public ColoredAreasForm(ctlChart InChart = null, int InChartOffset = -1)
        {
            _chartOffset = -1;

            // The designer controls must exist first, because every later step adds to or
            // subscribes on them.
            InitializeComponent();
            UISettings.Prepare(this);

            // A message posted to a window with no handle has nowhere to go, so the handle is
            // forced into existence before the PostMessage call below can need it.
            if (!IsHandleCreated)
                CreateHandle();

            // HandleRef keeps the form reachable while its native handle is passed to unmanaged
            // code.
            _HANDLE = new HandleRef(this, Handle);

            String InIconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");

            // The icon is set only when the file exists; otherwise the form keeps its default
            // icon.
            if (File.Exists(InIconPath))
                Icon = new Icon(InIconPath);

            _control = InChart;
            _chartOffset = InChartOffset;

            // The editor gets the same chart and offset that the list is filled from, so SaveArea
            // stores areas where FillColoredAreaList will find them.
            ColoredAreaEditor InEditor = new ColoredAreaEditor();
            InEditor.Dock = DockStyle.Fill;
            InEditor.SetChart(InChart);
            InEditor.SetId(InChartOffset);
            m_areaEditor = InEditor;
            // Keeps list entry names in step with renames typed into the editor, without a full
            // refill.
            m_areaEditor.ColoredAreaChanged += onColoredAreaChanged;
            // The list occupies columns 0 and 1 of row 0, and the editor fills the remaining
            // columns 2 and 3 beside it.
            m_tableLayoutPanel.Controls.Add(m_areaEditor, 2, 0);
            m_tableLayoutPanel.SetColumnSpan(m_areaEditor, 2);

            // Subscribed before the first item is selected, so that initial selection loads the
            // area into the editor.
            m_ListView.SelectedIndexChanged += onListViewSelectedIndexChanged;

            // Fill from the chart:
            if (FillColoredAreaList(_control, _chartOffset, null) == 0)
            { // No area exists yet, a new one is stored once the message arrives.
                // Posting queues the message instead of saving at once, so the save runs from the
                // message loop only after the constructor has finished and the form is fully
                // built.
                UIExtensions.PostMessage(_HANDLE, (uint)C_NO_AREAS_EVENT, IntPtr.Zero, IntPtr.Zero);
            }
            else
            { // We have at least one area. Start:
                // The list is sorted by name, so this is the alphabetically first area; selecting
                // it raises SelectedIndexChanged, which loads it into the editor and enables it.
                ListViewItem InListViewItem = m_ListView.Items[0];
                if (InListViewItem is ListViewItem)
                    (InListViewItem as ListViewItem).Selected = true;
            }

            //Wire-up component events
            m_ListView.Resize += onSelectionListViewResize;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised after areas have been removed from the chart.
        /// </summary>
        public event EventHandler Refreshed;

        #endregion

        #region Commands

        /// <summary>
        /// Defines the C_NO_AREAS_EVENT
        /// </summary>
        private const int C_NO_AREAS_EVENT = 1026;

        #endregion

        /// <summary>
        /// The WndProc
        /// </summary>
        /// <param name="m">The m<see cref="Message"/></param>
        protected override void WndProc(ref Message m)
        {
            // Win32 message posted event?
            if (m.Msg == C_NO_AREAS_EVENT)
            {
                // Store the editor's area, since the chart has none:
                onSaveButtonClick(this, EventArgs.Empty);
                // The private message is fully handled here, so it is kept from default window
                // processing. 1026 is WM_USER (1024) plus 2, inside the range Windows leaves for
                // private messages.
                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// The FillColoredAreaList
        /// </summary>
        /// <param name="InChart">The inChart<see cref="ctlChart"/></param>
        /// <param name="InChartOffset">The inChartOffset<see cref="int"/></param>
        /// <param name="InSelectedIdentifier">The inSelectedIdentifier<see cref="Guid?"/></param>
        /// <returns>The number of listed areas</returns>
        private int FillColoredAreaList(ctlChart InChart, int InChartOffset, Guid? InSelectedIdentifier = null)
        {
            // Each return path below ends the update begun here, so the list view repaints.
            m_ListView.BeginUpdate();
            // The list is rebuilt from scratch on every call, so stale or deleted entries never
            // survive a refill.
            m_ListView.Items.Clear();
            // With no chart there is nothing to list, and the caller sees a count of 0.
            if (InChart == null)
            {
                m_ListView.EndUpdate();
                return 0;
            }
            var InAreas = InChart.StockChartX1.GetColoredAreas(InChartOffset);
            // A null result, or any collection that is not a List of ColoredAreaData, is treated
            // as having no areas.
            if (!(InAreas is List<ColoredAreaData>))
            {
                m_ListView.EndUpdate();
                return 0;
            }

            int InCount = 0;
            ListViewItem InSelectedListViewItem = null;

            //Fill with items:
            foreach (ColoredAreaData Item in (InAreas as List<ColoredAreaData>).OrderBy(o => o.Name))
            {
                // Areas lacking either series identifier are neither listed nor counted, so the
                // returned count can be lower than the number of areas on the chart.
                if (Item == null || Item.SeriesIdentifier == null || Item.SecondSeriesIdentifier == null)
                    continue;

                ListViewItem InListViewItem = new ListViewItem();
                InListViewItem.Text = Item.Name;
                InListViewItem.Tag = Item;

                m_ListView.Items.Add(InListViewItem);

                // Only the area whose Id equals the requested identifier is remembered for
                // selection; with a null identifier nothing is selected here.
                if (InSelectedIdentifier.HasValue && InSelectedIdentifier.Value == Item.Id)
                {
                    InSelectedListViewItem = InListViewItem;
                }
                InCount = InCount + 1;
            }

            // Selecting after the loop raises SelectedIndexChanged once, which loads the area into
            // the editor and enables it.
            if (InSelectedListViewItem is ListViewItem)
                (InSelectedListViewItem as ListViewItem).Selected = true;

            // If nothing ended up selected, for example because the saved id was not among the
            // listed areas, the editor is disabled so it cannot edit an area that is not shown.
            if (m_ListView.SelectedItems.Count < 1)
            {
                m_areaEditor.Enabled = false;
            }
            m_ListView.EndUpdate();
            return InCount;
        }

        /// <summary>
        /// The onCloseButtonClick
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void onCloseButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The onSaveButtonClick
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void onSaveButtonClick(object sender, EventArgs e)
        {
            // SaveArea returns the identifier of the stored area, which is passed on so the refill
            // reselects it. In the no-areas case this creates the first entry.
            Guid InSavedIdentifier = m_areaEditor.SaveArea();

            FillColoredAreaList(_control, _chartOffset, InSavedIdentifier);
        }

        /// <summary>
        /// The onDeleteButtonClick
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void onDeleteButtonClick(object sender, EventArgs e)
        {
            // Without a chart there is nothing to remove areas from.
            if (_control == null)
                return;

            // Items are collected first and removed afterwards, because removing from
            // m_ListView.Items while enumerating it would break the enumeration.
            List<ListViewItem> InRemovedItems = new List<ListViewItem>();
            foreach (ListViewItem Item in m_ListView.Items)
            {
                if (Item is ListViewItem == false)
                    continue;

                if (!Item.Selected)
                    continue;

                ColoredAreaData InColoredAreaData = Item.Tag as ColoredAreaData;
                if (!(InColoredAreaData is ColoredAreaData))
                    continue;

                // Only entries the chart confirms as removed leave the list, so the list stays in
                // step with the chart if a removal fails.
                if (_control.StockChartX1.RemoveColoredArea(_chartOffset, InColoredAreaData.Id))
                    InRemovedItems.Add(Item);
            }

            // When nothing was removed, the list, the editor and subscribers are left untouched,
            // and Refreshed is not raised.
            if (InRemovedItems.Count < 1)
                return;

            m_ListView.BeginUpdate();
            foreach (ListViewItem Item in InRemovedItems)
                m_ListView.Items.Remove(Item);
            m_ListView.EndUpdate();

            // The editor shows the first remaining area, or is disabled once the list is empty.
            if (m_ListView.Items.Count > 0)
                m_ListView.Items[0].Selected = true;
            else
                m_areaEditor.Enabled = false;

            // Raised only after at least one area has actually been removed from the chart.
            Refreshed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The onListViewSelectedIndexChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        void onListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the first selected item in list order that carries area data reaches the
            // editor. When the selection is cleared, the loop finds nothing, and the editor keeps
            // its last area and enabled state.
            foreach (ListViewItem Item in m_ListView.Items)
            {
                if (Item is ListViewItem == false)
                    continue;

                if (!(Item as ListViewItem).Selected)
                    continue;

                ColoredAreaData InColoredAreaData = (Item as ListViewItem).Tag as ColoredAreaData;
                if (InColoredAreaData == null)
                    continue;

                m_areaEditor.SetArea(InColoredAreaData);
                m_areaEditor.Enabled = true;
                return;
            }
        }

        /// <summary>
        /// The onColoredAreaChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="InIdentifier">The inIdentifier<see cref="Guid"/></param>
        /// <param name="InName">The inName<see cref="string"/></param>
        private void onColoredAreaChanged(object sender, Guid InIdentifier, string InName)
        {
            // The entry is matched by area Id, not by position. Only the text changes, so the list
            // may stay out of name order until the next refill. An unknown id changes nothing.
            foreach (ListViewItem Item in m_ListView.Items)
            {
                if (!(Item is ListViewItem))
                    continue;

                ColoredAreaData InColoredAreaData = Item.Tag as ColoredAreaData;
                if (InColoredAreaData == null)
                    continue;

                if (InColoredAreaData.Id == InIdentifier)
                {
                    Item.Text = InName;
                    return;
                }
            }
        }

        /// <summary>
        /// The onSelectionListViewResize
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void onSelectionListViewResize(object sender, EventArgs e)
        {
            //List of data should always smaller than list box:
            Size InClientSize = m_ListView.Size;
            // Example: a list 200 pixels wide with a 17-pixel scrollbar gives a 175-pixel column.
            // The extra 8 pixels keep the column inside the border.
            int InWidth = InClientSize.Width - SystemInformation.VerticalScrollBarWidth - 8;
            colName.Width = InWidth;
        }

        /// <summary>
        /// The Dispose
        /// </summary>
        /// <param name="disposing">The disposing<see cref="bool"/></param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check keeps this call from
            // throwing; child controls are disposed through base.Dispose.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ColoredAreasForm));
            this.m_panel = new DevComponents.DotNetBar.PanelEx();
            this.m_tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.btnSave = new DevComponents.DotNetBar.ButtonX();
            this.btnDelete = new DevComponents.DotNetBar.ButtonX();
            this.btnClose = new DevComponents.DotNetBar.ButtonX();
            this.m_ListView = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.m_panel.SuspendLayout();
            this.m_tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // ------------------------------------------------
            // m_panel
            // ------------------------------------------------
            this.m_panel.CanvasColor = System.Drawing.Color.Empty;
            this.m_panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_panel.Controls.Add(this.m_tableLayoutPanel);
            this.m_panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.m_panel, "m_panel");
            this.m_panel.Name = "m_panel";
            this.m_panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.m_panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.m_panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.m_panel.Style.GradientAngle = 90;
            // ------------------------------------------------
            // m_tableLayoutPanel
            // ------------------------------------------------
            resources.ApplyResources(this.m_tableLayoutPanel, "m_tableLayoutPanel");
            this.m_tableLayoutPanel.Controls.Add(this.btnSave, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.btnDelete, 1, 1);
            this.m_tableLayoutPanel.Controls.Add(this.btnClose, 3, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_ListView, 0, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            // ------------------------------------------------
            // btnSave
            // ------------------------------------------------
            this.btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSave.Click += new System.EventHandler(this.onSaveButtonClick);
            // ------------------------------------------------
            // btnDelete
            // ------------------------------------------------
            this.btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDelete.Click += new System.EventHandler(this.onDeleteButtonClick);
            // ------------------------------------------------
            // btnClose
            // ------------------------------------------------
            this.btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClose.Click += new System.EventHandler(this.onCloseButtonClick);
            // ------------------------------------------------
            // m_ListView
            // ------------------------------------------------
            this.m_ListView.Border.Class = "ListViewBorder";
            this.m_ListView.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colName });
            this.m_tableLayoutPanel.SetColumnSpan(this.m_ListView, 2);
            resources.ApplyResources(this.m_ListView, "m_ListView");
            this.m_ListView.FullRowSelect = true;
            this.m_ListView.GridLines = false;
            this.m_ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_ListView.HideSelection = false;
            this.m_ListView.Name = "m_ListView";
            this.m_ListView.UseCompatibleStateImageBehavior = false;
            this.m_ListView.View = System.Windows.Forms.View.Details;
            // ------------------------------------------------
            // colName
            // ------------------------------------------------
            resources.ApplyResources(this.colName, "colName");
            // ------------------------------------------------
            // ColoredAreasForm
            // ------------------------------------------------
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_panel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColoredAreasForm";
            this.m_panel.ResumeLayout(false);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Defines the <see cref="PriceStyleHolder" />
        /// </summary>
        internal sealed class PriceStyleHolder
        {
            /// <summary>
            /// A class holding one field, so every holder of the same instance sees a change to
            /// PriceStyle, unlike a copied struct.
            /// </summary>
            internal PriceStyleEnum PriceStyle;
        }

        /// <summary>
        /// Defines the <see cref="ChildControls" />
        /// </summary>
        internal sealed class ChildControls
        {
            /// <summary>
            /// Groups references to related row controls so they can be passed around as one
            /// object.
            /// </summary>
            internal PanelEx panel;
            internal beeTableLayoutPanel table;
            internal Label titleLabel;
            internal Label subtitleLabel;
            internal Label nameLabel;
            internal Label valueLabel;
            internal CheckBoxX enabledCheckBox;
            internal ColorPickerButton colorButton;
            internal Label descriptionLabel;
        }

        /// <summary>
        /// Defines the <see cref="LegendControls" />
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct LegendControls
        {
            /// <summary>
            /// LayoutKind.Auto lets the runtime order these fields freely, so the struct cannot be
            /// marshaled to unmanaged code that expects a fixed layout.
            /// </summary>
            internal Label captionLabel;
            internal ColorPickerButton firstColorButton;
            internal IntegerInput widthInput;
            internal Label widthLabel;
            internal ColorPickerButton secondColorButton;
            internal ColorPickerButton thirdColorButton;
            internal ColorPickerButton fourthColorButton;
        }
    }
}
