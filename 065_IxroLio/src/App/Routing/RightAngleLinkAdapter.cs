using System;
using System.Drawing;
using IxroLio.Workflow.Diagram;

namespace App.Routing
{
	internal sealed class RightAngleLinkAdapter : ElementControllerBase, IDisposable, IElementMover, IElementResizer, IxroLio.Workflow.Diagram.ILabelController
	{
		/// <summary>
		/// Элемент для которого создается контроллер
		/// </summary>
		protected IxroLio.Workflow.Diagram.RightAngleLinkElement link;
		
		/// <summary>
		/// Смещение элемента относительно указателя при перемещении или изменении размеров
		/// </summary>
		protected System.Drawing.Point anchorPoint = System.Drawing.Point.Empty;
		
		/// <summary>
		/// Указатель перемещается
		/// </summary>
		protected bool labelSelected = false;

		protected bool canLabel = true;

		/// <summary>
		/// Точки регулировки размера элемента
		/// </summary>
		protected RectangleElement[] handles;
		
		/// <summary>
		/// Точка регулировки размера на которую перемещается указатель
		/// </summary>
		protected HandlePosition anchor = HandlePosition.NonResizePoint;

		/// <summary>
		/// Флаг, определяющий необходимость перерисовки элемента <see cref="IxroLio.Workflow.Diagram.BaseElement">BaseElement</see>
		/// </summary>
		protected bool isDirty = true;

		private bool disposed;

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="element">Элемент для которого создается контроллер</param>
		public RightAngleLinkAdapter(IxroLio.Workflow.Diagram.RightAngleLinkElement element) : base()
		{
			this.link = element;

			// A drag handle exists only when the link has exactly three segments, because only
			// then is there a middle segment, lines[1], to shift. Any other count leaves an empty
			// handle array, and the resize methods then report no handle hit.
			if(this.link.lines.Length == 3)
			{
				this.handles = new IxroLio.Workflow.Diagram.RectangleElement[1];

				this.handles[0] = new IxroLio.Workflow.Diagram.RectangleElement(0, 0, 6, 6);
				this.handles[0].BorderColor = System.Drawing.Color.FromArgb(204, 102, 0);
				this.handles[0].FillColor1 = System.Drawing.Color.FromArgb(255, 153, 0);
				this.handles[0].FillColor2 = System.Drawing.Color.Empty;
			}
			else
			{
				this.handles = new IxroLio.Workflow.Diagram.RectangleElement[0];
			}
		}

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected void ReleaseHandles(bool disposing)
		{
			if(disposed == false)
			{
				if(disposing)
				{
					if(this.handles != null)
					{
						foreach(IxroLio.Workflow.Diagram.RectangleElement re in this.handles)
						{
							if(re != null)
							{
								re.Dispose();
							}
						}
						
						// After release the handle array is null, which makes the null checks in
						// the resize methods return early. The disposed flag makes repeated calls
						// do nothing.
						this.handles = null;
					}
				}

				this.link = null;
				disposed = true;
			}
		}

		/// <summary>
		/// Dispose
		/// </summary>
		public void Dispose()
		{
			ReleaseHandles(true);
		}

		/// <summary>
		/// The element for which is created the controller
		/// </summary>
		public IxroLio.Workflow.Diagram.BaseElement LinkElement
		{
			get
			{
				return this.link;
			}
		}

		/// <summary>
		/// Точки регулировки размера элемента
		/// </summary>
		public IxroLio.Workflow.Diagram.RectangleElement[] Handles
		{
			get
			{
				return this.handles;
			}
		}

