/*
 * Draws a grid cell showing a trade's price and volume on a background tinted by its direction,
 * acting as a non-modal cell edit control that never edits. The grid first calls InitializeContext
 * with the cell and its style. That call sizes the panel from the column and row, raises short
 * rows to 28 pixels, and copies the font and colors. CellRender then hands painting back to the
 * cell, which paints through this panel. OnPaint reads Direction, Price and Volume from a
 * LastVolumeDirectionCell. It fills the background green for BUY or red for SELL and draws the
 * price at the top and the volume at the bottom.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using calneVo;

namespace beeUI
{
  public class LastVolumeDirectionCellRenderer : Panel, IGridCellEditControl
  {
    /// <summary>
    /// Readonly, so StretchBehavior always reports Both.
    /// </summary>
    private readonly StretchBehavior _stretchBehavior = StretchBehavior.Both;
    private EditorPanel _editorPanel;
    private GridCell _editorCell;
    private Bitmap _editorCellBitmap;
    private bool _editorValueChanged;
    private bool _suspendUpdate;

    public bool CanInterrupt => true;

    public CellEditMode CellEditMode => CellEditMode.NonModal;

    public GridCell EditorCell
    {
      get => this._editorCell;
      set => this._editorCell = value;
    }

    public Bitmap EditorCellBitmap
    {
      get => this._editorCellBitmap;
      // Disposes the previous bitmap before storing the new one, so the panel owns each bitmap
      // assigned to it.
      set
      {
        if (this._editorCellBitmap != null)
          this._editorCellBitmap.Dispose();
        this._editorCellBitmap = value;
      }
    }

    public string EditorFormattedValue => string.Empty;

    public EditorPanel EditorPanel
    {
      get => this._editorPanel;
      // Disposes the previous editor panel before replacing it.
      set
      {
        if (this._editorPanel != null)
          this._editorPanel.Dispose();
        this._editorPanel = value;
      }
    }

    /// <summary>
    /// Always null and ignores assignments, because OnPaint takes its data from the cell's own
    /// properties.
    /// </summary>
    public object EditorValue
    {
      get => null;
      set
      {
      }
    }

    public bool EditorValueChanged
    {
      get => this._editorValueChanged;
      set => this._editorValueChanged = value;
    }

    public Type EditorValueType => null;

    public StretchBehavior StretchBehavior => this._stretchBehavior;

    public bool SuspendUpdate
    {
      get => this._suspendUpdate;
      set => this._suspendUpdate = value;
    }

    /// <summary>
    /// Value changes only trigger a re-render of the cell.
    /// </summary>
    public ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool BeginEdit(bool selectAll) => false;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool CancelEdit() => false;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void CellKeyDown(KeyEventArgs e) => this.OnKeyDown(e);

    /// <summary>
    /// Renders nothing until InitializeContext has supplied a cell.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void CellRender(Graphics g) => this._editorCell?.CellRender(this, g);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool EndEdit() => false;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public Size GetProposedSize(
      Graphics g,
      GridCell cell,
      CellVisualStyle style,
      Size constraintSize)
    {
      // Ignores the constraint and returns the size that InitializeContext set.
      return this.ClientSize;
    }

    public void InitializeContext(GridCell cell, CellVisualStyle style)
    {
      this._editorCell = cell;
      if (cell != null)
      {
        int width = this.Width;
        int height = this.Height;
        if (cell.GridColumn != null)
          width = cell.GridColumn.Width;
        // Eleven pixels are subtracted from the row height. For example, a 30-pixel row gives a
        // height of 19. A 5-pixel row gives -6, so the default row height minus 11 is used instead
        // when a grid panel exists.
        if (cell.GridRow != null)
          height = cell.GridRow.RowHeight - 11;
        if (height < 1 && cell.GridPanel != null)
          height = cell.GridPanel.DefaultRowHeight - 11;
        if (this.Width != width || this.Height != height)
          this.Size = new Size(width, height);
        // Only visible cells raise their row to at least 28, which gives later calls a panel
        // height of 17.
        if (cell.Visible && cell.GridRow != null && cell.GridRow.RowHeight < 28)
          cell.GridRow.RowHeight = 28;
      }
      if (style != null)
      {
        if (this.Font != style.Font)
          this.Font = style.Font;
        if (this.ForeColor != style.TextColor)
          this.ForeColor = style.TextColor;
        if (this.BackColor != style.Background.Color1)
          this.BackColor = style.Background.Color1;
      }
      // Clears the changed flag for each new cell context.
      this._editorValueChanged = false;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnCellMouseDown(MouseEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnCellMouseEnter(EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnCellMouseLeave(EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnCellMouseMove(MouseEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void OnCellMouseUp(MouseEventArgs e)
    {
    }

    /// <summary>
    /// Takes a key only when the grid does not want it.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool WantsInputKey(Keys key, bool gridWantsKey) => !gridWantsKey;

    protected override void OnPaint(PaintEventArgs e)
    {
      try
      {
        // An empty clip area has nothing to paint.
        if (e.ClipRectangle.Width < 1 || e.ClipRectangle.Height < 1)
          return;
        // Any cell type other than LastVolumeDirectionCell paints nothing.
        LastVolumeDirectionCell cell = this._editorCell as LastVolumeDirectionCell;
        if (cell == null)
          return;
        TimeAndSalesDirection direction = cell.Direction;
        double price = cell.Price;
        double volume = cell.Volume;
        // A NaN or infinite value, or a volume below double.Epsilon (zero or negative), leaves the
        // cell unpainted, background included.
        if (double.IsNaN(price) || double.IsInfinity(price))
          return;
        if (double.IsNaN(volume) || double.IsInfinity(volume))
          return;
        if (volume < double.Epsilon)
          return;
        // Prefers the cell's own price formatter and falls back to FormatPrice.
        Func<double, string> onGetPriceString = cell.OnGetPriceString;
        if (onGetPriceString == null)
          onGetPriceString = new Func<double, string>(this.FormatPrice);
        Color color = Color.Empty;
        // A canvas red component above 127 is treated as a light theme. For example, R 240 gives
        // PaleGreen or LightPink, while R 40 gives DarkGreen or DarkRed. Other directions leave
        // the color Empty and skip the fill.
        if (direction == TimeAndSalesDirection.BUY)
          color = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127 ? Color.PaleGreen : Color.DarkGreen;
        else if (direction == TimeAndSalesDirection.SELL)
          color = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127 ? Color.LightPink : Color.DarkRed;
        // The text color is a darker shade of the background color.
        Color textColor = ControlPaint.Dark(color);
        if (color != Color.Empty)
        {
          using (SolidBrush backBrush = new SolidBrush(color))
            e.Graphics.FillRectangle(backBrush, e.ClipRectangle);
        }
        string priceText = onGetPriceString?.Invoke(price);
        string volumeText = string.Format("", Math.Round(volume, 1));
        using (SolidBrush solidBrush = new SolidBrush(textColor))
        {
          // Extends the clip 2 pixels above and below, so the two lines sit closer to the cell
          // edges.
          Rectangle rectangle = new Rectangle(e.ClipRectangle.Left, e.ClipRectangle.Top - 2, e.ClipRectangle.Width, e.ClipRectangle.Height + 4);
          using (StringFormat stringFormat = new StringFormat())
          {
            // The price is centered horizontally and anchored to the top, on one line, trimmed
            // with an ellipsis.
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Near;
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            e.Graphics.DrawString(priceText, this.Font, solidBrush, rectangle, stringFormat);
          }
          using (StringFormat nearFarFormat = new StringFormat())
          {
            // The volume uses the same layout but is anchored to the bottom of the same rectangle.
            nearFarFormat.Alignment = StringAlignment.Center;
            nearFarFormat.LineAlignment = StringAlignment.Far;
            nearFarFormat.FormatFlags = StringFormatFlags.NoWrap;
            nearFarFormat.Trimming = StringTrimming.EllipsisCharacter;
            e.Graphics.DrawString(volumeText, this.Font, solidBrush, rectangle, nearFarFormat);
          }
        }
      }
      catch (Exception ex)
      {
        // Painting errors are written to the console and swallowed, so they never propagate into
        // the grid's paint loop.
        Console.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// Formats with the current culture.
    /// </summary>
    private string FormatPrice(double valutaAmount) => valutaAmount.ToString("", CultureInfo.CurrentCulture);
  }
}
