/*
 * Draws a daily volume value inside a SuperGrid cell as a horizontal bar with right-aligned text.
 * The panel acts as a non-modal cell edit control that only renders: the edit calls return false,
 * its editor value is always null, and the mouse hooks do nothing. The grid passes a cell and
 * style to InitializeContext, which sizes the panel to the column width and row height less 11,
 * raises visible rows shorter than 28 pixels to 28, and copies the style's font and colors.
 * CellRender hands drawing back to the cell with this control, and OnPaint reads Volume and
 * MaxVolume from a DailyVolumeCell to draw the bar and text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace beeUI
{
    #region renderer classes


    public partial class DailyVolumeCellRenderer : Panel, IGridCellEditControl
    {
        private readonly StretchBehavior _stretchBehavior = StretchBehavior.Both;
        private GridCell _editorCell;
        private Bitmap _editorCellBitmap;
        private EditorPanel _editorPanel;

        public bool CanInterrupt => true;

        public CellEditMode CellEditMode => CellEditMode.NonModal;

        public GridCell EditorCell
        {
            get => _editorCell;
            set => _editorCell = value;
        }

        public Bitmap EditorCellBitmap
        {
            get => _editorCellBitmap;
            set
            {
                // The control owns the bitmap it holds, so any previous bitmap is disposed before
                // a new one is stored.
                if (_editorCellBitmap != null)
                {
                    _editorCellBitmap.Dispose();
                }

                _editorCellBitmap = value;
            }
        }

        public string EditorFormattedValue => string.Empty;

        public EditorPanel EditorPanel
        {
            get => _editorPanel;
            set
            {
                // The previous editor panel is disposed on replacement, as with the bitmap.
                if (_editorPanel != null)
                {
                    _editorPanel.Dispose();
                }

                _editorPanel = value;
            }
        }

        /// <summary>
        /// The getter always returns null and the setter ignores its value; what is drawn comes
        /// from the DailyVolumeCell's properties, read in OnPaint.
        /// </summary>
        public object EditorValue
        {
            get => null;
            set { }
        }

        private bool _editorValueChanged;

        public bool EditorValueChanged
        {
            get => _editorValueChanged;
            set => _editorValueChanged = value;
        }

        public Type EditorValueType => null;

        public StretchBehavior StretchBehavior => _stretchBehavior;

        private bool _suspendUpdate;

        public bool SuspendUpdate
        {
            get => _suspendUpdate;
            set => _suspendUpdate = value;
        }
        public ValueChangeBehavior ValueChangeBehavior => ValueChangeBehavior.InvalidateRender;

        /// <summary>
        /// Returns false, as CancelEdit and EndEdit also do.
        /// </summary>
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
            // Passes the grid's key event to the Panel's own key handling.
            base.OnKeyDown(e);
        }

        public void CellRender(Graphics g)
        {
            // Draws nothing until InitializeContext has set a cell.
            if (EditorCell == null) return;
            EditorCell.CellRender(this, g);
        }

        public bool EndEdit()
        {
            return false;
        }

        public Size GetProposedSize(Graphics g, GridCell cell, CellVisualStyle style, Size constraintSize)
        {
            // Ignores the constraint and returns the size that InitializeContext last set.
            return Size;
        }

        public void InitializeContext(GridCell cell, CellVisualStyle style)
        {
            EditorCell = cell;

            if (cell != null)
            {
                int width = Width;
                int height = Height;

                if (cell.GridColumn != null)
                {
                    width = cell.GridColumn.Width;
                }

                if (cell.GridRow != null)
                {
                    // The height is 11 pixels less than the row, so a 30-pixel row gives a
                    // 19-pixel panel.
                    height = cell.GridRow.RowHeight - 11;
                }

                // A row of 11 pixels or less gives a height below 1, so the panel's default row
                // height less 11 is used instead.
                if (height < 1 && cell.GridPanel != null)
                {
                    height = cell.GridPanel.DefaultRowHeight - 11;
                }

                // Size is assigned only when it differs, which avoids a resize when it is already
                // correct.
                if (Width != width || Height != height)
                {
                    Size = new Size(width, height);
                }

                // Visible rows shorter than 28 pixels are raised to 28.
                if (cell.Visible && cell.GridRow != null && cell.GridRow.RowHeight < 28)
                {
                    cell.GridRow.RowHeight = 28;
                }
            }

            if (style != null)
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
        public bool WantsInputKey(Keys key, bool gridWantsKey)
        {
            // Takes a key only when the grid does not want it.
            return !gridWantsKey;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // An empty clip area has nothing to paint.
                if (e.ClipRectangle.Width < 1)
                {
                    return;
                }

                if (e.ClipRectangle.Height < 1)
                {
                    return;
                }

                if (!(EditorCell is DailyVolumeCell cell))
                {
                    return;
                }

                double volume = cell.Volume;
                double maxVolume = cell.MaxVolume;

                // NaN, infinite, zero or negative values for either number end painting, so no bar
                // or text appears; the MaxVolume checks also keep the division below from dividing
                // by zero.
                if (double.IsNaN(volume))
                {
                    return;
                }
                if (double.IsInfinity(volume))
                {
                    return;
                }
                if (volume < Double.Epsilon)
                {
                    return;
                }
                if (double.IsNaN(maxVolume))
                {
                    return;
                }
                if (double.IsInfinity(maxVolume))
                {
                    return;
                }
                if (maxVolume < Double.Epsilon)
                {
                    return;
                }

                // Clamping to MaxVolume keeps the bar within the clip width.
                volume = Math.Min(volume, maxVolume);
                MetroColorGeneratorParameters cp = StyleManager.MetroColorGeneratorParameters;
                // Brightness lies between 0 and 1, so scaling by 255 and comparing with 127 splits
                // light from dark canvases: a light canvas gets a Green bar with black text, a
                // dark one a DarkGreen bar with white text.
                double greyLevel = cp.CanvasColor.GetBrightness();
                Color givenColor;
                Color textColor;

                if (greyLevel * 255 > 127)
                { givenColor = Color.Green; }
                else
                { givenColor = Color.DarkGreen; }

                if (greyLevel * 255 > 127)
                { textColor = Color.Black; }
                else
                { textColor = Color.White; }

                int clipWidth = 0;
                if (givenColor != Color.Empty)
                {
                    using (Brush brush = new SolidBrush(givenColor))
                    {
                        // For example, a volume of 50 with a maximum of 200 and a 120-pixel clip
                        // gives 0.25 and a 30-pixel bar, measured from the clip rectangle's left
                        // edge.
                        double percent = volume / maxVolume;
                        clipWidth = (int) Math.Floor(e.ClipRectangle.Width * percent);
                        Rectangle volumeClip = new Rectangle(e.ClipRectangle.X, e.ClipRectangle.Y, clipWidth,
                            e.ClipRectangle.Height);
                        e.Graphics.FillRectangle(brush, volumeClip);
                    }
                }

                string formattedValue = Globals.FormatValue(volume, 1);
                SizeF sizeText = e.Graphics.MeasureString(formattedValue, Font);
                // Right-aligned text begins at Right minus its width; if that point is left of the
                // bar's end, the text overlaps the bar and uses InverseBW of the bar color. With
                // Right 120, text 40 wide and a bar 90 wide, the text starts at 80, so its color
                // changes.
                if (e.ClipRectangle.Right - (int) Math.Ceiling(sizeText.Width) < clipWidth)
                {
                    textColor = givenColor.InverseBW();
                }

                using (Brush brushText = new SolidBrush(textColor))
                {
                    // The text rectangle extends 2 pixels above and below the clip, so vertically
                    // centered text is not cut at the edges.
                    Rectangle clippingBounds = new Rectangle(e.ClipRectangle.Left, e.ClipRectangle.Top - 2,
                        e.ClipRectangle.Width, e.ClipRectangle.Height + 4);
                    using (StringFormat format = new StringFormat())
                    {
                        // Text is right-aligned, centered vertically, kept on one line and trimmed
                        // with an ellipsis when too long.
                        format.Alignment = StringAlignment.Far;
                        format.LineAlignment = StringAlignment.Center;
                        format.FormatFlags = StringFormatFlags.NoWrap;
                        format.Trimming = StringTrimming.EllipsisCharacter;
                        e.Graphics.DrawString(formattedValue, Font, brushText, clippingBounds, format);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception is written to the console and painting stops, so the cell may be
                // only partly drawn.
                Console.WriteLine(exception.Message);
            }
        }
    }
    #endregion
}
