/*
 * Holds the settings for one SuperGrid column and turns them into a real grid: SetColumnProperties
 * copies the settings onto a GridColumn and stores the tag itself in the column's Tag.
 * CreateColumns rebuilds a panel's columns from a list of tags in list order, counts the frozen
 * ones and auto-sizes them. CreateRowCells later reads each column's Tag back to create the
 * matching cell type for a new row and push the per-type cell options into it. So columns must be
 * built through these methods before rows are filled, or rows receive plain GridCells.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace beeUI
{
    /// <summary>
    /// Defines generic grid column parameters attached to GridColumn.Tag property
    /// </summary>
    public partial class GenericColumnTag
    {
        public enum TColorizeOrder 
        { 
            COLORIZE_ASCENDING,
            COLORIZE_DESCENDING 
        }

        /// <summary>
        /// MaxValue starts at negative infinity and MinValue at positive infinity, so any finite
        /// value is larger and smaller respectively; ColorCenterValue starts as NaN and ColorParent
        /// as -1.
        /// </summary>
        public class ColumnColorizationInfo
        {
            public TColorizeOrder ColorOrder;

            public double MaxValue = Double.NegativeInfinity;
            public double MinValue = Double.PositiveInfinity;
            public bool Colored = true;
            public double ColorCenterValue = Double.NaN;
            public int ColorParent = -1;
        }

        /// <summary>
        /// Must be non-null before SetColumnProperties runs, because it calls Trim on this value
        /// and would throw a NullReferenceException.
        /// </summary>
        public string HeaderText;

        /// <summary>
        /// Buil-in column identifier
        /// </summary>
        public string Nome;

        /// <summary>
        /// Generic column renderer type
        /// </summary>
        public Type RenderType;

        /// <summary>
        /// Generic column editor cell
        /// </summary>
        public Type EditorType;

        /// <summary>
        /// Generic column cell type
        /// </summary>
        public Type CellType;

        /// <summary>
        /// Generic column value type
        /// </summary>
        public Type DataType;

        /// <summary>
        /// Editor cell initialization arguments (optional)
        /// </summary>
        public object[] EditorParams;

        /// <summary>
        /// Render cell initialization arguments (optional)
        /// </summary>
        public object[] RenderParams;

        /// <summary>
        /// Defines if a column should be visible by default
        /// </summary>
        public bool IsVisible = true;

        /// <summary>
        /// Negative means unset: SetColumnProperties applies Width only when it is zero or more,
        /// and FixedWidth takes effect only when it is above zero.
        /// </summary>
        public int Width = -1;
        /// <summary>
        /// Cast of -1 acts as the unset marker; SetColumnProperties then uses MiddleCenter instead.
        /// </summary>
        public Alignment Alignment = (Alignment)(-1);
        public bool Frozen;

        /// <summary>
        /// .NET custom format with thousands grouping and four fixed decimals, so 1234.5 formats as
        /// "1,234.5000" under a culture that uses comma and period.
        /// </summary>
        public string NumericFormat = "###,##0.0000";

        public double MaxValue = double.NegativeInfinity;
        public double MinValue = double.PositiveInfinity;

        public object columnID;

        /// <summary>
        /// Cache for ColumnIDString; it is filled on the first read with a non-null columnID and
        /// then kept, so a later change to columnID is not reflected unless the cached text is
        /// empty.
        /// </summary>
        protected string m_columnIDString = string.Empty;

        public string ColumnIDString
        {
            get 
            {
                if (columnID == null)
                    return string.Empty;

                if (string.IsNullOrEmpty(m_columnIDString)) m_columnIDString = columnID.ToString();
                return m_columnIDString;
            }
        }

        /// <summary>
        /// Determines whether the column fills the available space (true) or keeps its own size (false)
        /// </summary>
        public bool AutoSize = true;

        /// <summary>
        /// Determines whether the column can be filtered
        /// </summary>
        public bool Filter = true;

        /// <summary>
        /// Determines whether the column is read-only (true) or it is allowed to edit the cell (false)
        /// </summary>
        public bool ReadOnly = true;

        /// <summary>
        /// 7-levels PriceGridCell AutoInvalidate property value
        /// </summary>
        public bool PriceGridCellAutoInvalidate = true;

        /// <summary>
        /// 7-levels PriceGridCell SupportsNeutral property value
        /// </summary>
        public bool PriceGridCellSupportsNeutral = true;

        /// <summary>
        /// 7-levels PriceGridCell Digits property value
        /// </summary>
        public int PriceGridCellDigits = 
            System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalDigits;

        /// <summary>
        /// 7-levels PriceGridCell EnableHighlight property value
        /// </summary>
        public bool PriceGridCellEnableHighlight = true;

        /// <summary>
        /// 7-levels CurrencyGridCell properties
        /// </summary>
        public bool CurrencyGridCellSupportsColors = true;
        public string CurrencyGridCellSymbol = "";

        /// <summary>
        /// 7-levels QuantityGridCell properties
        /// </summary>
        public Color QuantityGridCellPendingColor = QuantityGridCell.DEFAULT_PENDING_COLOR;
        /// <summary>
        /// These two colors and the flag below are copied into every QuantityGridCell that
        /// CreateRowCells creates for this column.
        /// </summary>
        public Color QuantityGridCellPendingTextColor = Color.Black;
        public bool QuantityGridCellSupportsColors = true;

        public object Tag;
        /// <summary>
        /// Zero or less falls back to a minimum width of 4 in SetColumnProperties; the tooltip is
        /// applied only when it is not empty.
        /// </summary>
        public int MinWidth = -1;
        public string Tooltip = "";
        public bool FixedWidth;
        public ColumnColorizationInfo ColorInfo;

        /// <summary>
        /// Each call returns a new column, so the same tag can configure several grids; the tag
        /// becomes that column's Tag.
        /// </summary>
        public GridColumn GetColum()
        {
            GridColumn col = new GridColumn();

            SetColumnProperties(col);

            return col;
        }

        /// <summary>
        /// A null column is ignored. Applies the settings in a fixed order where later steps
        /// override earlier ones, for example the width and sizing rules.
        /// </summary>
        public void SetColumnProperties(GridColumn col)
        {
            if (col == null)
                return;

            col.AllowSelection = true;
            col.HeaderStyles.Default.Alignment = Alignment.MiddleLeft;
            col.HeaderStyles.Default.AllowWrap = Tbool.True;

            if (HeaderText.Trim() == "")
                col.HeaderText = "" + HeaderText + "";
            else
                col.HeaderText = HeaderText;

            // Writes the generated name back into the tag, so later calls reuse it. For HeaderText
            // "Last Price" the name is "Last_Price" followed by a new GUID.
            if (string.IsNullOrEmpty(Nome))
                Nome = "" + HeaderText.Trim('_').Replace(' ', '_') + Guid.NewGuid().ToString();

            col.Name = Nome.Trim();

            // Set column renderer and its arguments.

            col.RenderType = RenderType;
            col.RenderParams = RenderParams;

            // Set column editor type and its arguments.

            col.EditorType = EditorType;
            col.EditorParams = EditorParams;

            // Various visual properties

            if (Alignment != (Alignment)(-1))
                col.CellStyles.Default.Alignment = Alignment;
            else
                col.CellStyles.Default.Alignment = Alignment.MiddleCenter;

            if (DataType != null)
                col.DataType = DataType;

            col.Visible = IsVisible;
            col.AllowEdit = !ReadOnly;
            col.ReadOnly = ReadOnly;

            // Width 0 is applied as is; only negative widths leave the grid default.
            if (Width >= 0)
                col.Width = Width;

            if (MinWidth > 0)
                col.MinimumWidth = MinWidth;
            else
                col.MinimumWidth = 4;

            // Default sizing mode; FixedWidth and ColorGridCell below replace it, and
            // CreateColumns replaces it again after this method returns.
            col.AutoSizeMode = ColumnAutoSizeMode.DisplayedCells;

            if (FixedWidth)
            {
                if (Width > 0)
                {
                    col.AutoSizeMode = ColumnAutoSizeMode.None;
                    col.Width = Width;
                    col.MinimumWidth = Width;
                }
            }
  
            col.EnableFiltering = Filter ? Tbool.True : Tbool.False;
            col.FilterAutoScan = false;
            col.FilterEditType = FilterEditType.Auto;

            // Color cells get a narrow strip 6 pixels wide that the user cannot resize.
            if (CellType == typeof(ColorGridCell))
            {
                col.ResizeMode = ColumnResizeMode.None;
                col.AutoSizeMode = ColumnAutoSizeMode.None;
                col.MinimumWidth = 6;
                col.Width = 6;
            }

            if (string.IsNullOrEmpty(Tooltip) == false)
                col.ToolTip = Tooltip;

            // CreateRowCells relies on this back-reference to learn which cell type and options to
            // use for the column.
            col.Tag = this;
            col.SortCycle = SortCycle.AscDescNone;
        }

        /// <summary>
        /// Adds one cell per GridColumn in panel.Columns order. Columns without a tag or without a
        /// CellType still get a plain GridCell, so the row's cells stay lined up with the columns.
        /// </summary>
        public static void CreateRowCells(GridRow row, GridPanel panel)
        {
            if (row == null || panel == null)
                return;

            foreach (var o in panel.Columns)
            {
                var col = o as GridColumn;
                if (col == null)
                    continue;

                GenericColumnTag info = col.Tag as GenericColumnTag;
                if (info == null)
                {
                    row.Cells.Add(new GridCell());
                    continue;
                }

                if (info.CellType == null)
                {
                    row.Cells.Add(new GridCell());
                    continue;
                }

                GridCell cell = null;
                // EditorParams are passed as constructor arguments of CellType, not of the editor;
                // Activator throws MissingMethodException when no constructor matches them.
                if (info.EditorParams != null)
                    cell = (GridCell)Activator.CreateInstance(info.CellType, info.EditorParams);
                else
                    cell = (GridCell)Activator.CreateInstance(info.CellType);

                if (cell == null)
                    cell = new GridCell();

                cell.AllowEdit = !info.ReadOnly;

                // The three type checks are independent, so a cell that derives from more than one
                // of these types receives each group of options.
                PriceGridCell price = cell as PriceGridCell;
                if (price != null)
                {
                    price.AutoInvalidate = info.PriceGridCellAutoInvalidate;
                    price.SupportsNeutral = info.PriceGridCellSupportsNeutral;
                    price.Digits = info.PriceGridCellDigits;
                    price.EnableHighlight=info.PriceGridCellEnableHighlight;
                }

                CurrencyGridCell currency = cell as CurrencyGridCell;
                if (currency != null)
                {
                    currency.Colored = info.CurrencyGridCellSupportsColors;
                    currency.CurrencySymbol = info.CurrencyGridCellSymbol;
                }

                QuantityGridCell quantity = cell as QuantityGridCell;
                if (quantity != null)
                {
                    quantity.SupportsColors = info.QuantityGridCellSupportsColors;
                    quantity.PendingColor = info.QuantityGridCellPendingColor;
                    quantity.PendingTextColor = info.QuantityGridCellPendingTextColor;
                }

                row.Cells.Add(cell);
            }
        }
        
        /// <summary>
        /// Existing columns are removed first, and nothing happens when the panel or the list is
        /// null.
        /// </summary>
        public static void CreateColumns(GridPanel panel, List<GenericColumnTag> tags, Font font)
        {
            if (panel == null)
                return;

            if (tags == null)
                return;

            panel.Columns.Clear();

            int n = 0;
            int f = 0;

            foreach (GenericColumnTag tag in tags)
            {
                GridColumn col = tag.GetColum() as GridColumn;

                // Display order follows list order from 0, e.g. the third tag gets DisplayIndex 2.
                col.DisplayIndex = n++;

                panel.Columns.Add(col);

                // Replaces the sizing mode chosen in SetColumnProperties, including the None set
                // for FixedWidth or ColorGridCell columns.
                if (tag.AutoSize)
                    col.AutoSizeMode = ColumnAutoSizeMode.Fill;
                else
                    col.AutoSizeMode = ColumnAutoSizeMode.None;

                // Only the number of frozen tags reaches the panel, not their positions: Frozen on
                // the first and third of three tags gives FrozenColumnCount 2.
                if (tag.Frozen)
                    f++;
            } // foreach

            panel.FrozenColumnCount = f;

            // Any exception from auto-sizing is swallowed, so the columns stay in place with the
            // widths already set.
            try
            {
                GridStyle.AutoSizeColumns(panel, font);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Initializes a new instance of the GenericColumnTag class
        /// </summary>
        public GenericColumnTag()
        {
            // An empty Nome makes SetColumnProperties generate a unique name; renderer and editor
            // default to the text box edit control.
            Nome = string.Empty;
            RenderType = typeof(GridTextBoxXEditControl);
            EditorType = typeof(GridTextBoxXEditControl);
        }
    }
}
