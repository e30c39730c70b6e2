/*
 * Shows cached spread orders in a read-only, filterable grid with one row per spread ID, inside a
 * panel that fills the control. The constructor builds the panel and grid, defines sixteen
 * read-only columns tagged with column IDs, then adjusts grid options. RefreshGrid walks the
 * spread IDs in ctlCointegrationMonitor.cachedCointegrations and looks up each order in
 * CointegrationPair.cachedSpreadOrders. It adds a row tagged with the ID when none exists and
 * fills its cells, while PopulateGridRows only refills rows already present. RebuildPairRows drops
 * a pair's positions from the shared lists, removes IDs left empty, clears the grid and refreshes
 * it. Both caches are read and changed here without any lock.
 */
namespace SpreadGridViews
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using beeUI;
    using zalneBex;
    using lorriTix;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed partial class SpreadView : UserControl
    {
        private IContainer components = null;
        /// <summary>
        /// Created in InitializeComponent and placed inside panel; every other method reads and
        /// writes rows through its PrimaryGrid.
        /// </summary>
        beeSuperGrid grid ;
        PanelEx panel ;

        /// <summary>
        /// Order matters here. InitializeComponent creates grid and sets this.Font to Tahoma 9, and
        /// InitializeSuperGrid then builds columns on that grid with that font. The settings below
        /// run last, so they override any overlapping ones made earlier.
        /// </summary>
        public SpreadView()
        {
            InitializeComponent();
            InitializeSuperGrid();
 
            grid.Font = this.Font;
            grid.PrimaryGrid.EnableFiltering = true;
            grid.PrimaryGrid.AllowEdit = false;
            grid.PrimaryGrid.Expanded = true;
            grid.PrimaryGrid.ShowInsertRow = false;
            grid.AllowDrop = false;
            grid.PrimaryGrid.GroupByRow.Visible = false;
            grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            // Overrides the false value set in InitializeComponent, because this line runs
            // afterwards.
            grid.PrimaryGrid.ShowTreeButton = true;
            grid.PrimaryGrid.ShowTreeButtons = true; 
            grid.PrimaryGrid.ShowTreeLines = true; 
        }

        /// <summary>
        /// Builds the panel and grid and docks both to fill, so the grid always covers the control;
        /// it also sets the control's font. Layout is suspended until every property is set, so the
        /// controls lay out once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel = new PanelEx();
            this.grid = new beeSuperGrid();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.CanvasColor = Color.Empty;
            this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.grid);
            this.panel.DisabledBackColor = Color.Empty;
            this.panel.Dock = DockStyle.Fill;
            this.panel.Location = new Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new Size(790, 404);
            this.panel.Style.Alignment = StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panel.Style.Border = eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            this.panel.TabIndex = 0;
            // 
            // grid
            // 
            this.grid.Dock = DockStyle.Fill;
            this.grid.Location = new Point(0, 0);
            this.grid.Name = "grid";
            this.grid.PrimaryGrid.AllowEdit = false;
            this.grid.PrimaryGrid.AllowRowHeaderResize = true;
            this.grid.PrimaryGrid.AllowRowResize = true;
            this.grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            this.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.Root;
            this.grid.PrimaryGrid.Footer.AllowSelection = false;
            this.grid.PrimaryGrid.Footer.RowHeight = 40;
            this.grid.PrimaryGrid.Footer.Visible = false;
            this.grid.PrimaryGrid.GroupByRow.WatermarkText = "Column";
            this.grid.PrimaryGrid.MultiSelect = false;
            this.grid.PrimaryGrid.ReadOnly = true;
            this.grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.grid.PrimaryGrid.RowHeaderWidth = 40;
            this.grid.PrimaryGrid.ShowCheckBox = false;
            this.grid.PrimaryGrid.ShowDropShadow = false;
            this.grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.grid.PrimaryGrid.ShowRowGridIndex = true;
            this.grid.PrimaryGrid.ShowTreeButton = false;
            this.grid.Size = new Size(790, 404);
            this.grid.TabIndex = 0;
            this.grid.Text = "grid";
            // 
            // SpreadView
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SpreadView";
            this.Size = new Size(790, 404);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Defines the column set as a list of tags, each carrying a column ID, header text and
        /// alignment, and hands the whole list to GenericColumnTag.CreateColumns in list order.
        /// </summary>
        private void InitializeSuperGrid()
        {
            // Sixteen columns, all read-only and auto-sized. Only the TargetPosition column asks
            // for CurrencyGridCell cells, and UpdateSpreadRow gives those cells the currency of
            // the order's symbol.
            List<GenericColumnTag> columns = new List<GenericColumnTag>()    
            {
                new GenericColumnTag() 
                { 
                    // UpdateSpreadRow reads this ID back from the column tag and picks the order
                    // field for the column by it, so the header text plays no part in which value
                    // a column shows.
                    columnID = ColumnIDs.IDColumn, 
                    HeaderText = "ID", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.SymbolSelectionColumn, 
                    HeaderText = "Pair", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.FirstPriceColumn, 
                    HeaderText = "FirstPrice", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.SecondPriceColumn, 
                    HeaderText = "SecondPrice", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.FirstVolumeColumn, 
                    HeaderText = "FirstVolume", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.SecondVolumeColumn, 
                    HeaderText = "SecondVolume", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.FirstSideColumn, 
                    HeaderText = "FirstSide", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.SecondSideColumn, 
                    HeaderText = "SecondSide", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.FirstVenueColumn, 
                    HeaderText = "FirstVenue", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.SecondVenueColumn, 
                    HeaderText = "SecondVenue", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.FirstAccountColumn, 
                    HeaderText = "FirstAccount", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.SecondAccountColumn, 
                    HeaderText = "SecondAccount", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.PortfolioNameColumn, 
                    HeaderText = "PortfolioName", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.ReferencePriceColumn, 
                    HeaderText = "TargetPosition", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    CellType = typeof(CurrencyGridCell),
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.TimeStampColumn, 
                    HeaderText = "TimeStamp", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft
                },
                new GenericColumnTag() 
                { 
                    columnID = ColumnIDs.ZScoreColumn, 
                    HeaderText = "ZScore", 
                    AutoSize = true, 
                    ReadOnly = true, 
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft
                }

            };
            // Uses the control's Font, already set by InitializeComponent, when creating the
            // columns.
            GenericColumnTag.CreateColumns(this.grid.PrimaryGrid, columns, this.Font);
        }

        /// <summary>
        /// Brings the grid up to date with the caches. For each spread ID in cachedCointegrations
        /// that has a SingleRealMarketOrder in cachedSpreadOrders, it reuses the row tagged with
        /// that ID or appends a new one, then fills it. It never removes rows, so a row whose ID
        /// has left the cache stays as last filled until the grid is cleared.
        /// </summary>
        public void RefreshGrid()
        {
            // With no cache there is nothing to show, and the method returns before starting a
            // data update.
            if (ctlCointegrationMonitor.cachedCointegrations == null)
                return;
            // Batches all row changes; the matching EndDataUpdate sits in finally so the grid
            // leaves update mode even when an exception is logged.
            this.grid.PrimaryGrid.BeginDataUpdate();
            try
            {
                foreach (KeyValuePair<Guid, List<PairOrderPosition>> kvp in ctlCointegrationMonitor.cachedCointegrations)
                {
                    Guid spreadUniqueID = kvp.Key;

                    // A spread ID that is not yet in cachedSpreadOrders is skipped, so the
                    // remaining spreads are still refreshed in this call.
                    if (!CointegrationPair.cachedSpreadOrders.ContainsKey(spreadUniqueID))
                        continue;
                    var spreadOrder = CointegrationPair.cachedSpreadOrders[spreadUniqueID] as SingleRealMarketOrder;
                    // Orders of any other type, and null entries, are skipped rather than given an
                    // empty row.
                    if (spreadOrder == null)
                        continue;

                    // FindSpreadRow scans all rows, so a refresh costs about rows times spread IDs
                    // comparisons; with 50 spreads and 50 rows that is up to 2,500 tag checks.
                    var it = FindSpreadRow(spreadUniqueID);
                    if (it == null)
                    {
                        it = new GridRow();
                        // The Guid tag is the only link between a row and its spread, and both
                        // FindSpreadRow and RebuildPairRows rely on it.
                        it.Tag = spreadUniqueID;
                        this.grid.PrimaryGrid.Rows.Add(it);
                    }

                    UpdateSpreadRow(it, spreadOrder);
                }
            }
            catch(Exception er)
            {
                // The try wraps the whole loop, so an exception ends it at that spread; later IDs
                // are not refreshed until the next call.
                Logger.Overspread.Error(er);
            }
            finally
            {
                this.grid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Refills only rows that already exist. When FindSpreadRow returns null, UpdateSpreadRow
        /// returns at once, so no rows are added here; RefreshGrid is the call that makes new
        /// spread IDs appear.
        /// </summary>
        public void PopulateGridRows()
        {
            if (ctlCointegrationMonitor.cachedCointegrations == null)
                return;

            this.grid.PrimaryGrid.BeginDataUpdate();
            try
            {
                foreach (KeyValuePair<Guid, List<PairOrderPosition>> kvp in ctlCointegrationMonitor.cachedCointegrations)
                {
                    Guid spreadUniqueID = kvp.Key;
                    // A spread ID that is not yet in cachedSpreadOrders is skipped, as in
                    // RefreshGrid.
                    if (!CointegrationPair.cachedSpreadOrders.ContainsKey(spreadUniqueID))
                        continue;
                    var it = FindSpreadRow(spreadUniqueID);
                    // A failed cast yields null, which UpdateSpreadRow also ignores, matching the
                    // type check RefreshGrid makes explicitly.
                    UpdateSpreadRow(it, CointegrationPair.cachedSpreadOrders[spreadUniqueID] as SingleRealMarketOrder);
                }
               
            }
            catch(Exception er)
            {
                Logger.Overspread.Error(er);
            }
            finally
            {
                this.grid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Writes one order into one row. For each visible column that has a GenericColumnTag and a
        /// cell, it picks the order field by the tag's column ID. Hidden columns are left
        /// untouched, so a column shown later keeps old or empty values until the next update.
        /// </summary>
        void UpdateSpreadRow(GridRow spreadNode, SingleRealMarketOrder spreadOrder)
        {
            // A null row or order is a no-op, which lets callers pass lookup results unchecked.
            if (spreadNode == null)
                return;
            if (spreadOrder == null)
                return;

            foreach (GridColumn column in this.grid.PrimaryGrid.Columns)
            {
                if (column == null)
                    continue;
                if (!(column.Visible))
                    continue;
                GenericColumnTag tag = column.Tag as GenericColumnTag;
                if (tag == null)
                    continue;

                GridCell cell = spreadNode.Cells[column];

                if (cell == null)
                    continue;

                CurrencyGridCell currencyCell = cell as CurrencyGridCell;

                // The currency is taken only when Symbol is not null; otherwise the cell keeps
                // whatever currency it had.
                if (currencyCell != null && spreadOrder.Symbol != null)
                    currencyCell.CurrencySymbol = spreadOrder.Symbol.Currency;

                // Each cell has its own try. An exception in one field, such as IDColumn reading
                // Symbol.Symbol when Symbol is null, leaves that cell unchanged, and the rest of
                // the row is still written.
                try
                {
                    // A column ID with no case below leaves the cell as it is.
                    switch ((ColumnIDs)tag.columnID)
                    {
                        case ColumnIDs.IDColumn:
                            cell.Value = spreadOrder.Symbol.Symbol;
                            break;
                        case ColumnIDs.SymbolSelectionColumn:
                            cell.Value = spreadOrder.RequestSide.ToString();
                            break;
                        case ColumnIDs.FirstPriceColumn:
                            cell.Value = spreadOrder.RequestQuantity;
                            break;
                        case ColumnIDs.SecondPriceColumn:
                            cell.Value = spreadOrder.RequestPrice;
                            break;
                        case ColumnIDs.FirstVolumeColumn:
                            cell.Value = spreadOrder.RequestTrigger;
                            break;
                        case ColumnIDs.SecondVolumeColumn:
                            cell.Value = spreadOrder.TriggerID;
                            break;
                        case ColumnIDs.FirstSideColumn:
                            // The request time is shown as eight date digits, a space, then
                            // 24-hour hours and minutes; the execution time further down adds
                            // seconds.
                            cell.Value = spreadOrder.RequestDateTime.ToString("yyyyMMdd HH:mm");
                            break;
                        case ColumnIDs.SecondSideColumn:
                            cell.Value = spreadOrder.Comment;
                            break;
                        case ColumnIDs.FirstVenueColumn:
                            // The status is turned into text by PairOrderPosition.GetStatusText
                            // rather than by ToString.
                            cell.Value = PairOrderPosition.GetStatusText(spreadOrder.Status);
                            break;
                        case ColumnIDs.SecondVenueColumn:
                            cell.Value = spreadOrder.ExecutionDateTime.ToString("yyyyMMdd HH:mm:ss");
                            break;
                        case ColumnIDs.FirstAccountColumn:
                            cell.Value = spreadOrder.Commission;
                            break;
                        case ColumnIDs.SecondAccountColumn:
                            cell.Value = spreadOrder.ExecutedQuantity;
                            break;
                        case ColumnIDs.PortfolioNameColumn:
                            cell.Value = spreadOrder.ExecutedPrice;
                            break;
                        case ColumnIDs.ReferencePriceColumn:
                            cell.Value = spreadOrder.SpreadName;
                            break;
                        case ColumnIDs.TimeStampColumn:
                            cell.Value = spreadOrder.UserName;
                            break;
                        case ColumnIDs.ZScoreColumn:
                            cell.Value = spreadOrder.RejectedReason;
                            break;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns the first row whose tag equals the given Guid, found by a linear scan.
        /// Guid.Empty returns null at once, so an empty ID never matches a row.
        /// </summary>
        private GridRow FindSpreadRow(Guid spreadUniqueId)
        {
            if (spreadUniqueId == Guid.Empty)
                return null;

            foreach (GridElement elemento in this.grid.PrimaryGrid.Rows)
            {
                GridRow spreadNode = elemento as GridRow;
                if (spreadNode == null)
                    continue;

                try
                {
                    // Unboxing throws when a tag is null or not a Guid; the catch turns that into
                    // a skip, so such rows are never matched.
                    if ((Guid)spreadNode.Tag == spreadUniqueId)
                        return spreadNode;
                }
                catch
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Removes every position belonging to pair from the shared position lists of the spreads
        /// that have rows. It then drops spread IDs whose list became empty from
        /// cachedCointegrations, clears the grid and rebuilds it with RefreshGrid.
        /// </summary>
        public void RebuildPairRows(CointegrationPair pair)
        {
            if (pair == null)
            {
                return;
            }

            // IDs are gathered first and removed from the cache after the scan, so the cache keeps
            // all its keys while the rows are being checked.
            List<Guid> removeAll = new List<Guid>();
            // Only spreads that currently have a row are touched; a cached spread with no row
            // keeps the positions of pair.
            foreach (GridRow spreadNode in this.grid.PrimaryGrid.Rows.OfType<GridRow>())
            {
                if (spreadNode == null)
                    continue;
                if (spreadNode.Tag == null)
                    continue;

                Guid spreadUniqueID = Guid.Empty;
                try
                {
                    spreadUniqueID = (Guid)spreadNode.Tag;
                }
                catch
                {
                    continue;
                }
                List<PairOrderPosition> currentSpreads;
                if (ctlCointegrationMonitor.cachedCointegrations.TryGetValue(spreadUniqueID, out currentSpreads) == false)
                    currentSpreads = null;
                if (currentSpreads == null)
                    continue;
                // The list is changed in place, so every holder of it sees the removal, and null
                // entries are kept, so a list holding only nulls is not counted as empty. For
                // example, positions [A of pair, B of another pair] become [B] and the spread
                // stays. A list holding only [A] becomes empty, and its ID is removed.
                currentSpreads.RemoveAll(c => c != null && c.CorrespondingPair == pair);
                if (currentSpreads.Count == 0)
                {
                    removeAll.Add(spreadUniqueID);
                }
            }

            foreach (Guid spreadId in removeAll)
            {
                List<PairOrderPosition> removed;
                // The removed list is not used further.
                ctlCointegrationMonitor.cachedCointegrations.TryRemove(spreadId, out removed);
            }

            // Clearing every row before RefreshGrid stops removed spreads from surviving as stale
            // rows; RefreshGrid then appends rows only for IDs still cached with a
            // SingleRealMarketOrder.
            beeSuperGrid.ClearRowsForContainer(this.grid.PrimaryGrid);
            RefreshGrid();
        }

        /// <summary>
        /// Releases components when disposing, then lets the base control dispose its child
        /// controls, which include panel and grid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
