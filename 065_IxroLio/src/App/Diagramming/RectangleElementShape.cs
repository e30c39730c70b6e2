/*
 * Decides whether a point falls on a diagram element by testing it against a diamond inscribed in
 * the element's bounding box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using IxroLio.Workflow.Diagram;

namespace App.Diagramming
{
	internal sealed class RectangleElementShape:SelectionHandles, ElementControllerBase, IDisposable
	{
 		public RectangleElementShape(BaseElement e):base(e)
		{
		}
		
		public override bool HitTest(Point p)
		{
 			bool result;
 			using(GraphicsPath path = new GraphicsPath())
 			{
				int x, y;
				// Integer division truncates the center, so a width of 11 puts the center 5 pixels
				// in from the left edge.
				x = (element.Location.X + (element.Size.Width/2));
    			y = (element.Location.Y + (element.Size.Height/2));
 			
 				// Corners run top, right, bottom, left; for Location (0,0) and Size 10x20 they are
 				// (5,0), (10,10), (5,20) and (0,10), so a bounding-box corner such as (1,1)
 				// misses.
 				Point[] points = {	new Point(x,element.Location.Y),
									new Point(element.Location.X+element.Size.Width,y),
									new Point(x,element.Location.Y+element.Size.Height),
									new Point(element.Location.X,y)};
 				
 				path.AddPolygon(points);
 				using(Matrix transformMatrix = new Matrix())
 				{
 					path.Transform(transformMatrix);
 					result = path.IsVisible(p);
 				}
 			}
 			return result;
 		}
		
		
		public override void DrawSelection(Graphics g)
		{
		}
	}
}
