// Stands in for DevComponents DotNetBar: the SuperGrid cell editor that shows a progress bar (the backtest report
// window's grids, 003, render percentages with it), the ScrollBarAdv control type they name and RibbonControl.ThemeAware.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DevComponents.DotNetBar
{
    public partial class ScrollBarAdv : System.Windows.Forms.ScrollBar
    {
        public eScrollBarAppearance Appearance { get; set; }
    }
}

namespace DevComponents.DotNetBar.SuperGrid
{
    public partial class GridProgressBarXEditControl : ProgressBarX, IGridCellEditControl
    {
        GridCell editorCell;
        public GridCell EditorCell { get => editorCell; set => editorCell = value; }
        public object EditorValue { get => Value; set { int v; if (value != null && int.TryParse(Convert.ToString(value), out v)) Value = Math.Max(Minimum, Math.Min(Maximum, v)); } }
        public virtual bool CanInterrupt => true;
        public virtual CellEditMode CellEditMode => CellEditMode.InPlace;
        public Bitmap EditorCellBitmap { get; set; }
        public virtual string EditorFormattedValue => Convert.ToString(EditorValue);
        public EditorPanel EditorPanel { get; set; }
        public bool EditorValueChanged { get; set; }
        public virtual Type EditorValueType => typeof(int);
        public StretchBehavior StretchBehavior { get; set; } = StretchBehavior.Both;
        public bool SuspendUpdate { get; set; }
        public virtual ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;
        public virtual bool BeginEdit(bool selectAll) => true;
        public virtual bool CancelEdit() => true;
        public virtual void CellKeyDown(KeyEventArgs e) => OnKeyDown(e);
        public virtual void CellRender(Graphics g)
        {
            if (editorCell == null) return;
            Rectangle r = editorCell.Bounds;
            int span = Maximum - Minimum;
            int w = span > 0 ? (int)((long)r.Width * (Value - Minimum) / span) : 0;
            using (Brush b = new SolidBrush(ForeColor)) g.FillRectangle(b, r.X, r.Y, w, r.Height);
            if (TextVisible) TextRenderer.DrawText(g, Text, Font, r, Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
        public virtual bool EndEdit() { if (editorCell != null) editorCell.Value = EditorValue; return true; }
        public virtual Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize) => GetPreferredSize(constraintSize);
        public virtual void InitializeContext(GridCell cell, CellVisualStyle style) { editorCell = cell; SuspendUpdate = true; EditorValue = cell?.Value; SuspendUpdate = false; if (style?.Font != null) Font = style.Font; }
        public virtual void OnCellMouseDown(MouseEventArgs e) => OnMouseDown(e);
        public virtual void OnCellMouseEnter(EventArgs e) => OnMouseEnter(e);
        public virtual void OnCellMouseLeave(EventArgs e) => OnMouseLeave(e);
        public virtual void OnCellMouseMove(MouseEventArgs e) => OnMouseMove(e);
        public virtual void OnCellMouseUp(MouseEventArgs e) => OnMouseUp(e);
        public virtual bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
    }
}

namespace DevComponents.DotNetBar
{
    public partial class RibbonControl
    {
        // Whether the ribbon follows the application's theme.
        public bool ThemeAware { get; set; }
    }
}
