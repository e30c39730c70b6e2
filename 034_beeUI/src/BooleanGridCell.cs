/*
 * Shows a boolean value in a SuperGrid cell as a localized true or false label with its own text
 * color. SetValue turns the incoming object into a bool and keeps it in m_CustomValue.
 * RenderOverride reads that field to paint the background, a border strip and the centered label,
 * and GetCurrentValue reads it to report the value. Both overrides log exceptions through
 * Logger.Main instead of letting them escape to the grid.
 */
using System;
using System.Drawing;
using zalneBex;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace beeUI
{
    /// <summary>
    /// Represents the SuperGrid cell defaulting to null and can be true, false or null
    /// </summary>
    public class BooleanGridCell : GridCell
    {
        /// <summary>
        /// Holds the cell's nullable state: SetValue writes it, RenderOverride draws only when it
        /// has a value, and GetCurrentValue reads null as false.
        /// </summary>
        private UIExtensions.NullableBoolContainer m_CustomValue;

        /// <summary>
        /// Maps the incoming object to true or false and stores it; no path here stores null, so a
        /// null argument or a type outside the switch, such as a string or a double, ends up as
        /// false.
        /// </summary>
        protected override void SetValue(object value)
        {
            try
            {
                bool value2 = false;
                if (value != null)
                {
                    // The type code picks the conversion, and each numeric case treats zero as
                    // false and anything else as true, e.g. (short)-1 gives true and (byte)0 gives
                    // false.
                    TypeCode typeCode = Type.GetTypeCode(value.GetType());
                    switch (typeCode)
                    {
                        case TypeCode.Boolean:
                            value2 = (bool)value;
                            break;
                        case TypeCode.Byte:
                            value2 = (byte)value > 0;
                            break;
                        case TypeCode.Char:
                            // A char is compared by its code point, so '\0' gives false and any
                            // other character gives true.
                            value2 = (char)value > 0;
                            break;
                        case TypeCode.Int16:
                            value2 = (short)value != 0;
                            break;
                        case TypeCode.Int32:
                            value2 = (int)value != 0;
                            break;
                        case TypeCode.Int64:
                            value2 = (long)value != 0;
                            break;
                        case TypeCode.SByte:
                            value2 = (sbyte)value != 0;
                            break;
                        case TypeCode.UInt16:
                            value2 = (ushort)value > 0;
                            break;
                        case TypeCode.UInt32:
                            value2 = (uint)value > 0;
                            break;
                        case TypeCode.UInt64:
                            value2 = (ulong)value > 0;
                            break;
                    }
                }

                // The lifted comparison is false while the stored value is null, so a null state
                // is replaced even by false; an equal non-null value returns without writing.
                if (m_CustomValue.Value == value2)
                    return;

                m_CustomValue.Value = value2;
            }
            catch (Exception error)
            {
                // Conversion or storage errors are logged and not rethrown, so they do not reach
                // the grid.
                Logger.Main.Error(error);
            }
        }

        /// <summary>
        /// Paints the cell itself from the stored state; when that state is null, or the graphics,
        /// grid or effective style is missing, nothing is drawn here and the base rendering is not
        /// called.
        /// </summary>
        protected override void RenderOverride(GridRenderInfo renderInfo)
        {
            try
            {
                if (this != null)
                {
                    if (renderInfo != null)
                    {
                        if (renderInfo.Graphics != null)
                        {
                            if (base.SuperGrid != null)
                            {
                                if (m_CustomValue.Value.HasValue)
                                {
                                    CellVisualStyle cellVisualStyle = GetEffectiveStyle();
                                    if (cellVisualStyle != null)
                                    {
                                        string text = string.Empty;
                                        // These start from the effective style, and both branches
                                        // below replace them. A true or false background color
                                        // left as Color.Empty keeps the style background color.
                                        Color color = cellVisualStyle.Background.Color;
                                        Color color2 = cellVisualStyle.TextColor;
                                        var _bool = m_CustomValue.Value.Value;
                                        if (_bool)
                                        {
                                            // The label texts come from localization; an empty
                                            // text leaves only the background painted, because of
                                            // the early return further down.
                                            text = this.TRUE_TEXT;
                                            if (!this.TRUE_BACK_COLOR.IsEmpty)
                                                color = this.TRUE_BACK_COLOR;
                                            color2 = this.TRUE_FORE_COLOR;
                                        }
                                        else
                                        {
                                            text = this.FALSE_TEXT;
                                            if (!this.FALSE_BACK_COLOR.IsEmpty)
                                                color = this.FALSE_BACK_COLOR;
                                            color2 = this.FALSE_FORE_COLOR;
                                        }
                                        using (Brush brush = new SolidBrush(color))
                                        {
                                            // The whole content area is filled with the right
                                            // border color, then the background is drawn over it
                                            // shrunk by the right and bottom border thickness, so
                                            // those strips remain as the border; e.g. a 100x20
                                            // area with thickness 1 gets a 99x19 background and
                                            // 1-pixel lines on the right and bottom.
                                            using (Brush brush2 = new SolidBrush(cellVisualStyle.BorderColor.Right))
                                            {
                                                renderInfo.Graphics.FillRectangle(brush2, base.ContentBounds);
                                            }
                                            Rectangle backRect = new Rectangle(base.ContentBounds.X, base.ContentBounds.Y, base.ContentBounds.Width - cellVisualStyle.BorderThickness.Right, base.ContentBounds.Height - cellVisualStyle.BorderThickness.Bottom);
                                            renderInfo.Graphics.FillRectangle(brush, backRect);
                                            Font font = cellVisualStyle.Font;
                                            if (font == null)
                                            {
                                                // Falls back to the grid's font when the style gives
                                                // none; with neither, the method returns after the
                                                // background is painted, so no text appears.
                                                font = base.SuperGrid.Font;
                                            }
                                            if (font == null)
                                                return;
                                            if (string.IsNullOrEmpty(text))
                                                return;
                                            Brush brush3 = new SolidBrush(color2);
                                            // Centers the label on both axes on a single line with
                                            // no trimming, so text wider than the rectangle is
                                            // clipped rather than wrapped or ended with an
                                            // ellipsis.
                                            StringFormat stringFormat = new StringFormat();
                                            stringFormat.Alignment = StringAlignment.Center;
                                            stringFormat.LineAlignment = StringAlignment.Center;
                                            stringFormat.Trimming = StringTrimming.None;
                                            stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
                                            stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                                            stringFormat.FormatFlags |= StringFormatFlags.LineLimit;
                                            // Right-to-left grids add the right-to-left flag so
                                            // the label's reading order follows the grid.
                                            if (renderInfo.RightToLeft)
                                            {
                                                if (stringFormat != null)
                                                {
                                                    stringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                                                }
                                            }
                                            // Offsets by the left and top padding but shrinks the
                                            // width by the right padding plus two and the height
                                            // by the bottom padding; e.g. bounds (0,0,100,20) with
                                            // padding 2 on every side give (2,2,96,18).
                                            Rectangle rect = new Rectangle(base.ContentBounds.X + cellVisualStyle.Padding.Left, base.ContentBounds.Y + cellVisualStyle.Padding.Top, base.ContentBounds.Width - cellVisualStyle.Padding.Right - 2, base.ContentBounds.Height - cellVisualStyle.Padding.Bottom);
                                            renderInfo.Graphics.DrawString(text, font, brush3, rect, stringFormat);
                                            if (brush3 != null)
                                            {
                                                ((IDisposable)brush3).Dispose();
                                            }
                                            if (stringFormat != null)
                                            {
                                                stringFormat.Dispose();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // Drawing errors are logged and not rethrown.
                Logger.Main.Error(error);
            }
        }

        /// <summary>
        /// Gets the current cell value
        /// </summary>
        /// <returns>true or false</returns>
        public bool GetCurrentValue()
        {
            // A null state reads as false, so callers cannot tell an unset cell from a false one
            // through this method.
            return m_CustomValue.Value ?? false;
        }

        /// <summary>
        /// Looked up once for each cell instance, when it is constructed, through the shared
        /// localizer instance.
        /// </summary>
        readonly string TRUE_TEXT = Localization.StringLocalizer.Instance.GetLocalizedString("CC_BOOL_TRUE_TEXT");
        readonly string FALSE_TEXT = Localization.StringLocalizer.Instance.GetLocalizedString("CC_BOOL_FALSE_TEXT");
        /// <summary>
        /// Empty back colors make both states keep the style's background, because the render only
        /// replaces that color when these are not empty.
        /// </summary>
        readonly Color TRUE_BACK_COLOR = Color.Empty;
        readonly Color FALSE_BACK_COLOR = Color.Empty;
        /// <summary>
        /// Text colors replace the style's text color outright for both states; FALSE_FORE_COLOR is
        /// built from a packed numeric value by ColorScheme.GetColor.
        /// </summary>
        readonly Color TRUE_FORE_COLOR = Color.White;
        readonly Color FALSE_FORE_COLOR = ColorScheme.GetColor(0x2e7d32);
    }
}
