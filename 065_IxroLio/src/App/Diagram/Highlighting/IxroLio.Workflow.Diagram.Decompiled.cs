/*
 * Wraps a line element so a diagram can hit-test it by point or by rectangle, and drops its
 * reference when disposed. Both hit tests read Element, so call them before Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using IxroLio.Workflow.Diagram;

namespace App.Diagram.Highlighting
{
	internal sealed class LineElementView : ElementController, IDisposable
	{
		protected LineElement Element;

		private ElementPainter.DisposeFlag disposeFlag = new ElementPainter.DisposeFlag();
		public LineElementView(LineElement b)
		{
			Element = b;
		}
		protected void Release(bool b)
		{
			// A second Dispose returns here without doing anything.
			if (disposeFlag.Disposed)
			{
				return;
			}
			Element = null;
			disposeFlag.Disposed = true;
		}

		public void Dispose()
		{
			Release(true);
		}

		public BaseElement CurrentElement
		{
			get { return Element; }
		}

		public bool HitTestPoint(Point b)
		{
			bool e = false;
			using (GraphicsPath graphicsPath = new GraphicsPath())
			using (Matrix matrix = new Matrix())
			using (Pen pen = new Pen(Element.BorderColor, Element.BorderWidth + 4))
			{
				pen.StartCap = Element.StartCap;
				pen.EndCap = Element.EndCap;
				graphicsPath.AddLine(Element.Point1, Element.Point2);
				graphicsPath.Transform(matrix);
				// The pen is four units wider than the border, so with BorderWidth 2 the outline
				// is 6 wide and a point about 3 units from the line still hits.
				e = graphicsPath.IsOutlineVisible(b, pen);
			}
			return e;
		}

		public bool HitTestRectangle(Rectangle b)
		{
			Rectangle bounds = default(Rectangle);
			bool e = false;
			using (GraphicsPath graphicsPath = new GraphicsPath())
			using (Matrix matrix = new Matrix())
			{
				graphicsPath.AddRectangle(new Rectangle(Element.Location.X, Element.Location.Y, Element.Size.Width, Element.Size.Height));
				graphicsPath.Transform(matrix);
				bounds = Rectangle.Round(graphicsPath.GetBounds());
				// True only when the element's whole box lies inside the rectangle; partial
				// overlap returns false.
				e = b.Contains(bounds);
			}
			return e;
		}

		public void Paint(Graphics b)
		{
		}
	}
}
