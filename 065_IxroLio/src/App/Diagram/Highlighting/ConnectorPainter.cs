/*
 * Outlines the owner element with a semi-transparent blue rectangle, one pixel larger than its
 * bounds on every side, to mark it as highlighted.
 */
using System.Drawing;
using IxroLio.Workflow.Diagram;

namespace App.Diagram.Highlighting
{
	internal sealed class ConnectorPainter : ElementPainter
	{
		public ConnectorPainter(ConnectorElement owner)
			: base(owner)
		{
		}

		public override void Paint(Graphics g)
		{
			const int margin = 1;
			const int dashLenght = 2;

			Point c = Element.Location;

			// For an element at (10,20) sized 30x40, the border becomes (9,19) sized 32x42.
			int xCoord = c.X - margin;
			int yCoord = c.Y - margin;
			int width  = Element.Size.Width + margin*2;
			int height = Element.Size.Height + margin*2;

			Rectangle border = new Rectangle(xCoord, yCoord, width, height);

			border = BaseElement.GetUnsignedRectangle(border);

			using (Brush clrBrush = new SolidBrush(Color.FromArgb(150,Color.Blue)))
			using (Pen p = new Pen(clrBrush,dashLenght))
			{
				g.DrawRectangle(p,border);
			}
		}
	}
}
