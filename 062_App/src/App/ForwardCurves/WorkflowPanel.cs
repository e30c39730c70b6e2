/*
 * Shows the workflow items of a strategy's WorkflowManager in a grid on the left and the selected
 * item in a flowchart designer on the right. Setting Strategy or Manager picks the manager and
 * only flags a full redraw. INT_FullRedraw then rebuilds the grid rows through REBUILD_Items,
 * while INT_Redraw keeps the rows and restyles them through LOAD_Items and _Colorize. Activating a
 * row loads its WorkflowItem into the designer and restores the zoom stored for that item's ID,
 * and Designer_ZoomChanged keeps that store current. The isActive flag mutes the grid handlers
 * while rows are rebuilt or restyled, so changes made by code are not written back to the items.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;

using System.Windows.Forms;

using galdaLio;
using galdaLio.Strategies;
using beeUI;
using zalneBex;
using calneVo;

using IxroLio.UI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;

using IxroLio.Workflow;
using IxroLio.Workflow.Diagram;
using IxroLio.Workflow.Designer;

using System.Linq;
using System.Collections.Concurrent;

namespace App.ForwardCurves
{
    internal sealed partial class WorkflowPanel : AbstractPartControl
    {
        #region Fields

        /// <summary>
        /// Flowchart designer created in the constructor and docked into pnl_Designer; its Workflow
        /// is the WorkflowItem of the active grid row, or null once the grid is rebuilt empty.
        /// </summary>
        ctlFlowChartDesigner designer;

        /// <summary>
        /// Source of the grid rows; null when no strategy is set or the strategy has no
        /// WorkflowExtension, and in that case REBUILD_Items leaves the grid untouched.
        /// </summary>
        private WorkflowManager manager;

        // Utilizzato per memorizzare i livelli di zoom.
        private static ConcurrentDictionary<Guid, float> zooms = new ConcurrentDictionary<Guid, float>();

        // Abilita la gestione degli eventi della griglia.
        private bool isActive;

        /// <summary>
        /// Cleared at the start of each redraw and set back to true only when a redraw finishes
        /// with a strategy present; the Strategy and Manager setters also clear it, and IsUpdating
        /// lets callers write it.
        /// </summary>
        private bool isUpdating;

        private System.ComponentModel.IContainer components;
        private PanelEx pnl_Container;
        private beeSuperGrid grd_Items;
        private ExpandableSplitter spl_Items;
        private PanelEx pnl_Designer;
        /// <summary>
        /// Holds the item name; Grid_CellValueChanged copies a non-empty new value from this column
        /// back to WorkflowItem.Name.
        /// </summary>
        private GridColumn col_Editable;
        /// <summary>
        /// Status column: left empty when rows are built and filled with a status text and colour
        /// by _Colorize.
        /// </summary>
        private GridColumn col_Value;
        /// <summary>
        /// Checkbox column tied to WorkflowItem.Active both ways: filled from the item and written
        /// back on change.
        /// </summary>
        private GridColumn col_Active;

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the strategy used by this analysis control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get => strategy;
            // The manager is cleared first, so a strategy without a WorkflowExtension keeps no
            // manager from the previous strategy.
            set
            {
                this.manager = null;

                strategy = value;

                if (strategy != null)
                {
                    if (strategy.FindExtension(typeof(WorkflowExtension)) is WorkflowExtension extension)
                    {
                        // Recupera il manager..
                        manager = extension.Manager;
                    }
                }

                this.isUpdating = false;

                // Only flags the redraw; the rows are rebuilt when INT_FullRedraw runs.
                m_fullRedrawRequired = true;
            }
        }

        /// <summary>
        /// Gets or sets the manager used by this analysis control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkflowManager Manager
        {
            get => manager;
            // Sets the manager directly instead of taking it from the strategy's extension; a
            // later Strategy assignment replaces it.
            set
            {
                this.manager = value;

                this.isUpdating = false;

                m_fullRedrawRequired = true;
            }
        }
        #endregion

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsUpdating 
        { 
            get
            {
                return this.isUpdating;
            }
            set
            {
                this.isUpdating = value;
            }
        }

        /// <summary>
        /// isActive is set before InitializeComponent, and the designer is created in code after
        /// the generated layout and then added to pnl_Designer. The REBUILD_Items call at the end
        /// returns at once, because no manager is set yet.
        /// </summary>
        public WorkflowPanel()
        {
            this.isActive = true;

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            this.designer = new ctlFlowChartDesigner();
            this.designer.Dock = DockStyle.Fill;
            this.designer.AllowDrop = true;

            this.designer.ToolbarVisible = true;
            this.designer.Workflow = null;
            this.designer.DesignerToolbarExpanded = true;

            // Every zoom change in the designer is recorded for the displayed item by
            // Designer_ZoomChanged.
            this.designer.ZoomChanged += Designer_ZoomChanged;

            this.pnl_Designer.Controls.Add(designer);

            grd_Items.Font = this.Font;
            ExtensionMethods.ApplyGridPanelOptions<GridPanel>(grd_Items.PrimaryGrid, true, 403, 393);
            grd_Items.PrimaryGrid.ReadOnly = false;
            grd_Items.PrimaryGrid.SelectionGranularity = SelectionGranularity.RowWithCellHighlight;
            // Both grid handlers return early while isActive is false.
            grd_Items.CellValueChanged += Grid_CellValueChanged;
            grd_Items.RowActivated += Grid_RowActivated;

            this.REBUILD_Items();
        }
        #region Base Methods Overrides

        /// <summary>
        /// Gives the designer panel three quarters of the control width; for a width of 884 the
        /// panel gets round(663.0) = 663 pixels.
        /// </summary>
        protected override void INT_AutoSize()
        {
            Size size = this.Size;

            int dimensionDm = (int)Math.Round(size.Width * 0.75);

            this.pnl_Designer.Width = dimensionDm;
        }
        /// <summary>
        /// With no strategy, m_fullRedrawRequired is set again so the full redraw stays pending,
        /// and isUpdating stays false.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            this.isUpdating = false;

            // Se la strategia non è valorizzata non fa nulla.
            if (strategy == null)
            {
                this.m_fullRedrawRequired = true;

                return;
            }

            // Ricostruisce tutto.
            this.REBUILD_Items();

            this.isUpdating = true;
        }

        /// <summary>
        /// Unlike INT_FullRedraw, this keeps the existing rows and only refreshes their name,
        /// active flag and status cell.
        /// </summary>
        protected override void INT_Redraw()
        {
            this.isUpdating = false;

            // Se la strategia non è valorizzata non fa nulla.
            if (strategy == null)
            {
                this.m_fullRedrawRequired = true;

                return;
            }

            // Carica tutto.
            this.LOAD_Items();

            this.isUpdating = true;

            // Tenta di riabilitare lo zoom.
            REBUILD_Zoom();
        }
        #endregion

        #region Rebuild
        /// <summary>
        /// Hooked to Resize in InitializeComponent; it only sets m_autoSize and does no layout
        /// itself.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            this.m_autoSize = true;
        }

        /// <summary>
        /// Replaces all rows with one row per non-null manager item, ordered by name, then
        /// reselects the row whose item ID matches the row that was selected before. If no row
        /// matches, the first row is activated, and an empty grid clears the designer. Nothing is
        /// done when the manager or its Items is null.
        /// </summary>
        private void REBUILD_Items()
        {
            try
            {
                if (this.manager == null)
                {
                    return;
                }

                if (manager.Items is null)
                {
                    return;
                }

                // Muted here and restored in the finally block, so clearing and adding rows cannot
                // reach the item setters through the grid handlers.
                this.isActive = false;

                // Blocca la scrittura..
                grd_Items.PrimaryGrid.BeginDataUpdate();

                Guid selected = Guid.Empty;

                try
                {
                    try
                    {
                        // Recupera quello selezionato..
                        if (this.GetSelectedRow() is GridRow row && row.Tag is WorkflowItem item)
                        {
                            selected = item.ID;
                        }

                        // Ripulisce..
                        this.grd_Items.PrimaryGrid.Rows.Clear();

                        foreach (var o in manager.Items.OrderBy(p => p.Value.Name))
                        {
                            if (o.Value == null)
                            {
                                continue;
                            }

                            // Cells follow the column order name, status, active; the status cell
                            // stays empty until _Colorize fills it, and Tag keeps the item for the
                            // handlers.
                            GridRow r = new GridRow(new object[]
                            {
                                o.Value.Name,
                                string.Empty,
                                o.Value.Active
                            })
                            {
                                Tag = o.Value
                            };

                            this.grd_Items.PrimaryGrid.Rows.Add(r);
                        }
                    }
                    catch (Exception error)
                    {
                        Logger.Iceberg.Error(error);
                    }
                }
                finally
                {
                    // Ripiglia la scrittura.
                    grd_Items.PrimaryGrid.EndDataUpdate();

                    // isActive is restored before SetActiveRow, so Grid_RowActivated runs and
                    // loads the chosen item into the designer.
                    this.isActive = true;

                    bool found = false;

                    if (this.grd_Items.PrimaryGrid.Rows.Count > 0)
                    {
                        // Riseleziona l'elemento selezionato in precedenza..
                        foreach (GridRow element in this.grd_Items.PrimaryGrid.Rows)
                        {
                            if (element == null)
                            {
                                continue;
                            }

                            if (!(element.Tag is WorkflowItem wi))
                            {
                                continue;
                            }

                            if (wi.ID == selected)
                            {
                                this.grd_Items.PrimaryGrid.SetActiveRow(element);
                                found = true;
                                break;
                            }
                        }
                    }

                    // Reached when the grid is empty or the old selection no longer exists, for
                    // example when the selected item was removed from the manager.
                    if (!found)
                    {
                        // Riposiziona..
                        if (this.grd_Items.PrimaryGrid.Rows.Count > 0)
                        {
                            this.grd_Items.PrimaryGrid.SetActiveRow(this.grd_Items.PrimaryGrid.Rows[0] as GridRow);
                        }
                        else
                        {
                            // Carica del nulla.
                            this.designer.Workflow = null;
                            this.designer.Invalidate();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Refreshes a row from its item: the name and active cells are rewritten, and the status
        /// cell gets a text and a colour chosen by item.Status. Two colour sets exist, and the
        /// second is used when the value computed from the canvas colour parameters is above 127. A
        /// null row, a null item or a missing status cell returns without change, and statuses
        /// outside the four handled cases leave the status cell as it was.
        /// </summary>
        private void _Colorize(GridRow row, WorkflowItem item)
        {
            try
            {
                if (row == null) return;

                if (item == null) return;

                GridCell cell = row.Cells[col_Value];

                if (cell == null) return;

                row.Cells[col_Editable].Value = item.Name;
                row.Cells[col_Active].Value = item.Active;

                Color colour = IxroLio.WhatIf.Resources.ctlGeneratorPreview.ႷႠ(759, '˟');
                Color colour3 = ExtensionMethods.GetIndicatorColor(513, 'Ȝ');

                Color colour2 = IxroLio.WhatIf.Resources.ctlGeneratorPreview.ႷႠ(716, '˥');
                Color colour4 = IxroLio.WhatIf.Resources.ctlGeneratorPreview.ႷႠ(636, 'ɖ');

                MetroColorGeneratorParameters colorParameters = IxroLio.WhatIf.Resources.ctlGeneratorPreview.GetMetroColorGeneratorParameters(325, 'Ź');
                // All four colours switch to the second set only when the computed value exceeds
                // 127; for a value of exactly 127 the first set stays.
                if (IxroLio.WhatIf.Resources.ctlForwardTest.ႰႤ(IxroLio.WhatIf.Resources.ctlForwardTest.GetCanvasColor(ref colorParameters, '%', '\u001C'), 369, 285) > 127)
                {
                    colour = IxroLio.WhatIf.Resources.ctlGeneratorPreview.ႷႠ(988, 'Ϸ');
                    colour3 = ExtensionMethods.GetIndicatorColor(60, '"');
                    colour2 = Color.Blue;
                    colour4 = Color.Orange;
                }

                // Imposta il testo ed il colore a seconda dello stato.
                switch (item.Status)
                {
                    // Each status pairs its own text with one colour: Inactive uses colour, Active
                    // colour3, Editing colour4 and ActionsCompleted colour2.
                    case WorkflowItem.ItemStatus.Inactive:
                        determineActive(cell, IxroLio.WhatIf.Resources.ctlGeneratorPreview.DecodeString(1189044793, null, 5, null), colour);
                        break;
                    case WorkflowItem.ItemStatus.Active:
                        determineActive(cell, ControlHelpers.DecodeString(388993468, null, 2, 4L), colour3);
                        break;
                    case WorkflowItem.ItemStatus.Editing:
                        determineActive(cell, IxroLio.WhatIf.Resources.ctlGeneratorPreview.DecodeString(1189044798, null, 8, null), colour4);
                        break;
                    case WorkflowItem.ItemStatus.ActionsCompleted:
                        determineActive(cell, ControlHelpers.DecodeString(388993458, null, 6, 11L), colour2);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Writes the text into the cell and gives every listed cell style the same text colour, so
        /// the colour holds whether the cell is plain, selected, hovered or read-only;
        /// InvalidateStyle then makes the grid pick up the changed styles.
        /// </summary>
        private static void determineActive(GridCell cell, string text, Color colour)
        {
            try
            {
                if (cell == null)
                {
                    return;
                }

                cell.Value = text;

                // Imposta il colore del testo per tutti gli stati della cella.
                cell.CellStyles.Default.TextColor = colour;
                cell.CellStyles.Empty.TextColor = colour;
                cell.CellStyles.MouseOver.TextColor = colour;
                cell.CellStyles.NotSelectable.TextColor = colour;
                cell.CellStyles.ReadOnly.TextColor = colour;
                cell.CellStyles.ReadOnlyMouseOver.TextColor = colour;
                cell.CellStyles.ReadOnlySelected.TextColor = colour;
                cell.CellStyles.ReadOnlySelectedMouseOver.TextColor = colour;
                cell.CellStyles.Selected.TextColor = colour;
                cell.CellStyles.SelectedMouseOver.TextColor = colour;

                cell.InvalidateStyle();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }
        #endregion

        #region Load
        /// <summary>
        /// Restyles every existing row through LOAD_Item without adding or removing rows, with grid
        /// events muted and the changes batched between BeginDataUpdate and EndDataUpdate. An
        /// exception that escapes the loop is logged, and the finally block still ends the update
        /// and turns events back on.
        /// </summary>
        private void LOAD_Items()
        {
            try
            {
                this.isActive = false;

                // Blocca la scrittura.
                this.grd_Items.PrimaryGrid.BeginDataUpdate();

                try
                {
                    try
                    {
                        foreach (GridRow row in this.grd_Items.PrimaryGrid.Rows)
                        {
                            if (row == null)
                            {
                                continue;
                            }

                            this.LOAD_Item(row);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Iceberg.Error(e);
                    }
                }
                finally
                {
                    // Azzera il blocco scrittura. 
                    this.grd_Items.PrimaryGrid.EndDataUpdate();

                    this.isActive = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Rows whose Tag is not a WorkflowItem reach _Colorize with null and are left unchanged.
        /// </summary>
        private void LOAD_Item(GridRow row)
        {
            if (row == null) 
            {
                return; 
            }

            // Imposta il colore a seconda dello stato.
            this._Colorize(row, row.Tag as WorkflowItem);
        }
        #endregion

        #region Interface
        /// <summary>
        /// Returns the first row that reports IsSelected, or null when no row is selected or the
        /// scan throws.
        /// </summary>
        private GridRow GetSelectedRow()
        {
            try
            {
                foreach (GridRow row in this.grd_Items.PrimaryGrid.Rows)
                {
                    if (row is GridRow && row.IsSelected)
                    {
                        return row;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Writes grid edits back to the row's WorkflowItem: the checkbox column sets Active and
        /// the name column sets Name, ignoring null or empty names. A value that is not a bool is
        /// swallowed by the empty catch, so Active keeps its old value.
        /// </summary>
        private void Grid_CellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            try
            {
                if (!this.isActive)
                {
                    return;
                }

                if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                {
                    return;
                }

                if (!(e.GridCell.GridRow.Tag is WorkflowItem item))
                {
                    return;
                }

                // Attiva o disattiva l'elemento.
                if (e.GridCell.GridColumn == col_Active)
                {
                    try
                    {
                        item.Active = (bool)e.GridCell.Value;
                    }
                    catch
                    {
                    }
                }

                // Rinomina l'elemento.
                if (e.GridCell.GridColumn == col_Editable)
                {
                    string name = e.GridCell.Value as string;

                    if (!string.IsNullOrEmpty(name))
                    {
                        item.Name = name;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Loads the activated row's item into the designer, assigning Workflow only when it
        /// differs, then applies the zoom stored for the item's ID, or 1 when none is stored.
        /// Because Designer_ZoomChanged stores zoom per ID, moving from item A at 1.5 to item B and
        /// back brings A back at 1.5.
        /// </summary>
        private void Grid_RowActivated(object sender, GridRowActivatedEventArgs e)
        {
            try
            {
                if (!this.isActive)
                {
                    return;
                }

                if (e == null || e.NewActiveRow == null)
                {
                    return;
                }

                if (!(e.NewActiveRow.Tag is WorkflowItem item))
                {
                    return;
                }

                if (this.designer.Workflow != item)
                {
                    this.designer.Workflow = item;
                }

                this.designer.ToolbarVisible = true;

                // Ripristina lo zoom memorizzato.
                if (!zooms.TryGetValue(item.ID, out float zoom))
                {
                    zoom = 1f;
                }

                this.designer.Document.Zoom = zoom;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }
        #endregion

        #region Zoom / Reset
        /// <summary>
        /// Does nothing while the designer has no document; otherwise it sets the zoom back to 1.
        /// </summary>
        public void ResetZoom()
        {
            if (this.designer.Document == null) 
            {
                return; 
            }

            // Azzera.
            this.designer.Document.Zoom = 1F;
        }

        /// <summary>
        /// Keeps the latest zoom per item ID in the static zooms store, which every WorkflowPanel
        /// instance shares; an existing entry is overwritten with z. Nothing is stored while no
        /// WorkflowItem is loaded.
        /// </summary>
        private void Designer_ZoomChanged(float z)
        {
            if (this.designer.Workflow is WorkflowItem item)
            {
                // Memorizza il valore dello zoom..
                zooms.AddOrUpdate(item.ID, z, (iID, value) => z);
            }
        }
        #endregion


        /// <summary>
        /// Disposes the components container when disposing; the child controls, including the
        /// designer inside pnl_Designer, are disposed through the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout inside a container that fills the control: the grid docked left at 300
        /// pixels, a 6-pixel splitter at x 300, and the designer panel filling the rest from x 306,
        /// so 300 + 6 + 578 = 884. The three columns are added in name, status, active order, and
        /// the cell arrays in REBUILD_Items follow that order.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnl_Container = new DevComponents.DotNetBar.PanelEx();
            this.grd_Items = new beeUI.beeSuperGrid();
            this.spl_Items = new DevComponents.DotNetBar.ExpandableSplitter();
            this.pnl_Designer = new DevComponents.DotNetBar.PanelEx();
            this.col_Editable = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.col_Value = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.col_Active = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.pnl_Container.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Container
            // 
            this.pnl_Container.CanvasColor = System.Drawing.Color.Empty;
            this.pnl_Container.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Container.Controls.Add(this.pnl_Designer);
            this.pnl_Container.Controls.Add(this.spl_Items);
            this.pnl_Container.Controls.Add(this.grd_Items);
            this.pnl_Container.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnl_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Container.Location = new System.Drawing.Point(0, 0);
            this.pnl_Container.Name = ControlHelpers.DecodeString(388993455, null, 8, 2L);
            this.pnl_Container.Size = new System.Drawing.Size(884, 515);
            this.pnl_Container.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_Container.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_Container.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_Container.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Container.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Container.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Container.Style.GradientAngle = 90;
            this.pnl_Container.TabIndex = 0;
            // 
            // grd_Items
            // 
            this.grd_Items.Dock = System.Windows.Forms.DockStyle.Left;
            IxroLio.WhatIf.Resources.ctlGeneratorPreview.SetGridExpandButtonType<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grd_Items, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 'ό', 'μ');
            IxroLio.WhatIf.Resources.ctlGeneratorPreview.SetGridString<string, DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.grd_Items, IxroLio.WhatIf.Resources.ctlGeneratorPreview.DecodeString(1189044768, null, 3, null), 'ȓ', 592);
            this.grd_Items.Location = new System.Drawing.Point(0, 0);
            this.grd_Items.Name = IxroLio.WhatIf.Resources.ctlGeneratorPreview.DecodeString(1189044746, null, 0, null);
            ExtensionMethods.ApplyGridPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grd_Items.PrimaryGrid, false, 159, 133);
            ExtensionMethods.ApplyGridPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grd_Items.PrimaryGrid, true, 442, 417);
            ExtensionMethods.ApplyGridPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grd_Items.PrimaryGrid, true, 533, 521);
            this.grd_Items.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.grd_Items.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.grd_Items.PrimaryGrid.Columns.Add(this.col_Editable);
            this.grd_Items.PrimaryGrid.Columns.Add(this.col_Value);
            this.grd_Items.PrimaryGrid.Columns.Add(this.col_Active);
            this.grd_Items.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.grd_Items.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.grd_Items.PrimaryGrid.GroupByRow.WatermarkText = IxroLio.WhatIf.Resources.ctlGeneratorPreview.DecodeString(1189044854, null, 1, null);
            ExtensionMethods.ApplyGridPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grd_Items.PrimaryGrid, false, 164, 185);
            ExtensionMethods.ApplyGridContainerOptions<DevComponents.DotNetBar.SuperGrid.GridContainer>(this.grd_Items.PrimaryGrid, true, 468, 'ǝ');
            this.grd_Items.PrimaryGrid.RowHeaderIndexOffset = 1;
            ControlHelpers.SetRowHeights<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grd_Items.PrimaryGrid, 40, 436, 433);
            ExtensionMethods.ApplyGridContainerOptions<DevComponents.DotNetBar.SuperGrid.GridContainer>(this.grd_Items.PrimaryGrid, false, 993, 'ϫ');
            ExtensionMethods.ApplyGridPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grd_Items.PrimaryGrid, false, 159, 129);
            ExtensionMethods.ApplyGridPanelOptions<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.grd_Items.PrimaryGrid, true, 646, 665);
            IxroLio.WhatIf.Resources.ctlGeneratorPreview.SetContainerOption<DevComponents.DotNetBar.SuperGrid.GridContainer>(this.grd_Items.PrimaryGrid, false, 891, 849);
            this.grd_Items.Size = new System.Drawing.Size(300, 515);
            this.grd_Items.TabIndex = 0;
            this.grd_Items.Text = ControlHelpers.DecodeString(388993447, null, 4, 10L);
            // 
            // spl_Items
            // 
            this.spl_Items.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.spl_Items.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.spl_Items.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.spl_Items.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spl_Items.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spl_Items.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.spl_Items.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.spl_Items.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.spl_Items.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.spl_Items.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.spl_Items.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.spl_Items.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.spl_Items.Location = new System.Drawing.Point(300, 0);
            this.spl_Items.Name = ControlHelpers.DecodeString(388993431, null, 4, 3L);
            this.spl_Items.Size = new System.Drawing.Size(6, 515);
            this.spl_Items.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.spl_Items.TabIndex = 1;
            this.spl_Items.TabStop = false;
            // 
            // pnl_Designer
            // 
            this.pnl_Designer.CanvasColor = System.Drawing.Color.Empty;
            this.pnl_Designer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Designer.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnl_Designer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Designer.Location = new System.Drawing.Point(306, 0);
            this.pnl_Designer.Name = ControlHelpers.DecodeString(388993435, null, 3, 1L);
            this.pnl_Designer.Size = new System.Drawing.Size(578, 515);
            this.pnl_Designer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_Designer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_Designer.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_Designer.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Designer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Designer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Designer.Style.GradientAngle = 90;
            this.pnl_Designer.TabIndex = 2;
            // 
            // col_Editable
            // 
            this.col_Editable.AllowEdit = false;
            this.col_Editable.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
            this.col_Editable.HeaderText = "Editable";
            this.col_Editable.Name = "Editable";
            this.col_Editable.ReadOnly = true;
            // 
            // col_Value
            // 
            this.col_Value.AllowEdit = false;
            this.col_Value.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.col_Value.HeaderText = "Value";
            this.col_Value.Name = "Value";
            this.col_Value.ReadOnly = true;
            // 
            // col_Active
            // 
            this.col_Active.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.col_Active.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            this.col_Active.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
            this.col_Active.HeaderText = "Active";
            this.col_Active.Name = "Active";
            // 
            // WorkflowPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl_Container);
            this.Font = new System.Drawing.Font(IxroLio.WhatIf.Resources.ctlGeneratorPreview.DecodeString(1189044920, null, 3, null), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = ControlHelpers.DecodeString(388993511, null, 4, 14L);
            this.Size = new System.Drawing.Size(884, 515);
            this.Resize += new System.EventHandler(this.OnResize);
            this.pnl_Container.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
