/*
 * Lets the user select, move and resize one diagram element, keeping a set of nine small square
 * handles around it. A move or resize follows the same sequence: a start call records the offset
 * between the pointer and the grabbed point in DragOffset, each pointer update applies that
 * offset, clamps it to non-negative coordinates and snaps it to multiples of LayoutConstants.Ⴗ,
 * and an end call finishes and resets the state. Dragging and ActiveHandle track whether a move or
 * a resize is in progress. The handle positioning method must run after the owner changes so that
 * hit tests and resizes start from the handles' current places.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using IxroLio.Workflow.Diagram;

namespace App.Routing
{
	internal class ResizeHandleController : ElementControllerBase, IDisposable, IElementMover, IElementResizer, ILabelController
	{
		/// <summary>
		/// Creates nine 6x6 handles at the origin with fixed colours; they only take real positions
		/// once the handle positioning method runs.
		/// </summary>
		public ResizeHandleController(BaseElement element)
		{
			this.DragOffset = new Point(0, 0);
			this.IsEnabled = true;
			this.HandleElements = new RectangleElement[9];
			this.ActiveHandle = HandlePosition.None;
			this.ShowHandles = true;
			this.OwnerElement = element;
			for (int i = 0; i < this.HandleElements.Length; i++)
			{
				this.HandleElements[i] = new RectangleElement(0, 0, 6, 6)
				{
					BorderWidth = 1,
					BorderColor = ElementConnectEventArgs.Ⴗ(365, 287),
					FillColor1 = ColorHelpers.Ⴗ(162, 253),
					FillColor2 = Color.Empty
				};
			}
		}

		/// <summary>
		/// Runs once, guarded by the disposed flag, and only for the disposing path; after it, the
		/// handle array and owner are null, and the positioning and hit-test methods then return
		/// early.
		/// </summary>
		protected virtual void DisposeHandles(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}
			if (disposing)
			{
				if (this.HandleElements != null)
				{
					RectangleElement[] array = this.HandleElements;
					for (int i = 0; i < array.Length; i++)
					{
						RectangleElement rectangleElement = array[i];
						if (rectangleElement != null)
						{
							rectangleElement.Dispose();
						}
					}
					this.HandleElements = null;
				}
				this.OwnerElement = null;
				this.disposed = true;
			}
		}

		public void Dispose()
		{
			this.DisposeHandles(true);
		}

		public BaseElement Element()
		{
			return this.OwnerElement;
		}

		/// <summary>
		/// Tests the point against the owner's Location and Size as a rectangle, using
		/// GraphicsPath.IsVisible.
		/// </summary>
		public virtual bool ContainsPoint(Point point)
		{
			bool flag = false;
			using (GraphicsPath graphicsPath = new GraphicsPath())
			{
				using (Matrix matrix = new Matrix())
				{
					Point location = this.OwnerElement.Location;
					Size size = this.OwnerElement.Size;
					graphicsPath.AddRectangle(new Rectangle(location.X, location.Y, size.Width, size.Height));
					graphicsPath.Transform(matrix);
					flag = graphicsPath.IsVisible(point);
				}
			}
			return flag;
		}

		/// <summary>
		/// Returns true only when the owner's rectangle, rounded to whole pixels, lies wholly
		/// inside rect.
		/// </summary>
		public virtual bool ContainsRectangle(Rectangle rect)
		{
			bool result = false;
			using (GraphicsPath graphicsPath = new GraphicsPath())
			{
				using (Matrix matrix = new Matrix())
				{
					Point location = this.OwnerElement.Location;
					Size size = this.OwnerElement.Size;
					graphicsPath.AddRectangle(new Rectangle(location.X, location.Y, size.Width, size.Height));
					graphicsPath.Transform(matrix);
					Rectangle rect2 = Rectangle.Round(graphicsPath.GetBounds());
					result = rect.Contains(rect2);
				}
			}
			return result;
		}

		/// <summary>
		/// Draws the selection frame one pixel outside the owner with a 2-pixel, partly transparent
		/// pen; for example, an owner at (10,10) of size 50x30 gives a frame at (9,9) of size
		/// 52x32, normalised first so a negative size still draws.
		/// </summary>
		public virtual void Draw(Graphics g)
		{
			int num = 1;
			int num2 = 2;
			Point location = this.OwnerElement.Location;
			int x = location.X - num;
			location = this.OwnerElement.Location;
			int y = location.Y - num;
			Size size = this.OwnerElement.Size;
			int width = size.Width + num * 2;
			size = this.OwnerElement.Size;
			Rectangle unsignedRectangle = BaseElement.GetUnsignedRectangle(new Rectangle(x, y, width, size.Height + num * 2));
			using (SolidBrush solidBrush = new SolidBrush(Color.FromArgb(150, ElementConnectEventArgs.Ⴗ(475, 431))))
			{
				using (Pen pen = new Pen(solidBrush, (float)num2))
				{
					g.DrawRectangle(pen, unsignedRectangle);
				}
			}
			// A RectangleNode also draws its counter inside its own rectangle on top of the frame.
			if (this.OwnerElement is RectangleNode)
			{
				((RectangleNode)this.OwnerElement).DrawCounter(g, this.OwnerElement.GetRectangle());
			}
		}

		/// <summary>
		/// Starts a move: DragOffset keeps the owner's top-left relative to the pointer, so the
		/// element does not jump to the pointer position.
		/// </summary>
		void IElementMover.Ⴀ(Point p)
		{
			Point location = this.OwnerElement.Location;
			this.DragOffset.X = location.X - p.X;
			this.DragOffset.Y = location.Y - p.Y;
			this.Dragging = true;
		}

		/// <summary>
		/// Does nothing unless a move was started; negative coordinates are clamped to 0 before
		/// snapping, so the element cannot leave the top or left edge.
		/// </summary>
		void IElementMover.Ⴅ(Point p)
		{
			Point point = p;
			if (this.Dragging)
			{
				point.Offset(this.DragOffset.X, this.DragOffset.Y);
				if (point.X < 0)
				{
					point.X = 0;
				}
				if (point.Y < 0)
				{
					point.Y = 0;
				}
				// Math.Round rounds a value exactly halfway between two multiples to the even
				// quotient, so the snapped position can fall on either side.
				int num = (int)Math.Round((double)point.X / (double)LayoutConstants.Ⴗ) * LayoutConstants.Ⴗ;
				int num2 = (int)Math.Round((double)point.Y / (double)LayoutConstants.Ⴗ) * LayoutConstants.Ⴗ;
				this.OwnerElement.Location = new Point(num, num2);
			}
		}

		/// <summary>
		/// Ends a move by snapping the final location once more and clearing Dragging.
		/// </summary>
		void IElementMover.Ⴃ()
		{
			Point location = this.OwnerElement.Location;
			int num = (int)Math.Round((double)location.X / (double)LayoutConstants.Ⴗ) * LayoutConstants.Ⴗ;
			location = this.OwnerElement.Location;
			int num2 = (int)Math.Round((double)location.Y / (double)LayoutConstants.Ⴗ) * LayoutConstants.Ⴗ;
			this.OwnerElement.Location = new Point(num, num2);
			this.Dragging = false;
		}

		bool IElementMover.Ⴄ()
		{
			return this.Dragging;
		}

		bool IElementMover.Ⴅ()
		{
			return this.IsEnabled;
		}

		public RectangleElement[] Handles()
		{
			return this.HandleElements;
		}

		/// <summary>
		/// Places each handle 3 pixels up and left of its anchor point so the 6x6 square is centred
		/// on it: indices 7, 6, 8 along the top, 4, 3, 5 across the middle and 1, 0, 2 along the
		/// bottom, left to right. For example, an owner at (100,50) of size 80x40 puts handle 2 at
		/// (177,87), centred on (180,90).
		/// </summary>
		void IElementResizer.Ⴃ()
		{
			if (this.OwnerElement == null)
			{
				return;
			}
			if (this.HandleElements == null)
			{
				return;
			}
			Rectangle rectangle = new Rectangle(this.OwnerElement.Location, this.OwnerElement.Size);
			this.HandleElements[7].Location = new Point(rectangle.Location.X - 3, rectangle.Location.Y - 3);
			this.HandleElements[8].Location = new Point(rectangle.Location.X + rectangle.Size.Width - 3, rectangle.Location.Y - 3);
			this.HandleElements[6].Location = new Point(rectangle.Location.X + rectangle.Size.Width / 2 - 3, rectangle.Location.Y - 3);
			this.HandleElements[1].Location = new Point(rectangle.Location.X - 3, rectangle.Location.Y + rectangle.Size.Height - 3);
			this.HandleElements[2].Location = new Point(rectangle.Location.X + rectangle.Size.Width - 3, rectangle.Location.Y + rectangle.Size.Height - 3);
			this.HandleElements[0].Location = new Point(rectangle.Location.X + rectangle.Size.Width / 2 - 3, rectangle.Location.Y + rectangle.Size.Height - 3);
			this.HandleElements[4].Location = new Point(rectangle.Location.X - 3, rectangle.Location.Y + rectangle.Size.Height / 2 - 3);
			this.HandleElements[3].Location = new Point(rectangle.Location.X + rectangle.Size.Width / 2 - 3, rectangle.Location.Y + rectangle.Size.Height / 2 - 3);
			this.HandleElements[5].Location = new Point(rectangle.Location.X + rectangle.Size.Width - 3, rectangle.Location.Y + rectangle.Size.Height / 2 - 3);
		}

		/// <summary>
		/// Returns the index of the first handle, in array order, whose check on p succeeds, cast
		/// to HandlePosition; the resize code relies on that enum value indexing the same handle.
		/// </summary>
		HandlePosition IElementResizer.Ⴀ(Point p)
		{
			if (this.HandleElements == null)
			{
				return HandlePosition.None;
			}
			for (int i = 0; i < this.HandleElements.Length; i++)
			{
				if (((IHandle)this.HandleElements[i]).Ⴗ().ႤႨ(p))
				{
					return (HandlePosition)i;
				}
			}
			return HandlePosition.None;
		}

		/// <summary>
		/// Starts a resize: remembers the handle and the offset from the pointer to that handle's
		/// top-left.
		/// </summary>
		void IElementResizer.Ⴈ(Point p, HandlePosition type)
		{
			this.ActiveHandle = type;
			this.DragOffset.X = this.HandleElements[(int)this.ActiveHandle].Location.X - p.X;
			this.DragOffset.Y = this.HandleElements[(int)this.ActiveHandle].Location.Y - p.Y;
		}

		/// <summary>
		/// Each case moves the grabbed handle to the snapped point, limited to one axis for the
		/// edge-centre handles, then rebuilds the owner from the handle's centre (top-left plus 3),
		/// so the opposite edge stays fixed.
		/// </summary>
		void IElementResizer.Ⴃ(Point pt)
		{
			RectangleElement rectangleElement = this.HandleElements[(int)this.ActiveHandle];
			Point point = pt;
			point.Offset(this.DragOffset.X, this.DragOffset.Y);
			if (point.X < 0)
			{
				point.X = 0;
			}
			if (point.Y < 0)
			{
				point.Y = 0;
			}
			int num = (int)Math.Round((double)point.X / (double)LayoutConstants.Ⴗ) * LayoutConstants.Ⴗ;
			int num2 = (int)Math.Round((double)point.Y / (double)LayoutConstants.Ⴗ) * LayoutConstants.Ⴗ;
			point = new Point(num, num2);
			Point center;
			switch (this.ActiveHandle)
			{
			// Only the bottom edge moves: height becomes the handle centre's Y minus the owner's
			// top.
			case HandlePosition.BottomCenter:
				rectangleElement.Location = new Point(rectangleElement.Location.X, point.Y);
				center = new Point(rectangleElement.Location.X + rectangleElement.Size.Width / 2, rectangleElement.Location.Y + rectangleElement.Size.Height / 2);
				this.OwnerElement.Size = new Size(this.OwnerElement.Size.Width, center.Y - this.OwnerElement.Location.Y);
				break;
			// Left edge and bottom edge move together; width shrinks by as much as the left edge
			// moves right.
			case HandlePosition.BottomLeft:
				rectangleElement.Location = point;
				center = new Point(rectangleElement.Location.X + rectangleElement.Size.Width / 2, rectangleElement.Location.Y + rectangleElement.Size.Height / 2);
				this.OwnerElement.Size = new Size(this.OwnerElement.Size.Width - (center.X - this.OwnerElement.Location.X), center.Y - this.OwnerElement.Location.Y);
				this.OwnerElement.Location = new Point(center.X, this.OwnerElement.Location.Y);
				break;
			// For example, with the owner at (100,50) and the handle moved to (197,117), its
			// centre is (200,120) and the size becomes 100x70.
			case HandlePosition.BottomRight:
				rectangleElement.Location = point;
				center = new Point(rectangleElement.Location.X + rectangleElement.Size.Width / 2, rectangleElement.Location.Y + rectangleElement.Size.Height / 2);
				this.OwnerElement.Size = new Size(center.X - this.OwnerElement.Location.X, center.Y - this.OwnerElement.Location.Y);
				break;
			case HandlePosition.Center:
				break;
			// Width grows by the distance the left edge moved left, and the location is set after
			// the size because the size uses the old left edge.
			case HandlePosition.MiddleLeft:
				rectangleElement.Location = new Point(point.X, rectangleElement.Location.Y);
				center = new Point(rectangleElement.Location.X + rectangleElement.Size.Width / 2, rectangleElement.Location.Y + rectangleElement.Size.Height / 2);
				this.OwnerElement.Size = new Size(this.OwnerElement.Size.Width + (this.OwnerElement.Location.X - center.X), this.OwnerElement.Size.Height);
				this.OwnerElement.Location = new Point(center.X, this.OwnerElement.Location.Y);
				break;
			case HandlePosition.MiddleRight:
				rectangleElement.Location = new Point(point.X, rectangleElement.Location.Y);
				center = new Point(rectangleElement.Location.X + rectangleElement.Size.Width / 2, rectangleElement.Location.Y + rectangleElement.Size.Height / 2);
				this.OwnerElement.Size = new Size(center.X - this.OwnerElement.Location.X, this.OwnerElement.Size.Height);
				break;
			// Height grows by the distance the top edge moved up, computed from the old top before
			// the location is moved to the handle centre.
			case HandlePosition.TopCenter:
				rectangleElement.Location = new Point(rectangleElement.Location.X, point.Y);
				center = new Point(rectangleElement.Location.X + rectangleElement.Size.Width / 2, rectangleElement.Location.Y + rectangleElement.Size.Height / 2);
				this.OwnerElement.Size = new Size(this.OwnerElement.Size.Width, this.OwnerElement.Size.Height + (this.OwnerElement.Location.Y - center.Y));
				this.OwnerElement.Location = new Point(this.OwnerElement.Location.X, center.Y);
				break;
			// For example, with the owner at (100,50) of size 80x40 and the handle centre moved to
			// (90,40), the size becomes 90x50 and the location (90,40), leaving the right and
			// bottom edges at 180 and 90.
			case HandlePosition.TopLeft:
				rectangleElement.Location = point;
				center = new Point(rectangleElement.Location.X + rectangleElement.Size.Width / 2, rectangleElement.Location.Y + rectangleElement.Size.Height / 2);
				this.OwnerElement.Size = new Size(this.OwnerElement.Size.Width + (this.OwnerElement.Location.X - center.X), this.OwnerElement.Size.Height + (this.OwnerElement.Location.Y - center.Y));
				this.OwnerElement.Location = center;
				break;
			// Right edge and top edge move together; height is reduced by how far the top edge
			// moved down, and the new top comes from the handle centre.
			case HandlePosition.TopRight:
				rectangleElement.Location = point;
				center = new Point(rectangleElement.Location.X + rectangleElement.Size.Width / 2, rectangleElement.Location.Y + rectangleElement.Size.Height / 2);
				this.OwnerElement.Size = new Size(center.X - this.OwnerElement.Location.X, this.OwnerElement.Size.Height - (center.Y - this.OwnerElement.Location.Y));
				this.OwnerElement.Location = new Point(this.OwnerElement.Location.X, center.Y);
				break;
			}
		}

		/// <summary>
		/// Dragging a handle past the opposite edge leaves a negative width or height, so ending a
		/// resize replaces the owner's location and size with those of its unsigned rectangle
		/// before clearing the resize state.
		/// </summary>
		void IElementResizer.Ⴅ(Point e)
		{
			Size size = this.OwnerElement.Size;
			if (size.Height < 0 || size.Width < 0)
			{
				Rectangle rectangle = this.OwnerElement.GetUnsignedRectangle();
				this.OwnerElement.Location = rectangle.Location;
				this.OwnerElement.Size = rectangle.Size;
			}
			this.ActiveHandle = HandlePosition.None;
			this.DragOffset = Point.Empty;
		}

		bool IElementResizer.Ⴀ()
		{
			return this.ActiveHandle != HandlePosition.None;
		}

		bool IElementResizer.Ⴅ()
		{
			return this.ShowHandles;
		}

		/// <summary>
		/// Requires the owner to implement ILabelElement; the cast throws otherwise.
		/// </summary>
		public virtual void SetLabelPosition()
		{
			((ILabelElement)this.OwnerElement).Label.ႨႳ(this.OwnerElement);
		}

		/// <summary>
		/// The element this controller acts on; null after disposal.
		/// </summary>
		protected BaseElement OwnerElement;

		/// <summary>
		/// Pointer-to-target offset shared by moving and resizing, set at the start of each and
		/// applied on every pointer update.
		/// </summary>
		protected Point DragOffset;

		/// <summary>
		/// True between the start and end of a move; pointer updates are ignored while false.
		/// </summary>
		protected bool Dragging;

		/// <summary>
		/// Returned by the mover's enabled query; set to true by the constructor.
		/// </summary>
		protected bool IsEnabled;

		/// <summary>
		/// Nine handles indexed by HandlePosition value; null after disposal.
		/// </summary>
		protected RectangleElement[] HandleElements;

		/// <summary>
		/// The handle being dragged, or None when no resize is in progress.
		/// </summary>
		protected HandlePosition ActiveHandle;

		protected bool ShowHandles;

		private bool disposed;
	}
}