		/// <summary>
		/// Принадлежит ли точка поверхности элемента
		/// </summary>
		/// <param name="point">Точка, координаты которой проверяются</param>
		/// <returns>true – если точка принадлежит поверхности элемента, иначе false</returns>
		public bool HitTest(Point point)
		{
			// The connector is hit if any one of its segments contains the point.
			foreach(IxroLio.Workflow.Diagram.LineElement le in this.link.lines)
			{
				if(((IHandle)le).BaseElementController.ContainsPoint(point) == true)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Отрисовка элемента
		/// </summary>
		/// <param name="g">Поверхность для рисования</param>
		public void Draw(Graphics g)
		{
			foreach(IxroLio.Workflow.Diagram.LineElement le in this.link.lines)
			{
				((IHandle)le).BaseElementController.Draw(g);
			}
		}

		/// <summary>
		/// Находится ли элемент целиком внутри прямоугольника
		/// </summary>
		/// <param name="rectangle">Проверяемая область</param>
		bool ElementControllerBase.ContainsRectangle(Rectangle rectangle)
		{
			using (System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath())
			{
				Point location = this.link.Location;
				graphicsPath.AddRectangle(new Rectangle(location.X, location.Y, this.link.Size.Width, this.link.Size.Height));

				using (System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix())
				{
					graphicsPath.Transform(matrix);

					// The element counts as selected only when the rounded bounds of its location
					// and size lie entirely inside the selection rectangle.
					Rectangle rect = Rectangle.Round(graphicsPath.GetBounds());

					return rectangle.Contains(rect);
				}
			}
		}

		/// <summary>
		/// Расчет и установка точек регулировки размера
		/// </summary>
		void IElementResizer.SetResizePoints()
		{
			if(this.handles == null)
			{
				return; 
			}

			Point startPoint;
			Point endPoint;

			if(this.handles.Length != 1)
			{
				return;
			}

			startPoint = this.link.lines[1].Point1;
			endPoint = this.link.lines[1].Point2;

			// The handle is 6 by 6, so subtracting 3 centres it on the midpoint of the middle
			// segment. For example, a segment from (10,20) to (10,60) has its midpoint at (10,40),
			// which puts the handle at (7,37).
			this.handles[0].Location = new Point(startPoint.X + (endPoint.X - startPoint.X) / 2 - 3, startPoint.Y + (endPoint.Y - startPoint.Y) / 2 - 3);
		}

		/// <summary>
		/// Пересечение указателем области регулировки
		/// </summary>
		/// <param name="point">Текущие координаты указателя</param>
		/// <returns>Номер точки перемещения указателя</returns>
		HandlePosition IElementResizer.PointerMoveOnResizePoint(Point point)
		{
			if(this.handles == null)
			{
				return HandlePosition.NonResizePoint;
			}

			if(this.handles.Length != 1)
			{
				return HandlePosition.NonResizePoint;
			}

			if(((IHandle)this.handles[0]).BaseElementController.ContainsPoint(point) == false)
			{
				return HandlePosition.NonResizePoint;
			}
			
			// The returned handle position tells the caller which axis the middle segment can move
			// along. An orientation that is neither horizontal nor vertical yields
			// UndefinedResizePoint.
			if(this.link.orientation == IxroLio.Workflow.Diagram.Orientation.Horizontal)
			{
				return HandlePosition.FourResizePoint;
			}
			else if(this.link.orientation == IxroLio.Workflow.Diagram.Orientation.Vertical)
			{
				return HandlePosition.SixResizePoint;
			}	

			return HandlePosition.UndefinedResizePoint;
		}
		
		/// <summary>
		/// Начало регулировки размера
		/// </summary>
		/// <param name="point">Текущие координаты указателя</param>
		/// <param name="index">Индекс точки регулировки размера</param>
		void IElementResizer.PointerPressedOnResizePoint(System.Drawing.Point point, HandlePosition index)
		{		
			if(this.handles == null)
			{
				return;
			}

			this.anchor = index;
			// Stores the offset from the pointer to the handle's corner, so the handle does not
			// jump under the pointer when dragging starts.
			this.anchorPoint.X = this.handles[0].Location.X - point.X;
			this.anchorPoint.Y = this.handles[0].Location.Y - point.Y;
		}
		
		/// <summary>
		/// Регулировка размера элемента
		/// </summary>
		/// <param name="point">Текущие координаты указателя</param>
		void IElementResizer.ResizeElement(System.Drawing.Point point)
		{	
			Point center;
			
			if(this.handles == null)
			{
				return;
			}
			
			RectangleElement rectangleElement = this.handles[0];

			// Re-applying the offset stored when the press began keeps the handle at the same
			// position relative to the pointer. The result is clamped so it never goes below zero
			// on either axis.
			point.Offset(this.anchorPoint.X, this.anchorPoint.Y);

			if(point.X < 0)
			{
				point.X = 0;
			}
			if(point.Y < 0)
			{
				point.Y = 0;
			}

			// A horizontal link moves its middle segment only along X. Every other orientation
			// takes the branch below and moves only along Y.
			if(this.link.orientation == IxroLio.Workflow.Diagram.Orientation.Horizontal)
			{
				rectangleElement.Location = new System.Drawing.Point(point.X, rectangleElement.Location.Y);

				// The handle's centre (its location plus 3 on each axis) becomes the new
				// coordinate of the middle segment, so the handle stays on the segment it moves.
				center = new System.Drawing.Point(rectangleElement.Location.X + rectangleElement.Size.Width / 2, rectangleElement.Location.Y + rectangleElement.Size.Height / 2);

				this.link.lines[1].Point1 = new System.Drawing.Point(center.X, this.link.lines[1].Point1.Y);
				this.link.lines[1].Point2 = new System.Drawing.Point(center.X, this.link.lines[1].Point2.Y);
			}
			else
			{
				rectangleElement.Location = new System.Drawing.Point(rectangleElement.Location.X, point.Y);

				center = new System.Drawing.Point(rectangleElement.Location.X + rectangleElement.Size.Width / 2, rectangleElement.Location.Y + rectangleElement.Size.Height / 2);

				this.link.lines[1].Point1 = new System.Drawing.Point(this.link.lines[1].Point1.X, center.Y);
				this.link.lines[1].Point2 = new System.Drawing.Point(this.link.lines[1].Point2.X, center.Y);
			}

			// The neighbouring segments are re-attached to the moved middle segment's ends so the
			// connector stays continuous. This must run after lines[1] has been updated.
			this.link.lines[0].Point2 = this.link.lines[1].Point1;
			this.link.lines[2].Point1 = this.link.lines[1].Point2;

			// Flags the link so its geometry is recalculated after the segment points change.
			this.link.NeedCalcLink = true;
		}
		
		/// <summary>
		/// Окончание регулировки размера
		/// </summary>
		/// <param name="location">Координаты указателя</param>
		void IElementResizer.PointerReleasedMouseButton(System.Drawing.Point location)
		{
			this.anchor = HandlePosition.NonResizePoint;
			this.anchorPoint = System.Drawing.Point.Empty;
		}

		/// <summary>
		/// Выполняется регулировка размера
		/// </summary>
		/// <returns>true – если выполняется регулировка размера, иначе false</returns>
		bool IElementResizer.IsResizing
		{
			get
			{
				// Resizing lasts from a press on a handle until the mouse button is released,
				// which resets the anchor.
				return this.anchor != HandlePosition.NonResizePoint;
			}
		}

		/// <summary>
		/// Истина если элемент необходимо перерисовать
		/// </summary>
		bool IElementResizer.IsNeedPainting
		{
			get
			{
				return this.isDirty;
			}
		}

		/// <summary>
		/// Установка указателя мыши на элемент и перемещение его
		/// </summary>
		/// <param name="point">Текущие координаты указателя</param>
		void IElementMover.PointerMoveOnElement(System.Drawing.Point point)
		{
			if(this.link == null)
			{
				return;
			}

			// The link follows the pointer only between StartPointerMoveOn and EndPointerMoveOn.
			if(this.labelSelected == false)
			{
				return;
			}

			Point location = point;

			location.Offset(this.anchorPoint.X, this.anchorPoint.Y);

			if(location.X < 0)
			{
				location.X = 0;
			}
			if(location.Y < 0)
			{
				location.Y = 0;
			}

			// The location is clamped so it never goes below zero on either axis.
			this.link.Location = location;
		}

		/// <summary>
		/// Движение указателя начато
		/// </summary>
		/// <param name="point">Координаты указателя</param>
		void IElementMover.StartPointerMoveOn(System.Drawing.Point point)
		{
			if(this.link == null)
			{
				return;
			}

			// Remembers the pointer's offset from the link location, so the link keeps its
			// position relative to the pointer while it is dragged.
			this.anchorPoint.X = this.link.Location.X - point.X;
			this.anchorPoint.Y = this.link.Location.Y - point.Y;
			this.labelSelected = true;
		}
		
		/// <summary>
		/// Окончание движения указателя
		/// </summary>
		void IElementMover.EndPointerMoveOn()
		{
			this.labelSelected = false;
		}

		/// <summary>
		/// Перемещение указателя выполняется
		/// </summary>
		/// <returns>true – если указатель перемещается, иначе false</returns>
		bool IElementMover.IsPointerMoving
		{
			get
			{
				return this.labelSelected;
			}
		}
		
		bool IElementMover.IsMovable
		{
			get
			{
				return this.canLabel;
			}
		}

		/// <summary>
		/// Установка позиции подписи
		/// </summary>
		public void SetLabelPosition()
		{ 
			if(this.link == null)
			{
				return;
			}
						
			if(this.link.Lines == null)
			{
				return;
			}
			
			IxroLio.Workflow.Diagram.BaseElement baseElement = ((IxroLio.Workflow.Diagram.ILabelElement)this.link).Label;
			
			if(baseElement == null)
			{
				return;
			}
			
			// With two segments the label is placed at the corner where they meet. Otherwise it is
			// anchored to the middle segment, or to the only segment when there is just one.
			if(this.link.Lines.Length == 2)
			{
				baseElement.Location = this.link.Lines[0].Point2;
			}
			else
			{
				(baseElement as IxroLio.Workflow.Diagram.LabelElement).SetLabelPositionAnchorLink(this.link.Lines[this.link.Lines.Length == 1 ? 0 : 1]);
			}
		}
	}
}
