using System;

namespace App.Diagram.Highlighting
{
	/// <summary>
	/// Объект реализует перемещение линии связи без сохранения углов
	/// </summary>
	internal sealed class RightAngleLinkLabelController : IBounded, IDisposable, ILabelVisual, IDraggable, IxroLio.Workflow.Diagram.ILabelController
	{
		/// <summary>
		/// Ссылка на связь
		/// </summary>
		protected IxroLio.Workflow.Diagram.RightAngleLinkElement Link;
		/// <summary>
		/// Последняя точка обработки
		/// </summary>
		protected System.Drawing.Point Offset = new System.Drawing.Point();
		/// <summary>
		/// Признак перемещения
		/// </summary>
		protected bool Dirty;
		/// <summary>
		/// Признак возможности перемещения линии
		/// </summary>
		protected bool Selectable = true;
		/// <summary>
		/// Дескрипторы перемещения
		/// </summary>
		protected IxroLio.Workflow.Diagram.RectangleElement[] Handles;
		/// <summary>
		/// Точка обработки линии
		/// </summary>
		protected HandleKind ActiveHandle = HandleKind.None;
		/// <summary>
		/// Флаг валидности отрисовки линии
		/// </summary>
		protected bool Enabled = true;
		/// <summary>
		/// Состояние уничтожения объекта
		/// </summary>
		private DiagramElement.Buffer disposeState = new DiagramElement.Buffer();
		
		/// <summary>
		/// Создание манипулятора
		/// </summary>
		/// <param name="link"> Линия для обработки </param>
		public RightAngleLinkLabelController(IxroLio.Workflow.Diagram.RightAngleLinkElement link)
		{
			this.Link = link;

			//Если линия имеет три сегмента, то добавляет дескриптор на средний сегмент
			if (this.Link.lines.Length == 3)
			{
				// Only a three-segment link gets a handle, and that handle sits on the middle
				// segment. Other links get an empty array, so the Length checks in UpdateHandles
				// and GetHandleKind leave them without a handle.
				this.Handles = new IxroLio.Workflow.Diagram.RectangleElement[1];
				this.Handles[0] = new IxroLio.Workflow.Diagram.RectangleElement(0, 0, 6, 6)
				{
					BorderColor = System.Drawing.Color.SkyBlue,
					FillColor1 = System.Drawing.Color.LightSkyBlue,
					FillColor2 = System.Drawing.Color.Empty
				};
			}
			else
				this.Handles = new IxroLio.Workflow.Diagram.RectangleElement[0];
		}

		/// <summary>
		/// Уничтожение ресурсов
		/// </summary>
		/// <param name="disposing"> Признак уничтожения самого объекта </param>
		protected void DisposeElements(bool disposing)
		{
			// A second Dispose call does nothing, because the state flag is already set.
			if (!this.disposeState.Disposed)
			{
				if (disposing)
				{
					if (this.Handles != null)
					{
						foreach (IxroLio.Workflow.Diagram.RectangleElement disposable in this.Handles)
						{
							if (null != disposable)
								disposable.Dispose();
						}

						// Setting Handles to null makes the handle methods return early after
						// disposal.
						this.Handles = null;
					}
				}

				// The link reference is cleared even when disposing is false, so the move and
				// label methods then return at their null checks.
				this.Link = null;
			}

			this.disposeState.Disposed = true;
		}

		//уничтожение пользовательских ресурсов
		public void Dispose()
		{
			this.DisposeElements(true);
		}

		/// <summary>
		/// Обрабатываемая линия
		/// </summary>
		public IxroLio.Workflow.Diagram.BaseElement Element
		{
			get
			{
				return this.Link;
			}
		}

