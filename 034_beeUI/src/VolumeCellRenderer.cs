/*
 * Draws a grid cell as a two-colour bar that shows how bid and ask volume split, with both volumes
 * as text along the top and their signed difference along the bottom. The grid calls
 * InitializeContext with the cell and its style. That call sizes this panel to the column and row
 * and copies the font and colours. OnPaint then reads the volumes from the cell held in
 * _editorCell. No editing is offered: the edit calls return false and the value members hold
 * nothing, so the control serves only to render.
 */
namespace beeUI;

using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

public partial class VolumeCellRenderer : Panel, IGridCellEditControl
{
    /// <summary>
    /// Reported through StretchBehavior and never changed after construction.
    /// </summary>
    private readonly StretchBehavior _stretchBehavior = StretchBehavior.VerticalOnly;
    private GridCell? _editorCell;
    private Bitmap? _editorCellBitmap;
    private EditorPanel? _editorPanel;
    private bool _editorValueChanged;

    private bool _suspendUpdate;

    public VolumeCellRenderer()
    {
    }

    public bool CanInterrupt => true;

    public CellEditMode CellEditMode => CellEditMode.InPlace;

    public GridCell? EditorCell
    {
        get => _editorCell;
        set => _editorCell = value;
    }

    /// <summary>
    /// The setter disposes any bitmap held before, so a bitmap passed in becomes owned by this
    /// control and should not be used elsewhere once it is replaced.
    /// </summary>
    public Bitmap EditorCellBitmap
    {
        get => _editorCellBitmap!;
        set
        {
            if (_editorCellBitmap is not null)
            {
                _editorCellBitmap.Dispose();
            }

            _editorCellBitmap = value;
        }
    }

    public string EditorFormattedValue => string.Empty;

    /// <summary>
    /// As with the bitmap, assigning a new panel disposes the previous one.
    /// </summary>
    public EditorPanel EditorPanel
    {
        get => _editorPanel!;
        set
        {
            if (_editorPanel is not null)
            {
                _editorPanel.Dispose();
            }

            _editorPanel = value;
        }
    }

    public object EditorValue
    {
        get => null;
        set { }
    }

    public bool EditorValueChanged
    {
        get => _editorValueChanged;
        set => _editorValueChanged = value;
    }

    public Type EditorValueType => null;

    public StretchBehavior StretchBehavior => _stretchBehavior;

    public bool SuspendUpdate
    {
        get => _suspendUpdate;
        set => _suspendUpdate = value;
    }

    public ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;

    public bool BeginEdit(bool selectAll)
    {
        return false;
    }

    public bool CancelEdit()
    {
        return false;
    }

    public void CellKeyDown(KeyEventArgs e)
    {
        OnKeyDown(e);
    }

    /// <summary>
    /// Hands drawing back to the cell, passing this control and the graphics; with no cell set yet
    /// nothing is drawn.
    /// </summary>
    public void CellRender(Graphics g)
    {
        if (_editorCell is null)
        {
            return;
        }

        _editorCell.CellRender(this, g);
    }

    public bool EndEdit()
    {
        return false;
    }

