/*
 * Draws a selection outline and nine resize handles around one diagram element, and moves or
 * resizes that element in response to mouse input, snapping positions to GridMath.GridSize. A drag
 * runs MouseDown, then MouseMove, then MouseUp. A resize runs StartResize, then Resize, then
 * EndResize. Both share the Offset field, which keeps the pointer's grab point fixed relative to
 * what is being dragged. Show must run after the element's bounds change so that the handles
 * follow it.
 */
#pragma warning disable 1591, 612, 618
namespace App.Diagram.Highlighting
{
  using IxroLio.Workflow.Diagram;
  using System;
  using System.Drawing;
  using System.Drawing.Drawing2D;

  internal class ElementPainter : IBounded, IDisposable, ILabelVisual, IDraggable, ILabelController
  {
    /// <summary>
    /// The element being painted; ReleaseHandles sets it to null.
    /// </summary>
    protected BaseElement Element;
    protected bool Moved;
    private bool disposed;
    /// <summary>
    /// Pointer-to-target offset, captured when a drag or resize starts and added to every later
    /// pointer position.
    /// </summary>
    protected Point Offset = new Point(0);
    protected bool Visible = true;
    /// <summary>
    /// One 6x6 square per handle; the array index is cast to HandleKind, so index order defines
    /// which handle is which.
    /// </summary>
    protected RectangleElement[] Handles = new RectangleElement[9];
    /// <summary>
    /// HandleKind.None means no resize is in progress, which IsResizing reports.
    /// </summary>
    protected HandleKind ActiveHandle = HandleKind.None;
    protected bool Enabled = true;

    public ElementPainter(BaseElement element)
    {
      this.Element = element;
      // Handles are created at the origin; Show places them around the element.
      for (int index = 0; index < this.Handles.Length; ++index)
        this.Handles[index] = new RectangleElement(0, 0, 6, 6)
        {
          BorderWidth = 1,
          BorderColor = DrawingHelper.ColorFromArgb(130, 130, 120),
          FillColor1 = DrawingHelper.ColorFromArgb(160, 130, 130),
          FillColor2 = Color.Empty
        };
    }

    protected virtual void ReleaseHandles(bool disposing)
    {
      // The flag makes repeated Dispose calls do nothing.
      if (this.disposed)
        return;
      if (disposing && this.Handles != null)
      {
        foreach (RectangleElement rectangleElement in this.Handles)
        {
          if (rectangleElement != null)
            rectangleElement.Dispose();
        }
        // A null array makes Show and HitTestHandle return early afterwards.
        this.Handles = null;
      }
      this.Element = null;
      this.disposed = true;
    }

    public void Dispose() => this.ReleaseHandles(true);

    public BaseElement GetElement() => this.Element;

    /// <summary>
    /// Tests the point against the element's axis-aligned bounds; the matrix is the identity, so
    /// the transform leaves the path unchanged.
    /// </summary>
    public virtual bool HitTest(Point point)
    {
      Point location = this.Element.Location;
      GraphicsPath graphicsPath = new GraphicsPath();
      bool flag = false;
      try
      {
        using (Matrix matrix = new Matrix())
        {
          graphicsPath.AddRectangle(new Rectangle(location.X, location.Y, this.Element.Size.Width, this.Element.Size.Height));
          graphicsPath.Transform(matrix);
          flag = graphicsPath.IsVisible(point);
        }
        return flag;
      }
      finally
      {
        if (graphicsPath != null)
          graphicsPath.Dispose();
      }
    }

    /// <summary>
    /// True only when the element's rounded bounds lie entirely inside the given rectangle, not
    /// when they merely overlap it.
    /// </summary>
    public virtual bool HitTest(Rectangle rectangle)
    {
      Point location = this.Element.Location;
      bool flag = false;
      using (GraphicsPath path = new GraphicsPath())
      {
        using (Matrix matrix = new Matrix())
        {
          path.AddRectangle(new Rectangle(location.X, location.Y, this.Element.Size.Width, this.Element.Size.Height));
          path.Transform(matrix);
          Rectangle rect = Rectangle.Round(path.GetBounds());
          flag = rectangle.Contains(rect);
        }
      }
      return flag;
    }

    public virtual void Draw(Graphics graphics)
    {
      int num1 = 1;
      int num2 = 2;
      // The outline is grown by one pixel on each side so that the two-pixel pen straddles the
      // element's edge instead of covering its interior.
      Rectangle borderRectangle = BaseElement.GetUnsignedRectangle(new Rectangle(this.Element.Location.X - num1, this.Element.Location.Y - num1, this.Element.Size.Width + num1 * 2, this.Element.Size.Height + num1 * 2));
      // Alpha 150 makes the green outline partly transparent over whatever lies beneath.
      using (Brush brush = new SolidBrush(Color.FromArgb(150, Color.FromArgb(103, 164, 99))))
      {
        using (Pen pen = new Pen(brush, num2))
          graphics.DrawRectangle(pen, borderRectangle);
      }
      // Only RectangleNode elements also get a counter drawn inside their bounds.
      if (!(this.Element is RectangleNode))
        return;
      (this.Element as RectangleNode).DrawCounter(graphics, this.Element.GetRectangle());
    }

