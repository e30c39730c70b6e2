/*
 * Shows the legs of a strategy snapshot in a read-only grid, one row per security, and lets the
 * user choose, save and reload which columns appear. Assigning Snapshot applies any column layout
 * it carries, then posts a full-redraw message. INT_FullRedraw then rebuilds the rows, storing
 * each security's property dictionary in the row tag and each property element in the cell tag.
 * Grd_GetCellFormattedValue reads those tags back to format price columns with a digit count taken
 * from the row's MinTick. Column visibility and order always go through SetColumnsLayout, fed by
 * the default layout, the snapshot, the column chooser or a JSON file in the global layout folder.
 */
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace IxroLio.UI.Controls.Parts
{
    /// <summary>
    /// Renders strategy mixed-legs (option chain lines) from a <see cref="StrategyContextSnapshot"/>.
    /// </summary>
    public partial class CtlStrategyMixedLegsSnapshot : AbstractPartControl
    {
        /// <summary>
        /// Column kept at a fixed width of 230 when the grid auto-sizes its columns.
        /// </summary>
        private const Security.Properties FixedWidthColumn = Security.Properties.Name;
        /// <summary>
        /// Price column shown with one more decimal digit than the row's MinTick has.
        /// </summary>
        private const Security.Properties ExtraDigitColumn = Security.Properties.AveragePrice;
        /// <summary>
        /// Start of the enum range, checked by numeric value, whose columns are shown with exactly
        /// the MinTick decimal digits.
        /// </summary>
        private const Security.Properties FirstPriceDigitsColumn = Security.Properties.Bid;
        private const Security.Properties LastPriceDigitsColumn = Security.Properties.Last;
        /// <summary>
        /// Property whose value sets the decimal digit count used by the price formatting above.
        /// </summary>
        private const Security.Properties DigitsReferenceProperty = Security.Properties.MinTick;
        /// <summary>
        /// This column and the enum range below are hidden from users who lack
        /// RestrictedColumnsPermission.
        /// </summary>
        private const Security.Properties RestrictedColumn = Security.Properties.MarketPressure;
        private const Security.Properties FirstRestrictedColumn = Security.Properties.BidAskVolume;
        private const Security.Properties LastRestrictedColumn = Security.Properties.LastVolumeDirection;
        /// <summary>
        /// Permission checked both when applying a layout and when building the column chooser's
        /// category list.
        /// </summary>
        private const UserPermissions RestrictedColumnsPermission = (UserPermissions)85;

        private string _layoutFolder;
        private StrategyContextSnapshot _snapshot;
        /// <summary>
        /// Fixed widths per column, passed to GridStyle.AutoSizeColumns, so the listed columns keep
        /// their width.
        /// </summary>
        private Dictionary<GridColumn, int> _Widths;

        private IContainer components;
        protected beeSuperGrid grd;
        private ContextMenuStrip ctxMain;
        private ToolStripMenuItem mnuChooseColumns;
        private ToolStripMenuItem mnuLayouts;
        private ToolStripMenuItem mnuApplyLayout;
        private ToolStripMenuItem mnuSaveLayout;

        /// <summary>
        /// The snapshot this control renders. If the snapshot carries persisted column
        /// layout, it is applied when the snapshot is assigned.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public StrategyContextSnapshot Snapshot
        {
            get
            {
                return _snapshot;
            }
            set
            {
                _snapshot = value;
                // A snapshot with a null or empty LegsColumns list leaves the current column
                // layout in place.
                if (_snapshot != null && _snapshot.LegsColumns != null && _snapshot.LegsColumns.Count > 0)
                {
                    SetColumnsLayout(_snapshot.LegsColumns);
                }
                // Rows are rebuilt later through the posted message, not inside the setter.
                UIExtensions.PostMessage(HWND, WM_FULL_REDRAW, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Folder of the column layout.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string LayoutFolder
        {
            get
            {
                return _layoutFolder;
            }
            set
            {
                _layoutFolder = value;
            }
        }

        public CtlStrategyMixedLegsSnapshot()
        {
            // Created before the grid exists, so the width entry below can be added once the
            // columns are made.
            _Widths = new Dictionary<GridColumn, int>();

            InitializeComponent();

            // Builds the grid's columns from the Security property set; the layout calls below
            // only show, hide or reorder these columns.
            Security.CreateGridColumns(this.grd.PrimaryGrid, null);

            object col = grd.GetColumn(FixedWidthColumn, null);
            if (col is GridColumn value)
            {
                // Only the Name column gets a fixed width; it is added only when GetColumn finds
                // it.
                _Widths.Add(value, 230);
            }

            // These settings run after InitializeComponent and so take precedence over it, for
            // example MultiSelect becomes true.
            this.grd.Font = this.Font;
            this.grd.PrimaryGrid.AllowEdit = false;
            this.grd.PrimaryGrid.ReadOnly = true;
            this.grd.PrimaryGrid.MultiSelect = true;
            this.grd.AllowDrop = false;

            this.grd.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Never;
            this.grd.PrimaryGrid.GroupByRow.Visible = false;

            this.grd.PrimaryGrid.NoRowsText = IxroLio.UI.Resources.ctlStrategyMixedLegs.LocalizedText01();

            this.grd.GetCellToolTip += Grd_GetCellToolTip;
            this.grd.GetCellFormattedValue += Grd_GetCellFormattedValue;
            this.grd.GetColumnHeaderToolTip += Grd_GetColumnHeaderToolTip;

            // A right click anywhere on the grid opens the column and layout menu at the cursor
            // position.
            this.grd.MouseUp += delegate(object sender, MouseEventArgs e)
            {
                if (e == null)
                    return;
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    ctxMain.Show(Cursor.Position);
            };

            // Starts from the default layout; a snapshot assigned later with its own LegsColumns
            // replaces it.
            SetColumnsLayout(Security.GetDefaultLayout());

            // Only stored here; the save and apply handlers build their path from
            // Global.layoutFolder directly.
            LayoutFolder = Global.layoutFolder;
        }

        protected override void INT_AutoSize()
        {
            // Fits columns to the control's font while holding the columns in _Widths at their
            // fixed width.
            GridStyle.AutoSizeColumns(this.grd.PrimaryGrid, this.Font, _Widths);
        }

        protected override void INT_Redraw()
        {
        }

        protected override void INT_FullRedraw()
        {
            try
            {
                // Batches the updates; the finally block always ends the batch and posts an
                // auto-size, even after an early return or an error.
                this.grd.PrimaryGrid.BeginDataUpdate();

                this.grd.PrimaryGrid.ClearAll();
                this.grd.PrimaryGrid.Rows.Clear();

                // With no snapshot, no ordered list, an empty list or no property map, the grid is
                // left empty.
                if (_snapshot == null)
                    return;
                if (_snapshot.StrategyOrderedSecuritiesList == null)
                    return;
                if (_snapshot.StrategyOrderedSecuritiesList.Count < 1)
                    return;
                if (_snapshot.SecuritiesProperties == null)
                    return;

                Type doubleType = typeof(double);

                // Rows follow the order of StrategyOrderedSecuritiesList; a security with no
                // entry, or a null entry, in SecuritiesProperties gets no row.
                foreach (Guid securityID in _snapshot.StrategyOrderedSecuritiesList)
                {
                    if (!_snapshot.SecuritiesProperties.TryGetValue(securityID, out Dictionary<Security.Properties, SnapshotPropertyElement> properties))
                        continue;

                    if (properties == null)
                        continue;

                    GridRow row = new GridRow();
                    // The row tag lets the formatting handler look up the same security's MinTick.
                    row.Tag = properties;
                    GenericColumnTag.CreateRowCells(row, grd.PrimaryGrid);

                    foreach (GridColumn column in grd.PrimaryGrid.Columns)
                    {
                        GridCell cell = row.Cells[column];

                        if (!(cell is GridCell))
                            continue;

                        // Double-click behaviour of price cells is turned off for this snapshot
                        // view.
                        if (cell is PriceGridCell)
                            (cell as PriceGridCell).DoubleClickUnderlyingDefault = false;

                        GenericColumnTag columnTag = column.Tag as GenericColumnTag;

                        if (!(columnTag is GenericColumnTag))
                            continue;

                        // Each column's tag carries the Security property it shows, so the cell
                        // value is looked up by that property.
                        Security.Properties property = (Security.Properties)columnTag.columnID;

                        if (!properties.TryGetValue(property, out SnapshotPropertyElement element))
                            element = null;

                        // A property missing from the snapshot leaves the cell without a value or
                        // tag.
                        if (element == null)
                            continue;

                        //setting cell's value
                        if (element.ElementType == doubleType && !(cell is PriceGridCell))
                        {
                            //casting to double
                            double value = element.ElementValue.ConvertToDouble();

                            //we will use the number format of the column
                            string numericFormat = columnTag.NumericFormat;

                            //formatting the cell's value
                            string value_string = value.ToString(numericFormat, CultureInfo.InvariantCulture);

                            //setting cell's value
                            cell.Value = value_string;
                        }
                        else
                        {
                            //a simple value (we can directly set)
                            cell.Value = element.ElementValue;
                        }

                        // Kept so Grd_GetCellFormattedValue can get the element's type and
                        // ElementString for this cell.
                        cell.Tag = element;
                    }

                    // Rows already added stay if a later row throws, because the exception is only
                    // logged.
                    grd.PrimaryGrid.Rows.Add(row);
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
            finally
            {
                this.grd.PrimaryGrid.EndDataUpdate();
                UIExtensions.PostMessage(HWND, WM_AUTO_SIZE, IntPtr.Zero, IntPtr.Zero);
            }
        }

        #region Columns configuration

        public List<Security.Properties> GetColumnsLayout()
        {
            // Keyed by DisplayIndex, so the result lists visible columns left to right; for
            // example Name at index 0 and Bid at index 2 give [Name, Bid].
            SortedDictionary<int, Security.Properties> result = new SortedDictionary<int, Security.Properties>();

            foreach (GridColumn column in grd.PrimaryGrid.Columns)
            {
                if (!column.Visible)
                    continue;

                if (column.Tag is GenericColumnTag && (column.Tag as GenericColumnTag).columnID != null)
                {
                    Security.Properties property = (Security.Properties)(column.Tag as GenericColumnTag).columnID;
                    // Two visible columns with the same DisplayIndex make Add throw.
                    result.Add(column.DisplayIndex, property);
                }
            }
            return result.Values.ToList();
        }

        public void SetColumnsLayout(List<Security.Properties> layout)
        {
            if (layout == null)
                return;

            // Running display index shared by the three passes: untagged columns, then the
            // layout's columns, then the hidden rest.
            int displayIndex = 0;
            foreach (GridColumn column in grd.PrimaryGrid.Columns)
            {
                GenericColumnTag columnTag = column.Tag as GenericColumnTag;
                // Columns without a property tag stay as they are and only reserve a leading slot;
                // all tagged columns are hidden first.
                if (columnTag == null || columnTag.columnID == null)
                {
                    displayIndex++;
                    continue;
                }
                column.Visible = false;
            }
            foreach (Security.Properties l in layout)
            {
                // Layout entries with no matching column are skipped, so unknown values from a
                // file are ignored.
                if (!(grd.GetColumn(l, grd.PrimaryGrid) is GridColumn col))
                    continue;
                // Without the permission, MarketPressure and every property from BidAskVolume to
                // LastVolumeDirection stay hidden even if the layout lists them.
                if (!UserInfo.HasPermission(RestrictedColumnsPermission)
                    && (l == RestrictedColumn || (l >= FirstRestrictedColumn && l <= LastRestrictedColumn)))
                    continue;
                col.Visible = true;
                // Example: with one untagged column and layout [Name, Bid], Name gets index 1, Bid
                // gets 2 and the hidden columns follow from 3. A repeated entry moves its column
                // to the later index and leaves a gap.
                col.DisplayIndex = displayIndex++;
            }

            // Hidden columns are placed after every visible one so the display indexes stay
            // distinct.
            foreach (GridColumn column in grd.PrimaryGrid.Columns)
            {
                if (column.Visible)
                    continue;
                column.DisplayIndex = displayIndex++;
            }

            UIExtensions.PostMessage(HWND, WM_AUTO_SIZE, IntPtr.Zero, IntPtr.Zero);
        }

        public void SetColumnsLayout(List<int> layout)
        {
            if (layout == null)
                return;

            if (strategy == null)
                return;

            // Each int is cast to the enum with no range check; values without a column are
            // dropped by the overload it calls.
            List<Security.Properties> props = new List<Security.Properties>();
            foreach (int d in layout)
                props.Add((Security.Properties)d);
            SetColumnsLayout(props);
        }

        #region "Column chooser"
        private void mnuChooseColumns_Click(object sender, EventArgs e)
        {
            // Current visible columns in display order become the dialog's preselection.
            SortedDictionary<int, Security.Properties> properties = new SortedDictionary<int, Security.Properties>();

            foreach (GridColumn column in grd.PrimaryGrid.Columns)
            {
                if (!column.Visible)
                    continue;

                if (column.Tag is GenericColumnTag)
                {
                    Security.Properties property = (Security.Properties)(column.Tag as GenericColumnTag).columnID;

                    properties.Add(column.DisplayIndex, property);
                }
            }

            //without the permission, the category reserved to it is removed
            if (!UserInfo.HasPermission(RestrictedColumnsPermission))
            {
                // The matching category is removed from the collection reached through
                // Security.Categories itself, so it stays removed after the dialog closes.
                PropertyCategory<Security.Properties> toremove = Security.Categories.SubItems.FirstOrDefault(scat => scat.Tag is UserPermissions && (UserPermissions)scat.Tag == RestrictedColumnsPermission);
                if (toremove != null)
                {
                    Security.Categories.SubItems.Remove(toremove);
                }
            }

            frmChoosePropertiesCategory<Security.Properties> colChooose = new frmChoosePropertiesCategory<Security.Properties>(properties.Values.ToList(),
                Security.Categories, Security.PropertiesHeaders, Security.PropertiesTooltips);
            try
            {
                // Enables a default choice in the dialog, which returns Retry and is handled
                // below.
                colChooose.HasDefault = true;

                DialogResult dialogResult = colChooose.ShowDialog();
                List<Security.Properties> columns_properties = null;
                if (dialogResult == DialogResult.OK)
                {
                    columns_properties = new List<Security.Properties>();
                    foreach (var property in colChooose.result)
                    {
                        columns_properties.Add(property.Item1);
                    }
                }
                else if (dialogResult == DialogResult.Retry)
                {
                    // Retry resets to the default layout instead of the user's selection.
                    columns_properties = Security.GetDefaultLayout();
                }
                else
                {
                    // Any other result closes the dialog without changing columns; the finally
                    // block still disposes it.
                    return;
                }

                if (columns_properties != null)
                {
                    SetColumnsLayout(columns_properties);

                    UIExtensions.PostMessage(HWND, WM_AUTO_SIZE, IntPtr.Zero, IntPtr.Zero);
                }
            }
            finally
            {
                if (colChooose is frmChoosePropertiesCategory<Security.Properties>)
                    colChooose.Dispose();
            }
        }

        #endregion "Column chooser"

        private void save_layout_Click(object sender, EventArgs e)
        {
            object result = GetColumnsLayout();
            if (!(result is List<galdaLio.Security.Properties>))
                return;

            List<int> properties = new List<int>();
            foreach (var prop in result as List<Security.Properties>)
                properties.Add((int)prop);
            // The file name is fixed, so every control of this type shares one saved column layout
            // in the global layout folder.
            string file_name = Global.layoutFolder + @"\" + "security_columns.json";
            if (string.IsNullOrEmpty(file_name))
                return;
            // SaveToFile returns true on success; only a failure goes on to the error reporting
            // below.
            if (LoadSave.SaveToFile<List<int>>(properties, file_name))
                return;

            string message = IxroLio.UI.Resources.ctlStrategyMixedLegs.LocalizedText13();
            // The library's last exception, when present, is logged and its message appended to
            // what the user sees.
            Exception exp = LoadSave.GetLastException();
            if (exp != null)
            {
                Logger.Iceberg.Error(exp);
                message = message + "\n" + exp.Message;
            }
            else
            {
                Logger.Iceberg.Error(message + IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909684384, 0));
            }
            beeDialogs.ShowTaskError(IxroLio.UI.Resources.ctlStrategyMixedLegs.LocalizedText14(), message, false, null);
        }

        private void apply_layout_Click(object sender, EventArgs e)
        {
            string file_name = Global.layoutFolder + @"\" + "security_columns.json";
            if (string.IsNullOrEmpty(file_name))
                return;

            // A null result means the load failed; it is reported the same way as a failed save.
            object result = LoadSave.LoadFromFile<List<int>>(file_name);
            if (result == null)
            {
                string message = IxroLio.UI.Resources.ctlStrategyMixedLegs.LocalizedText12();
                Exception exp = LoadSave.GetLastException();
                if (exp != null)
                {
                    Logger.Iceberg.Error(exp);
                    message = message + "\n" + exp.Message;
                }
                else
                {
                    Logger.Iceberg.Error(message + IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909684386, 2));
                }
                beeDialogs.ShowTaskError(IxroLio.UI.Resources.ctlStrategyMixedLegs.LocalizedText14(), message, false, null);
                return;
            }

            List<Security.Properties> layout = new List<Security.Properties>();
            foreach (int property in result as List<int>)
            {
                try
                {
                    layout.Add((Security.Properties)property);
                }
                catch
                {
                }
            }
            // Entries for restricted or unknown columns are filtered out inside SetColumnsLayout.
            SetColumnsLayout(layout);
        }

        #endregion Columns configuration

        #region GRID EVENTS

        /// <summary>
        /// Formatted value of underlying grid's cell.
        /// Can convert double value to string (formatted) when needed
        /// </summary>
        protected void Grd_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null) return;
            if (e.GridCell == null) return;
            if (e.GridCell.GridColumn == null) return;
            if (e.GridCell.GridRow == null) return;
            if (e.GridCell.Value == null) return;

            // Both the cell and row tags are set in INT_FullRedraw; cells without them keep the
            // grid's default display.
            SnapshotPropertyElement element = e.GridCell.Tag as SnapshotPropertyElement;

            if (!(element is SnapshotPropertyElement))
                return;

            Dictionary<Security.Properties, SnapshotPropertyElement> rowProperties = e.GridCell.GridRow.Tag as Dictionary<Security.Properties, SnapshotPropertyElement>;

            if (!(rowProperties is Dictionary<Security.Properties, SnapshotPropertyElement>))
                return;

            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;

            if (!(columnTag is GenericColumnTag))
                return;

            if (columnTag.columnID == null)
                return;

            Security.Properties property = (Security.Properties)columnTag.columnID;

            int digits = int.MinValue;
            double val = 0;
            SnapshotPropertyElement element2 = null;

            // AveragePrice is tested first, so it gets the extra digit even if its enum value lies
            // in the Bid to Last range.
            if (property == ExtraDigitColumn)
            {
                try
                {
                    val = (e.GridCell.Value).ConvertToDouble();
                    if (!rowProperties.TryGetValue(DigitsReferenceProperty, out element2))
                        element2 = null;
                    if (element2 != null && element2.ElementValue != null)
                    {
                        double price = ((element2.ElementValue).ConvertToDouble());
                        // Example: if GetDecimalDigits gives 2 for the row's MinTick, AveragePrice
                        // shows 3 decimals and a Bid to Last column shows 2.
                        if (price.IsValidPrice())
                            digits = (price.GetDecimalDigits() + 1);
                    }
                }
                catch
                {
                    return;
                }
            }
            else if (property >= FirstPriceDigitsColumn && property <= LastPriceDigitsColumn)
            {
                try
                {
                    val = (e.GridCell.Value).ConvertToDouble();
                    if (!rowProperties.TryGetValue(DigitsReferenceProperty, out element2))
                        element2 = null;
                    if (element2 != null && element2.ElementValue != null)
                    {
                        double price = ((element2.ElementValue).ConvertToDouble());
                        if (price.IsValidPrice())
                            digits = price.GetDecimalDigits();
                    }
                }
                catch
                {
                    return;
                }
            }
            else
            {
                // Non-price columns show the element's own string; digits stays at its start
                // value, so the method ends at the check below.
                e.FormattedValue = element.ElementString;
            }

            // A missing or invalid MinTick also ends here, keeping the grid's default text for the
            // price cell.
            if (digits == int.MinValue)
                return;

            // Fallback format used when the digit count is zero or less.
            string format = CtlPortfolioHistoryDataChart.DecodeString(29, 18, 1119915182, 0);
            // A positive digit count is appended to a format prefix to build the number format.
            if (digits > 0)
                format = IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909684350, 4) + digits.ToString();

            // Invariant culture keeps the decimal separator the same on every machine, as in
            // INT_FullRedraw.
            e.FormattedValue = val.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Tooltip in grid's cell.
        /// Can calculate the value to be shown in the tooltip when needed
        /// </summary>
        protected void Grd_GetCellToolTip(object sender, GridGetCellToolTipEventArgs e)
        {
            if (e == null) return;
            if (e.GridCell == null) return;
            if (e.GridCell.GridColumn == null) return;

            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag columnTag))
                return;

            if (columnTag.columnID == null)
                return;

            // The tooltip describes the column's property, not the cell's value, so each cell in a
            // column shows the same text.
            e.ToolTip = Security.GetPropertyTooltip((Security.Properties)columnTag.columnID);
        }

        protected void Grd_GetColumnHeaderToolTip(object sender, GridGetColumnHeaderToolTipEventArgs e)
        {
            if (e == null) return;
            if (e.GridColumn == null) return;

            if (!(e.GridColumn.Tag is GenericColumnTag columnTag))
                return;

            if (columnTag.columnID == null)
                return;

            // Headers show the same property tooltip as the cells below them.
            e.ToolTip = Security.GetPropertyTooltip((Security.Properties)columnTag.columnID);
        }
        #endregion GRID EVENTS

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container, which holds the tooltip and the context
            // menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer setup of the grid and the menu tree; a context menu holds Choose columns and a
        /// Layouts submenu with apply and save. Some grid settings here are overridden in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtlStrategyMixedLegsSnapshot));
            this.grd = new beeSuperGrid();
            this.tooltip = new ToolTip(this.components);
            this.ctxMain = new ContextMenuStrip(this.components);
            this.mnuChooseColumns = new ToolStripMenuItem();
            this.mnuLayouts = new ToolStripMenuItem();
            this.mnuApplyLayout = new ToolStripMenuItem();
            this.mnuSaveLayout = new ToolStripMenuItem();
            this.ctxMain.SuspendLayout();
            this.SuspendLayout();
            //
            // grd
            //
            resources.ApplyResources(this.grd, "grd");
            this.grd.BackColor = Color.White;
            this.grd.ExpandButtonType = ExpandButtonType.None;
            this.grd.ForeColor = Color.Black;
            this.grd.LicenseKey = "YOUR-LICENSE-KEY";
            this.grd.Name = "grd";
            this.grd.PrimaryGrid.GroupByRow.Text = resources.GetString("grd.PrimaryGrid.GroupByRow.Text");
            this.grd.PrimaryGrid.AllowEdit = false;
            this.grd.PrimaryGrid.AllowRowHeaderResize = true;
            this.grd.PrimaryGrid.AllowRowResize = true;
            this.grd.PrimaryGrid.Caption.Text = resources.GetString("grd.PrimaryGrid.Caption.Text");
            this.grd.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            this.grd.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.grd.PrimaryGrid.DefaultRowHeight = 24;
            this.grd.PrimaryGrid.EnableFiltering = true;
            this.grd.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            this.grd.PrimaryGrid.Footer.Text = resources.GetString("grd.PrimaryGrid.Footer.Text");
            this.grd.PrimaryGrid.Header.Text = resources.GetString("grd.PrimaryGrid.Header.Text");
            this.grd.PrimaryGrid.MultiSelect = false;
            this.grd.PrimaryGrid.NoRowsText = resources.GetString("grd.PrimaryGrid.NoRowsText");
            this.grd.PrimaryGrid.NullString = resources.GetString("grd.PrimaryGrid.NullString");
            this.grd.PrimaryGrid.ReadOnly = true;
            this.grd.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.grd.PrimaryGrid.RowHeaderWidth = 40;
            this.grd.PrimaryGrid.ShowRowDirtyMarker = false;
            this.grd.PrimaryGrid.Title.Text = resources.GetString("grd.PrimaryGrid.Title.Text");
            this.grd.PrimaryGrid.VirtualRowHeight = 24;
            this.tooltip.SetToolTip(this.grd, resources.GetString("grd.ToolTip"));
            //
            // ctxMain
            //
            resources.ApplyResources(this.ctxMain, "ctxMain");
            this.ctxMain.Items.AddRange(new ToolStripItem[] {
                this.mnuChooseColumns,
                this.mnuLayouts});
            this.ctxMain.Name = "ctxMain";
            this.tooltip.SetToolTip(this.ctxMain, resources.GetString("ctxMain.ToolTip"));
            //
            // mnuChooseColumns
            //
            resources.ApplyResources(this.mnuChooseColumns, "mnuChooseColumns");
            this.mnuChooseColumns.Name = "mnuChooseColumns";
            this.mnuChooseColumns.Click += new EventHandler(this.mnuChooseColumns_Click);
            //
            // mnuLayouts
            //
            resources.ApplyResources(this.mnuLayouts, "mnuLayouts");
            this.mnuLayouts.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuApplyLayout,
                this.mnuSaveLayout});
            this.mnuLayouts.Name = "mnuLayouts";
            //
            // mnuApplyLayout
            //
            resources.ApplyResources(this.mnuApplyLayout, "mnuApplyLayout");
            this.mnuApplyLayout.Name = "mnuApplyLayout";
            this.mnuApplyLayout.Click += new EventHandler(this.apply_layout_Click);
            //
            // mnuSaveLayout
            //
            resources.ApplyResources(this.mnuSaveLayout, "mnuSaveLayout");
            this.mnuSaveLayout.Name = "mnuSaveLayout";
            this.mnuSaveLayout.Click += new EventHandler(this.save_layout_Click);
            //
            // CtlStrategyMixedLegsSnapshot
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grd);
            this.Name = "CtlStrategyMixedLegsSnapshot";
            this.tooltip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ctxMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
