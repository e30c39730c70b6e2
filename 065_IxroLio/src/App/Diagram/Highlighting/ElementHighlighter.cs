/*
 * Hit-tests and draws an elliptical highlight for a diagram element: a point hits when it lies
 * inside the ellipse filling the element's bounds, and drawing strokes a checkered ellipse just
 * outside them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using IxroLio.Workflow.Diagram;

namespace App.Diagram.Highlighting
{
	internal sealed class ElementHighlighter : ElementPainter, ElementController, IDisposable
	{
		public ElementHighlighter(IxroLio.Workflow.Diagram.BaseElement element)
			: base(element)
		{
		}

		public override bool HitTest(Point point)
		{
			bool result = true;
			using (GraphicsPath graphicsPath = new GraphicsPath())
			{
				using (Matrix matrix = new Matrix())
				{
					graphicsPath.AddEllipse(new Rectangle(base.Element.Location.X, base.Element.Location.Y, base.Element.Size.Width, base.Element.Size.Height));
					// A new Matrix is the identity, so the path keeps the element's own
					// coordinates.
					graphicsPath.Transform(matrix);
					result = graphicsPath.IsVisible(point);
				}
			}
			return result;
		}

		public override void DrawHighlight(Graphics graphics)
		{
			int num = 3;
			// Each side grows by 3, so a 100x50 element at (10,10) becomes a 106x56 rectangle at
			// (7,7).
			Rectangle bounds = IxroLio.Workflow.Diagram.BaseElement.GetUnsignedRectangle(new Rectangle(base.Element.Location.X - num, base.Element.Location.Y - num, base.Element.Size.Width + num * 2, base.Element.Size.Height + num * 2));
			using (HatchBrush brush = new HatchBrush(HatchStyle.SmallCheckerBoard, Color.Red, Color.White))
			{
				using (Pen pen = new Pen(brush, num))
				{
					graphics.DrawEllipse(pen, bounds);
				}
			}
		}
	}
}