    void ILabelVisual.MouseDown(Point point)
    {
      Point relateTo = this.Element.Location;
      // Stores element location minus pointer, so MouseMove can restore the same grab point.
      // Example: element at (40,20) pressed at (45,30) gives an offset of (-5,-10).
      this.Offset = new Point(relateTo.X - point.X, relateTo.Y - point.Y);
      this.Moved = true;
    }

    void ILabelVisual.MouseMove(Point point)
    {
      if (!this.Moved)
        return;
      Point point1 = point;
      // Continuing the example, a move to (70,50) gives (65,40). Negative coordinates are clamped
      // to 0 before snapping.
      point1.Offset(this.Offset.X, this.Offset.Y);
      if (point1.X < 0)
        point1.X = 0;
      if (point1.Y < 0)
        point1.Y = 0;
      // Math.Round rounds midpoints to even. With a grid of 10, 65/10 = 6.5 becomes 6, so x snaps
      // to 60, not 70.
      int x = (int) Math.Round((double) point1.X / GridMath.GridSize) * GridMath.GridSize;
      int y = (int) Math.Round((double) point1.Y / GridMath.GridSize) * GridMath.GridSize;
      this.Element.Location = new Point(x, y);
    }

    void ILabelVisual.MouseUp()
    {
      Point point = this.Element.Location;
      // The location is snapped again on release, so it ends on the grid even if it was set
      // elsewhere during the drag.
      point = new Point((int) Math.Round((double) point.X / GridMath.GridSize) * GridMath.GridSize, (int) Math.Round((double) point.Y / GridMath.GridSize) * GridMath.GridSize);
      this.Element.Location = point;
      this.Moved = false;
    }

    /// <summary>
    /// True between MouseDown and MouseUp.
    /// </summary>
    bool ILabelVisual.EditMode() => this.Moved;

    bool ILabelVisual.Selecting() => this.Visible;

    public RectangleElement[] GetHandles() => this.Handles;

    void IDraggable.Show()
    {
      if (this.Element == null)
        return;
      if (this.Handles == null)
        return;
      Rectangle rectangle = new Rectangle(this.Element.Location, this.Element.Size);
      // Each handle's location is shifted by -3, half its 6-pixel size, so the handle is centred
      // on a corner, edge midpoint or centre of the element.
      this.Handles[7].Location = new Point(rectangle.Location.X - 3, rectangle.Location.Y - 3);
      this.Handles[8].Location = new Point(rectangle.Location.X + rectangle.Size.Width - 3, rectangle.Location.Y - 3);
      this.Handles[6].Location = new Point(rectangle.Location.X + rectangle.Size.Width / 2 - 3, rectangle.Location.Y - 3);
      this.Handles[1].Location = new Point(rectangle.Location.X - 3, rectangle.Location.Y + rectangle.Size.Height - 3);
      this.Handles[2].Location = new Point(rectangle.Location.X + rectangle.Size.Width - 3, rectangle.Location.Y + rectangle.Size.Height - 3);
      this.Handles[0].Location = new Point(rectangle.Location.X + rectangle.Size.Width / 2 - 3, rectangle.Location.Y + rectangle.Size.Height - 3);
      this.Handles[4].Location = new Point(rectangle.Location.X - 3, rectangle.Location.Y + rectangle.Size.Height / 2 - 3);
      this.Handles[3].Location = new Point(rectangle.Location.X + rectangle.Size.Width / 2 - 3, rectangle.Location.Y + rectangle.Size.Height / 2 - 3);
      this.Handles[5].Location = new Point(rectangle.Location.X + rectangle.Size.Width - 3, rectangle.Location.Y + rectangle.Size.Height / 2 - 3);
    }

    HandleKind IDraggable.HitTestHandle(Point point)
    {
      if (this.Handles == null)
        return HandleKind.None;
      // Handles are tested in index order, and the first hit wins; its index is returned as the
      // HandleKind.
      for (int index = 0; index < this.Handles.Length; ++index)
      {
        if (((IElementShape) this.Handles[index]).GetController().HitTest(point))
          return (HandleKind) index;
      }
      return HandleKind.None;
    }

    /// <summary>
    /// The handle's numeric value is used as an index into Handles, so it must lie within 0 to 8.
    /// </summary>
    void IDraggable.StartResize(Point point, HandleKind handle)
    {
      this.ActiveHandle = handle;
      // The offset is taken from the handle's top-left, so Resize moves that top-left and keeps
      // the pointer's grab point on the handle.
      Point location = this.Handles[(int) this.ActiveHandle].Location;
      this.Offset.X = location.X - point.X;
      location = this.Handles[(int) this.ActiveHandle].Location;
      this.Offset.Y = location.Y - point.Y;
    }

