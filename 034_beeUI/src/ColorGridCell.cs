/*
 * A SuperGrid cell that holds a Color and paints it as a swatch. SetValue keeps the Color together
 * with its ARGB integer in _colorInfo, RenderOverride paints from that stored Color, and
 * GetCurrentValue returns the integer, which stays int.MinValue until a colour is first set. Both
 * overrides log and swallow any exception.
 */
using System;
using System.Drawing;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace beeUI
{
    public class ColorGridCell : GridCell
    {
		private object _value;

		private ColorInfo _colorInfo;

		protected override void SetValue(object value)
		{
			try
			{
				if (value == null && _value == null)
				{
					return;
				}
				if (value == null)
				{
					// Only _value is cleared here, so GetCurrentValue keeps returning the last
					// ARGB.
					_value = null;
				}
				else if (value is Color)
				{
					Color color = (Color)value;
					int num = color.ToArgb();
					// int.MinValue marks "no colour stored yet"; an unchanged ARGB value leaves
					// a cell that still holds a colour as is. Non-Color values are ignored.
					if (_value == null || _colorInfo.Color == int.MinValue || _colorInfo.Color != num)
					{
						_value = value;
						_colorInfo.Color = num;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}
		protected override void RenderOverride(GridRenderInfo renderInfo)
		{
			try
			{
				if (renderInfo == null || renderInfo.Graphics == null || GridControl == null)
				{
					return;
				}
				if (!(_value is Color))
				{
					return;
				}
				Color color = (Color)_value;
				CellVisualStyle val = GetEffectiveStyle();
				if (val == null)
				{
					return;
				}
				using (SolidBrush brush = new SolidBrush(color))
				{
					using (SolidBrush borderBrush = new SolidBrush(val.BorderColor.Top))
					{
						// The border colour covers the whole cell first, so whatever the next fill
						// leaves uncovered shows as border.
						renderInfo.Graphics.FillRoundedRectangle(borderBrush, CellBounds, 15, 45);
					}
					Rectangle cellBounds = CellBounds;
					// Example: a 100x20 cell with right and bottom thickness 1 fills 99x19,
					// leaving a one-pixel border strip.
					Rectangle rectangle = new Rectangle(cellBounds.X, cellBounds.Y, cellBounds.Width - val.BorderThickness.Right, cellBounds.Height - val.BorderThickness.Bottom);
					renderInfo.Graphics.FillRectangle(brush, rectangle);
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}
		public int GetCurrentValue()
		{
			return _colorInfo.Color;
		}
	
        public ColorGridCell()
        {
            int color = int.MinValue;
            _colorInfo.Color = color;
        }
    }
}
