/*
 * Reads and edits chart objects by string key, where the objects are held in several keyed
 * collections: Markers, Candles, Lines and Labels, plus DrawingCache for positions. Each method
 * checks these collections in a fixed order and acts on the first one that holds the key, so a key
 * found in two collections is handled only through the earlier one. Getters return a fixed default
 * when no collection matches. Several setters return true for a found key even when that kind of
 * object does not store the property, and false when the key is unknown.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
	internal sealed partial class ChartBackgroundRenderer : IDisposable
	{
		/// <summary>
		/// DrawingCache is not checked here, so a key held only there gives false, while
		/// GetPosition still returns a segment for it.
		/// </summary>
		public bool Contains2(string key)
		{
			if (this.Markers.ContainsKey(key))
			{
				return true;
			}
			if (this.Candles.ContainsKey(key))
			{
				return true;
			}
			if (this.Lines.ContainsKey(key))
			{
				return true;
			}
			return this.Labels.ContainsKey(key);
		}

		/// <summary>
		/// Markers have one location, so their segment ends at PointD.NaN. The method returns null
		/// when no collection holds the key.
		/// </summary>
		public LineSegment GetPosition(string key)
		{
			DrawingLayer layer;
			if (this.Markers.ContainsKey(key))
			{
				AxisLayer marker = this.Markers[key];
				return new LineSegment(marker.Location, PointD.NaN);
			}
			if (this.Candles.ContainsKey(key))
			{
				layer = this.Candles[key];
				return new LineSegment(layer.StartPoint, layer.EndPoint);
			}
			if (this.Lines.ContainsKey(key))
			{
				DrawingObject3 line = this.Lines[key];
				return new LineSegment(line.StartPoint, line.EndPoint);
			}
			if (this.DrawingCache.ContainsKey(key))
			{
				LineInfo info = this.DrawingCache[key];
				return new LineSegment(info.StartPoint, info.EndPoint);
			}
			return null;
		}

		/// <summary>
		/// Returns false while Chart is null, before any lookup. For example, SetPosition("k", 10,
		/// 1.5, 20, 2.5) on a candle gives it StartPoint (10, 1.5) and EndPoint (20, 2.5), while a
		/// marker takes only (10, 1.5).
		/// </summary>
		public bool SetPosition(string key, int x1, double y1, int x2, double y2)
		{
			if (this.Chart == null)
			{
				return false;
			}
			if (this.Markers.ContainsKey(key))
			{
				AxisLayer marker = this.Markers[key];
				// The marker's Location is changed in place, and UpdateCoordinates runs after both
				// assignments so derived coordinates use the new values.
				marker.Location.Y = y1;
				marker.Location.X = (double)x1;
				marker.UpdateCoordinates();
				return true;
			}
			if (this.Candles.ContainsKey(key))
			{
				DrawingLayer layer = this.Candles[key];
				layer.StartPoint = new PointD((double)x1, y1);
				layer.EndPoint = new PointD((double)x2, y2);
				layer.UpdateCoordinates();
				// Candles are also invalidated after their coordinates are recomputed. Lines and
				// markers are not.
				layer.Invalidate();
				return true;
			}
			if (this.Lines.ContainsKey(key))
			{
				DrawingObject3 line = this.Lines[key];
				line.StartPoint = new PointD((double)x1, y1);
				line.EndPoint = new PointD((double)x2, y2);
				line.UpdateCoordinates();
				// Horizontal lines also get their price set from y1, but only when the object is a
				// ColorResources. If the cast fails, the call still reports success.
				if (line.Kind == ObjectType.otHorizontalLine)
				{
					ColorResources horizontalLine = line as ColorResources;
					if (horizontalLine == null)
					{
						return true;
					}
					horizontalLine.SetPrice(y1);
				}
				return true;
			}
			// A label key reports success, but nothing is moved.
			if (this.Labels.ContainsKey(key))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// For labels, the result is the label's IsVisible value, not a lock flag. Unknown keys
		/// give false.
		/// </summary>
		public bool IsLocked(string key)
		{
			if (this.Markers.ContainsKey(key))
			{
				return this.Markers[key].Locked;
			}
			if (this.Candles.ContainsKey(key))
			{
				return this.Candles[key].Locked;
			}
			if (this.Lines.ContainsKey(key))
			{
				return this.Lines[key].Locked;
			}
			return this.Labels.ContainsKey(key) && this.Labels[key].IsVisible;
		}

		/// <summary>
		/// Only markers and candles carry text. Lines, labels and unknown keys give an empty
		/// string.
		/// </summary>
		public string GetText(string key)
		{
			if (this.Markers.ContainsKey(key))
			{
				return this.Markers[key].Text;
			}
			if (this.Candles.ContainsKey(key))
			{
				return this.Candles[key].Text;
			}
			return string.Empty;
		}

		/// <summary>
		/// A null entry stored under a matching key still counts as success. Lines and labels give
		/// false.
		/// </summary>
		public bool SetText(string key, string text)
		{
			if (this.Markers.ContainsKey(key))
			{
				AxisLayer marker = this.Markers[key];
				if (marker != null)
				{
					marker.Text = text;
				}
				return true;
			}
			if (this.Candles.ContainsKey(key))
			{
				DrawingLayer layer = this.Candles[key];
				if (layer != null)
				{
					layer.Text = text;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Candles expose their color through GetColor and SetColor methods instead of a property.
		/// </summary>
		public D2DColor GetColor(string key)
		{
			if (this.Markers.ContainsKey(key))
			{
				return this.Markers[key].Color;
			}
			if (this.Candles.ContainsKey(key))
			{
				return this.Candles[key].GetColor();
			}
			if (this.Lines.ContainsKey(key))
			{
				return this.Lines[key].Color;
			}
			return D2DColor.Transparent;
		}

		public bool SetColor(string key, D2DColor color)
		{
			if (this.Markers.ContainsKey(key))
			{
				this.Markers[key].Color = color;
				return true;
			}
			if (this.Candles.ContainsKey(key))
			{
				this.Candles[key].SetColor(color);
				return true;
			}
			if (this.Lines.ContainsKey(key))
			{
				this.Lines[key].Color = color;
				return true;
			}
			return false;
		}

		public LineStyle GetLineStyle(string key)
		{
			if (this.Lines.ContainsKey(key))
			{
				return this.Lines[key].LineStyle;
			}
			return LineStyle.Solid;
		}

		/// <summary>
		/// Only lines store a style. Markers and candles accept the call unchanged and return true.
		/// </summary>
		public bool SetLineStyle(string key, LineStyle style)
		{
			if (this.Lines.ContainsKey(key))
			{
				this.Lines[key].LineStyle = style;
				return true;
			}
			if (this.Markers.ContainsKey(key))
			{
				return true;
			}
			if (this.Candles.ContainsKey(key))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Width exists only on lines, so every other key gives 0.
		/// </summary>
		public int GetWidth(string key)
		{
			if (this.Lines.ContainsKey(key))
			{
				return this.Lines[key].LineWidth;
			}
			return 0;
		}

		public bool SetWidth(string key, int width)
		{
			if (this.Lines.ContainsKey(key))
			{
				this.Lines[key].LineWidth = width;
				return true;
			}
			if (this.Markers.ContainsKey(key))
			{
				return true;
			}
			return this.Candles.ContainsKey(key);
		}

		/// <summary>
		/// Here Lines is checked before Candles, the reverse of SetZOrder. The default is
		/// zOrderBack.
		/// </summary>
		public ZOrder GetZOrder(string key)
		{
			if (this.Markers.ContainsKey(key))
			{
				return this.Markers[key].ZOrder;
			}
			if (this.Lines.ContainsKey(key))
			{
				return this.Lines[key].ZOrder;
			}
			if (this.Candles.ContainsKey(key))
			{
				return this.Candles[key].ZOrder;
			}
			return ZOrder.zOrderBack;
		}

		public bool SetZOrder(string key, ZOrder order)
		{
			if (this.Markers.ContainsKey(key))
			{
				this.Markers[key].ZOrder = order;
				return true;
			}
			if (this.Candles.ContainsKey(key))
			{
				this.Candles[key].ZOrder = order;
				return true;
			}
			if (this.Lines.ContainsKey(key))
			{
				this.Lines[key].ZOrder = order;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Fill style exists only on lines. Any other key gives fsTransparent.
		/// </summary>
		public FillStyle GetFillStyle(string key)
		{
			if (this.Lines.ContainsKey(key))
			{
				return this.Lines[key].FillStyle;
			}
			return FillStyle.fsTransparent;
		}

		/// <summary>
		/// Markers and candles report success without storing anything.
		/// </summary>
		public bool SetFillStyle(string key, FillStyle style)
		{
			if (this.Lines.ContainsKey(key))
			{
				this.Lines[key].FillStyle = style;
				return true;
			}
			if (this.Markers.ContainsKey(key))
			{
				return true;
			}
			return this.Candles.ContainsKey(key);
		}
	}
}