    void IDraggable.Resize(Point point)
    {
      RectangleElement handle = this.Handles[(int) this.ActiveHandle];
      Point point1 = point;
      point1.Offset(this.Offset.X, this.Offset.Y);
      if (point1.X < 0)
        point1.X = 0;
      if (point1.Y < 0)
        point1.Y = 0;
      // The pointer is clamped and snapped to the grid the same way as in MouseMove.
      int x = (int) Math.Round((double) point1.X / GridMath.GridSize) * GridMath.GridSize;
      int y = (int) Math.Round((double) point1.Y / GridMath.GridSize) * GridMath.GridSize;
      point1 = new Point(x, y);
      Point center;
      switch (this.ActiveHandle)
      {
        case HandleKind.BottomCenter:
          // Each case moves the handle only along the axes it controls, then places the element's
          // edge at the handle's centre, three pixels past its snapped top-left.
          handle.Location = new Point(handle.Location.X, point1.Y);
          center = new Point(handle.Location.X + handle.Size.Width / 2, handle.Location.Y + handle.Size.Height / 2);
          this.Element.Size = new Size(this.Element.Size.Width, center.Y - this.Element.Location.Y);
          break;
        case HandleKind.BottomLeft:
          handle.Location = point1;
          center = new Point(handle.Location.X + handle.Size.Width / 2, handle.Location.Y + handle.Size.Height / 2);
          this.Element.Size = new Size(this.Element.Size.Width - (center.X - this.Element.Location.X), center.Y - this.Element.Location.Y);
          this.Element.Location = new Point(center.X, this.Element.Location.Y);
          break;
        case HandleKind.BottomRight:
          handle.Location = point1;
          center = new Point(handle.Location.X + handle.Size.Width / 2, handle.Location.Y + handle.Size.Height / 2);
          // Example: a snapped handle at (100,60) has its centre at (103,63); with the element at
          // (10,10), the size becomes 93x53.
          this.Element.Size = new Size(center.X - this.Element.Location.X, center.Y - this.Element.Location.Y);
          break;
        // The centre handle does not resize.
        case HandleKind.Center:
          break;
        case HandleKind.MiddleLeft:
          handle.Location = new Point(point1.X, handle.Location.Y);
          center = new Point(handle.Location.X + handle.Size.Width / 2, handle.Location.Y + handle.Size.Height / 2);
          // For left and top handles, the location moves to the handle centre and the size grows
          // by the same amount, so the opposite edge stays put.
          this.Element.Size = new Size(this.Element.Size.Width + (this.Element.Location.X - center.X), this.Element.Size.Height);
          this.Element.Location = new Point(center.X, this.Element.Location.Y);
          break;
        case HandleKind.MiddleRight:
          handle.Location = new Point(point1.X, handle.Location.Y);
          center = new Point(handle.Location.X + handle.Size.Width / 2, handle.Location.Y + handle.Size.Height / 2);
          this.Element.Size = new Size(center.X - this.Element.Location.X, this.Element.Size.Height);
          break;
        case HandleKind.TopCenter:
          handle.Location = new Point(handle.Location.X, point1.Y);
          center = new Point(handle.Location.X + handle.Size.Width / 2, handle.Location.Y + handle.Size.Height / 2);
          this.Element.Size = new Size(this.Element.Size.Width, this.Element.Size.Height + (this.Element.Location.Y - center.Y));
          this.Element.Location = new Point(this.Element.Location.X, center.Y);
          break;
        case HandleKind.TopLeft:
          handle.Location = point1;
          center = new Point(handle.Location.X + handle.Size.Width / 2, handle.Location.Y + handle.Size.Height / 2);
          this.Element.Size = new Size(this.Element.Size.Width + (this.Element.Location.X - center.X), this.Element.Size.Height + (this.Element.Location.Y - center.Y));
          this.Element.Location = center;
          break;
        case HandleKind.TopRight:
          handle.Location = point1;
          center = new Point(handle.Location.X + handle.Size.Width / 2, handle.Location.Y + handle.Size.Height / 2);
          // Dragging past the opposite edge can leave a negative width or height here; EndResize
          // corrects it.
          this.Element.Size = new Size(center.X - this.Element.Location.X, this.Element.Size.Height - (center.Y - this.Element.Location.Y));
          this.Element.Location = new Point(this.Element.Location.X, center.Y);
          break;
      }
    }

    void IDraggable.EndResize(Point point)
    {
      // When a drag crossed the opposite edge, the element's bounds are replaced by the rectangle
      // that GetUnsignedRectangle returns.
      if (this.Element.Size.Height < 0 || this.Element.Size.Width < 0)
      {
        Rectangle unsignedRectangle = this.Element.GetUnsignedRectangle();
        this.Element.Location = unsignedRectangle.Location;
        this.Element.Size = unsignedRectangle.Size;
      }
      // Clearing the handle and offset ends the resize, so IsResizing returns false.
      this.ActiveHandle = HandleKind.None;
      this.Offset = Point.Empty;
    }

    bool IDraggable.IsResizing() => this.ActiveHandle != HandleKind.None;

    bool IDraggable.IsEnabled() => this.Enabled;

    /// <summary>
    /// Throws InvalidCastException if the element does not implement ILabelElement.
    /// </summary>
    public virtual void SetLabelPosition()
    {
      ((ILabelElement) this.Element).Label.LoadLocation(this.Element);
    }
  }
}
