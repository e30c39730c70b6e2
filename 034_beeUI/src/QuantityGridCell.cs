/*
 * A SuperGrid cell that stores a number and paints it itself: a border-colored fill, a padded
 * background that turns to the pending color when pending display is on and colors are supported,
 * and the value drawn far-aligned in the current culture. SetValue converts input to double and
 * caches it in _lastValue, skipping repeats unless _Info is marked Dirty; the property setters set
 * Dirty so the next SetValue goes through. RenderOverride draws text from _lastValue, not from the
 * base value. Exceptions in both paths are logged instead of thrown.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using calneVo;
using zalneBex;

//---------------
// beeUI v1.10.14
//---------------

namespace beeUI
{
    public class QuantityGridCell : GridCell
    {
        /// <summary>
        /// Holds the pending flag, pending text color and the Dirty flag that lets SetValue pass an
        /// unchanged value.
        /// </summary>
        RibbonAutoTooltips.PendingInfo _Info = new RibbonAutoTooltips.PendingInfo();

        public static Color      DEFAULT_PENDING_COLOR = Color.Coral;

        /// <summary>
        /// NaN means no number stored yet: no text is drawn and the duplicate check in SetValue is
        /// skipped.
        /// </summary>
        private   double         _lastValue      = Double.NaN;
        private   bool           _supportsColors = true;
        private   Color          _pendingColor   = DEFAULT_PENDING_COLOR;

        public    bool DisplayPending
        {
          get { return _Info.DisplayPending; }
          set
          {
            // Only a real change marks Dirty and re-sends the cached value, so it passes the
            // duplicate check and reaches the base cell again.
            if (_Info.DisplayPending != value)
            {
              _Info.DisplayPending = value;
              _Info.Dirty          = true;
              SetValue(_lastValue);
            }
          }
        }
        public    Color PendingColor
        {
          get { return _pendingColor; }
          set
          {
            _pendingColor = value;
            _Info.Dirty = true;
            InvalidateRender();
          }
        }
        public    Color PendingTextColor
        {
          get { return _Info.TextColor; }
          set
          {
            _Info.TextColor = value;
            _Info.Dirty = true;
            InvalidateRender();
          }
        }
        public    bool SupportsColors
        {
          get { return _supportsColors; }
          set
          {
            _supportsColors = value;
            _Info.Dirty = true;
            InvalidateRender();
            // Turning colors off copies the grid's default background colors into this cell's
            // default and selected styles; it is skipped while the cell has no grid.
            if (!value && (this.SuperGrid != null))
            {
                ((VisualStyle)this.CellStyles.Default).Background.Color1 = (((VisualStyle)this.SuperGrid.DefaultVisualStyles.CellStyles.Default)).Background.Color1;
                ((VisualStyle)this.CellStyles.Default).Background.Color2 = (((VisualStyle)this.SuperGrid.DefaultVisualStyles.CellStyles.Default)).Background.Color2;
                ((VisualStyle)this.CellStyles.Selected).Background.Color1 = (((VisualStyle)this.SuperGrid.DefaultVisualStyles.CellStyles.Selected)).Background.Color1;
                ((VisualStyle)this.CellStyles.Selected).Background.Color2 = (((VisualStyle)this.SuperGrid.DefaultVisualStyles.CellStyles.Selected)).Background.Color2;
            }
          }
        }
        public QuantityGridCell() : base()
        {
          _Info.TextColor = SystemColors.ControlText;
          ((VisualStyle)CellStyles.Default).Alignment = Alignment.MiddleCenter;
          // The selected style copies the default, so a selected cell keeps the centered
          // alignment.
          CellStyles.Selected.ApplyStyle(CellStyles.Default);
        }
        public QuantityGridCell(Object value) : base()
        {
          _Info.TextColor = SystemColors.ControlText;
          ((VisualStyle)CellStyles.Default).Alignment = Alignment.MiddleCenter;
          CellStyles.Selected.ApplyStyle(CellStyles.Default);
          SetValue(value);
        }
        protected override void SetValue(Object value)
        {
          double v = default(Double);
          try 
          {
            // Null returns early and leaves both the cached and the base value as they were.
            if (value == null)
              return;
            // Input that cannot convert throws here, is logged below, and changes nothing.
            v = Convert.ToDouble(value);
            if (!Double.IsNaN(v))
            {
              // Double.Epsilon is the smallest positive double, so only an exactly equal value is
              // skipped, e.g. 5 then 5 with Dirty false; with Dirty true it passes and Dirty is
              // cleared.
              if (!_Info.Dirty && !Double.IsNaN(_lastValue) && (Math.Abs(v - _lastValue) < Double.Epsilon))
                return;
              _Info.Dirty = false;
              _lastValue  = v;
            }
            // A NaN reaches the base cell but leaves _lastValue on the previous number.
            base.SetValue(v);
          }
          catch (Exception error) { Logger.Main.Error(error); }
        }
        protected override void RenderOverride(GridRenderInfo renderInfo)
        {
          try
          {
            CellVisualStyle cStyle = this.CellStyleApplied as CellVisualStyle;
            if (!Visible || (cStyle == null) || (renderInfo == null) || (renderInfo.Graphics == null) || (this.SuperGrid == null)) 
              return;
            Color _backColor = cStyle.Background.Color1;
            if (_supportsColors && _Info.DisplayPending)
              _backColor = _pendingColor;
            using (Brush br1 = new SolidBrush(_backColor))
            {
              using (Brush br2 = new SolidBrush(cStyle.BorderColor.Top))
              {
                // The whole content area is first filled with the top border color; the padded
                // rectangle painted over it leaves that color showing as a frame.
                renderInfo.Graphics.FillRectangle(br2, ContentBounds);
              }
              Rectangle bounds = ContentBounds;
              bounds.X      += cStyle.Padding.Left;
              bounds.Y      += cStyle.Padding.Top;
              // Example: width 100 and padding 3 on every side gives X+3 and width 94, so the
              // right edge ends 3 pixels short of the content edge.
              bounds.Width  -= cStyle.Padding.Right + 2;
              bounds.Height -= cStyle.Padding.Bottom;
              renderInfo.Graphics.FillRectangle(br1, bounds);
              //-------------
              // Update text
              //-------------
              Object                text = Double.IsNaN(_lastValue) ? String.Empty : _lastValue.ToString(CultureInfo.CurrentCulture);
              // With no cached number the background is painted but no text.
              if (String.IsNullOrEmpty((string)text))
                return;
              System.Drawing.Font   font = cStyle.Font ?? SuperGrid.Font;
              if (font == null)
                return;
              // A selected cell takes a color computed from the background by InverseBW; otherwise
              // pending text color applies only when the pending background does.
              Color                 fore = (IsSelected)? Extensions.InverseBW(_backColor) : ((_supportsColors && _Info.DisplayPending) ? _Info.TextColor : cStyle.TextColor);
              using (Brush br2 = new SolidBrush(fore))
              {
                using (StringFormat form = new StringFormat())
                {
                  form.Alignment     = StringAlignment.Far;
                  form.LineAlignment = StringAlignment.Center;
                  form.Trimming      = StringTrimming.None;
                  form.FormatFlags   = StringFormatFlags.NoWrap | StringFormatFlags.MeasureTrailingSpaces;
                  // Single line, no trimming, far-aligned and vertically centered; the
                  // right-to-left flag changes which side far is.
                  form.FormatFlags  |= StringFormatFlags.LineLimit;
                  if (renderInfo.RightToLeft) 
                    form.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                  Rectangle contentBounds = new Rectangle(ContentBounds.X  + cStyle.Padding.Left,
                                                          ContentBounds.Y  + cStyle.Padding.Top,
                                                          ContentBounds.Width  - cStyle.Padding.Right  - 2,
                                                          ContentBounds.Height - cStyle.Padding.Bottom);
                  renderInfo.Graphics.DrawString((string)text, font, br2, contentBounds, form);
                }
              }
            }
          }
          catch (Exception error) { Logger.Main.Error(error); }
        }
        public double GetCurrentValue()
        {
          // Returns NaN until a number has been stored.
          return _lastValue;
        }
    }
}