		/// <summary>
		/// Индикация расположения точки рядом с объектом
		/// </summary>
		/// <param name="location"> Проверяемая точка </param>
		/// <returns> Флаг расположения точки рядом с объектом </returns>
		public bool HitTest(System.Drawing.Point location)
		{
			//проверяет все сегменты на попадание в точку
			foreach (IxroLio.Workflow.Diagram.LineElement line in this.Link.lines)
			{
				// A hit on any one segment counts as a hit on the whole link.
				if (((IElementShape)line).GetHighlighter().HitTest(location))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Индикация попадания прямоугольника в линию связи
		/// </summary>
		/// <param name="rectangle"> Область попадания </param>
		/// <returns> Флаг включения прямоугольника в объект </returns>
		bool IBounded.HitTest(System.Drawing.Rectangle rectangle)
		{
			bool isRect = false;
			using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
			{
				path.AddRectangle(new System.Drawing.Rectangle(this.Link.Location, this.Link.Size));
				using (System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix())
				{
					path.Transform(matrix);
					// The selection rectangle must contain the link's whole bounding box; partial
					// overlap does not count.
					if (rectangle.Contains(System.Drawing.Rectangle.Round(path.GetBounds())))
						isRect = true;
				}
			}

			return isRect;
		}

		/// <summary>
		/// Прорисовка объекта
		/// </summary>
		/// <param name="graphics"> Графический контейнер </param>
		public void Draw(System.Drawing.Graphics graphics)
		{
			foreach (IxroLio.Workflow.Diagram.LineElement line in this.Link.lines)
				((IElementShape)line).GetHighlighter().DrawHighlight(graphics);
		}

		/// <summary>
		/// Дескрипторы
		/// </summary>
		public IxroLio.Workflow.Diagram.RectangleElement[] Rectangles
		{
			get
			{
				return this.Handles;
			}
		}

		/// <summary>
		/// Обновление внутреннего состояния обработчика объекта
		/// </summary>
		void IDraggable.UpdateHandles()
		{
			if (this.Handles == null)
				return;

			switch (this.Handles.Length)
			{
				case 1:
				{
					//Если сегментов достаточно для перемещения
					System.Drawing.Point p1 = this.Link.lines[1].Point1;
					System.Drawing.Point p2 = this.Link.lines[1].Point2;
					// The handle is 6 by 6, so subtracting 3 centres it on the middle segment's
					// midpoint. For example, p1 (10,20) and p2 (10,60) give midpoint (10,40) and
					// handle location (7,37).
					this.Handles[0].Location = new System.Drawing.Point(p1.X + (p2.X - p1.X) / 2 - 3, p1.Y + (p2.Y - p1.Y) / 2 - 3);
				}
				break;
			}
		}

		/// <summary>
		/// Обработка попадания точки обработчики 
		/// </summary>
		/// <param name="location"> Точка попадания </param>
		/// <returns> Точка обработки линии, в случае её отсутствия - пустая точка </returns>
		HandleKind IDraggable.GetHandleKind(System.Drawing.Point location)
		{
			// A disposed controller (null Handles) or a link with no handle never reports a handle
			// under the cursor.
			if (this.Handles == null || this.Handles.Length != 1)
				return HandleKind.None;

			//Если курсор не рядом с дескриптором стыка сегментов
			if (!((IElementShape)this.Handles[0]).GetHighlighter().HitTest(location))
				return HandleKind.None;

			//При горизонтальной ориентации линии дескриптор перемещается по горизонтали
			if (this.Link.orientation == IxroLio.Workflow.Diagram.Orientation.Horizontal)
				return HandleKind.Horizontal;

			//При вертикальной ориентации линии дескриптор перемещается по вертикали
			if (this.Link.orientation == IxroLio.Workflow.Diagram.Orientation.Vertical)
				return HandleKind.Vertical;

			return HandleKind.Other;
		}

		/// <summary>
		/// Инициализация работы обработчика
		/// </summary>
		/// <param name="location"></param>
		/// <param name="linePoint"></param>
		void IDraggable.BeginHandleMove(System.Drawing.Point location, HandleKind linePoint)
		{
			if (this.Handles == null)
				return;

			//Запись уточки обработки линии
			this.ActiveHandle = linePoint;

			//Смещение по горизонтали
			this.Offset.X = this.Handles[0].Location.X - location.X;

			//Смещение по вертикали
			this.Offset.Y = this.Handles[0].Location.Y - location.Y;
		}

		/// <summary>
		/// Перемещение дескриптора 
		/// </summary>
		/// <param name="location"> Точка перемещения дескриптора </param>
		void IDraggable.MoveHandle(System.Drawing.Point location)
		{
			if (this.Handles == null)
				return;

			IxroLio.Workflow.Diagram.BaseElement element = this.Handles[0];
			System.Drawing.Point point = location;

			// The offset was taken from the handle and the cursor in BeginHandleMove. Adding it
			// back keeps the grab point fixed on the handle, so the handle does not jump under the
			// cursor.
			point.Offset(this.Offset.X, this.Offset.Y);

			//Позиционирование дескриптора
			if (point.X < 0)
				point.X = 0;
			// The handle position is clamped to non-negative coordinates, so the segment cannot be
			// dragged off the top or left of the canvas.
			if (point.Y < 0)
				point.Y = 0;

			//В зависимости от ориентации линии перемещает дескриптор
			if (this.Link.orientation == IxroLio.Workflow.Diagram.Orientation.Horizontal)
			{
				((IxroLio.Workflow.Diagram.RectangleElement)element).Location = new System.Drawing.Point(point.X, ((IxroLio.Workflow.Diagram.RectangleElement)element).Location.Y);

				//Вычисление новой позиции стыка сегментов и его принятие в связь
				System.Drawing.Point p = new System.Drawing.Point(((IxroLio.Workflow.Diagram.RectangleElement)element).Location.X + ((IxroLio.Workflow.Diagram.RectangleElement)element).Size.Width / 2, ((IxroLio.Workflow.Diagram.RectangleElement)element).Location.Y + ((IxroLio.Workflow.Diagram.RectangleElement)element).Size.Height / 2);
				// In a horizontal link the middle segment is moved sideways. Both of its ends take
				// the handle centre's X, so the segment stays upright. For example, handle X 97
				// plus half of width 6 gives X 100.
				this.Link.lines[1].Point1 = new System.Drawing.Point(p.X, this.Link.lines[1].Point1.Y);
				this.Link.lines[1].Point2 = new System.Drawing.Point(p.X, this.Link.lines[1].Point2.Y);
			}
			else
			{
				((IxroLio.Workflow.Diagram.RectangleElement)element).Location = new System.Drawing.Point(((IxroLio.Workflow.Diagram.RectangleElement)element).Location.X, point.Y);

				//Вычисление новой позиции стыка сегментов и его принятие в связь
				System.Drawing.Point p = new System.Drawing.Point(((IxroLio.Workflow.Diagram.RectangleElement)element).Location.X + ((IxroLio.Workflow.Diagram.RectangleElement)element).Size.Width / 2, ((IxroLio.Workflow.Diagram.RectangleElement)element).Location.Y + ((IxroLio.Workflow.Diagram.RectangleElement)element).Size.Height / 2);
				// In a vertical link the middle segment is moved up or down. Both of its ends take
				// the handle centre's Y, so the segment stays level.
				this.Link.lines[1].Point1 = new System.Drawing.Point(this.Link.lines[1].Point1.X, p.Y);
				this.Link.lines[1].Point2 = new System.Drawing.Point(this.Link.lines[1].Point2.X, p.Y);
			}

			//Изменение первого и последнего сегментов
			this.Link.lines[0].Point2 = this.Link.lines[1].Point1;
			// This must come after the middle segment is moved. Otherwise the outer segments would
			// reattach to the old corners and the path would break apart.
			this.Link.lines[2].Point1 = this.Link.lines[1].Point2;

			//Адаптация дескриптора к новому расположению
			this.Link.NeedCalcLink = true;
		}

		/// <summary>
		/// Очистка внутренних переменных обработчика объекта
		/// </summary>
		void IDraggable.EndHandleMove(System.Drawing.Point location)
		{
			this.ActiveHandle = HandleKind.None;
			// The offset is reset so that the next drag computes its own offset from scratch.
			this.Offset = System.Drawing.Point.Empty;
		}

		/// <summary>
		/// Флаг обработки точки
		/// </summary>
		bool IDraggable.IsHandleActive
		{
			get
			{
				// A drag on the handle is in progress from BeginHandleMove until EndHandleMove
				// resets the kind to None.
				return this.ActiveHandle != HandleKind.None;
			}
		}

		/// <summary>
		/// Флаг необходимости повторной прорисовки 
		/// </summary>
		bool IDraggable.NeedsRedraw
		{
			get
			{
				return this.Enabled;
			}
		}

		/// <summary>
		/// Инициализация манипулирования линией
		/// </summary>
		/// <param name="point"> Начальная позиция обработки </param>
		void ILabelVisual.BeginMove(System.Drawing.Point point)
		{
			if (this.Link == null)
				return;

			//Смещение по горизонтали
			this.Offset.X = this.Link.Location.X - point.X;

			//Смещение по вертикали
			this.Offset.Y = this.Link.Location.Y - point.Y;

			//Передвижение разрешено
			this.Dirty = true;
		}

		/// <summary>
		/// Передвижение линий и позиционирование хвостов
		/// </summary>
		/// <param name="point"> Точка обработки </param>
		void ILabelVisual.Move(System.Drawing.Point point)
		{
			if (this.Link == null)
				return;
			// Move is ignored unless BeginMove started a drag and EndMove has not yet ended it.
			if (!this.Dirty)
				return;
			
			System.Drawing.Point position = point;
			//Передвигает объект в зависимости от параметров
			position.Offset(this.Offset.X, this.Offset.Y);

			// The link location is clamped to non-negative coordinates, in the same way as the
			// handle.
			if (position.X < 0)
				position.X = 0;
			if (position.Y < 0)
				position.Y = 0;

			//Передвигает линию
			this.Link.Location = position;
		}

		/// <summary>
		/// Конец перемещения линии
		/// </summary>
		void ILabelVisual.EndMove()
		{
			this.Dirty = false;
		}

		/// <summary>
		/// Проверка возможности передвижения
		/// </summary>
		bool ILabelVisual.IsMoving
		{
			get
			{
				return this.Dirty;
			}
		}

		/// <summary>
		/// Флаг возможности передвижения линии
		/// </summary>
		bool ILabelVisual.CanMove
		{
			get
			{
				return this.Selectable;
			}
		}

		/// <summary>
		/// Устанавливает позицию заголовка линии
		/// </summary>
		public void SetLabelPosition()
		{
			if (this.Link == null)
				return;
			if (this.Link.Lines == null)
				return;

			//Приводит заголовок в соответствии с параметрами линии
			object objectLabel = ((IxroLio.Workflow.Diagram.ILabelElement)this.Link).Label;
			// Any other label type is left where it is.
			if (objectLabel is IxroLio.Workflow.Diagram.LabelElement)
			{
				switch (this.Link.Lines.Length)
				{
					// A two-segment link has a single corner, and the caption is placed on it.
					// Links with more segments position the caption on the middle segment, and a
					// single-segment link on that segment.
					case 2:
						((IxroLio.Workflow.Diagram.LabelElement)objectLabel).Location = this.Link.Lines[0].Point2;
						break;

					default:
						((IxroLio.Workflow.Diagram.LabelElement)objectLabel).PositionOnLine(this.Link.Lines[this.Link.Lines.Length == 1 ? 0 : 1]);
						break;
				}
			}
		}

		/// <summary>
		/// Состояние связи
		/// </summary>
		internal sealed class LinkState
		{
			internal bool Active;
			internal IDraggable Owner;

			internal LinkState()
			{
			}
		}
	}
}
