/*
 * Draws and drives the selection frame and nine resize handles of one diagram element, and moves
 * or resizes that element from pointer positions. The element is passed in at construction and
 * dropped on dispose. The fields dragOffset, hasPendingMove and activeHandle are shared state that
 * lasts across calls. Moves follow BeginMove, Move, EndMove; resizes follow UpdateHandles,
 * HitTestHandle, BeginResize, Resize, EndResize. Every moved coordinate is clamped at zero and
 * snapped to the grid.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using IxroLio.Workflow.Diagram;

namespace App.Diagramming
{
	internal class SelectionHandles : ElementControllerBase, IDisposable, IPositionController, ElementController, ILabelController
	{
		protected BaseElement element;

		/// <summary>
		/// Set by BeginMove and cleared by EndMove; Move does nothing while it is false.
		/// </summary>
		protected bool hasPendingMove;

		/// <summary>
		/// Pointer-to-target distance taken when a drag starts. For a move the target is the
		/// element's location; for a resize it is the handle's location.
		/// </summary>
		protected Point dragOffset = new Point(0);

		protected bool dragEnabled = true;

		/// <summary>
		/// The index of each handle is cast to and from HandlePosition, so the order here must
		/// match that enum.
		/// </summary>
		protected RectangleElement[] handles = new RectangleElement[9];

		protected HandlePosition activeHandle = HandlePosition.None;

		protected bool resizeEnabled = true;

		private bool disposed;

		public SelectionHandles(BaseElement baseElement)
		{
			element = baseElement;
			for (int i = 0; i < handles.Length; i++)
			{
				// Handles are 6x6 and start at the origin. Their real places are set only when
				// UpdateHandles runs.
				handles[i] = new RectangleElement(0, 0, 6, 6)
				{
					BorderWidth = 1,
					BorderColor = PointAxis.GetColor(938, 923),
					FillColor1 = ColorFactory.GetColor(922, 931),
					FillColor2 = Color.Empty
				};
			}
		}

		/// <summary>
		/// A second call returns at once. The element reference is dropped even when disposing is
		/// false, but the handles are disposed only when it is true.
		/// </summary>
		protected virtual void ReleaseResources(bool disposing)
		{
			if (disposed)
			{
				return;
			}
			if (disposing && handles != null)
			{
				foreach (RectangleElement handle in handles)
				{
					if (handle != null)
					{
						handle.Dispose();
					}
				}
				handles = null;
			}
			element = null;
			disposed = true;
		}

		public void Dispose()
		{
			ReleaseResources(true);
		}

		public BaseElement Element
		{
			get { return element; }
		}

		/// <summary>
		/// Tests the element's own bounds, not its handles.
		/// </summary>
		public virtual bool HitTest(Point point)
		{
			using (GraphicsPath path = new GraphicsPath())
			using (Matrix matrix = new Matrix())
			{
				path.AddRectangle(new Rectangle(element.Location.X, element.Location.Y, element.Size.Width, element.Size.Height));
				path.Transform(matrix);
				return path.IsVisible(point);
			}
		}

		public virtual bool HitTestRectangle(Rectangle rectangle)
		{
			using (GraphicsPath path = new GraphicsPath())
			using (Matrix matrix = new Matrix())
			{
				path.AddRectangle(new Rectangle(element.Location.X, element.Location.Y, element.Size.Width, element.Size.Height));
				path.Transform(matrix);
				Rectangle bounds = Rectangle.Round(path.GetBounds());
				// True only when the element lies wholly inside the given rectangle, as in a
				// rubber-band selection.
				return rectangle.Contains(bounds);
			}
		}

		public virtual void DrawSelection(Graphics graphics)
		{
			int inflate = 1;
			int penWidth = 2;
			// Grows the frame by 1 pixel on each side so the 2-pixel pen sits just outside the
			// element. GetUnsignedRectangle keeps it drawable while a resize leaves a negative
			// size.
			Rectangle bounds = BaseElement.GetUnsignedRectangle(new Rectangle(
				element.Location.X - inflate,
				element.Location.Y - inflate,
				element.Size.Width + inflate * 2,
				element.Size.Height + inflate * 2));
			// Alpha 150 draws the frame partly see-through.
			using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, ElementMouseEventArgs.GetColor(846, '\u031A'))))
			using (Pen pen = new Pen(brush, penWidth))
			{
				graphics.DrawRectangle(pen, bounds);
			}
			RectangleNode node = element as RectangleNode;
			if (node != null)
			{
				node.DrawCounter(graphics, element.GetRectangle());
			}
		}

		void IPositionController.BeginMove(Point point)
		{
			Point location = element.Location;
			// Keeps the grip point. If the element is at (50,40) and is grabbed at (60,45), the
			// offset is (-10,-5), and a later pointer at (80,70) places the element at (70,65)
			// before snapping.
			dragOffset.X = location.X - point.X;
			dragOffset.Y = location.Y - point.Y;
			hasPendingMove = true;
		}

		void IPositionController.Move(Point point)
		{
			if (!hasPendingMove)
			{
				return;
			}
			Point location = point;
			location.Offset(dragOffset.X, dragOffset.Y);
			if (location.X < 0)
			{
				location.X = 0;
			}
			if (location.Y < 0)
			{
				location.Y = 0;
			}
			element.Location = new Point(SnapToGrid(location.X), SnapToGrid(location.Y));
		}

		void IPositionController.EndMove()
		{
			Point location = element.Location;
			// Snaps again on release in case the location changed by some other route after the
			// last Move.
			element.Location = new Point(SnapToGrid(location.X), SnapToGrid(location.Y));
			hasPendingMove = false;
		}

		bool IPositionController.IsMoving
		{
			get { return hasPendingMove; }
		}

		bool IPositionController.CanMove
		{
			get { return dragEnabled; }
		}

		public RectangleElement[] Handles
		{
			get { return handles; }
		}

		/// <summary>
		/// Each handle's centre sits on a corner, an edge midpoint or the middle of the element,
		/// because the -3 is half of the 6-pixel size. Indices 7, 6 and 8 run along the top; 4, 3
		/// and 5 across the middle; 1, 0 and 2 along the bottom.
		/// </summary>
		void ElementController.UpdateHandles()
		{
			if (element == null || handles == null)
			{
				return;
			}
			Rectangle rectangle = new Rectangle(element.Location, element.Size);
			Point location = rectangle.Location;
			Size size = rectangle.Size;
			handles[7].Location = new Point(location.X - 3, location.Y - 3);
			handles[8].Location = new Point(location.X + size.Width - 3, location.Y - 3);
			handles[6].Location = new Point(location.X + size.Width / 2 - 3, location.Y - 3);
			handles[1].Location = new Point(location.X - 3, location.Y + size.Height - 3);
			handles[2].Location = new Point(location.X + size.Width - 3, location.Y + size.Height - 3);
			handles[0].Location = new Point(location.X + size.Width / 2 - 3, location.Y + size.Height - 3);
			handles[4].Location = new Point(location.X - 3, location.Y + size.Height / 2 - 3);
			handles[3].Location = new Point(location.X + size.Width / 2 - 3, location.Y + size.Height / 2 - 3);
			handles[5].Location = new Point(location.X + size.Width - 3, location.Y + size.Height / 2 - 3);
		}

		HandlePosition ElementController.HitTestHandle(Point point)
		{
			if (handles == null)
			{
				return HandlePosition.None;
			}
			for (int i = 0; i < handles.Length; i++)
			{
				// Returns the first handle hit, in index order.
				if (((ElementHolder)handles[i]).GetController().HitTest(point))
				{
					return (HandlePosition)i;
				}
			}
			return HandlePosition.None;
		}

		void ElementController.BeginResize(Point point, HandlePosition position)
		{
			activeHandle = position;
			// The offset is measured from the handle, so Resize works in handle coordinates and
			// not pointer coordinates.
			Point location = handles[(int)activeHandle].Location;
			dragOffset.X = location.X - point.X;
			dragOffset.Y = location.Y - point.Y;
		}

		void ElementController.Resize(Point point)
		{
			RectangleElement handle = handles[(int)activeHandle];
			Point position = point;
			position.Offset(dragOffset.X, dragOffset.Y);
			if (position.X < 0)
			{
				position.X = 0;
			}
			if (position.Y < 0)
			{
				position.Y = 0;
			}
			// Example: element at (20,20), snapped handle position (100,60) for BottomRight gives
			// handle centre (103,63) and size (83,43). Left and top cases move the location to the
			// handle centre and grow the size by the same amount. A position with no case below,
			// such as the middle handle, changes nothing.
			position = new Point(SnapToGrid(position.X), SnapToGrid(position.Y));
			Point center;
			switch (activeHandle)
			{
			case HandlePosition.BottomCenter:
				handle.Location = new Point(handle.Location.X, position.Y);
				center = GetCenter(handle);
				element.Size = new Size(element.Size.Width, center.Y - element.Location.Y);
				break;
			case HandlePosition.BottomLeft:
				handle.Location = position;
				center = GetCenter(handle);
				element.Size = new Size(element.Size.Width - (center.X - element.Location.X), center.Y - element.Location.Y);
				element.Location = new Point(center.X, element.Location.Y);
				break;
			case HandlePosition.BottomRight:
				handle.Location = position;
				center = GetCenter(handle);
				element.Size = new Size(center.X - element.Location.X, center.Y - element.Location.Y);
				break;
			case HandlePosition.MiddleLeft:
				handle.Location = new Point(position.X, handle.Location.Y);
				center = GetCenter(handle);
				element.Size = new Size(element.Size.Width + (element.Location.X - center.X), element.Size.Height);
				element.Location = new Point(center.X, element.Location.Y);
				break;
			case HandlePosition.MiddleRight:
				handle.Location = new Point(position.X, handle.Location.Y);
				center = GetCenter(handle);
				element.Size = new Size(center.X - element.Location.X, element.Size.Height);
				break;
			case HandlePosition.TopCenter:
				handle.Location = new Point(handle.Location.X, position.Y);
				center = GetCenter(handle);
				element.Size = new Size(element.Size.Width, element.Size.Height + (element.Location.Y - center.Y));
				element.Location = new Point(element.Location.X, center.Y);
				break;
			case HandlePosition.TopLeft:
				handle.Location = position;
				center = GetCenter(handle);
				element.Size = new Size(element.Size.Width + (element.Location.X - center.X), element.Size.Height + (element.Location.Y - center.Y));
				element.Location = center;
				break;
			case HandlePosition.TopRight:
				handle.Location = position;
				center = GetCenter(handle);
				element.Size = new Size(center.X - element.Location.X, element.Size.Height - (center.Y - element.Location.Y));
				element.Location = new Point(element.Location.X, center.Y);
				break;
			}
		}

		void ElementController.EndResize(Point point)
		{
			// Dragging a left or top handle past the opposite edge leaves a negative width or
			// height. This normalises the element to a positive rectangle with the same corners.
			if (element.Size.Width < 0 || element.Size.Height < 0)
			{
				Rectangle bounds = element.GetUnsignedRectangle();
				element.Location = bounds.Location;
				element.Size = bounds.Size;
			}
			activeHandle = HandlePosition.None;
			// Resetting to None ends IsResizing.
			dragOffset = Point.Empty;
		}

		bool ElementController.IsResizing
		{
			get { return activeHandle != HandlePosition.None; }
		}

		bool ElementController.CanResize
		{
			get { return resizeEnabled; }
		}

		/// <summary>
		/// Assumes the element implements ILabelElement; the cast fails otherwise.
		/// </summary>
		public virtual void SetLabelPosition()
		{
			((ILabelElement)element).Label.UpdatePosition(element);
		}

		private static int SnapToGrid(int value)
		{
			// Rounds to the nearest multiple of GridUnit.Size. Math.Round rounds halves to even:
			// with a size of 10, 14 gives 10, 15 gives 20 and 25 gives 20.
			return (int)Math.Round((double)value / (double)GridUnit.Size) * GridUnit.Size;
		}

		private static Point GetCenter(RectangleElement handle)
		{
			// Integer halving: a 6-pixel handle's centre is 3 pixels in from its location.
			return new Point(handle.Location.X + handle.Size.Width / 2, handle.Location.Y + handle.Size.Height / 2);
		}
	}
}