    /// <summary>
    /// Ignores the constraint, cell and style and returns the panel's current size as last set by
    /// InitializeContext.
    /// </summary>
    public Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize)
    {
        return Size;
    }

    /// <summary>
    /// Must run before painting, since OnPaint reads the cell stored here. The width follows the
    /// column and the height is the row height less 11, so a 30 px row gives 19. If that leaves
    /// less than 1, the panel's default row height less 11 is used. The size is assigned only when
    /// it differs, avoiding needless resizes.
    /// </summary>
    public void InitializeContext(GridCell cell, CellVisualStyle style)
    {
        _editorCell = cell;

        if (cell is not null)
        {
            var w = Width;
            var h = Height;

            if (cell.GridColumn is not null)
            {
                w = cell.GridColumn.Width;
            }

            if (cell.GridRow is not null)
            {
                h = cell.GridRow.RowHeight - 11;
            }

            if (h < 1 && cell.GridPanel is not null)
            {
                h = cell.GridPanel.DefaultRowHeight - 11;
            }

            if (Width != w || Height != h)
            {
                Size = new Size(w, h);
            }

            // Visible rows shorter than 28 are raised to 28, which changes the grid row itself and
            // not just this panel.
            if (cell.IsCellVisible && cell.GridRow is not null && cell.GridRow.RowHeight < 28)
            {
                cell.GridRow.RowHeight = 28;
            }
        }

        // Each style value is copied only when it differs from the current one.
        if (style is not null)
        {
            if (Font != style.Font)
            {
                Font = style.Font;
            }

            if (ForeColor != style.TextColor)
            {
                ForeColor = style.TextColor;
            }

            if (BackColor != style.Background.Color1)
            {
                BackColor = style.Background.Color1;
            }
        }

        // Every new context starts with no pending change.
        _editorValueChanged = false;
    }

    public void OnCellMouseDown(MouseEventArgs e)
    {
    }

    public void OnCellMouseEnter(EventArgs e)
    {
    }

    public void OnCellMouseLeave(EventArgs e)
    {
    }

    public void OnCellMouseMove(MouseEventArgs e)
    {
    }

    public void OnCellMouseUp(MouseEventArgs e)
    {
    }

    /// <summary>
    /// The control claims a key only when the grid does not want it.
    /// </summary>
    public bool WantsInputKey(Keys key, bool gridWantsKey)
    {
        return !gridWantsKey;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        try
        {
            // An empty clip area leaves nothing to draw.
            if (e.ClipRectangle.Width < 1 || e.ClipRectangle.Height < 1)
            {
                return;
            }

            double bid = 0, ask = 0;
            var isMarketPressureCell = false;

            // Only these two cell types carry volumes; any other cell paints nothing.
            if (_editorCell is BidAskVolumeCell bidAn)
            {
                bid = bidAn.BidVolume;
                ask = (_editorCell as BidAskVolumeCell)!.AskVolume;
            }
            else
            {
                if (_editorCell is MarketPressureCell mpCell)
                {
                    bid = mpCell.BidSize;
                    ask = mpCell.AskSize;
                    isMarketPressureCell = true;
                }
                else
                {
                    return;
                }
            }

            var canvasColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // The canvas counts as light when the mean of its red, green and blue exceeds 127; for
            // example (240,240,240) averages 240. A light canvas gets the darker green and red,
            // and a dark canvas the brighter ones.
            var isLightCanvas = (canvasColor.R + canvasColor.G + canvasColor.B) / 3 > 127;

            var bidcolor = isLightCanvas ? System.Drawing.Color.Green : System.Drawing.Color.LimeGreen;

            var askcolor = isLightCanvas ? System.Drawing.Color.Firebrick : System.Drawing.Color.Red;

            var total = bid + ask;

            // With no volume on either side nothing is drawn, which also keeps the divisions below
            // from dividing by zero.
            if (total <= 0)
            {
                return;
            }

            var g = e.Graphics;

            // A market pressure cell fills with the ask colour, then draws the bid share from the
            // left. Bid 30 and ask 10 over a 200 px clip give 0.75, so 150 px is green and 50 px
            // red to its right.
            if (isMarketPressureCell)
            {
                var bidPr = bid / total;

                var bidWidth = (int)Math.Round(e.ClipRectangle.Width * bidPr);

                using (SolidBrush myBrush = new(askcolor))
                {
                    g.FillRectangle(myBrush, e.ClipRectangle);

                    if (bidWidth > 0)
                    {
                        using (SolidBrush myBrushbg = new(bidcolor))
                        {
                            g.FillRectangle(myBrushbg,
                                new Rectangle(e.ClipRectangle.X, e.ClipRectangle.Y, bidWidth,
                                    e.ClipRectangle.Height));
                        }
                    }
                }
            }
            else
            {
                // A bid/ask volume cell does the reverse: the bid colour fills, then the ask share
                // is drawn from the left. The same 30 and 10 give 0.25, so 50 px is red and then
                // 150 px green.
                var askPr = ask / total;

                var askWidth = (int)Math.Round(e.ClipRectangle.Width * askPr);

                using (SolidBrush myBrush = new(bidcolor))
                {
                    g.FillRectangle(myBrush, e.ClipRectangle);

                    if (askWidth > 0)
                    {
                        using (SolidBrush myBrushbg = new(askcolor))
                        {
                            g.FillRectangle(myBrushbg,
                                new Rectangle(e.ClipRectangle.X, e.ClipRectangle.Y, askWidth,
                                    e.ClipRectangle.Height));
                        }
                    }
                }
            }

            var topNumbersDisplay =
                FormatVolume(bid, 1) + "/" + FormatVolume(ask, 1);

            // The sign follows the side drawn from the left. With bid 30 and ask 10, a market
            // pressure cell shows +20 and a bid/ask volume cell shows -20. A difference no larger
            // than double.Epsilon leaves the bottom line empty.
            var delta = isMarketPressureCell ? bid - ask : ask - bid;
            var absDelta = Math.Abs(delta);
            var deltaText = FormatVolume(absDelta, 1);
            var bottomNumbers = string.Empty;

            if (absDelta > double.Epsilon)
            {
                bottomNumbers = delta > double.Epsilon
                    ? string.Format("+{0}", deltaText)
                    : "-" + deltaText;
            }

            // The text colour is the midpoint of the bid and ask colours passed through InverseBW,
            // so one brush serves both lines over either part of the bar.
            var blendedColor =
                System.Drawing.Color.FromArgb((int)Math.Round((bidcolor.R + askcolor.R) * 0.5),
                    (int)Math.Round((bidcolor.G + askcolor.G) * 0.5),
                    (int)Math.Round((bidcolor.B + askcolor.B) * 0.5));

            using (var myBrush = new SolidBrush(blendedColor.InverseBW()))
            {
                // The text box reaches 2 px above and 2 px below the clip. The top line aligns to
                // its top edge and the bottom line to its bottom edge, each kept on one line and
                // cut with an ellipsis when too wide.
                var centerDrawRect = new Rectangle(e.ClipRectangle.Left, e.ClipRectangle.Top - 2,
                    e.ClipRectangle.Width, e.ClipRectangle.Height + 4);

                using (var stringFormat = new StringFormat())
                {
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Near;
                    stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                    stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                    e.Graphics.DrawString(topNumbersDisplay, Font, myBrush, centerDrawRect, stringFormat);
                }

                using (var stringFormat2 = new StringFormat())
                {
                    stringFormat2.Alignment = StringAlignment.Center;
                    stringFormat2.LineAlignment = StringAlignment.Far;
                    stringFormat2.FormatFlags = StringFormatFlags.NoWrap;
                    stringFormat2.Trimming = StringTrimming.EllipsisCharacter;
                    e.Graphics.DrawString(bottomNumbers, Font, myBrush, centerDrawRect, stringFormat2);
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure while painting is written to the console and swallowed, so it does not
            // leave the paint handler.
            Console.WriteLine(ex.Message);
        }
    }

    /// <summary>
    /// Math.Round without a mode rounds midpoints to even, so 2.25 at one decimal becomes 2.2. The
    /// result is formatted in the current culture, so some cultures show it as 2,2.
    /// </summary>
    private static string FormatVolume(double value, int decimals)
    {
        return Math.Round(value, decimals).ToString(CultureInfo.CurrentCulture);
    }
}
