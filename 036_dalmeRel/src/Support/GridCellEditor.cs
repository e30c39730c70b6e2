/*
 * Paints numeric SuperGrid cells in place and briefly colours a cell with an up or down colour
 * when its double value rises or falls. For each cell the grid calls InitializeContext, which
 * loads the cell's current value, the value that cell last showed, the proposed size and the style
 * brushes into shared fields. OnPaint then compares the current value with the previous one and,
 * within 1000 ms of the last change, fills with the up or down brushes. Otherwise it uses the
 * style background, and it then draws the cell's formatted text with HTML tags stripped. The
 * BeginEdit, EndEdit and CancelEdit members all return false.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace Support
{
  internal sealed class GridCellEditor : Control, IGridCellEditControl
  {
    private static readonly Color upBackColor;
    private static readonly Color downBackColor;
    private static readonly Color upTextColor;
    private static readonly Color downTextColor;
    private EditorPanel editorPanel;
    private Bitmap editorCellBitmap;
    /// <summary>
    /// The value the current value is compared against in OnPaint: lower selects the down colours,
    /// higher the up colours, and null or equal keeps the style colours.
    /// </summary>
    private double? previousValue;
    // One editor paints every cell of its column, so each cell keeps the value it showed last.
    private readonly System.Runtime.CompilerServices.ConditionalWeakTable<GridCell, object> shownValues = new System.Runtime.CompilerServices.ConditionalWeakTable<GridCell, object>();
    /// <summary>
    /// Environment.TickCount stamped by the EditorValue setter and after each paint that draws
    /// text; the highlight shows only while less than 1000 ms have passed since this stamp.
    /// </summary>
    private int lastChangeTicks;
    private bool suspendUpdate;
    private readonly StretchBehavior stretchBehavior;
    /// <summary>
    /// Computed in InitializeContext and returned unchanged by GetProposedSize, whose arguments are
    /// ignored.
    /// </summary>
    private Size proposedSize;
    private CellVisualStyle cellStyle;
    private SolidBrush upBrush;
    private SolidBrush backBrush;
    private SolidBrush textBrush;
    /// <summary>
    /// Shared between InitializeContext, OnPaint and the interface members: the current cell, its
    /// double value, the string format, the up and down brushes and the changed flag.
    /// </summary>
    private ChartSelectionForm.GridPaintState paintState;

    [SecuritySafeCritical]
    static GridCellEditor()
    {
      // The up and down colours depend on the computed luminance: above 127 they are Green and
      // Red, so a luminance of 200 gives those. A luminance of 100 gives PaleGreen and Coral
      // instead.
      MetroColorGeneratorParameters parameters = ProgressForm.GetColorParameters(728, 720);
      int luminance = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.ComputeLuminanceIndex(dalmeRel.Properties.Resources.GetCanvasColor(ref parameters, 'Ͽ', 'ϡ'), 10, 15);
      GridCellEditor.upBackColor = luminance > 127 ? Color.Green : Color.PaleGreen;
      GridCellEditor.downBackColor = luminance > 127 ? Color.Red : Color.Coral;
      // Each text colour is derived from its own back colour by InverseBW, so the up and down text
      // colours are worked out separately.
      GridCellEditor.upTextColor = calneVo.Extensions.InverseBW(GridCellEditor.upBackColor);
      GridCellEditor.downTextColor = calneVo.Extensions.InverseBW(GridCellEditor.downBackColor);
    }

    public GridCellEditor()
    {
      this.paintState = new ChartSelectionForm.GridPaintState();
      this.stretchBehavior = StretchBehavior.Both;
      this.proposedSize = Size.Empty;
      this.DoubleBuffered = true;
      ChartSelectionForm.SetTabIndexAndHeight((Control) this, 22, 721, 706);
      // The text is right-aligned, vertically centred and kept on one line, and it is cut with an
      // ellipsis when too long, with no hotkey underlining.
      StringFormat format = new StringFormat();
      format.Alignment = StringAlignment.Far;
      format.LineAlignment = StringAlignment.Center;
      format.Trimming = StringTrimming.EllipsisCharacter;
      format.HotkeyPrefix = HotkeyPrefix.None;
      format.FormatFlags = StringFormatFlags.NoWrap;
      this.paintState.Format = format;
      this.upBrush = new SolidBrush(GridCellEditor.upBackColor);
      // These three brushes act as the down background, the up text and the down text, in that
      // order, as OnPaint selects them.
      this.paintState.TextBrush = new SolidBrush(GridCellEditor.downBackColor);
      this.paintState.FillBrush = new SolidBrush(GridCellEditor.upTextColor);
      this.paintState.LineBrush = new SolidBrush(GridCellEditor.downTextColor);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        this.upBrush?.Dispose();
        this.paintState.TextBrush?.Dispose();
        this.paintState.FillBrush?.Dispose();
        this.paintState.LineBrush?.Dispose();
        this.backBrush?.Dispose();
        this.textBrush?.Dispose();
        // The brush fields are nulled so that OnPaint and InitializeContext, which only create
        // brushes when a field is null, cannot reuse a disposed brush.
        this.upBrush = this.paintState.TextBrush = this.paintState.FillBrush = this.paintState.LineBrush = this.backBrush = this.textBrush = null;
        this.paintState.Format?.Dispose();
        this.paintState.Format = (StringFormat) null;
        this.paintState.Cell = (GridCell) null;
        this.editorPanel = (EditorPanel) null;
        this.editorCellBitmap = (Bitmap) null;
        this.cellStyle = (CellVisualStyle) null;
      }
      base.Dispose(disposing);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      try
      {
        // Nothing is drawn when there is no cell, when the clip area is empty, or when no style
        // with a font has been set through InitializeContext.
        if (e == null || e.Graphics == null || this.paintState.Cell == null)
          return;
        if (e.ClipRectangle.Width < 1 || e.ClipRectangle.Height < 1)
          return;
        if (this.cellStyle == null || this.cellStyle.Font == null)
          return;
        if (this.backBrush == null)
          this.backBrush = new SolidBrush(this.cellStyle.Background.Color1);
        if (this.textBrush == null)
          this.textBrush = new SolidBrush(this.cellStyle.TextColor);
        Brush background = this.backBrush;
        Brush foreground = this.textBrush;
        int tickCount = Environment.TickCount;
        if (this.paintState.OptionalValue.HasValue && this.previousValue.HasValue && tickCount - this.lastChangeTicks < 1000)
        {
          // For example, with a previous value of 10.5 and a current value of 10.2 the sign is -1,
          // so the down background and down text brushes are used.
          int sign = Math.Sign(this.paintState.OptionalValue.Value - this.previousValue.Value);
          if (sign == -1)
          {
            background = this.paintState.TextBrush;
            foreground = this.paintState.LineBrush;
          }
          else if (sign == 1)
          {
            background = this.upBrush;
            foreground = this.paintState.FillBrush;
          }
        }
        if (background == null || foreground == null)
          return;
        e.Graphics.FillRectangle(background, e.ClipRectangle);
        string text = calneVo.Extensions.StripHTMLTags(this.paintState.Cell.FormattedValue).Trim();
        // An empty text leaves only the background, and it returns before the shown value and the
        // timestamp are updated.
        if (string.IsNullOrEmpty(text))
          return;
        e.Graphics.DrawString(text, this.cellStyle.Font, foreground, (RectangleF) e.ClipRectangle, this.paintState.Format);
        this.previousValue = this.paintState.OptionalValue;
        this.lastChangeTicks = Environment.TickCount;
        // Remove comes before Add because ConditionalWeakTable.Add throws when the key already
        // exists, while the weak keys let collected cells drop out of the table.
        this.shownValues.Remove(this.paintState.Cell);
        this.shownValues.Add(this.paintState.Cell, this.previousValue);
      }
      catch (Exception ex)
      {
        // Exceptions are logged instead of being allowed to escape the paint handler.
        zalneBex.Logger.Main.Error(ex);
      }
    }

    bool IGridCellEditControl.CanInterrupt => true;

    CellEditMode IGridCellEditControl.CellEditMode => CellEditMode.InPlace;

    GridCell IGridCellEditControl.EditorCell
    {
      get
      {
        return this.paintState.Cell;
      }
      set => this.paintState.Cell = (GridElement) value as GridCell;
    }

    Bitmap IGridCellEditControl.EditorCellBitmap
    {
      get => this.editorCellBitmap;
      set
      {
        if (this.editorCellBitmap != null)
          dalmeRel.Resources.frmWatchlistMoneyManagement.DisposeImage((Image) this.editorCellBitmap, 463, 441);
        this.editorCellBitmap = value;
      }
    }

    string IGridCellEditControl.EditorFormattedValue => string.Empty;

    EditorPanel IGridCellEditControl.EditorPanel
    {
      get => this.editorPanel;
      set => this.editorPanel = value;
    }

    object IGridCellEditControl.EditorValue
    {
      get => this.paintState.OptionalValue;
      set
      {
        // Any value that is not a boxed double becomes null, so a boxed int 5 gives null. The old
        // value moves to previousValue and the timestamp is renewed, which makes the next paint
        // show the change.
        double? nullable = value as double?;
        this.previousValue = this.paintState.OptionalValue;
        this.paintState.OptionalValue = nullable;
        this.lastChangeTicks = Environment.TickCount;
      }
    }

    bool IGridCellEditControl.EditorValueChanged
    {
      get => this.paintState.Flagged;
      set
      {
        // Only a real change is acted on, and only setting the flag to true with a cell present
        // marks that cell's editor through SetCellEditorDirty.
        if (this.paintState.Flagged == value)
          return;
        this.paintState.Flagged = value;
        if (!value || this.paintState.Cell == null)
          return;
        dalmeRel.Properties.Resources.SetCellEditorDirty(this.paintState.Cell, (IGridCellEditControl) this, 195, 'ß');
      }
    }

    Type IGridCellEditControl.EditorValueType => typeof (double);

    StretchBehavior IGridCellEditControl.StretchBehavior => this.stretchBehavior;

    bool IGridCellEditControl.SuspendUpdate
    {
      get => this.suspendUpdate;
      set => this.suspendUpdate = value;
    }

    ValueChangeBehavior IGridCellEditControl.ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;

    bool IGridCellEditControl.BeginEdit(bool selectAll) => false;

    bool IGridCellEditControl.CancelEdit() => false;

    void IGridCellEditControl.CellKeyDown(KeyEventArgs e) => this.OnKeyDown(e);

    void IGridCellEditControl.CellRender(Graphics g)
    {
      GridCell gridCell = this.paintState.Cell;
      if (gridCell == null)
        return;
      // Rendering is handed back to the cell, passing this editor so that the cell can draw
      // through it.
      gridCell.CellRender((IGridCellEditControl) this, g);
    }

    bool IGridCellEditControl.EndEdit() => false;

    Size IGridCellEditControl.GetProposedSize(
      Graphics g,
      GridCell cell,
      CellVisualStyle style,
      Size constraintSize)
    {
      return this.proposedSize;
    }

    void IGridCellEditControl.InitializeContext(GridCell cell, CellVisualStyle style)
    {
      object shown;
      // Moving to another cell restores the value that cell last showed, so the comparison is
      // against that cell's own history. A cell that has never been painted gets null, which means
      // it is not highlighted.
      if (this.paintState.Cell != cell)
        this.previousValue = cell != null && this.shownValues.TryGetValue(cell, out shown) ? (double?) shown : new double?();
      this.paintState.Cell = cell;
      this.paintState.OptionalValue = dalmeRel.Resources.DataManagerUI2.GetGridCellValue(cell, '\u0090', 204) as double?;
      int width = 0;
      int height = 0;
      // Width and height are 11 less than the column metric and the default row height, so a
      // metric of 100 gives a width of 89. Each dimension stays 0 when there is no column or
      // panel.
      if (dalmeRel.Resources.DataManagerUI2.GetGridCellColumn(cell, 'Â', 186) != null)
        width = ChartSelectionForm.GetColumnMetric(dalmeRel.Resources.DataManagerUI2.GetGridCellColumn(cell, 'é', 145), 842, 819) - 11;
      if (dalmeRel.Resources.DataManager.GetElementGridPanel((GridElement) cell, '\x0010', 118) != null)
        height = ProgressForm.GetDefaultRowHeight(dalmeRel.Resources.DataManager.GetElementGridPanel((GridElement) cell, 'Ǘ', 433), 'Á', 155) - 11;
      if (this.proposedSize.Width != width || this.proposedSize.Height != height)
        this.proposedSize = new Size(width, height);
      if (style != null)
      {
        this.cellStyle = style;
        // Brushes are rebuilt only when the style's ARGB colour differs, and the old brush is
        // disposed first.
        if (this.backBrush == null)
        {
          this.backBrush = new SolidBrush(style.Background.Color1);
        }
        else if (this.backBrush.Color.ToArgb() != style.Background.Color1.ToArgb())
        {
          this.backBrush.Dispose();
          this.backBrush = new SolidBrush(style.Background.Color1);
        }
        if (this.textBrush == null)
        {
          this.textBrush = new SolidBrush(style.TextColor);
        }
        else if (this.textBrush.Color.ToArgb() != style.TextColor.ToArgb())
        {
          this.textBrush.Dispose();
          this.textBrush = new SolidBrush(style.TextColor);
        }
      }
      // The changed flag is reset for each newly initialised cell.
      this.paintState.Flagged = false;
    }

    void IGridCellEditControl.OnCellMouseDown(MouseEventArgs e) => this.OnMouseDown(e);

    void IGridCellEditControl.OnCellMouseEnter(EventArgs e) => this.OnMouseEnter(e);

    void IGridCellEditControl.OnCellMouseLeave(EventArgs e) => this.OnMouseLeave(e);

    void IGridCellEditControl.OnCellMouseMove(MouseEventArgs e) => this.OnMouseMove(e);

    void IGridCellEditControl.OnCellMouseUp(MouseEventArgs e) => this.OnMouseUp(e);

    /// <summary>
    /// A key is wanted only when the grid itself does not want it.
    /// </summary>
    bool IGridCellEditControl.WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;
  }
}
