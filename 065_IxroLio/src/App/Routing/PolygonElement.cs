/*
 * Hit-tests a diamond inscribed in the owner element's bounding box. ContainsPoint builds four
 * vertices from the element's location and size, fills a GraphicsPath with them, and asks whether
 * the point lies inside; Draw paints nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using IxroLio.Workflow.Diagram;

namespace App.Routing
{
	internal sealed class PolygonElement : ResizeHandleController, IElementBounds, IDisposable
	{
		public PolygonElement(BaseElement element) : base(element)
		{
		}

		public override bool ContainsPoint(Point point)
		{
			Point[] array = default(Point[]);
			bool result = false;
			GraphicsPath graphicsPath = new GraphicsPath();
			try
			{
				Matrix matrix = new Matrix();
				try
				{
					Point location = this.OwnerElement.Location;
					int num = location.X;
					Size size = this.OwnerElement.Size;
					double num2 = (double)size.Width;
					double num3 = 2.0;
					// Horizontal centre, with half the width rounded to even: X=10, Width=41 gives
					// 20.5, which rounds to 20, so the centre is 30.
					int num4 = num + (int)Math.Round(num2 / num3);
					Point location2 = this.OwnerElement.Location;
					int num5 = location2.Y;
					Size size2 = this.OwnerElement.Size;
					int num6 = num5 + (int)Math.Round((double)size2.Height / 2.0);
					array = new Point[4];
					// Vertices run top, right, bottom, left, each at the midpoint of a box edge.
					array[0] = new Point(num4, location.Y);
					array[1] = new Point(num + size.Width, num6);
					array[2] = new Point(num4, size.Height + location2.Y);
					array[3] = new Point(location2.X, num6);
					graphicsPath.AddPolygon(array);
					// A new Matrix is the identity, so this leaves the path unchanged.
					graphicsPath.Transform(matrix);
					// The test covers the filled interior of the diamond, so box corners outside
					// it return false.
					result = graphicsPath.IsVisible(point);
				}
				finally
				{
					if (matrix != null)
					{
						((IDisposable)matrix).Dispose();
					}
				}
			}
			finally
			{
				if (graphicsPath != null)
				{
					((IDisposable)graphicsPath).Dispose();
				}
			}
			return result;
		}

		public override void Draw(Graphics graphics)
		{
		}
	}
}
